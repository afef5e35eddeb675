/*
 * Keeps the current kit, the application settings and the application configuration as shared
 * state in Application.Current.Properties, so any code in the process reads what a setter last
 * stored. Each setter rejects null before writing. The settings and configuration getters throw
 * InvalidOperationException until a value has been stored, so their setters, or
 * LoadSettingsAndConfigurations, must run first.
 */
using System;
using System.Windows;
using ZALMERA.DataServices;
using ZALMERA.Model;

namespace ZALMERA.SolidOrgans
{
    public static class ConfigurationProvider
    {
        public static KitObject GetCurrentKit()
        {
            // Unlike the other getters, this one has no null check, so whatever is stored under
            // the key is cast and returned as is.
            return (KitObject)Application.Current.Properties["KitObject"];
        }

        public static void SetCurrentKit(KitObject currentKit)
        {
            Application.Current.Properties["KitObject"] = currentKit ?? throw new ArgumentNullException();
        }

        public static ApplicationSettingsSO GetApplicationSettings()
        {
            if (Application.Current.Properties["AppSettings"] == null)
            {
                throw new InvalidOperationException("Settings load exception");
            }
            return (ApplicationSettingsSO)Application.Current.Properties["AppSettings"];
        }

        public static void SetApplicationSettingsSO(ISettingsRepositorySO _settingsRepository, ApplicationConfiguration AppConfig)
        {
            // The repository is initialised with the configuration before GetAllSettings is read.
            // If that read returns null, the throw happens before the assignment, so any earlier
            // settings stay stored.
            _settingsRepository.InitializeSetting(AppConfig);
            Application.Current.Properties["AppSettings"] = _settingsRepository.GetAllSettings() ?? throw new ArgumentNullException();
        }

        public static ApplicationConfiguration GetApplicationConfguration()
        {
            if (Application.Current.Properties["ApplicationConfiguration"] == null)
            {
                throw new InvalidOperationException("Configuration load exception");
            }
            return (ApplicationConfiguration)Application.Current.Properties["ApplicationConfiguration"];
        }

        public static void SetApplicationConfguration(ApplicationConfiguration applicationFileInformation)
        {
            Application.Current.Properties["ApplicationConfiguration"] = applicationFileInformation ?? throw new ArgumentNullException();
        }

        public static ApplicationConfigurationSO LoadSettingsAndConfigurations()
        {
            ApplicationConfigurationSO apc = null;
            // If the loaded resources are null, the setter below throws ArgumentNullException and
            // nothing is returned.
            ApplicationConfigurationSO config = Resources.ResourceManagerHelper.LoadGlobalResources();
            SetApplicationConfguration(config);
            apc = config;
            return apc;
        }
    }
}
