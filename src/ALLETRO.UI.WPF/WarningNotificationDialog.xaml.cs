/*
 * Shows a message with a single OK button whose handler sets reply to OK and closes the window
 * with DialogResult true.
 */
#pragma warning disable CS8981, IDE0079

using System.Windows;


namespace ALLETRO.UI.WPF 
{
    /// <summary>
    /// Interaction logic for WarningNotificationDialog.xaml
    /// </summary>
    public partial class WarningNotificationDialog : Window
    {
        private string _WarningMessage;

        public WarningNotificationDialog(string message)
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
        /// Remains MessageBoxResult.None, the enum default, if the window is closed without
        /// clicking OK.
        /// </summary>
        public MessageBoxResult reply;

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            reply = MessageBoxResult.OK;

            Window window = Window.GetWindow(this);
            // Setting DialogResult works only for a window opened with ShowDialog; otherwise WPF
            // throws.
            window.DialogResult = true;
            window.Close();
        }
    }
}
