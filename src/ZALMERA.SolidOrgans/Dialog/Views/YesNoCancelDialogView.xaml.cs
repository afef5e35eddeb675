/*
 * Code-behind for a Yes/No/Cancel dialog. Each button handler stores its MessageBoxResult on the
 * parent DialogWindow and then closes the containing window, so the caller reads the choice from
 * that result after the window has closed.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.Dialog.Views
{
    /// <summary>
    /// Interaction logic for YesNoCancelDialogView.xaml
    /// </summary>
    public partial class YesNoCancelDialogView : UserControl
    {
        public YesNoCancelDialogView()
        {
            InitializeComponent();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (base.Parent as DialogWindow).result = MessageBoxResult.Cancel;
            // The window is closed only after the result is stored, so the value is in place once
            // the window has shut.
            Window.GetWindow(this).Close();
        }

        private void NoButton_Click(object sender, RoutedEventArgs e)
        {
            (base.Parent as DialogWindow).result = MessageBoxResult.No;
            Window.GetWindow(this).Close();
        }

        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            (base.Parent as DialogWindow).result = MessageBoxResult.Yes;
            Window.GetWindow(this).Close();
        }
    }
}
