/*
 * Builds the program's folder and file paths from an ApplicationConfigurationHLALoss object,
 * creates the folders, and hands the paths out through static getters. CheckForPath stores the
 * configuration, derives every path into static fields shared by the whole class, then creates the
 * data, config, backup and log folders. Each getter and existence check reads those fields, so
 * CheckForPath must run first; until then each path is an empty string. Most paths sit under the
 * user's local application data folder, but the kits paths sit under the application's base
 * directory.
 */
using ZALMERA.Model;
using System;
using System.IO;
using System.Threading.Tasks;

namespace ZALMERA.DataServices.IO
{
    public class ApplicationDirectoryServiceHLALoss
    {
        #region Constants
        /// <summary>
        /// Supplies the app name, folder names and file names; it is set only by CheckForPath and
        /// stays null until then.
        /// </summary>
        private static ApplicationConfigurationHLALoss _appFileInfo;

        private static string commonApplicationDirectory = string.Empty;
        private static string kitsDirectory = string.Empty;
        private static string configDirectory = string.Empty;
        private static string backupDirectory = string.Empty;
        private static string logDirectory = string.Empty;
        private static string correctionArrayDirectory = string.Empty;

        private static string logFileName = string.Empty;
        private static string configFileFullPath = string.Empty;
        private static string historyFileFullPath = string.Empty;
        private static string kitfileFullPath = string.Empty;
        private static string archivedConfigFileFullPath = string.Empty;
        private static string correctionArrayFileFullPath = string.Empty;
        #endregion

        /// <summary>
        /// Reads _appFileInfo without a null check, so calling it before _appFileInfo is set throws
        /// a NullReferenceException. With AppName "A" and ConfigFolderName "Config",
        /// configDirectory becomes &lt;LocalAppData&gt;\A\Config.
        /// </summary>
        private static void InitializeConstAndStaticValues()
        {
            var localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            commonApplicationDirectory = Path.Combine(localAppDataPath, _appFileInfo.AppName, _appFileInfo.DataFolderName);
            configDirectory = Path.Combine(localAppDataPath, _appFileInfo.AppName, _appFileInfo.ConfigFolderName);
            backupDirectory = Path.Combine(localAppDataPath, _appFileInfo.AppName, _appFileInfo.BackupFolderName); 
            // The kits folder sits beside the running executable, and CheckForPath does not create
            // it.
            kitsDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _appFileInfo.KitsFolderName);
            logDirectory = Path.Combine(localAppDataPath, _appFileInfo.AppName, _appFileInfo.LogFolderName);

            configFileFullPath = Path.Combine(configDirectory, _appFileInfo.ConfigFileName);
            archivedConfigFileFullPath = Path.Combine(configDirectory, _appFileInfo.ArchivedConfigFileName);
            logFileName = Path.Combine(logDirectory, _appFileInfo.LogFileName);
            historyFileFullPath = Path.Combine(configDirectory, _appFileInfo.HistoryFileName);
            kitfileFullPath = Path.Combine(kitsDirectory, _appFileInfo.KitFileName);
            // Correction array data shares the data folder, so it needs no folder of its own.
            correctionArrayDirectory = commonApplicationDirectory;
            correctionArrayFileFullPath = Path.Combine(correctionArrayDirectory, _appFileInfo.CorrectionArrayFileName);
        }

        /// <summary>
        /// Marked async but awaits nothing, so it runs to completion synchronously on the caller's
        /// thread.
        /// </summary>
        public static async Task<bool> CheckForPath(ApplicationConfigurationHLALoss appFileInfo)
        {
            _appFileInfo = appFileInfo;

            InitializeConstAndStaticValues();

            try
            {
                // Directory.CreateDirectory also creates missing parent folders such as
                // <LocalAppData>\A, so the order of these four blocks does not matter.
                if (Directory.Exists(commonApplicationDirectory) == false)
                {
                    Directory.CreateDirectory(commonApplicationDirectory);
                }

                if (Directory.Exists(configDirectory) == false)
                {
                    Directory.CreateDirectory(configDirectory);
                }

                if (Directory.Exists(backupDirectory) == false)
                {
                    Directory.CreateDirectory(backupDirectory);
                }

                if (Directory.Exists(logDirectory) == false)
                {
                    Directory.CreateDirectory(logDirectory);
                }
            }
            catch (Exception ex)
            {
                // Any failure while creating a folder is reported only as false; the paths set
                // above stay in place.
                return false;
            }

            return true;
        }

        public static bool CheckIfConfigFileExists()
        {
            var isExist = false;

            isExist = configDirectory != null;

            if (isExist)
            {
                // The answer comes from File.Exists on the config file path built during
                // initialization.
                isExist = File.Exists(configFileFullPath);
            }
            else
            {
                isExist = false;
            }

            return isExist;
        }

        public static string GetConfigFilePath()
        {
            return configFileFullPath;
        }

        public static bool CheckIfArchivedConfigFileExists()
        {
            var isExist = false;

            isExist = configDirectory != null;

            if (isExist)
            {
                // Same check as CheckIfConfigFileExists, applied to the archived config file in
                // the same config folder.
                isExist = File.Exists(archivedConfigFileFullPath);
            }
            else
            {
                isExist = false;
            }

            return isExist;
        }

        public static string GetArchivedConfigFilePath()
        {
            return archivedConfigFileFullPath;
        }

        public static string GetConfigFolderPath()
        {
            return configDirectory;
        }

        public static string GetLogFilePath()
        {
            return logFileName;
        }

        public static string GetHistoryFilePath()
        {
            return historyFileFullPath;
        }

        public static string GetKitsFilePath()
        {
            return kitfileFullPath;
        }

        /// <summary>
        /// Joins the kits folder with kitId; if kitId is a rooted path, Path.Combine returns kitId
        /// alone.
        /// </summary>
        public static string GetKitsFilePath(string kitId)
        {
            var kitGuid = Path.Combine(kitsDirectory, kitId);

            return kitGuid;
        }

        public static bool CheckIfCorrectionArrayFileExists()
        {
            var isExist = File.Exists(correctionArrayFileFullPath);

            return isExist;
        }

        /// <summary>
        /// Returns the folder, not the file; it equals the data folder.
        /// </summary>
        public static string GetCorrectionArrayFilePath()
        {
            return correctionArrayDirectory;
        }

        public static string GetCorrectionArrayFullPath()
        {
            return correctionArrayFileFullPath;
        }
    }
}
