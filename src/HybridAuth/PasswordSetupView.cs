/*
 * Creates the first password for the current Windows account. After the two entries match and pass
 * PasswordValidator, it stores the password and starts the saved attempt count clean. The returned
 * recovery key goes to the host's callback for display. No lockout checks run here.
 */
using HybridAuth.Models;
using HybridAuth.Services;
using System;
using System.Windows;
using System.Windows.Controls;

namespace HybridAuth;

public partial class PasswordSetupView : UserControl
{
    private readonly string? _sid;
    private readonly Action<string> _showRecoveryKeyView;

    public event Action? PasswordSetupSuccess;

    public PasswordSetupView(Action<string> showRecoveryKeyView)
    {
        InitializeComponent();
        _showRecoveryKeyView = showRecoveryKeyView ?? throw new ArgumentNullException(nameof(showRecoveryKeyView));
        var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
        UsernameTextBox.Text = identity.Name;
        // Unlike the other views, the constructor does not throw when the identity has no SID.
        _sid = identity.User?.Value;
    }

    private async void SetPasswordButton_Click(object sender, RoutedEventArgs e)
    {
        var password = NewPasswordBox.Password;
        var confirmPassword = ConfirmPasswordBox.Password;

        if (string.IsNullOrWhiteSpace(password) || string.IsNullOrWhiteSpace(confirmPassword))
        {
            MessageTextBlock.Text = "Please enter and confirm your password.";
            return;
        }

        if (password != confirmPassword)
        {
            MessageTextBlock.Text = "Passwords do not match.";
            return;
        }

        if (!PasswordValidator.IsValid(password, out string message))
        {
            MessageTextBlock.Text = message;
            return;
        }

        // Storing the password also produces the recovery key that is shown next.
        var recoveryKey = AuthenticationServiceV1.SetPassword(_sid!, password);

        // Starts the account with a clean failed-attempt record.
        await LoginAttemptService.SetNoAttemptsFile(_sid!);

        _showRecoveryKeyView(recoveryKey);
    }
}
