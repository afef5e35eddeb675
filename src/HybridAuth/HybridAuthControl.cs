/*
 * Hosts the authentication flow by swapping exactly one child view in MainGrid. It starts with
 * login, first-time password setup, forgot-password or reset. On load it builds the attempt
 * context asynchronously, then picks a view from session state and whether a password exists. Each
 * view's events are wired to the next view or to completion. The same LoginAttemptContext goes to
 * login, forgot and reset views, so they all count toward one lockout. Completion is announced
 * once until Logout clears the flag.
 */
using HybridAuth.Models;
using HybridAuth.Services;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace HybridAuth;

public partial class HybridAuthControl : UserControl
{
    private readonly string _windowsSid;

    /// <summary>
    /// Defaults to Offline. Its change callback forwards the new value to any LoginView already in
    /// the grid.
    /// </summary>
    public static readonly DependencyProperty PreferredModeProperty =
        DependencyProperty.Register(nameof(PreferredMode), typeof(LoginMode), typeof(HybridAuthControl),
            new PropertyMetadata(LoginMode.Offline, OnPreferredModeChanged));

    public event Action? AuthenticationCompleted;
    public event Action? AuthenticationRequired;

    public LoginMode PreferredMode
    {
        get => (LoginMode)GetValue(PreferredModeProperty);
        set => SetValue(PreferredModeProperty, value);
    }

    /// <summary>
    /// Null until OnLoadedAsync finishes; each view created afterwards gets this instance.
    /// </summary>
    public LoginAttemptContext? CurrentLoginAttemptContext { get; private set; }

    /// <summary>
    /// Several paths can signal completion: an active session, cloud or password login, or recovery
    /// key confirmation. This flag makes AuthenticationCompleted fire once per sign-in.
    /// </summary>
    private bool _authenticated;

    public HybridAuthControl()
    {
        InitializeComponent();
        var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
        _windowsSid = identity.User?.Value ?? throw new ArgumentNullException("User", "Windows SID cannot be null or empty.");
        // View selection waits for Loaded because the attempt context is built asynchronously.
        Loaded += OnLoadedAsync;
    }

    private async void OnLoadedAsync(object sender, RoutedEventArgs e)
    {
        // The context is assigned before any view is built, so views never receive it before it
        // exists.
        CurrentLoginAttemptContext = await LoginAttemptService.CreateLoginAttemptContextAsync(_windowsSid);
        LoadInitialView();
    }

    private static void OnPreferredModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Apply the new preferred mode to the current LoginView, if already created
        if (d is HybridAuthControl ctrl && ctrl.MainGrid.Children.OfType<LoginView>().FirstOrDefault() is LoginView loginView)
        {
            // The LoginView's own callback then switches its tab.
            loginView.PreferredMode = (LoginMode)e.NewValue;
        }
    }

    private void LoadInitialView()
    {
        // Order matters: an existing session completes immediately with no view. A missing
        // password leads to setup; otherwise login is shown.
        if (SessionService.IsSessionActive(_windowsSid))
        {
            OnAuthenticationCompleted();
        }
        else if (!AuthenticationServiceV1.UserHasPassword(_windowsSid))
        {
            // User has no password yet — show setup
            ShowPasswordSetupView();
        }
        else
        {
            // User has a password — show login
            ShowLoginView();
        }
    }

    // --- ShowLoginView: inject the provider ---
    private void ShowLoginView()
    {
        // A new LoginView on every visit; later mode changes reach it through
        // OnPreferredModeChanged.
        var view = new LoginView
        {
            PreferredMode = this.PreferredMode,
            CurrentLoginAttemptContext = CurrentLoginAttemptContext,
        };

        // Wire cloud provider
        if (HybridAuth.Registery.AuthProviders.Registry.TryGet(AuthenticationMethod.Cloud.ToString(), out var cloudP))
        {
            view.CloudProvider = cloudP;
        }

        view.LoginSuccess += OnAuthenticationCompleted;
        view.ForgotPasswordRequested += ShowForgotPasswordView;
        view.ResetPasswordRequested += ShowResetPasswordView;

        // Clearing first keeps a single child, which OnPreferredModeChanged relies on when it
        // finds the LoginView.
        MainGrid.Children.Clear();
        MainGrid.Children.Add(view);
    }

    private void ShowPasswordSetupView()
    {
        var view = new PasswordSetupView(ShowRecoveryKeyView);
        view.PasswordSetupSuccess += OnAuthenticationCompleted;

        MainGrid.Children.Clear();
        MainGrid.Children.Add(view);
    }

    private void ShowForgotPasswordView()
    {
        // Shares the context, so failed recovery attempts here and failed logins add to the same
        // counter.
        var view = new ForgotPasswordView(ShowRecoveryKeyView)
        { CurrentLoginAttemptContext = CurrentLoginAttemptContext };
        view.PasswordResetSuccess += OnAuthenticationCompleted;
        view.ReturnToLoginRequested += ShowLoginView;

        MainGrid.Children.Clear();
        MainGrid.Children.Add(view);
    }

    private void ShowResetPasswordView()
    {
        var view = new ResetPasswordView(ShowRecoveryKeyView)
        { CurrentLoginAttemptContext = CurrentLoginAttemptContext };
        view.PasswordResetSuccess += OnAuthenticationCompleted;
        view.ReturnToLoginRequested += ShowLoginView;

        MainGrid.Children.Clear();
        MainGrid.Children.Add(view);
    }

    private void ShowRecoveryKeyView(string recoveryKey)
    {
        // Setup, forgot and reset all finish here; confirming the key counts as signing in.
        var view = new RecoveryKeyView(recoveryKey);
        view.RecoveryConfirmed += OnAuthenticationCompleted;

        MainGrid.Children.Clear();
        MainGrid.Children.Add(view);
    }

    private void OnAuthenticationCompleted()
    {
        // First call sets the flag and raises the event; any later call returns without raising
        // it.
        if (_authenticated) return;
        _authenticated = true;
        AuthenticationCompleted?.Invoke();
    }

    // Called by the app to sign out programmatically

    public void Logout()
    {
        // The session is destroyed before LoadInitialView so its session check shows a view rather
        // than completing again. The flag is cleared so the next sign-in raises the event.
        SessionService.DestroySession();
        _authenticated = false;
        MainGrid.Children.Clear();
        LoadInitialView();
        AuthenticationRequired?.Invoke();
    }
}
