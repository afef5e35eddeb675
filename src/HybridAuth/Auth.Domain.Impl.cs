/*
 * Keeps one user session in an encrypted file and drives the desktop sign-in flow around it.
 * SessionContextBuilder fills a SessionContext from the Windows identity or from cloud user info.
 * SessionService encrypts and writes that context under a named mutex, reads it back, expires it
 * after idle time, and deletes it on lock, logoff or remote disconnect. DefaultLoginManager polls
 * the file on a UI timer: while the session is valid it refreshes the AppSession cache, and once
 * the session is gone it logs out and shows the modal login window. HybridAuthBootstrapper shows
 * the main window first, then the login dialog once that window is active and no one is signed in.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using Auth0.OidcClient;
using Duende.IdentityModel.OidcClient;
using Duende.IdentityModel.OidcClient.Browser;
using HybridAuth;
using HybridAuth.Interfaces;
using HybridAuth.Models;
using HybridAuth.Provider;
using HybridAuth.Services;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Path = System.IO.Path;
namespace HybridAuth
{
    public class MessageStrings
    {
        // ===== ERRORS =====
        public class ErrorMessages
        {
            public const string LOGIN_FAILED = "Login failed.";

            public const string INCORRECT_PASSWORD = "Incorrect password.";
            public const string NO_PASSWORD_SET_USER = "No password set for this user.";
            /// <summary>
            /// The text ends with "until " and a trailing space, so it only reads as a full
            /// sentence once something is appended after it.
            /// </summary>
            public const string TOO_MANY_FAILED_ATTEMPTS = "Too many failed attempts. Login is locked until ";

            public const string INCORRECT_CURRENT_PASSWORD = "Incorrect current password.";
            public const string NEW_PASSWORDS_DO_NOT_MATCH = "New passwords do not match.";

            public const string FILL_ALL_FIELDS = "Please fill in all fields.";

            public const string INVALID_RECOVERY_KEY = "Invalid recovery key.";

            public const string FAILED_TO_WRITE_LOGIN_ATTEMPT_FILE = "Failed to write login attempt context file.";
            public const string LOGIN_ATTEMPT_CONTEXT_FILE_EMPTY = "Login attempt context file is empty.";
            public const string FAILED_TO_DESERIALIZE_LOGIN_ATTEMPT_FILE =
                "Failed to deserialize login attempt context file.";
            public const string LOGIN_ATTEMPT_CONTEXT_ERROR = "Login attempt context is not available.";

        }

        public class InfoMessages
        {
            public const string LOGIN_SUCCESS = "Login successful!";
            public const string REDIRECTING_IDP = "Redirecting to the identity provider...";
            public const string ALREADY_LOGGED_IN = "Already logged in.";
        }
    }

    /// <summary>
    /// Hides an element whose bound value is null, empty or not a string at all, because `value as
    /// string` gives null for any non-string value.
    /// </summary>
    public sealed class StringNullOrEmptyToVisibility : System.Windows.Data.IValueConverter
    {
        public static readonly StringNullOrEmptyToVisibility Instance = new();

        public object Convert(object value, Type t, object p, System.Globalization.CultureInfo c) =>
            string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// The converter is one-way: returning Binding.DoNothing leaves the source untouched when
        /// the binding tries to write back.
        /// </summary>
        public object ConvertBack(object v, Type t, object p, System.Globalization.CultureInfo c) =>
            Binding.DoNothing;
    }

    /// <summary>
    /// Merges repeated re-login requests into at most one pending login prompt on the UI thread.
    /// </summary>
    internal static class ReauthCoordinator
    {
        /// <summary>
        /// Holds 1 from the moment a request is accepted until its dispatched callback finishes,
        /// including the whole time a modal login dialog is open.
        /// </summary>
        private static int _inProgress; // 0 = idle, 1 = running

        public static void Request()
        {
            // Exchange sets the flag and returns the previous value in one atomic step. A result
            // of 1 means another request already owns the prompt, so this call is dropped.
            if (Interlocked.Exchange(ref _inProgress, 1) == 1)
                return; // login already showing/pending — collapse spam

            Application.Current.Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    // A visible HybridLoginWindow means a login is already on screen, so a second
                    // dialog is not stacked on top of it.
                    var alreadyLoggingIn = Application.Current?
                        .Windows.OfType<Window>()
                        .Any(w => w is HybridLoginWindow && w.IsVisible) == true;

                    // OnExit runs only when this code opened a login itself and that login did not
                    // end authenticated.
                    if (!alreadyLoggingIn && !HybridAuthEntryPoint.LoginManager.EnsureAuthenticated())
                        HybridAuthEntryPoint.OnExit?.Invoke();
                }
                finally
                {
                    // The flag is reset in finally so that a throwing login path still lets later
                    // requests through.
                    Interlocked.Exchange(ref _inProgress, 0);
                }
            });
        }
    }

    internal class PasswordResetResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }

        public static PasswordResetResult Fail(string message)
        {
            return new PasswordResetResult
            {
                Success = false,
                ErrorMessage = message
            };
        }

        /// <summary>
        /// ErrorMessage stays null on success.
        /// </summary>
        public static PasswordResetResult Ok()
        {
            return new PasswordResetResult
            {
                Success = true
            };
        }
    }


    /// <summary>
    ///     Represents the current authentication session context.
    /// </summary>
    public class SessionContext
    {
        /// <summary>
        ///     Gets or sets whether the user is authenticated.
        /// </summary>
        public bool IsAuthenticated { get; set; }

        /// <summary>
        ///     Gets or sets the username.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        ///     Gets or sets the security identifier (SID) of the user.
        /// </summary>
        public string UserSid { get; set; }

        /// <summary>
        ///     Gets or sets the UTC timestamp of login.
        /// </summary>
        public DateTime LoginTimeUtc { get; set; }

        /// <summary>
        ///     Gets or sets the UTC timestamp of last user activity.
        /// </summary>
        public DateTime? LastActivityTimeUtc { get; set; }

        /// <summary>
        ///     Gets or sets the machine name.
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        ///     Gets or sets the domain name.
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        ///     Gets or sets the authentication mechanism (NTLM, Kerberos).
        /// </summary>
        public string AuthenticationType { get; set; }

        /// <summary>
        ///     Gets or sets the maximum validity duration of the session.
        /// </summary>
        public TimeSpan ValidFor { get; set; }

        // Cloud-specific info

        /// <summary>
        ///     Gets or sets the display name (cloud/Auth0).
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        ///     Gets or sets the user email (cloud/Auth0).
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        ///     Gets or sets the authentication method used.
        /// </summary>
        public string AuthenticationMethod { get; set; }

        /// <summary>
        ///     Gets or sets the ID token received from OAuth/OIDC.
        /// </summary>
        public string IdToken { get; set; }

        /// <summary>
        ///     Gets or sets the access token received from OAuth/OIDC.
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        ///     Gets or sets the refresh token for silent SSO renewal.
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        ///     Gets or sets the IdP absolute session expiry (device timestamp, UTC).
        /// </summary>
        public DateTime? AbsoluteExpiryUtc { get; set; }

        // Change counter used to detect updates of the stored session.
        public int Revision { get; set; }
    }

    /// <summary>
    /// Runs a background heartbeat timer on the UI dispatcher that checks the session file on every
    /// tick. Touch is debounced so that frequent user activity does not rewrite the file each time.
    /// </summary>
    public class DefaultLoginManager : ILoginManager
    {
        private readonly System.Windows.Threading.DispatcherTimer _heartbeat;
        /// <summary>
        /// Read at construction, so SettingsProvider.Initialize must run before this class is
        /// created, or SettingsProvider.Current throws.
        /// </summary>
        private TimeSpan _heartbeatInterval = SettingsProvider.SessionHeartbeat;
        private DateTime _lastTouchUtc = DateTime.MinValue;
        /// <summary>
        /// Touch calls closer together than this are ignored. For example, calls at 0 s, 3 s and 6
        /// s persist only at 0 s and 6 s.
        /// </summary>
        private readonly TimeSpan _minTouchInterval = TimeSpan.FromSeconds(5); // debounce
        /// <summary>
        /// Guards the async tick handler against re-entry. The await and the modal ShowDialog both
        /// keep the dispatcher pumping, so further ticks can arrive while a re-login is still
        /// running.
        /// </summary>
        private bool _reauthInProgress;
        public DefaultLoginManager()
        {
            // A DispatcherTimer raises Tick on the UI thread, so the handler can open windows
            // directly. Background priority places ticks after input and rendering work.
            _heartbeat = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Background)
            {
                Interval = _heartbeatInterval
            };
            _heartbeat.Tick += Heartbeat_Tick;
            _heartbeat.Start();
        }

        /// <summary>
        /// The handler is async void because it is an event handler. Its exceptions are caught
        /// inside it rather than surfaced to the timer.
        /// </summary>
        private async void Heartbeat_Tick(object sender, EventArgs e)
        {
            if (_reauthInProgress)
                return;

            // Session still valid: refresh the in-memory copy.
            if (SessionService.TryGetActiveSession() != null)
            {
                // Reloads the cached session from the file. AppSession raises SessionChanged only
                // if the revision, user or authentication method differs.
                AppSession.Initialize();
                return;
            }

            // Session gone or expired: end the provider session and ask for login again.
            _reauthInProgress = true;
            try
            {
                // A failing provider logout is only logged, so the user is still offered a new
                // login.
                try { await LogoutAsync(); }
                catch (Exception ex) { Console.WriteLine($"[Heartbeat] Provider logout failed: {ex.Message}"); }

                // Skips opening a second dialog when a HybridLoginWindow is already visible, for
                // example one opened through ReauthCoordinator or the bootstrapper.
                bool loginAlreadyOpen = Application.Current?
                    .Windows.OfType<Window>()
                    .Any(w => w is HybridLoginWindow && w.IsVisible) == true;
                if (!loginAlreadyOpen && !EnsureAuthenticated())
                    HybridAuthEntryPoint.OnExit?.Invoke();
            }
            finally { _reauthInProgress = false; }
        }

        /// <summary>
        /// Uses the host-supplied factory when one exists, and otherwise an offline-mode
        /// HybridLoginWindow.
        /// </summary>
        private Window CreateLoginWindow()
                        => HybridAuthEntryPoint.LoginWindowFactoryAccessor?.Invoke() ?? new HybridLoginWindow(HybridAuth.Models.LoginMode.Offline);


        /// <summary>
        /// Blocks on a modal login dialog. It returns true only if the dialog reports success and a
        /// readable, unexpired session file exists afterwards.
        /// </summary>
        public bool EnsureAuthenticated()
        {

            var loginWindow = CreateLoginWindow();
            // Owning the dialog by the main window keeps it in front of that window and centred
            // relative to it.
            loginWindow.Owner = Application.Current.MainWindow;

            if (loginWindow.ShowDialog() == true)
            {
                // The dialog only writes the file, so the session is reloaded here before it is
                // checked.
                AppSession.Initialize();
                return AppSession.IsAuthenticated;
            }
            return false;
        }

        public SessionContext GetCurrentSession()
        {
            return AppSession.CurrentSession;
        }

        /// <summary>
        /// The provider is looked up through the AuthenticationMethod string stored in the session,
        /// such as "Windows" or "Cloud" as set by SessionContextBuilder.
        /// </summary>
        public async Task LogoutAsync()
        {
            // Let the provider that created the session end its own session first.
            var method = AppSession.CurrentSession?.AuthenticationMethod;
            if (!string.IsNullOrWhiteSpace(method)
                && HybridAuth.Registery.AuthProviders.Registry.TryGet(method, out var provider))
            {
                // A provider failure is logged and swallowed, so the local session below is still
                // ended.
                try { await provider.LogoutAsync(); }
                catch (Exception ex)
                {
                    Console.WriteLine($"[DefaultLoginManager] Provider logout failed: {ex.Message}");
                }
            }

            // Deletes the session file and clears the cached copy, raising SessionChanged with
            // null if a session existed.
            AppSession.EndSession();
        }

        public bool IsAuthenticated()
        {
            return AppSession.IsAuthenticated;
        }

        /// <summary>
        /// Writes the new activity time to the session file, which pushes the idle expiry in
        /// IsSessionExpired later.
        /// </summary>
        public void Touch()
        {
            var now = DateTime.UtcNow;
            if (now - _lastTouchUtc < _minTouchInterval) return;
            // The timestamp is stored before the write, so a failed write still starts a new
            // 5-second debounce window.
            _lastTouchUtc = now;

            // Only persists LastActivityTimeUtc. Do NOT call this from within the heartbeat.
            if (SessionService.UpdateLastActivity())
                AppSession.Initialize();
        }
    }



    public static class HybridAuthBootstrapper
    {
        /// <summary>
        /// Order matters here. System events are hooked and the session loaded before the main
        /// window exists, so IsAuthenticated already reflects any stored session when it is
        /// checked.
        /// </summary>
        public static void Start(HybridAuthOptions options)
        {
            SessionService.Initialize();
            options.InitializeSession?.Invoke();

            var main = options.MainWindowFactory();

            Application.Current.MainWindow = main;
            main.Show();
            main.Activate();

            // With a valid stored session, no login dialog is shown.
            if (options.IsAuthenticated?.Invoke() == true)
                return;

            // Already active: no Activated event will follow, so run the handler once loaded.
            if (main.IsActive)
            {
                // Activated has already fired for a window that is already active, so the handler
                // is queued to run once, at Loaded priority.
                main.Dispatcher.BeginInvoke(new Action<object, EventArgs>(MainActivated),
                    System.Windows.Threading.DispatcherPriority.Loaded, null, EventArgs.Empty);
                return;
            }

            main.Activated += MainActivated;

            void MainActivated(object s, EventArgs e)
            {
                // Unsubscribing makes the handler run once. Removing a handler that was never
                // added, as on the BeginInvoke path, does nothing.
                main.Activated -= MainActivated; // only ONCE
                var login = options.LoginWindowFactory();
                login.Owner = main;
                login.ShowInTaskbar = false;
                login.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                login.ShowActivated = true;
                // Sets the Win32 owner handle as well as the WPF Owner, so the dialog stays tied
                // to the main window at the native level.
                var hwndMain = new System.Windows.Interop.WindowInteropHelper(main).Handle;
                new System.Windows.Interop.WindowInteropHelper(login).Owner = hwndMain;
                login.Topmost = main.Topmost;
                // The dialog opens at ApplicationIdle priority, after pending startup work has
                // run, so the checks below see any login the main window opened itself.
                login.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The main window's own start may already have opened a login or signed in;
                    // then that login is the only one.
                    if (options.IsAuthenticated?.Invoke() == true || Application.Current?
                        .Windows.OfType<Window>().Any(w => w is HybridLoginWindow && w.IsVisible) == true)
                        return;

                    var result = login.ShowDialog();
                    // Reloads the session that the dialog may have written before the result is
                    // checked.
                    options.InitializeSession?.Invoke();

                    var authed = options.IsAuthenticated?.Invoke() ?? false;

                    // A cancelled dialog and a dialog that closed without a stored session both
                    // end the application. A custom OnExit takes precedence over the entry
                    // point's.
                    if (result != true || !authed)
                    {
                        (options.OnExit ?? HybridAuthEntryPoint.OnExit).Invoke();
                        return;
                    }
                }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, Array.Empty<object>());
            }
        }
    }






    public class HybridAuthOptions
    {
        /// <summary>
        /// Only the main window factory and the authentication check are required at construction.
        /// The other members may stay null or default.
        /// </summary>
        public required Func<Window> MainWindowFactory { get; init; }

        public Func<Window> LoginWindowFactory { get; init; }

        public required Func<bool> IsAuthenticated { get; init; }

        public Action InitializeSession { get; init; }

        public Action OnExit { get; init; }

        public ILoginManager LoginManager { get; init; }


        public HybridAuth.Models.LoginMode PreferredMode { get; init; }

        public string ApplicationName { get; init; }
        public string ApplicationPath { get; init; }
    }

    #region Recovery

    internal static class RecoveryKeyService
    {
        // Generates a 128-bit random value, shown once as a recovery key
        public static string GenerateRecoveryKey()
        {
            // Fills 16 bytes (128 bits) from the cryptographic random generator on the stack,
            // without a heap array.
            Span<byte> bytes = stackalloc byte[16];
            RandomNumberGenerator.Fill(bytes);

            // The capacity is exact: 32 hex digits plus 7 dashes gives 39 characters.
            var sb = new StringBuilder(16 + 23);
            for (var i = 0; i < bytes.Length; i++)
            {
                sb.Append(bytes[i].ToString("X2"));
                // A dash goes after each odd index except the last byte. This yields eight groups
                // of four hex digits, such as XXXX-XXXX-…-XXXX.
                if (i % 2 == 1 && i < bytes.Length - 1) sb.Append('-'); // readable grouping
            }

            return sb.ToString();
        }

        #endregion Recovery
    }

    #region Session

    /// <summary>
    /// Builds a ready-to-store SessionContext whose idle lifetime, ValidFor, comes from
    /// SettingsProvider.SessionIdle.
    /// </summary>
    internal static class SessionContextBuilder
    {
        public static SessionContext CreateFromCurrentWindowsIdentity()
        {
            var identity = WindowsIdentity.GetCurrent();

            return new SessionContext
            {
                IsAuthenticated = true,
                Username = identity.Name,
                UserSid = identity.User?.Value,
                LoginTimeUtc = DateTime.UtcNow,
                MachineName = Environment.MachineName,
                Domain = Environment.UserDomainName,
                AuthenticationType = identity.AuthenticationType,//NTLM OR Kerberos
                ValidFor = SettingsProvider.SessionIdle,
                AuthenticationMethod = "Windows"
            };
        }

        /// <summary>
        /// Even for a cloud login, UserSid comes from the current Windows account, so the session
        /// is tied to the OS user running the app. The email serves as both Username and Email.
        /// </summary>
        public static SessionContext CreateFromAuth0Identity(Auth0UserInfo userInfo, string? idToken = null,
            string? accessToken = null)
        {
            var identity = WindowsIdentity.GetCurrent();

            return new SessionContext
            {
                IsAuthenticated = true,
                Username = userInfo.Email,
                Email = userInfo.Email,
                UserSid = identity.User?.Value,
                LoginTimeUtc = DateTime.UtcNow,
                MachineName = Environment.MachineName,
                Domain = "Auth0",
                AuthenticationType = "OAuth2",
                ValidFor = SettingsProvider.SessionIdle,
                AuthenticationMethod = "Cloud",
                // store provider tokens so the user can resume after a restart
                // without re-authenticating in a browser.
                IdToken = idToken,
                AccessToken = accessToken
            };
        }
    }

    /// <summary>
    /// Owns the encrypted session file. All writes go through AtomicWrite, and any file that is
    /// unreadable, cannot be decrypted or has expired is deleted when it is read.
    /// </summary>
    public static class SessionService
    {
        // Serializes access to the session file across processes of this interactive session.
        private static readonly string _mutexName = BuildMutexName(SettingsProvider.SessionFileFullPath);

        /// <summary>
        /// Hooks the OS session events so that lock, logoff and remote disconnect delete the
        /// session file.
        /// </summary>
        public static void Initialize()
        {
            SystemEvents.SessionEnded += OnSessionEnded;
            SystemEvents.SessionSwitch += OnSessionSwitch;
        }

        #region Logoff + Lock

        private static void OnSessionEnded(object sender, SessionEndedEventArgs e)
        {
            DestroySession();
            Console.WriteLine("Windows Logoff Detected: Session Cleared.");
        }

        /// <summary>
        /// Lock, logoff and remote disconnect delete the session. Unlock only logs, and other
        /// switch reasons leave the file alone.
        /// </summary>
        private static void OnSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionLock)
            {
                DestroySession();
                Console.WriteLine("Windows Locked: Session Cleared.");
            }
            else if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                // The session was destroyed on lock and is not restored; the user logs in again.
                Console.WriteLine("Windows Unlocked: No session (needs login).");
            }
            else if (e.Reason == SessionSwitchReason.SessionLogoff)
            {
                DestroySession();
                Console.WriteLine("User Logged Off: Session Cleared.");
            }
            else if (e.Reason == SessionSwitchReason.RemoteDisconnect)
            {
                DestroySession();
                Console.WriteLine("Remote User Disconnected: Session Cleared.");
            }
        }

        #endregion Logoff + Lock

        /// <summary>
        /// Builds a mutex name from the sanitized app name plus the 40-hex-digit SHA-1 of the
        /// session path. Two apps with the same name but different session files therefore get
        /// different mutexes.
        /// </summary>
        private static string BuildMutexName(string path)
        {
            using var sha1 = SHA1.Create();
            var hash = Convert.ToHexString(
                sha1.ComputeHash(Encoding.UTF8.GetBytes(path)));

            var safeAppName = SanitizeAppName(SettingsProvider.ApplicationName);

            // Use "Local\" to isolate per interactive session.
            return @"Local\" + safeAppName + ".Session." + hash;
        }

        private static string SanitizeAppName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return "Application";

            // Replaces every character outside letters, digits, underscore, dot and dash. For
            // example, "My App!" becomes "My_App_".
            var s = System.Text.RegularExpressions.Regex.Replace(name, @"[^A-Za-z0-9_.-]", "_");
            // Caps the length at 48 characters to keep the full mutex name short.
            return s.Length > 48 ? s.Substring(0, 48) : s;
        }

        /// <summary>
        /// Fills in a missing login time and activity time with the current UTC time, then stores
        /// the context as encrypted JSON.
        /// </summary>
        public static void CreateSession(SessionContext context)
        {
            var now = DateTime.UtcNow;
            if (context.LoginTimeUtc == default) context.LoginTimeUtc = now;
            if (context.LastActivityTimeUtc == null) context.LastActivityTimeUtc = now;

            // Encryption runs before the mutex is taken, so the lock is held only for the file
            // write.
            var encrypted = EncryptionService.Encrypt(JsonConvert.SerializeObject(context));

            using var mutex = new Mutex(false, _mutexName);
            // After waiting 1.5 s, the write goes ahead without the lock.
            if (!mutex.WaitOne(TimeSpan.FromMilliseconds(1500)))
                Console.WriteLine("[SessionService] CreateSession: mutex timeout, writing anyway.");
            // ReleaseMutex throws when the mutex was not acquired, as after a timeout, so that
            // exception is swallowed in finally.
            try
            {
                AtomicWrite(SettingsProvider.SessionFileFullPath, encrypted);
                Console.WriteLine("Session created and stored.");
            }
            finally { try { mutex.ReleaseMutex(); } catch { } }
        }

        /// <summary>
        /// Returns false when the mutex is busy for 1.5 s or no valid session exists. Otherwise it
        /// rewrites the file with the current activity time.
        /// </summary>
        public static bool UpdateLastActivity()
        {
            using var mutex = new Mutex(false, _mutexName);

            if (!mutex.WaitOne(TimeSpan.FromMilliseconds(1500)))
                return false; // don't block UI / don't spam logs

            try
            {
                // The read happens under the lock, so another process cannot replace the file
                // between this read and the write below.
                var session = TryGetActiveSession();
                if (session == null)
                    return false;

                session.LastActivityTimeUtc = DateTime.UtcNow;

                var encrypted = EncryptionService.Encrypt(JsonConvert.SerializeObject(session));
                AtomicWrite(SettingsProvider.SessionFileFullPath, encrypted);
                return true;
            }
            finally
            {
                try { mutex.ReleaseMutex(); } catch { }
            }
        }

        /// <summary>
        /// Returns null when there is no file. Any read, decrypt or parse failure, as well as
        /// expiry, deletes the file, so a broken file is never read twice.
        /// </summary>
        public static SessionContext TryGetActiveSession()
        {
            if (!File.Exists(SettingsProvider.SessionFileFullPath))
                return null;

            try
            {
                var encrypted = File.ReadAllText(SettingsProvider.SessionFileFullPath);
                var decrypted = EncryptionService.Decrypt(encrypted);

                var session = JsonConvert.DeserializeObject<SessionContext>(decrypted);

                if (session == null || IsSessionExpired(session))
                {
                    Console.WriteLine("Session expired or invalid.");
                    DestroySession();
                    return null;
                }

                return session;
            }
            catch
            {
                DestroySession();
                return null;
            }
        }

        public static SessionContext GetCurrentSession()
        {
            return TryGetActiveSession();
        }

        public static bool IsSessionActive(string sid)
        {
            // With no session, this compares null with the sid, so the result is true only when
            // sid is null.
            return TryGetActiveSession()?.UserSid == sid;
        }

        public static void DestroySession()
        {
            if (File.Exists(SettingsProvider.SessionFileFullPath))
            {
                File.Delete(SettingsProvider.SessionFileFullPath);
                File.Delete(SettingsProvider.SessionFileFullPath);
                Console.WriteLine("Session destroyed.");
            }

        }

        private static bool IsSessionExpired(SessionContext session)
        {
            // Idle time is measured from the last activity, or from login if no activity was
            // recorded.
            var last = session.LastActivityTimeUtc ?? session.LoginTimeUtc;
            if (last == default) last = session.LoginTimeUtc;
            // The check is strictly greater than. With ValidFor at 15 min and the last activity at
            // 10:00, the session is still valid at 10:15 and expired at 10:15:01.
            if (DateTime.UtcNow - last > session.ValidFor)
                return true;
            return false;
        }
        /// <summary>
        /// Writes the content to a temporary file and then swaps it in, so readers see either the
        /// old file or the whole new one.
        /// </summary>
        private static void AtomicWrite(string targetPath, string content)
        {
            var dir = Path.GetDirectoryName(targetPath);
            // Creates the directory if it is missing. CreateDirectory does nothing when the
            // directory already exists.
            Directory.CreateDirectory(dir);

            // 1) write to temp in SAME directory
            var tempPath = Path.Combine(dir, Path.GetRandomFileName());
            // The temporary file sits in the same directory, so Replace and Move stay on one
            // volume.
            File.WriteAllText(tempPath, content, Encoding.UTF8);

            // 2) replace is atomic on NTFS
            if (File.Exists(targetPath))
            {
                // Passing null as the backup path means no copy of the old file is kept.
                try { File.Replace(tempPath, targetPath, null); }
                catch
                {
                    // fallback if Replace not applicable for any reason
                    if (File.Exists(targetPath)) File.Delete(targetPath);
                    // The fallback deletes the target and then moves the temporary file into
                    // place, which leaves a moment with no session file.
                    File.Move(tempPath, targetPath);
                }
            }
            else
            {
                File.Move(tempPath, targetPath);
            }
        }
    }
    #endregion Session
}
