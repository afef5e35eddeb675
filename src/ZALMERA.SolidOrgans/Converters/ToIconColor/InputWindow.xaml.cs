/*
 * Dialog that builds an InputViewModel from the caller's code and error message and binds to it,
 * then closes with DialogResult true on Confirm or Enter and false on Exit.
 */
using ALLETRO.UI.WPF;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    public partial class InputWindow : ZalmeraDialogWindow
    {
        private InputViewModel vm;

        /// <summary>
        /// The activation key typed into the window, read by the caller after the dialog closes.
        /// </summary>
        public string outputCode { get { return vm.OutputCode; } }

        public InputWindow(string inputCode, string ErrorMessage)
        {
            InitializeComponent();
            this.vm = new InputViewModel(inputCode, ErrorMessage);
            this.DataContext = this.vm;
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // WPF only allows DialogResult to be set on a window that was opened with ShowDialog.
            Window.GetWindow(this).DialogResult = false;
            Window.GetWindow(this).Close();
        }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).DialogResult = true;
            Window.GetWindow(this).Close();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // This is handled in the Preview phase, so Enter confirms even while a text box has
            // focus, and it does so before that control sees the key.
            if (e.Key == Key.Enter)
            {
                btnConfirm_Click(sender, e);
            }
        }
    }
}
