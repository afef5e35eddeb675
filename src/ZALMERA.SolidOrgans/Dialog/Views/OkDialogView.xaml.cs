/*
 * Single-button dialog content: OK records MessageBoxResult.OK on the parent DialogWindow and
 * closes the hosting window.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.Dialog.Views
{
    /// <summary>
    /// Interaction logic for OkDialogView.xaml
    /// </summary>
    public partial class OkDialogView : UserControl
    {
        public OkDialogView()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogWindow p = Parent as DialogWindow;
            // The result is stored before Close, so it is already set when the window closes.
            p.result = MessageBoxResult.OK;
            Window.GetWindow(this).Close();
        }
    }
}
