/*
 * Shows a message with Yes, No and Cancel buttons. Each handler stores its MessageBoxResult in
 * reply and closes the window. DialogResult is true for all three, so callers read reply to learn
 * the choice.
 */
#pragma warning disable CS8981, IDE0079

using System.Windows;


namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for YesNoCancelDialog.xaml
    /// </summary>
    public partial class YesNoCancelDialog : Window
    {
        private string _WarningMessage;

        public YesNoCancelDialog(string message)
        {
            // Set before InitializeComponent so the message already exists while the markup loads.
            WarningMessage = message;
            InitializeComponent();
        }


        /// See MessageBoxResult Enum (System.Windows)
        public MessageBoxResult reply;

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

        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            // If no button is clicked, reply keeps its default, MessageBoxResult.None.
            reply = MessageBoxResult.Yes;

            Window window = Window.GetWindow(this);
            // Setting DialogResult works only for a window opened with ShowDialog; otherwise WPF
            // throws.
            window.DialogResult = true;
            window.Close();
        }

        private void NoButton_Click(object sender, RoutedEventArgs e)
        {
            reply = MessageBoxResult.No;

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
