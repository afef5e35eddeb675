/*
 * Holds one process-wide settings object in a static field that every instance shares, loads it at
 * startup and stores it as encrypted JSON. InitializeSetting has to run before the other members.
 * It reads the user config file. If that file is unusable, it builds settings from a defaults JSON
 * file next to the executing assembly and copies chosen fields from an archived config. Otherwise
 * it merges the user file with the defaults, then saves and publishes the result to
 * ApplicationSettingsProvider. The getters and setters work on the shared object in memory, and
 * their changes reach disk only when Save runs.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;
using ZALMERA.Model.OtherModels;
using Newtonsoft.Json;

namespace ZALMERA.DataServices
{
    public class SettingsRepositorySO : ISettingsRepositorySO
    {
        /// <summary>
        /// Lock object for the lazy creation in the constructor and for the activation reset; no
        /// other member takes it.
        /// </summary>
        private static readonly object di = new object();
        /// <summary>
        /// Shared by all instances and public. SetDefaultValues and InitializeSetting replace the
        /// whole object, so references taken from GetAllSettings before that point go to the old
        /// object.
        /// </summary>
        public static ApplicationSettingsSO appSettings;

        public SettingsRepositorySO()
        {
            // Only the first constructed repository creates the empty object, so later instances
            // reuse it; the lock keeps two threads from both creating one.
            lock (di)
            {
                if (appSettings == null)
                {
                    appSettings = new ApplicationSettingsSO();
                }
            }
        }

        public ApplicationSettingsSO GetAllSettings()
        {
            return appSettings;
        }

        public void InitializeSetting(ApplicationConfiguration appFileInfo)
        {
            if (appFileInfo is null)
            {
                throw new ArgumentNullException(nameof(appFileInfo));
            }

            try
            {
                ApplicationDirectoryService.CheckForPath(appFileInfo);

                // ReadSettingsFile returns null when the file is missing, blank or unreadable, and
                // each of those cases takes the defaults branch.
                ApplicationSettingsSO fileSettings = ReadSettingsFile();
                bool settingsFileExists = fileSettings != null;

                if (!settingsFileExists)
                {
                    SetDefaultValues(appFileInfo);
                    var archivedSettings = ReadArchivedConfigFile();
                    var archivedConfigFileExists = archivedSettings != null;

                    if (archivedConfigFileExists)
                    {
                        // Nothing is written to disk here; the archived fields go into
                        // appSettings, and the Save call below persists them.
                        WriteSettingsFile(archivedSettings);
                    }
                }
                else
                {
                    // Both arguments are non-null at this point, so the merge always yields a
                    // result instead of null.
                    appSettings = MergeDefaultAppConfigSettingsFileWithUserSettingsFile(
                        appFileInfo,
                        fileSettings);
                }

                // Runs on both branches, so the file is always rewritten in the current shape.
                // Save logs failures without throwing, so publishing still happens after a failed
                // write.
                Save();
                ApplicationSettingsProvider.SetApplicationSettingsSO(appSettings);
            }
            catch (Exception exception)
            {
                Logging.Exception(exception);
                // Rethrown after logging so the caller sees that startup failed.
                throw;
            }
        }

        /// <summary>
        /// Returns null when either input is null. Otherwise the defaults are reread from the
        /// configured file and combined with the saved values by SettingsMergeHelper.
        /// </summary>
        private ApplicationSettingsSO MergeDefaultAppConfigSettingsFileWithUserSettingsFile(
            ApplicationConfiguration applicationConfiguration,
            ApplicationSettingsSO savedSettings)
        {
            ApplicationSettingsSO mergedSettings = null;
            if (savedSettings is not null &&
                applicationConfiguration is not null)
            {
                ApplicationSettingsSO defaultSettings = GetDefaultApplicationSettings(applicationConfiguration.DefaultConfigurationFile);

                mergedSettings = SettingsMergeHelper
                    .MergeDefaultsWithUserSettings(defaultSettings, savedSettings);
            }
            return mergedSettings;
        }

        /// <summary>
        /// Copies only the listed collections, the selection values and the identity and activation
        /// fields into the shared object; all other archived values are ignored. The archived
        /// product code and ApplicationID overwrite the ones SetDefaultValues just generated. The
        /// collections are assigned by reference, not copied.
        /// </summary>
        private void WriteSettingsFile(ApplicationSettingsSO savedSettings)
        {
            if (savedSettings != null)
            {
                appSettings.Categories = savedSettings.Categories;
                appSettings.DNASources = savedSettings.DNASources;
                appSettings.TransplantationTypes = savedSettings.TransplantationTypes;
                appSettings.SelectedNumberOfDecimalPoints = savedSettings.SelectedNumberOfDecimalPoints;
                appSettings.DonorRecipientSelected = savedSettings.DonorRecipientSelected;
                appSettings.IsActivated = savedSettings.IsActivated;
                appSettings.ProductCode = savedSettings.ProductCode;
                appSettings.ApplicationID = savedSettings.ApplicationID;
                appSettings.ActivatedMachineId = savedSettings.ActivatedMachineId;
                appSettings.ActivationVersion = savedSettings.ActivationVersion;
            }
        }

        /// <summary>
        /// Returns null when the archive is absent, blank or fails to read or parse; errors are
        /// logged and never thrown, so a bad archive does not stop initialization.
        /// </summary>
        private ApplicationSettingsSO ReadArchivedConfigFile()
        {
            if (!ApplicationDirectoryService.CheckIfArchivedConfigFileExists())
            {
                return null;
            }

            try
            {
                string archivedConfigString = FileService.ReadDecryptSync(ApplicationDirectoryService.GetArchivedConfigFilePath());
                if (string.IsNullOrWhiteSpace(archivedConfigString))
                {
                    return null;
                }

                return Newtonsoft.Json.JsonConvert.DeserializeObject<ApplicationSettingsSO>(archivedConfigString);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                return null;
            }
        }

        /// <summary>
        /// Every failure (read, decrypt or parse) is logged and turned into null, which the caller
        /// treats as "no settings file".
        /// </summary>
        private ApplicationSettingsSO ReadSettingsFile()
        {
            try
            {
                string jsonString = FileService.ReadDecryptSync(ApplicationDirectoryService.GetConfigFilePath());
                if (string.IsNullOrWhiteSpace(jsonString))
                {
                    return null;
                }

                return Newtonsoft.Json.JsonConvert.DeserializeObject<ApplicationSettingsSO>(jsonString);
            }
            catch (Exception exception)
            {
                Logging.Exception(exception);
            }

            return null;
        }

        /// <summary>
        /// Serializes the whole shared object and blocks until the encrypted write finishes.
        /// Returns the saved object, or null after logging any exception;
        /// ResetActivationAfterMachineMismatch checks for null to detect a failed write.
        /// </summary>
        public ApplicationSettingsSO Save()
        {
            try
            {
                string JSON = Newtonsoft.Json.JsonConvert.SerializeObject(appSettings);
                FileService.WriteEncryptAtomic(JSON, ApplicationDirectoryService.GetConfigFilePath(), null).GetAwaiter().GetResult();
                return appSettings;
            }
            catch (Exception exception)
            {
                Logging.Exception(exception);
            }

            return null;
        }

        /// <summary>
        /// Returns the live collection, so changes a caller makes to it alter the shared settings
        /// directly.
        /// </summary>
        public ObservableCollection<Category> GetCategories()
        {
            return appSettings.Categories;
        }

        public ObservableCollection<DNASource> GetDNASource()
        {
            return appSettings.DNASources;
        }

        public ObservableCollection<TransplantationType> GetTransplantationTypes()
        {
            return appSettings.TransplantationTypes;
        }

        public void AddCategory(Category category)
        {
            // Does nothing when the collection is null; duplicates are not checked.
            appSettings.Categories?.Add(category);
        }

        public void AddDNASource(DNASource dNASource)
        {
            appSettings.DNASources?.Add(dNASource);
        }

        public void AddTransplantationType(TransplantationType transplantationType)
        {
            appSettings.TransplantationTypes?.Add(transplantationType);
        }

        /// <summary>
        /// Only the description is copied, onto the existing item, so the item keeps its identity
        /// and position in the collection. The replacement comes first and the target second; the
        /// call does nothing if either is null.
        /// </summary>
        public void EditCategory(Category newCategory, Category category)
        {
            if (category is null || newCategory is null)
            {
                return;
            }

            category.description = newCategory.description;
        }

        public void EditTransplantationType(TransplantationType newtransplantationType, TransplantationType transplantationType)
        {
            if (transplantationType is null || newtransplantationType is null)
            {
                return;
            }

            transplantationType.description = newtransplantationType.description;
        }

        public void EditDNASource(DNASource newDNASource, DNASource dnaSource)
        {
            if (dnaSource is null ||
                newDNASource is null)
            {
                return;
            }

            dnaSource.description = newDNASource.description;
        }

        public int GetDecimalPointValue()
        {
            return appSettings.SelectedNumberOfDecimalPoints;
        }

        public string GetDonorRecipientSelection()
        {
            return appSettings.DonorRecipientSelected;
        }

        public ObservableCollection<int> GetDecimalPointValues()
        {
            return appSettings.PossibleDecimalPoint;
        }

        public ObservableCollection<string> GetDonorRecipientSelectionDefaultValues()
        {
            return appSettings.Subjects;
        }

        public void SetDecimalPointValue(int value)
        {
            // Not checked against PossibleDecimalPoint; any int is stored.
            appSettings.SelectedNumberOfDecimalPoints = value;
        }

        public void SetDonorRecipientSelection(string value)
        {
            appSettings.DonorRecipientSelected = value;
        }

        public void SetDonorRecipientMultiTransplantSelection(string value)
        {
            appSettings.DonorRecipientSelectedMultiTransplant = value;
        }

        public void RemoveCategory(Category category)
        {
            // Does nothing when the collection is null or the item is not found by the item type's
            // equality.
            appSettings.Categories?.Remove(category);
        }

        public void RemoveDNASource(DNASource dNASource)
        {
            appSettings.DNASources?.Remove(dNASource);
        }

        public void RemoveTransplantationType(TransplantationType selectedTransplantationType)
        {
            appSettings.TransplantationTypes?.Remove(selectedTransplantationType);
        }

        public string GetProductCode()
        {
            // These activation getters work even before initialization and return null, false,
            // Guid.Empty or 0.
            return appSettings?.ProductCode;
        }

        public bool GetIsActivated()
        {
            return appSettings?.IsActivated ?? false;
        }

        public Guid GetApplicationID()
        {
            return appSettings?.ApplicationID ?? Guid.Empty;
        }

        public string GetActivatedMachineId()
        {
            return appSettings?.ActivatedMachineId;
        }

        public int GetActivationVersion()
        {
            return appSettings?.ActivationVersion ?? 0;
        }

        /// <summary>
        /// The in-memory values stay changed even if Save fails, because Save only logs the error.
        /// </summary>
        public void SaveActivation(bool isActivated, string activatedMachineId, int activationVersion)
        {
            if (appSettings == null)
            {
                throw new InvalidOperationException("Application settings have not been initialized.");
            }

            appSettings.IsActivated = isActivated;
            appSettings.ActivatedMachineId = activatedMachineId;
            appSettings.ActivationVersion = activationVersion;
            Save();
        }

        public string ResetActivationAfterMachineMismatch()
        {
            lock (di)
            {
                if (appSettings == null)
                {
                    throw new InvalidOperationException("Application settings have not been initialized.");
                }

                // A snapshot of the four activation values so they can be restored if persisting
                // fails.
                string previousProductCode = appSettings.ProductCode;
                bool previousIsActivated = appSettings.IsActivated;
                string previousActivatedMachineId = appSettings.ActivatedMachineId;
                int previousActivationVersion = appSettings.ActivationVersion;

                string newProductCode = null;
                const int maxAttempts = 10;
                // Up to 10 attempts to get a non-blank code that differs from the current one,
                // compared ordinally and case-sensitively; if all fail, the method throws and
                // settings are unchanged.
                for (int attempt = 0; attempt < maxAttempts; attempt++)
                {
                    string candidate = RandomGenerator.Generate(3, 5);
                    if (!string.IsNullOrWhiteSpace(candidate) &&
                        !string.Equals(candidate, previousProductCode, StringComparison.Ordinal))
                    {
                        newProductCode = candidate;
                        break;
                    }
                }

                if (string.IsNullOrWhiteSpace(newProductCode))
                {
                    throw new InvalidOperationException("A new product code could not be generated.");
                }

                appSettings.ProductCode = newProductCode;
                appSettings.IsActivated = false;
                appSettings.ActivatedMachineId = null;
                // Reset sets version 1, while SetDefaultValues starts fresh settings at 0.
                appSettings.ActivationVersion = 1;

                bool saved = Save() != null;
                // Restores all four values so memory matches what is on disk, then reports the
                // failure as IOException.
                if (!saved)
                {
                    appSettings.ProductCode = previousProductCode;
                    appSettings.IsActivated = previousIsActivated;
                    appSettings.ActivatedMachineId = previousActivatedMachineId;
                    appSettings.ActivationVersion = previousActivationVersion;
                    throw new IOException("The new activation state could not be saved.");
                }

                return newProductCode;
            }
        }

        /// <summary>
        /// Replaces the shared object with the file defaults, a new product code, a new random
        /// ApplicationID and cleared activation at version 0. A null appFileInfo raises an
        /// exception that is logged and rethrown.
        /// </summary>
        public void SetDefaultValues(ApplicationConfiguration appFileInfo)
        {
            try
            {
                appSettings = GetDefaultApplicationSettings(appFileInfo.DefaultConfigurationFile);
                appSettings.ProductCode = RandomGenerator.Generate(3, 5);
                appSettings.ApplicationID = Guid.NewGuid();
                appSettings.IsActivated = false;
                appSettings.ActivatedMachineId = null;
                appSettings.ActivationVersion = 0;
            }
            catch (Exception exception)
            {
                Logging.Exception(exception);
                throw;
            }

            return;
        }

        private ApplicationSettingsSO GetDefaultApplicationSettings(string applicationConfigurationFileName)
        {
            // The file name is resolved against the directory of the executing assembly, not the
            // current working directory.
            string assemblyLocation = System.IO.Path.GetDirectoryName(
                System.Reflection.Assembly.GetExecutingAssembly().Location);
            string configPath = System.IO.Path.Combine(assemblyLocation, applicationConfigurationFileName);
            string jsonString = FileService.ReadAllTextSync(configPath);
            
            // Deserializing JSON that is the literal null yields null, which becomes an empty
            // settings object, so callers always get a non-null result.
            ApplicationSettingsSO result =
                Newtonsoft.Json.JsonConvert.DeserializeObject<ApplicationSettingsSO>(jsonString) ??
                new ApplicationSettingsSO();

            return result;
        }

        public DNASource GetDefaultDNASource()
        {
            // The first entry counts as the default, so the order set by ReorderDNASources decides
            // which source is the default.
            return appSettings.DNASources is null ? null : appSettings.DNASources.FirstOrDefault();
        }

        public TransplantationType GetDefaultTransplantationType()
        {
            return appSettings.TransplantationTypes is null ? null : appSettings.TransplantationTypes.FirstOrDefault();
        }

        public void SetProjectPath(string pathToProject)
        {
            appSettings.ProjectPath = pathToProject;
        }

        public string GetProjectPath()
        {
            return appSettings.ProjectPath;
        }

        public bool GetDirectory()
        {
            // Returns the activation flag, or false when no settings object exists.
            return appSettings?.IsActivated ?? false;
        }

        public string GetDonorRecipientSelectionMultiTransplant()
        {
            return appSettings.DonorRecipientSelectedMultiTransplant;
        }

        public void SetDonorRecipientSelectionMultiTransplant(string value)
        {
            appSettings.DonorRecipientSelectedMultiTransplant = value;
        }

        public ObservableCollection<string> GetDonorRecipientSelectionMultiTransplantDefaultValues()
        {
            return appSettings.SubjectsMultiTransplant;
        }

        public void SetMultiThreadSelection(bool value)
        {
            // Dereferences SoftwareSettings directly, while the matching getter returns false when
            // it is null.
            appSettings.SoftwareSettings.MultiThreadConversion = value;
        }

        public bool GetMultiThreadSelection()
        {
            return appSettings.SoftwareSettings?.MultiThreadConversion ?? false;
        }

        public void SetDisplaySubjectSelectorSelection(bool value)
        {
            appSettings.SoftwareSettings.DisplaySubjectSelector = value;
        }

        public bool GetDisplaySubjectSelectorSelection()
        {
            return appSettings.SoftwareSettings?.DisplaySubjectSelector ?? false;
        }

        public void SetDisplayCVPercent(bool value)
        {
            appSettings.SoftwareSettings.DisplayCVPercent = value;
        }

        public bool GetDisplayCVPercent()
        {
            return appSettings.SoftwareSettings?.DisplayCVPercent ?? false;
        }

        public string GetInstituteName()
        {
            return appSettings.OrganizationSettings?.InstituteName;
        }

        public void SetInstituteName(string value)
        {
            // Does nothing when OrganizationSettings is null, so the value is silently dropped.
            if (appSettings.OrganizationSettings != null)
            {
                appSettings.OrganizationSettings.InstituteName = value;
            }
        }

        public string GetDepartmentName()
        {
            return appSettings.OrganizationSettings?.DepartmentName;
        }

        public void SetDepartmentName(string value)
        {
            if (appSettings.OrganizationSettings != null)
            {
                appSettings.OrganizationSettings.DepartmentName = value;
            }
        }

        public string GetAddress()
        {
            return appSettings.OrganizationSettings?.Address;
        }

        public void SetAddress(string value)
        {
            if (appSettings.OrganizationSettings != null)
            {
                appSettings.OrganizationSettings.Address = value;
            }
        }

        public ObservableCollection<string> GetAvailableDateFormats()
        {
            return appSettings.CultureSettings?.availableDateFormats;
        }

        public string GetSelectedDateFormat()
        {
            return appSettings.CultureSettings?.SelectedDateFormat;
        }

        /// <summary>
        /// The available formats and languages are parallel lists: the position of the format picks
        /// the language. With formats [A, B] and languages [L0, L1], choosing B gives index 1 and
        /// sets L1. An unknown format (index -1), or a languages list too short for the index,
        /// leaves both values unchanged.
        /// </summary>
        public void SetSelectedDateFormat(string newSelectedDateformat)
        {
            if (appSettings.CultureSettings?.availableDateFormats == null)
            {
                return;
            }

            int index = appSettings.CultureSettings.availableDateFormats.IndexOf(newSelectedDateformat);
            bool indexValid = index >= 0 &&
                appSettings.CultureSettings.AvailableLanguages != null &&
                index < appSettings.CultureSettings.AvailableLanguages.Count;
            if (!indexValid)
            {
                return;
            }

            appSettings.CultureSettings.SelectedLanguage = appSettings.CultureSettings.AvailableLanguages[index];
            appSettings.CultureSettings.SelectedDateFormat = newSelectedDateformat;
        }

        public string GetUserCulture()
        {
            return appSettings.CultureSettings?.SelectedLanguage;
        }

        public bool GetLoginModeSelection()
        {
            return appSettings.SoftwareSettings?.UseOnlineLoginMode ?? false;
        }

        public void SetLoginModeSelection(bool value)
        {
            if (appSettings.SoftwareSettings == null)
            {
                // Created on demand so the login mode can always be stored, unlike the other
                // SoftwareSettings setters.
                appSettings.SoftwareSettings = new SoftwareSettingsSO();
            }

            appSettings.SoftwareSettings.UseOnlineLoginMode = value;
            return;
        }

        /// <summary>
        /// Copies into a new collection, so later edits to the caller's list do not leak in. The
        /// collection reference is replaced, so collections returned earlier by GetCategories no
        /// longer track the settings. Null throws.
        /// </summary>
        public void ReorderCategories(ObservableCollection<Category> orderedCategories)
        {
            if (orderedCategories == null)
            {
                throw new ArgumentNullException(nameof(orderedCategories));
            }
            appSettings.Categories = new ObservableCollection<Category>(orderedCategories);
        }


        public void ReorderDNASources(ObservableCollection<DNASource> orderedSources)
        {
            if (orderedSources == null)
            {
                throw new ArgumentNullException(nameof(orderedSources));
            }

            // Also replaces the reference, so the first source in the new order becomes the result
            // of GetDefaultDNASource.
            appSettings.DNASources = new ObservableCollection<DNASource>(orderedSources);
        }

        public void ReorderTransplantationTypes(ObservableCollection<TransplantationType> orderedTypes)
        {
            if (orderedTypes == null)
            {
                throw new ArgumentNullException(nameof(orderedTypes));
            }

            // Same pattern: a fresh copy of the caller's list, whose first entry becomes the value
            // of GetDefaultTransplantationType.
            appSettings.TransplantationTypes = new ObservableCollection<TransplantationType>(orderedTypes);
        }
    }
}
