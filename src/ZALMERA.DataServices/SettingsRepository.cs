/*
 * Keeps the application's settings in one static ApplicationSettingsV3 that every instance shares,
 * loads it at startup and writes it back encrypted. InitializeSetting reads the encrypted config
 * file. If that file is readable, it refreshes the available date formats and languages from the
 * default configuration file. If not, it builds settings from the default file with a new product
 * code and application ID, merges in an archived plain-text config when one exists, and saves. The
 * loaded object is then handed to ApplicationSettingsProvider. Most getters and setters read or
 * change the shared object in memory only, so nothing reaches disk until Save runs.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;
using ZALMERA.Model.OtherModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace ZALMERA.DataServices
{
    public class SettingsRepository : ISettingsRepository
    {
        /// <summary>
        /// Static, so every SettingsRepository instance reads and changes the same object.
        /// Replacing it, as InitializeSetting, SetSettings and SetDefaultValuesAsync do, changes
        /// what all instances see.
        /// </summary>
        public static ApplicationSettingsV3 appSettings;
        /// <summary>
        /// Held per instance and never loaded from disk, so it starts true in each new repository.
        /// appSettings.IsActivated is a separate value, used by SetDirectory and GetDirectory.
        /// </summary>
        private bool _isActivated = true;
        public bool IsActivated
        {
            
            get
            {
                return _isActivated;
            }
            private set
            {
                _isActivated = value;
            }
        }

        

        /// <summary>
        /// Creates an empty settings object only when none exists yet, so building a second
        /// repository does not discard settings already loaded.
        /// </summary>
        public SettingsRepository()
        {
            if (appSettings == null)
            {
                appSettings = new ApplicationSettingsV3();
            }
        }
        
        public ApplicationSettingsV3 GetAllSettings()
        {           
            return appSettings;
        }
       
        /// <summary>
        /// Getters return loaded values only after this finishes; until then they see the empty
        /// object from the constructor. Because it is async void, callers cannot await it, and any
        /// exception inside is logged rather than passed on.
        /// </summary>
        public async void InitializeSetting(ApplicationConfiguration appFileInfo)
        {
            ApplicationSettingsV3 _appSettings = null;
            try
            {                
                bool isCheck = await ApplicationDirectoryService.CheckForPath(appFileInfo);

                _appSettings = await GetCurrentSettingsAsync();
                // Null means there is no config file, the JSON parsed to null, or both read
                // attempts failed; in each case defaults are built instead.
                if (_appSettings != null)
                {
                    // Keeps the user's stored values but replaces the two available lists with
                    // those from the default file, so the lists shipped beside the assembly take
                    // precedence over stored ones.
                    appSettings = await GetSettingsAsync(appFileInfo, _appSettings);
                }
                else
                {
                    // Replaces appSettings with the default file's contents plus a fresh product
                    // code and application ID.
                    await SetDefaultValuesAsync(appFileInfo);
                    var archivedSettings = await GetSettingsAsync();
                    if (archivedSettings != null)
                    {
                        // The archived settings replace the defaults, except that SetSettings
                        // keeps the default available languages and date formats.
                        this.SetSettings(archivedSettings);
                    }
                    // If this write succeeds, the encrypted config file now exists, so the next
                    // start takes the first branch.
                    await Save();
                }
                // Runs in both branches, so the provider receives whatever appSettings holds after
                // loading. It is skipped when an earlier step throws.
                ApplicationSettingsProvider.SetApplicationSettingsV3(appSettings);
                _appSettings = null;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }           
        }
       
        /// <summary>
        /// Mutates and returns the object passed in. The default file is read on every call. If
        /// reading it throws, InitializeSetting's catch logs the error and appSettings keeps its
        /// previous value.
        /// </summary>
        private async Task<ApplicationSettingsV3> GetSettingsAsync(ApplicationConfiguration appFileInfo, ApplicationSettingsV3 settings)
        {
            var defaultSettings = await GetDefaultConfigurationAsync(appFileInfo.DefaultConfigurationFile);
            settings.CultureSettings.availableDateFormats = defaultSettings.CultureSettings.availableDateFormats;
            settings.CultureSettings.AvailableLanguages = defaultSettings.CultureSettings.AvailableLanguages;
            return settings;
        }

        /// <summary>
        /// Returns null when the config file is absent. Otherwise it decrypts and parses the file;
        /// if that throws, it logs the error and tries the same read once more. When that second
        /// read succeeds, it writes the text back encrypted before returning. Null comes back when
        /// the second attempt also fails.
        /// </summary>
        private async Task<ApplicationSettingsV3> GetCurrentSettingsAsync()
        {
            string configString = null;
            ApplicationSettingsV3 applicationSettings = new ApplicationSettingsV3();

            if (!ApplicationDirectoryService.CheckIfConfigFileExists())
            {
                return null;
            }

            try
            {
                configString = await FileService.ReadDecrypt(ApplicationDirectoryService.GetConfigFilePath());
                applicationSettings = JsonConvert.DeserializeObject<ApplicationSettingsV3>(configString);
                return applicationSettings;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }

            try
            {
                configString = await FileService.ReadDecrypt(ApplicationDirectoryService.GetConfigFilePath());
                applicationSettings = JsonConvert.DeserializeObject<ApplicationSettingsV3>(configString);
                // A failed write-back is logged and the settings read are still returned.
                try
                {
                    await FileService.WriteEncrypt(configString, ApplicationDirectoryService.GetConfigFilePath());
                }
                catch (Exception writeEx)
                {
                    Logging.Exception(writeEx);
                }
                return applicationSettings;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                return null;
            }
        }

        
        /// <summary>
        /// Works on the result of DeepCopyHelper.DeepCopy rather than on settings itself. If that
        /// step throws, the message goes to the console and appSettings stays as it was.
        /// </summary>
        private void SetSettings(ApplicationSettingsV3 settings)
        {
            try
            {
                ApplicationSettingsV3 newsettings = DeepCopyHelper.DeepCopy(settings);
                // These two lines must read appSettings before the assignment below, since
                // afterwards it refers to the new object.
                newsettings.CultureSettings.AvailableLanguages = appSettings.CultureSettings.AvailableLanguages;
                newsettings.CultureSettings.availableDateFormats = appSettings.CultureSettings.availableDateFormats;

                appSettings = newsettings;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Serialization error: " + ex.Message);
            }
        }
        
        
        

        

        /// <summary>
        /// Reads the archived config as plain text, with no decryption, unlike the main config
        /// file. Returns null when the archive is absent, unreadable or not valid JSON, and
        /// InitializeSetting then keeps the defaults.
        /// </summary>
        async Task<ApplicationSettingsV3> GetSettingsAsync()
        {
            string settingsString = null;            
            ApplicationSettingsV3 settings = new ApplicationSettingsV3();

            if (!ApplicationDirectoryService.CheckIfArchivedConfigFileExists())
            {
                return null;
            }
            
            try
            {
                
                settingsString = await FileService.ReadAllText(ApplicationDirectoryService.GetArchivedConfigFilePath());
                settings = JsonConvert.DeserializeObject<ApplicationSettingsV3>(settingsString);
                return settings;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                return null;
            }
        }

       
        /// <summary>
        /// Serializes the whole shared object and overwrites the encrypted config file. Returns the
        /// saved object on success, or null after logging on failure, so callers can tell the two
        /// apart.
        /// </summary>
        public async Task<ApplicationSettingsV3> Save()
        {
            try
            {
                string settingString = null;
                settingString = JsonConvert.SerializeObject(appSettings);
                await FileService.WriteEncrypt(settingString, ApplicationDirectoryService.GetConfigFilePath());                
                return appSettings;                
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                return null;
            }
        }

        

        public ObservableCollection<CellType> GetCellTypes()
        {
            return appSettings.CellTypes;
        }

        public ObservableCollection<DNASource> GetDNASource()
        {
            return appSettings.DNASources;
        }

        public ObservableCollection<TransplantationType> GetTransplantationTypes()
        {
            return appSettings.TransplantationTypes;
        }

        /// <summary>
        /// Add, Edit and Remove methods change appSettings in memory only; a later Save is needed
        /// to persist them.
        /// </summary>
        public void AddCelltype(CellType cellType)
        {
            appSettings.CellTypes.Add(cellType);
        }

        public void AddDNASource(DNASource dNASource)
        {
            appSettings.DNASources.Add(dNASource);
        }

        public void AddTransplantationType(TransplantationType transplantationType)
        {
            appSettings.TransplantationTypes.Add(transplantationType);
        }

        /// <summary>
        /// Copies only the description onto the existing item, so the object keeps its place and
        /// identity in CellTypes. Any other property of newcellType is ignored.
        /// </summary>
        public void EditCelltype(CellType newcellType, CellType cellType)
        {
            cellType.description = newcellType.description;
        }

        public void EditTransplantationType(TransplantationType newtransplantationType, TransplantationType transplantationType)
        {
            transplantationType.description = newtransplantationType.description;
        }
        public void EditDNASource(DNASource newDNASource, DNASource dnaSource)
        {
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
            return appSettings.Individuals;
        }

        /// <summary>
        /// Like the other plain setters here, this does not save; the value is persisted only by a
        /// later Save.
        /// </summary>
        public void SetDecimalPointValue(int value)
        {
            appSettings.SelectedNumberOfDecimalPoints = value;
        }

        public void SetDonorRecipientSelection(string value)
        {
            appSettings.DonorRecipientSelected = value;
        }
        public void SetDonorRecipientDualDonorSelection(string value)
        {
            appSettings.DonorRecipientSelectedDualDonor = value;
        }

       

        /// <summary>
        /// Remove matches by the item's equality. An item not in the list leaves the list
        /// unchanged.
        /// </summary>
        public void RemoveCelltype(CellType celltype)
        {
            appSettings.CellTypes.Remove(celltype);
        }
        public void RemoveDNASource(DNASource dNASource)
        {
            appSettings.DNASources.Remove(dNASource);
        }

        public void RemoveTransplantationType(TransplantationType selectedTransplantationType)
        {
            appSettings.TransplantationTypes.Remove(selectedTransplantationType);
        }

        
       

        public string GetProductCode()
        {
            return appSettings.ProductCode;
        }

        public bool GetIsActivated()
        {
            return IsActivated;
        }

        public Guid GetApplicationID()
        {
            return appSettings.ApplicationID;
        }

        /// <summary>
        /// Changes only this instance's flag, then writes the whole appSettings to disk. As async
        /// void, a failed save is logged inside Save and is not reported to the caller.
        /// </summary>
        public async void SetIsActivated(bool isActivated)
        {
            IsActivated = isActivated;
            await Save();
        }


        /// <summary>
        /// Throws if the default file cannot be read or parsed, and InitializeSetting's catch then
        /// logs the error. ProductCode and ApplicationID are set after loading, so any values the
        /// default file holds for them are replaced.
        /// </summary>
        public async Task SetDefaultValuesAsync(ApplicationConfiguration appFileInfo)
        {
            ApplicationSettingsV3 settings;
            try
            {
                
                settings = await GetDefaultConfigurationAsync(appFileInfo.DefaultConfigurationFile);
               appSettings = settings;
                settings = null;
                appSettings.ProductCode = RandomGenerator.Generate(3,5);                
                appSettings.ApplicationID = Guid.NewGuid();
               
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Resolves the file name against the directory of the executing assembly, not the working
        /// directory. JSON that deserializes to null yields a new empty ApplicationSettingsV3, so a
        /// successful read never returns null.
        /// </summary>
        private async Task<ApplicationSettingsV3> GetDefaultConfigurationAsync(string defaultConfigurationFile)
        {
            string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string fildpath = Path.Combine(currentPath, defaultConfigurationFile);
            string defaultConfigStr = null;
            ApplicationSettingsV3 applicationSettings = null;
            defaultConfigStr = await FileService.ReadAllText(fildpath);
            applicationSettings = JsonConvert.DeserializeObject<ApplicationSettingsV3>(defaultConfigStr) ?? new ApplicationSettingsV3();
            
            return applicationSettings;
        }

        /// <summary>
        /// Returns the first entry as the default, or null when the list is empty.
        /// </summary>
        public ZALMERA.Model.OtherModels.DNASource GetDefaultDNASource()
        {
            return appSettings.DNASources.FirstOrDefault();
        }
        public ZALMERA.Model.TransplantationType GetDefaultTransplantationType()
        {
            return appSettings.TransplantationTypes.FirstOrDefault();
        }

        public void SetProjectPath(string pathToProject)
        {
            appSettings.ProjectPath = pathToProject;
        }

        public string GetProjectPath()
        {
            return appSettings.ProjectPath;
        }

       

        public string GetDonorRecipientSelectionDualDonor()
        {
            return appSettings.DonorRecipientSelectedDualDonor;
        }

        

        public void SetDonorRecipientSelectionDualDonor(string value)
        {
            appSettings.DonorRecipientSelectedDualDonor = value;
        }

        

        public ObservableCollection<string> GetDonorRecipientSelectionDualDonorDefaultValues()
        {
            return appSettings.IndividualsDualDonor;
        }

        public void SetMulthiThreadSelection(bool value)
        {
            appSettings.SoftwareSettings.MultiThreadConversion = value;
        }

        public bool GetMulthiThreadSelection()
        {
            return appSettings.SoftwareSettings.MultiThreadConversion;
        }

        public void SetDisplayIndividualSelectorSelection(bool value)
        {
            appSettings.SoftwareSettings.DisplayIndividualSelector = value;
        }

        public bool GetDisplayIndividualSelectorSelection()
        {
            return appSettings.SoftwareSettings.DisplayIndividualSelector;
        }
        public void SetDisplayCVPercent(bool value)
        {
            appSettings.SoftwareSettings.DisplayCVPercent = value;
        }

        public bool GetDisplayCVPercent()
        {
            return appSettings.SoftwareSettings.DisplayCVPercent;
        }

        public string GetInstituteName()
        {
            return appSettings.OrganizationSettings.InstituteName;
        }

        public void SetInstituteName(string value)
        {
            appSettings.OrganizationSettings.InstituteName = value;
        }

        public string GetDepartmentName()
        {
            return appSettings.OrganizationSettings.DepartmentName;
        }

        public void SetDepartmentName(string value)
        {
            appSettings.OrganizationSettings.DepartmentName = value;
        }

        public string GetMoreInfo()
        {
            return appSettings.OrganizationSettings.MoreInfo;
        }

        public void SetMoreInfo(string value)
        {
            appSettings.OrganizationSettings.MoreInfo = value;
        }

        /// <summary>
        /// Sets the IsActivated stored inside appSettings, unlike SetIsActivated, and saves it
        /// straight away.
        /// </summary>
        public async void SetDirectory(bool isActivated)
        {
            appSettings.IsActivated = isActivated;
            await Save();
        }

        public bool GetDirectory()
        {
            return appSettings.IsActivated;
        }

        

        public ObservableCollection<string> GetAvailableDateFormats()
        {
            return appSettings.CultureSettings.availableDateFormats;
        }

        public string GetSelectedDateFormat()
        {
            return appSettings.CultureSettings.SelectedDateFormat;
        }

        /// <summary>
        /// Date formats and languages are paired by position. For example, with formats [F0, F1]
        /// and languages [L0, L1], choosing F1 finds index 1 and sets the language to L1. A format
        /// not in the list gives -1 and changes nothing. AvailableLanguages needs at least as many
        /// entries as the format list.
        /// </summary>
        public void SetSelectedDateFormat(string newSelectedDateFormat)
        {
            int index = appSettings.CultureSettings.availableDateFormats.IndexOf(newSelectedDateFormat);
            if (index != -1)
            {
                appSettings.CultureSettings.SelectedLanguage = appSettings.CultureSettings.AvailableLanguages[index];
                appSettings.CultureSettings.SelectedDateFormat = newSelectedDateFormat;
            }
        }

        /// <summary>
        /// Returns SelectedLanguage as stored, which is null when no language has been chosen.
        /// </summary>
        public string GetUserCulture()
        {
           string defaultdata = null;
            if (appSettings.CultureSettings.SelectedLanguage == null)
            {
                return defaultdata;
            }
            else
            {
                return appSettings.CultureSettings.SelectedLanguage;
            }
            
        }
    }
}
