/*
 * Shows a newly issued recovery key and makes the user confirm they saved it before moving on. The
 * key comes in through the constructor and can be copied to the clipboard. Only a ticked
 * confirmation box lets OK create a session and raise RecoveryConfirmed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace HybridAuth
{
    public partial class RecoveryKeyView : UserControl
    {
        public event Action? RecoveryConfirmed;
        public RecoveryKeyView(string recoveryKey)
        {
            InitializeComponent();
            RecoveryKeyTextBox.Text = recoveryKey;
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(RecoveryKeyTextBox.Text);
            MessageBox.Show("Recovery Key copied to clipboard.", "Copied", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an unchecked box and an indeterminate box both lead
            // to the reminder branch.
            if (ConfirmCheckBox.IsChecked == true)
            {
                MessageTextBlock.Visibility = Visibility.Collapsed;
                MessageTextBlock.Text = "";

                // Create session from current Windows identity
                var sessionContext = SessionContextBuilder.CreateFromCurrentWindowsIdentity();
                // The session already exists when RecoveryConfirmed fires, so its handlers can
                // rely on it.
                SessionService.CreateSession(sessionContext);

                RecoveryConfirmed?.Invoke();
            }
            else
            {
                MessageTextBlock.Text = "Please confirm that you have saved your recovery key.";
                MessageTextBlock.Visibility = Visibility.Visible;
            }
        }
    }
}
