/*
 * Two-button dialog content: OK and Cancel each write their MessageBoxResult into the parent
 * DialogWindow, then close the window that contains this control.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.Dialog.Views
{
    /// <summary>
    /// Interaction logic for OkCancelDialogView.xaml
    /// </summary>
    public partial class OkCancelDialogView : UserControl
    {
        public OkCancelDialogView()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Parent is the logical parent, so this view is expected to sit directly as the
            // DialogWindow's content.
            DialogWindow p = Parent as DialogWindow;
            p.result = MessageBoxResult.OK;
            Window.GetWindow(this).Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogWindow p = Parent as DialogWindow;
            p.result = MessageBoxResult.Cancel;
            Window.GetWindow(this).Close();
        }
    }
}
