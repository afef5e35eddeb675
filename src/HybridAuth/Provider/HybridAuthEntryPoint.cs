/*
 * Configures HybridAuth at application start and hands control to HybridAuthBootstrapper. The long
 * Start overload stores settings, checks the three time spans and lets the caller register
 * providers into the shared AuthProviders.Registry. It then picks the login mode and fills the
 * static LoginManager, OnExit and LoginWindowFactoryAccessor. Finally it builds a
 * HybridAuthOptions for the options overload, which only checks that each delegate is set and
 * forwards it.
 */
namespace HybridAuth.Provider;

using HybridAuth.Interfaces;
using HybridAuth.Models;
using HybridAuth.Provider.Auth0;
using HybridAuth.Registery;
using System;
using System.Windows;
/// <summary>
/// Public entry point for HybridAuth. Call HybridAuthEntryPoint.Start(...) from your App class.
/// </summary>
public static class HybridAuthEntryPoint
{
    /// <summary>
    /// Default exit behavior: shut down the application.
    /// Replaced by the exit action passed to Start.
    /// </summary>
    public static Action OnExit { get; private set; } = () => Application.Current.Shutdown();
    /// <summary>
    /// Stays null until Start runs; Start falls back to DefaultLoginManager when it receives null.
    /// </summary>
    public static ILoginManager LoginManager { get; private set; }
    /// <summary>
    /// Each call builds a new HybridLoginWindow in the mode chosen by Start.
    /// </summary>
    internal static Func<Window> LoginWindowFactoryAccessor { get; private set; }
    public static void Start(Func<Window> mainWindowFactory,
                            Action? onExit,
                            ILoginManager? loginManager,
                            Action<IAuthProviderRegistry>? registerProviders,
                            string applicationName,
                            string applicationPath,
                            TimeSpan loginTimeout,
                            TimeSpan sessionIdle,
                            TimeSpan sessionHeartbeat,
                            LoginMode preferredMode
        )
    {
        // Settings are written before the time spans are validated, so an invalid value still
        // reaches SettingsProvider before Start throws.
        SettingsProvider.Initialize(applicationName, applicationPath , preferredMode.ToString() , loginTimeout, sessionIdle, sessionHeartbeat);
        VerifyRuntimeValues(loginTimeout, sessionIdle, sessionHeartbeat);
        bool cloudProviderAvailable = RegisterAndDetectCloud(registerProviders);
        // Online is kept only when it was requested and a Cloud provider got registered. For
        // example, Online with no registration callback gives Offline, and so does a request for
        // Offline.
        LoginMode effectiveMode = preferredMode == LoginMode.Online && cloudProviderAvailable ? LoginMode.Online : LoginMode.Offline;

        LoginManager = loginManager ?? new DefaultLoginManager();
        OnExit = onExit ?? (() => Application.Current.Shutdown());
        // The lambda captures effectiveMode, so every login window opens in the mode decided here.
        LoginWindowFactoryAccessor = () => new HybridLoginWindow(effectiveMode);

        Start(new HybridAuthOptions
        {
            MainWindowFactory = mainWindowFactory,
            LoginWindowFactory = LoginWindowFactoryAccessor,
            PreferredMode = effectiveMode,
            IsAuthenticated = () => AppSession.IsAuthenticated,
            InitializeSession = () => AppSession.Initialize(),
            OnExit = OnExit
        });
    }
    /// <summary>
    /// Zero or negative spans are rejected; for example, a loginTimeout of TimeSpan.Zero throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static void VerifyRuntimeValues(TimeSpan? loginTimeout, TimeSpan? sessionIdle, TimeSpan? sessionHeartbeat)
    {
        if (!loginTimeout.HasValue)
            throw new ArgumentNullException(nameof(loginTimeout), "LoginTimeout must be provided.");

        if (!sessionIdle.HasValue)
            throw new ArgumentNullException(nameof(sessionIdle), "SessionIdle must be provided.");

        if (!sessionHeartbeat.HasValue)
            throw new ArgumentNullException(nameof(sessionHeartbeat), "SessionHeartbeat must be provided.");
        if (loginTimeout <= TimeSpan.Zero)
            throw new ArgumentOutOfRangeException(nameof(loginTimeout), "LoginTimeout must be > 0.");
        if (sessionIdle <= TimeSpan.Zero)
            throw new ArgumentOutOfRangeException(nameof(sessionIdle), "SessionIdle must be > 0.");
        if (sessionHeartbeat <= TimeSpan.Zero)
            throw new ArgumentOutOfRangeException(nameof(sessionHeartbeat), "SessionHeartbeat must be > 0.");
    }
    /// <summary>
    /// Start with an options object (recommended for testability).
    /// </summary>
    public static void Start(HybridAuthOptions options)
    {
        // Only the five delegates must be non-null; PreferredMode is not checked.
        if (options.MainWindowFactory == null) throw new ArgumentNullException(nameof(options.MainWindowFactory));
        if (options.LoginWindowFactory == null) throw new ArgumentNullException(nameof(options.LoginWindowFactory));
        if (options.IsAuthenticated == null) throw new ArgumentNullException(nameof(options.IsAuthenticated));
        if (options.InitializeSession == null) throw new ArgumentNullException(nameof(options.InitializeSession));
        if (options.OnExit == null) throw new ArgumentNullException(nameof(options.OnExit));

        HybridAuthBootstrapper.Start(options);
    }
    private static bool RegisterAndDetectCloud(Action<IAuthProviderRegistry>? registerProviders)
    {
        // The callback registers into the process-wide registry, so providers stay registered
        // after Start returns. A null callback registers nothing.
        registerProviders?.Invoke(AuthProviders.Registry);

        // The lookup uses the name "Cloud", which the default registry compares
        // case-insensitively.
        bool hasCloud = AuthProviders.Registry.TryGet(AuthenticationMethod.Cloud.ToString(), out _);
        return hasCloud;
    }
}
