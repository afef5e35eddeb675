/*
 * Acts as the WPF application object. The constructor pairs dialog view models with views, loads
 * configuration, resolves the settings and kit repositories from the container and applies the
 * thread culture. InitializeCultureSettings runs last because it reads settingsRepository, which
 * RegisterServices assigns. OnStartup runs two checks that can end the process and switches to
 * explicit shutdown. It then hands control to HybridAuth with timeouts parsed from configuration,
 * a login mode read from settings, and callbacks that create MainWindow and shut the application
 * down.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using ZALMERA.DataServices;
using ZALMERA.DataServices.Kit;
using static ZALMERA.DataServices.Logging;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Configuration;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.SolidOrgans.Dialog.Views;
using ZALMERA.SolidOrgans.Properties;
using HybridAuth.Models;
using Ninject;
using GardaVia.SoS.Runtime;

namespace ZALMERA.SolidOrgans
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        internal ProjectManagement.IProjectRepository projectRepository;

        internal ISettingsRepositorySO settingsRepository;

        internal Model.Interface.INotificationService notificationService;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static App instance;

        private ApplicationConfigurationSO applicationConfiguration;

        public static App Instance
        {
            get => instance;
            private set => instance = value;
        }

        public App()
        {
            Instance = this;
            InitializeDialogService();
            RegisterServices();
            // Must follow RegisterServices, since it dereferences settingsRepository, which is
            // null until RegisterServices assigns it.
            InitializeCultureSettings();
        }

        /// <summary>
        /// Each call tells DialogService which view to show for a view model type; several view
        /// models share OkCancelDialogView.
        /// </summary>
        private void InitializeDialogService()
        {
            DialogService.RegisterTypes<OkDialogViewModel, OkDialogView>();
            DialogService.RegisterTypes<OverwriteCancelDialogViewModel, OkCancelDialogView>();
            DialogService.RegisterTypes<DeleteCancelDialogViewModel, OkCancelDialogView>();
            DialogService.RegisterTypes<OkCancelDialogViewModel, OkCancelDialogView>();
            DialogService.RegisterTypes<StopCancelDialogViewModel, OkCancelDialogView>();
            DialogService.RegisterTypes<SaveDontsaveCancelDialogViewModel, YesNoCancelDialogView>();
            DialogService.RegisterTypes<ProjectMigrationDialogViewModel, ProjectMigrationDialogView>();
        }

        private void RegisterServices()
        {
            try
            {
                // Overrides the default for every UIElement so tooltips stay open for int.MaxValue
                // milliseconds (about 24.8 days) instead of closing on a short timer.
                ToolTipService.ShowDurationProperty.OverrideMetadata(
                    typeof(UIElement),
                    new FrameworkPropertyMetadata(int.MaxValue));

                applicationConfiguration = ConfigurationProvider.LoadSettingsAndConfigurations();

                settingsRepository = ContainerHelper.GetIt<SettingsRepositorySO>();

                // The settings repository has to be resolved first because it is handed here
                // together with the loaded configuration.
                ConfigurationProvider.SetApplicationSettingsSO(
                    settingsRepository,
                    applicationConfiguration);
                var kitRepository = ContainerHelper.GetIt<KitRepository>();

                // Result blocks until the kit lookup finishes; a faulted task surfaces as an
                // AggregateException and is handled by the catch below.
                var currentKit = kitRepository.GetKitById(applicationConfiguration)
                                              .Result;

                ConfigurationProvider.SetCurrentKit(currentKit);

                SampleReaderSO.SetNumberOfMarkers(applicationConfiguration.NumberOfMarkers);
            }
            catch (Exception ex)
            {
                // Only the message is logged; the bare throw keeps the original stack trace and
                // lets the failure escape the App constructor.
                Info(ex.Message);

                throw;
            }
        }

        public void InitializeCultureSettings()
        {
            // The empty property pattern rejects null and IsNullOrEmpty rejects an empty string;
            // either case falls back to PrimarySettings.Default.Culture.
            if (settingsRepository.GetUserCulture()
                is { } customCultureString
                && !string.IsNullOrEmpty(customCultureString))
            {
                // With useUserOverride false, the operating system's per-user regional overrides
                // are ignored; the short and long date patterns are both set to the single
                // selected format.
                var culture = new CultureInfo(customCultureString, false)
                {
                    DateTimeFormat = { ShortDatePattern = settingsRepository.GetSelectedDateFormat(), LongDatePattern = settingsRepository.GetSelectedDateFormat() }
                };

                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            else
            {
                var culture = PrimarySettings.Default.Culture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture, false);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, false);
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // verificationValues must hold at least three entries; they go to Verifier.Verify
            // together with an address found from this assembly.
            var verificationValues = MainWindowViewModel.GetVerificationArguments();

            if (!Verifier.Verify(
                    Verifier.FindMyAddress(Assembly.GetAssembly(typeof(App))),
                    verificationValues[0],
                    verificationValues[1],
                    verificationValues[2]))
            {
                // Environment.Exit ends the process with code 0 at once, before base.OnStartup or
                // any window runs.
                Environment.Exit(0);
            }

            if (AChecker.WithAttachment())
            {
                Environment.Exit(0);
            }

            base.OnStartup(e);

            // Closing windows no longer ends the application, so it only stops through the
            // shutdown callback given to HybridAuth or the catch block below.
            Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;

            try
            {
                // Missing, non-numeric or non-positive timeout settings throw
                // InvalidOperationException here and are reported by the catch below.
                var timeouts = CreateHybridAuthTimeouts(applicationConfiguration);

                var loginMode = GetLoginMode(settingsRepository);

                // This local function is passed as the registerProviders delegate and captures the
                // configuration loaded in the constructor.
                void AuthProviderRegistrar(HybridAuth.Registery.IAuthProviderRegistry registry)
                {
                    ZALMERA.SolidOrgans.Configuration.AuthProvidersModule.Register(registry, applicationConfiguration);
                }

                // MainWindow is resolved from the container only when HybridAuth invokes the first
                // factory; the second callback is its way to end the application.
                HybridAuth.Provider.HybridAuthEntryPoint.Start(
                    () => ContainerHelper.GetIt<MainWindow>(),
                    () => Current.Shutdown(),
                    null,
                    registerProviders: AuthProviderRegistrar,
                    applicationName: settingsRepository.GetApplicationID().ToString(),
                    applicationPath: ApplicationDirectoryService.GetKitsFilePath(),
                    loginTimeout: timeouts.LoginTimeout,
                    sessionIdle: timeouts.SessionIdleTimeout,
                    sessionHeartbeat: timeouts.HeartbeatInterval,
                    preferredMode: loginMode);
            }
            catch (Exception exception)
            {
                // Any startup exception, including configuration parse errors, shows its message
                // and then stops the application.
                MessageBox.Show("Startup failed:\n" + exception.Message);
                Shutdown();

                return;
            }
        }

        /// <summary>
        /// Idle time is read in minutes, while the login timeout and heartbeat are read in seconds;
        /// for example "30", "15" and "10" give 00:00:30, 00:15:00 and 00:00:10.
        /// </summary>
        private static (TimeSpan LoginTimeout, TimeSpan SessionIdleTimeout, TimeSpan HeartbeatInterval) CreateHybridAuthTimeouts(ApplicationConfigurationSO appConfig)
        {
            if (appConfig == null)
            {
                throw new ArgumentNullException(nameof(appConfig));
            }

            var hybridAuthRuntimeLoginTimeoutSeconds = ParseRequiredPositiveInt(
                appConfig.HybridAuthRuntimeLoginTimeoutSeconds,
                nameof(appConfig.HybridAuthRuntimeLoginTimeoutSeconds));

            var hybridAuthRuntimeSessionIdleMinutes = ParseRequiredPositiveInt(
                appConfig.HybridAuthRuntimeSessionIdleMinutes,
                nameof(appConfig.HybridAuthRuntimeSessionIdleMinutes));

            var hybridAuthRuntimeSessionHeartbeatSeconds = ParseRequiredPositiveInt(
                appConfig.HybridAuthRuntimeSessionHeartbeatSeconds,
                nameof(appConfig.HybridAuthRuntimeSessionHeartbeatSeconds));

            return (TimeSpan.FromSeconds(hybridAuthRuntimeLoginTimeoutSeconds),
                TimeSpan.FromMinutes(hybridAuthRuntimeSessionIdleMinutes),
                TimeSpan.FromSeconds(hybridAuthRuntimeSessionHeartbeatSeconds));
        }

        private static LoginMode GetLoginMode(ISettingsRepositorySO settings)
        {
            var useStandardDef = settings.GetLoginModeSelection();

            // Only the two bool values exist, so this switch is exhaustive. True selects the
            // standard (online) login and false selects direct (offline) login.
            var loginMode = useStandardDef switch
                            {
                                false => LoginMode.Offline,
                                true => LoginMode.Online,
                            };

            return loginMode;
        }

        /// <summary>
        /// Rejects null or blank input, text int.TryParse cannot read (such as "1.5" or
        /// "2147483648", which is past int.MaxValue) and values of zero or below. Surrounding
        /// spaces are accepted, so " 5 " returns 5, and "0" fails with the "must be &gt; 0"
        /// message.
        /// </summary>
        internal static int ParseRequiredPositiveInt(string rawValue, string settingName)
        {
            if (string.IsNullOrWhiteSpace(rawValue))
            {
                throw new InvalidOperationException(
                    $"Missing required configuration value: '{settingName}'.");
            }

            if (!int.TryParse(rawValue, out var value))
            {
                throw new InvalidOperationException(
                    $"Invalid integer for configuration value '{settingName}': '{rawValue}'.");
            }

            // Zero is rejected too, because a zero timeout or interval would be meaningless to the
            // callers.
            if (value <= 0)
            {
                throw new InvalidOperationException(
                    $"Configuration value '{settingName}' must be > 0. Actual: {value}.");
            }

            return value;
        }
    }
}
