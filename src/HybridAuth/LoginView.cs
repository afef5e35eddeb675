/*
 * Sign-in view with two tabs: index 0 for offline password login and index 1 for cloud login.
 * Offline login checks the shared attempt context, skips straight to success on an active session,
 * then checks the lock and verifies the password. A correct password creates a session and clears
 * the attempt count. A wrong one increments and saves the count, and may start a lockout. Cloud
 * login hands off to the injected provider. Results are reported through ErrorMessage and events
 * the host subscribes to.
 */
using HybridAuth.Interfaces;
using HybridAuth.Models;
using HybridAuth.Provider.Auth0;
using HybridAuth.Services;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace HybridAuth;

public partial class LoginView : UserControl
{
    private readonly string _windowsSid;

    /// <summary>
    /// Defaults to Offline; the change callback keeps the selected tab in line with it.
    /// </summary>
    public static readonly DependencyProperty PreferredModeProperty =
        DependencyProperty.Register(nameof(PreferredMode), typeof(LoginMode), typeof(LoginView),
            new PropertyMetadata(LoginMode.Offline, OnPreferredModeChanged));

    public static readonly DependencyProperty ErrorMessageProperty =
        DependencyProperty.Register(nameof(ErrorMessage), typeof(string), typeof(LoginView), new PropertyMetadata(string.Empty));

    public LoginMode PreferredMode
    {
        get => (LoginMode)GetValue(PreferredModeProperty);
        set => SetValue(PreferredModeProperty, value);
    }

    private static void OnPreferredModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is LoginView view && view.AuthTabs != null)
        {
            // Online maps to tab 1; any other value maps to tab 0. Comparing first avoids setting
            // the same selection again.
            var index = (LoginMode)e.NewValue == LoginMode.Online ? 1 : 0;
            if (view.AuthTabs.SelectedIndex != index)
                view.AuthTabs.SelectedIndex = index;
        }
    }

    /// <summary>
    /// Follows the tab actually selected, so it can differ from PreferredMode after the user
    /// switches tabs.
    /// </summary>
    public LoginMode CurrentMode => AuthTabs?.SelectedIndex == 1 ? LoginMode.Online : LoginMode.Offline;

    public string ErrorMessage
    {
        get => (string)GetValue(ErrorMessageProperty);
        set => SetValue(ErrorMessageProperty, value);
    }

    /// <summary>
    /// Assigned by the host from the provider registry; null when no cloud provider is registered.
    /// </summary>
    public IExternalAuthProvider? CloudProvider { get; set; }
    public LoginAttemptContext? CurrentLoginAttemptContext { get; internal set; }

    public event Action? LoginSuccess;
    public event Action? ForgotPasswordRequested;
    public event Action? ResetPasswordRequested;

    public event Action<string>? OnlineLoginSuccess;

    public LoginView()
    {
        InitializeComponent();
        var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
        UsernameTextBox.Text = identity.Name;
        _windowsSid = identity.User?.Value ?? throw new ArgumentNullException("User", "Windows SID cannot be null or empty.");

        // The tab is set again on Loaded, in case the property was set while AuthTabs was not yet
        // available.
        Loaded += LoginView_Loaded;
    }

    private void LoginView_Loaded(object sender, RoutedEventArgs e)
    {
        // Ensure UI matches the preferred mode when the view is first rendered
        if (AuthTabs != null)
        {
            AuthTabs.SelectedIndex = PreferredMode == LoginMode.Online ? 1 : 0;
        }
    }

    private async void Auth0LoginButton_Click(object sender, RoutedEventArgs e)
    {
        // Optional UI feedback
        this.IsEnabled = false;

        try
        {
            ErrorMessage = "Redirecting to the identity provider...";
            // CloudProvider is null when no cloud provider was registered; that login fails.
            var success = CloudProvider != null && await CloudProvider.LoginAsync();

            // An Auth0Provider's LastMessage takes priority. Otherwise the text follows the
            // result: with no provider, success is false and it reads "Login failed."
            ErrorMessage = (CloudProvider as Auth0Provider)?.LastMessage ?? (success ? "Login successful!" : "Login failed.");
            if (success)
            {
                // This path creates no session through SessionService and leaves the attempt
                // counters untouched.
                LoginSuccess?.Invoke();
            }
        }
        finally
        {
            this.IsEnabled = true;
        }
    }

    private async void LoginButton_Click(object sender, RoutedEventArgs e)
    {
        // Same order as the forgot-password view: context check, session check, lock check, then
        // the password itself.
        var (attemptMessage, attemptOk) = LoginAttemptService.ValidateLoginAttemptContext(CurrentLoginAttemptContext);
        ErrorMessage = attemptMessage;
        if (!attemptOk)
        {
            return;
        };
        // An active session counts as success with no password or lock check.
        if (SessionService.IsSessionActive(_windowsSid))
        {
            ErrorMessage = "Already logged in.";
            LoginSuccess?.Invoke();
            return;
        }

        var (message,Locked) = await LoginAttemptService.IsLoginLocked(CurrentLoginAttemptContext, _windowsSid);
        ErrorMessage = message;
        if (Locked) return;

        if (AuthenticationServiceV1.UserHasPassword(_windowsSid))
        {
            if (AuthenticationServiceV1.VerifyPassword(_windowsSid, PasswordBoxControl.Password))
            {
                // The session is created before the saved attempt count is cleared.
                SessionService.CreateSession(SessionContextBuilder.CreateFromCurrentWindowsIdentity());
                await LoginAttemptService.SetNoAttemptsFile(_windowsSid);
                CurrentLoginAttemptContext!.ClearLockout();
                ErrorMessage = "Login successful!";
                LoginSuccess?.Invoke();
            }
            else
            {
                // Increment in memory, save under the SID, then test the limit; a failure that
                // reaches the limit starts the lockout.
                CurrentLoginAttemptContext!.IncrementFailedAttempts();
                await LoginAttemptService.UpdateNrOfFailedAttemptsInFile(CurrentLoginAttemptContext.FailedAttempts, _windowsSid);
                if (LoginAttemptService.CheckIfNumberOfFailedAttemptsExceeded(CurrentLoginAttemptContext))
                {
                    await LoginAttemptService.StartLoginFailed(CurrentLoginAttemptContext, _windowsSid);
                    // Waits two seconds before showing when the lock ends.
                    await System.Threading.Tasks.Task.Delay(2000);
                    ErrorMessage = "Too many failed attempts. Login is locked until "
                        + CurrentLoginAttemptContext.GetUnlockTime();
                }
                else
                {
                    ErrorMessage = "Incorrect password.";
                }
            }
        }
        else
        {
            // No failed attempt is counted when the user has no password.
            ErrorMessage = "No password set for this user.";
        }
    }

    private void ForgotPasswordLink_Click(object sender, MouseButtonEventArgs e)
    {
        ForgotPasswordRequested?.Invoke();
    }

    private void ResetPasswordLink_Click(object sender, MouseButtonEventArgs e)
    {
        ResetPasswordRequested?.Invoke();
    }
}
