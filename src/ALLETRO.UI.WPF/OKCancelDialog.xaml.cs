/*
 * Shows a message and records the pressed button in the public reply field before closing. Both
 * buttons set DialogResult to true, so callers read reply, not ShowDialog's result, to tell OK
 * from Cancel.
 */
#pragma warning disable CS8981, IDE0079

using System.Windows;


namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for OKCancelDialog.xaml
    /// </summary>
    public partial class OKCancelDialog : Window
    {
        private string _WarningMessage;

        /// <summary>
        /// Stores the message before InitializeComponent so it is already set while the markup
        /// loads.
        /// </summary>
        public OKCancelDialog(string message)
        {
            WarningMessage = message;
            InitializeComponent();
        }

        public string WarningMessage
        {
            get
            {
                return _WarningMessage;
            }

            set
            {
                _WarningMessage = value;
            }
        }

        /// <summary>
        /// Remains MessageBoxResult.None, the enum default, if the window closes without a button
        /// click.
        /// </summary>
        public MessageBoxResult reply;

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            reply = MessageBoxResult.OK;

            Window window = Window.GetWindow(this);
            window.DialogResult = true;
            window.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            reply = MessageBoxResult.Cancel;

            Window window = Window.GetWindow(this);
            window.DialogResult = true;
            window.Close();
        }
    }
}
