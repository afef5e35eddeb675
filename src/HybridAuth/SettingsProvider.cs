/*
 * Holds process-wide settings for the auth library: the application name, the per-user folder with
 * its session, key and login-attempt files, and the login and session timings. Initialize builds
 * one immutable AppSettingsSnapshot, and every static property reads from that snapshot.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using HybridAuth.Models;   // for AppSettingsSnapshot

public static class SettingsProvider
{
    /// <summary>
    /// The lockout limits are fixed here and cannot be passed to Initialize.
    /// </summary>
    private const int PackageMaxFailedLoginAttempts = 5;

    private static readonly TimeSpan PackageLockoutDuration = TimeSpan.FromMinutes(5);

    private static AppSettingsSnapshot _snapshot;
    private static int _initialized; // 0 = false, 1 = true

      public static void Initialize(
        string applicationName,
        string applicationPath,
        string preferredMode,
        TimeSpan loginTimeout,
        TimeSpan sessionIdle,
        TimeSpan sessionHeartbeat)
    {
        // Only the first call takes effect. Later calls return at once and ignore their arguments.
        if (Interlocked.Exchange(ref _initialized, 1) == 1)
            return;

        // A null name falls back to the entry assembly's name, and to "Application" when there is
        // no entry assembly.
        if (applicationName == null)
            applicationName = Assembly
                .GetEntryAssembly()?
                .GetName()
                .Name ?? "Application";

        if (applicationPath == null)
            applicationPath = AppContext.BaseDirectory;

        // These folders live under the current user's local app data and the machine-wide program
        // data, each named after the application.
        string appFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            applicationName);

        string machineFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            applicationName);

        Directory.CreateDirectory(appFolder);
        Directory.CreateDirectory(machineFolder);

        // The session, key and login-attempt files all sit in the per-user folder.
        string sessionPath = Path.Combine(appFolder, "S1.dat");
        string keyPath     = Path.Combine(appFolder, "A1.dat");
        string attemptPath = Path.Combine(appFolder, "L1.dat");

        Directory.CreateDirectory(Path.Combine(appFolder, "logs"));

          _snapshot = new AppSettingsSnapshot(
            applicationName,
            applicationPath,
            preferredMode,
            sessionPath,
            keyPath,
            attemptPath,
            loginTimeout,
            sessionIdle,
            sessionHeartbeat,
            PackageMaxFailedLoginAttempts,
            PackageLockoutDuration
        );
    }

    /// <summary>
    /// Any setting read before Initialize throws here, including SessionService's static mutex name
    /// and DefaultLoginManager's heartbeat interval.
    /// </summary>
    public static AppSettingsSnapshot Current =>
        _snapshot ?? throw new InvalidOperationException(
            "SettingsProvider.Initialize(...) must be called first.");

    public static string ApplicationName =>
        Current.ApplicationName;

    public static string ApplicationPath =>
        Current.AppDataPath;

    public static string SessionFileFullPath =>
        Current.SessionFileFullPath;

    public static string KeyFileFullPath =>
        Current.KeyFileFullPath;

    public static string LoginAttemptsFileFullPath =>
        Current.LoginAttemptsFileFullPath;

    public static TimeSpan LoginTimeout =>
        Current.LoginTimeout;

    public static TimeSpan SessionIdle =>
        Current.SessionIdle;

    public static TimeSpan SessionHeartbeat =>
        Current.SessionHeartbeat;

    public static int MaxFailedLoginAttempts =>
        Current.MaxFailedLoginAttempts;

    public static TimeSpan LockoutDuration =>
        Current.LockoutDuration;
}
