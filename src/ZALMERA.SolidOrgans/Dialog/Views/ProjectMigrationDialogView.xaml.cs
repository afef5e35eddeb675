/*
 * Three-choice dialog content: Cancel, read-only and migrate map to Cancel, No and Yes on the
 * parent DialogWindow, and the hosting window is then closed. Each handler checks both the parent
 * and the window for null before using them.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.Dialog.Views
{
    /// <summary>
    /// Interaction logic for ProjectMigrationDialogView.xaml
    /// </summary>
    public partial class ProjectMigrationDialogView : UserControl
    {
        public ProjectMigrationDialogView()
        {
            InitializeComponent();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogWindow p = Parent as DialogWindow;
            // Outside a DialogWindow, no result is recorded, but the window still closes.
            if (p != null)
            {
                p.result = MessageBoxResult.Cancel;
            }
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.Close();
            }
        }

        private void ReadOnlyButton_Click(object sender, RoutedEventArgs e)
        {
            DialogWindow p = Parent as DialogWindow;
            if (p != null)
            {
                // Read-only is reported as No, distinct from Cancel, so whoever reads the result
                // can tell the two choices apart.
                p.result = MessageBoxResult.No;
            }
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.Close();
            }
        }

        private void MigrateButton_Click(object sender, RoutedEventArgs e)
        {
            DialogWindow p = Parent as DialogWindow;
            if (p != null)
            {
                // Migrate is reported as Yes.
                p.result = MessageBoxResult.Yes;
            }
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.Close();
            }
        }
    }
}
