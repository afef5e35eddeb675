/*
 * Lets the signed-in Windows user change the app password by entering the current one. The
 * constructor records the user's SID. The reset handler then runs its checks in a fixed order: the
 * attempt context is valid, login is not locked, all fields are filled, new and confirm match, the
 * old password verifies, and the validator accepts the new one. A wrong old password counts toward
 * the failed-attempt limit and may start a lockout. On success a new record is stored, the attempt
 * count and lockout are cleared, and the new recovery key goes to the callback given at
 * construction.
 */
using HybridAuth.Models;
using HybridAuth.Services;
using System;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;

namespace HybridAuth
{
    public partial class ResetPasswordView
    {
        private readonly string _windowsSid;
        private readonly Action<string> _showRecoveryKeyView;
        /// <summary>
        /// This is assigned from outside before the user can reset. The handler validates it first
        /// and then updates its failed-attempt count and lockout.
        /// </summary>
        public LoginAttemptContext? CurrentLoginAttemptContext { get; internal set; }

        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        public static readonly DependencyProperty ErrorMessageProperty =
            DependencyProperty.Register(nameof(ErrorMessage), typeof(string),
            typeof(ResetPasswordView), new PropertyMetadata(string.Empty));

        public event Action? PasswordResetSuccess;
        public event Action? ReturnToLoginRequested;

        public ResetPasswordView(Action<string> showRecoveryKeyView)
        {
            InitializeComponent();
            _showRecoveryKeyView = showRecoveryKeyView ?? throw new ArgumentNullException(nameof(showRecoveryKeyView));
            var currentUsername = WindowsIdentity.GetCurrent();
            UsernameTextBox.Text = currentUsername.Name;
            ErrorMessage = string.Empty;

            // The SID keys the stored password record, so an identity without a user SID fails
            // here at construction rather than later.
            var sid = currentUsername.User?.Value ?? throw new ArgumentNullException("User", "Windows SID cannot be null or empty.");
            _windowsSid = sid;
        }

        private async void ResetPasswordButton_Click(object sender, RoutedEventArgs e)
        {
            var (nullOrInvalidErrorMessage, isValid) = LoginAttemptService
                .ValidateLoginAttemptContext(CurrentLoginAttemptContext);
            // ErrorMessage is overwritten at every stage, so the last check reached decides what
            // the user sees.
            ErrorMessage = nullOrInvalidErrorMessage;
            if (!isValid) { return; }

            var (isLoginLockedErrorMessage, isLocked) =
                await LoginAttemptService.IsLoginLocked(CurrentLoginAttemptContext!, _windowsSid);

            ErrorMessage = isLoginLockedErrorMessage;
            if (isLocked) { return; }

            // check if passwords are null or empty
            if (string.IsNullOrWhiteSpace(OldPasswordBox.Password) ||
                string.IsNullOrWhiteSpace(NewPasswordBox.Password) ||
                string.IsNullOrWhiteSpace(ConfirmPasswordBox.Password))
            {
                ErrorMessage = "Please fill in all fields.";
                return;
            }

            if (NewPasswordBox.Password != ConfirmPasswordBox.Password)
            {
                ErrorMessage = "New passwords do not match.";
                return;
            }

            if (!AuthenticationServiceV1.VerifyPassword(_windowsSid, OldPasswordBox.Password))
            {
                // The count is raised in memory first and then written to file, so both the
                // persisted count and the exceed check below see the new value.
                CurrentLoginAttemptContext!.IncrementFailedAttempts();
                await LoginAttemptService.UpdateNrOfFailedAttemptsInFile(
                        CurrentLoginAttemptContext.FailedAttempts, _windowsSid);

                if (LoginAttemptService.CheckIfNumberOfFailedAttemptsExceeded(CurrentLoginAttemptContext))
                {
                    // lockout happened caused by the logic in the prev. line ^^, so it is a new lockout
                    await LoginAttemptService.StartLoginFailed(CurrentLoginAttemptContext, _windowsSid);
                    await Task.Delay(2000); // backoff
                    ErrorMessage = "Too many failed attempts. Login is locked until " + CurrentLoginAttemptContext.GetUnlockTime();
                    return;
                }

                ErrorMessage = "Incorrect current password.";
                return;
            }

            if (!PasswordValidator.IsValid(NewPasswordBox.Password, out string msg))
            {
                ErrorMessage = msg;
                return;
            }

            // SetPassword writes a fresh salt, hash and recovery key, so any earlier recovery key
            // stops matching. The attempt count is reset only after SetPassword returns.
            var newRecoveryKey = AuthenticationServiceV1.SetPassword(_windowsSid, NewPasswordBox.Password);
            await LoginAttemptService.SetNoAttemptsFile(_windowsSid);
            CurrentLoginAttemptContext!.ClearLockout();

            _showRecoveryKeyView(newRecoveryKey);
        }

        private void ReturnToLoginLink_Click(object sender, RoutedEventArgs e)
        {
            ReturnToLoginRequested?.Invoke();
        }
    }
}
