/*
 * Keeps one shared instance of each of four settings objects in static fields, each reached
 * through a matching get and set method. Nothing here creates an instance, so a getter returns
 * null until its setter has run. A later set replaces the instance for every caller in the
 * process.
 */
namespace ZALMERA.Model.ModelV3
{
    public class ApplicationSettingsProvider
    {
        /// <summary>
        /// Static, so one value is shared across the process; it stays null until
        /// SetApplicationSettingsV3 is called.
        /// </summary>
        static ApplicationSettingsV3 applicationSettingsV3;
        public static ApplicationSettingsV3 GetApplicationSettingsV3()
        {
            return applicationSettingsV3;
        }
        public static void SetApplicationSettingsV3(ApplicationSettingsV3 applicationSettingsV3)
        {
           // The class name is needed because the parameter hides the field; without it the
           // parameter would be assigned to itself and the field would never change.
           ApplicationSettingsProvider.applicationSettingsV3 = applicationSettingsV3;
        }

        static ApplicationSettingsSO applicationSettingsSO;

        public static ApplicationSettingsSO GetApplicationSettingsSO()
        {
            return applicationSettingsSO;
        }
        public static void SetApplicationSettingsSO(ApplicationSettingsSO applicationSettingsSO)
        {
            ApplicationSettingsProvider.applicationSettingsSO = applicationSettingsSO;
        }

         static   ApplicationSettingsHLALoss applicationSettingsHLALoss;

        public static ApplicationSettingsHLALoss GetApplicationSettingsHLALoss()
        {
            return applicationSettingsHLALoss;
        }
        public static void SetApplicationSettingsHLALoss(ApplicationSettingsHLALoss applicationSettingsHLALoss)
        {
            ApplicationSettingsProvider.applicationSettingsHLALoss = applicationSettingsHLALoss;
        }

     static   ApplicationSettingsChimPlus applicationSettingsChimPlus;
        public static ApplicationSettingsChimPlus GetApplicationSettingsChimPlus()
        {
            return applicationSettingsChimPlus;
        }
        public static void SetApplicationSettingsChimPlus(ApplicationSettingsChimPlus applicationSettingsChimPlus)
        {
            ApplicationSettingsProvider.applicationSettingsChimPlus = applicationSettingsChimPlus;
        }
    }
}
