/*
 * Lets the current Windows user replace a forgotten password by entering a recovery key, under the
 * same failed-attempt lockout used for login. A click first checks the shared attempt context and
 * the lock state, then the form fields. Only then does it try the reset. A rejected key raises the
 * failure count, saves it and may start a lockout. A successful reset clears the count and passes
 * the newly issued recovery key to the host's callback, which shows it.
 */
using HybridAuth.Models;
using HybridAuth.Services;
using System;
using System.Windows;
using System.Windows.Controls;

namespace HybridAuth;

public partial class ForgotPasswordView : UserControl
{
    /// <summary>
    /// Windows SID of the current account, used as the key for the password store and the saved
    /// attempt count.
    /// </summary>
    private readonly string _windowsSid;
    /// <summary>
    /// Supplied by the host; called with the new recovery key once a reset succeeds.
    /// </summary>
    private readonly Action<string> _showRecoveryKeyView;

    /// <summary>
    /// Dependency property so the XAML can bind the status text; it starts empty.
    /// </summary>
    public static readonly DependencyProperty ErrorMessageProperty =
        DependencyProperty.Register(nameof(ErrorMessage), typeof(string), typeof(ForgotPasswordView), new PropertyMetadata(string.Empty));

    public string ErrorMessage
    {
        get => (string)GetValue(ErrorMessageProperty);
        set => SetValue(ErrorMessageProperty, value);
    }

    public event Action? PasswordResetSuccess;
    public event Action? ReturnToLoginRequested;

    /// <summary>
    /// Set by the host after construction, and meant to be the same instance the login view uses so
    /// both count toward one lockout.
    /// </summary>
    public LoginAttemptContext? CurrentLoginAttemptContext { get; internal set; }

    public ForgotPasswordView(Action<string> showRecoveryKeyView)
    {
        InitializeComponent();
        _showRecoveryKeyView = showRecoveryKeyView ?? throw new ArgumentNullException(nameof(showRecoveryKeyView));
        var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
        UsernameTextBox.Text = identity.Name;
        ErrorMessage = string.Empty;
        // Construction fails if the account has no SID, since every store lookup below needs it.
        _windowsSid = identity.User?.Value ?? throw new ArgumentNullException("User", "Windows SID cannot be null or empty.");
    }

    private async void ResetPasswordButton_Click(object sender, RoutedEventArgs e)
    {
        // Each check overwrites ErrorMessage, so the message from a passing step stays visible
        // unless a later step replaces it.
        var (attemptMessage, attemptOk) = LoginAttemptService.ValidateLoginAttemptContext(CurrentLoginAttemptContext);
        ErrorMessage = attemptMessage;
        if (!attemptOk) return;

        var (message, Locked) = await LoginAttemptService.IsLoginLocked(CurrentLoginAttemptContext, _windowsSid);
        ErrorMessage = message;
        if (Locked) return;

        var recoveryKey = RecoveryKeyTextBox.Text;
        var newPassword = NewPasswordBox.Password;
        var confirm = ConfirmPasswordBox.Password;

        // Whitespace-only input counts as empty.
        if (string.IsNullOrWhiteSpace(recoveryKey) || string.IsNullOrWhiteSpace(newPassword) || string.IsNullOrWhiteSpace(confirm))
        {
            ErrorMessage = "Please fill in all fields.";
            return;
        }
        if (newPassword != confirm)
        {
            ErrorMessage = "New passwords do not match.";
            return;
        }
        if (!PasswordValidator.IsValid(newPassword, out string validationMessage))
        {
            ErrorMessage = validationMessage;
            return;
        }

        // An empty or null result is read as a rejected recovery key.
        var newRecoveryKey = AuthenticationServiceV1.ResetPasswordWithRecoveryKey(_windowsSid, recoveryKey, newPassword);
        if (string.IsNullOrEmpty(newRecoveryKey))
        {
            // Increments the in-memory count first, then saves it under the SID, then compares it
            // against the limit.
            CurrentLoginAttemptContext!.IncrementFailedAttempts();
            await LoginAttemptService.UpdateNrOfFailedAttemptsInFile(CurrentLoginAttemptContext.FailedAttempts, _windowsSid);
            if (LoginAttemptService.CheckIfNumberOfFailedAttemptsExceeded(CurrentLoginAttemptContext))
            {
                await LoginAttemptService.StartLoginFailed(CurrentLoginAttemptContext, _windowsSid);
                // Waits two seconds before showing the lock message and its unlock time.
                await System.Threading.Tasks.Task.Delay(2000);
                ErrorMessage = "Too many failed attempts. Login is locked until " + CurrentLoginAttemptContext.GetUnlockTime();
            }
            else
            {
                ErrorMessage = "Invalid recovery key.";
            }
            return;
        }

        // The saved count and the in-memory lockout are both reset before the key is shown, so the
        // next sign-in starts from zero failures.
        await LoginAttemptService.SetNoAttemptsFile(_windowsSid);
        CurrentLoginAttemptContext!.ClearLockout();
        _showRecoveryKeyView(newRecoveryKey);
    }

    private void ReturnToLoginLink_Click(object sender, RoutedEventArgs e)
    {
        ReturnToLoginRequested?.Invoke();
    }
}
