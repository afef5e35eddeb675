/*
 * Keeps one process-wide copy of the HLA-loss application settings and the list of correction
 * arrays, and loads and saves them as encrypted JSON files. InitializeSetting must run first: it
 * reads the stored settings and arrays, or builds them from the default files next to the
 * assembly, then hands the settings to ApplicationSettingsProvider. All other members read or
 * change the shared static state in memory. Only Save, SaveCorrectionArrays, SetIsActivated and
 * SetDirectory write to disk, so other changes are lost unless a save follows.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ZALMERA.Common;
using ZALMERA.DataServices.Helper;
using ZALMERA.DataServices.IO;
using ZALMERA.Model;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Model.ModelV3;
using ZALMERA.Model.OtherModels;
using Newtonsoft.Json;

namespace ZALMERA.DataServices.Settings
{
    public class SettingsRepositoryHLALoss : ISettingsRepositoryHLALoss
    {
        #region Properties

        /// <summary>
        /// These three fields are static, so every instance of the repository reads and changes the
        /// same settings and arrays.
        /// </summary>
        public static ApplicationSettingsHLALoss appSettings;
        public static CorrectionArray selectedCorrectionArray;
        public static ObservableCollection<CorrectionArray> correctionArrays;

        public bool IsActivated
        {
            get => isActivated;
            private set => isActivated = value;
        }

        #endregion Properties

        #region Field

        private bool isActivated = true;

        #endregion Field

        #region Konstruktor

        public SettingsRepositoryHLALoss()
        {
            // Only fields that are still null are filled, so creating a second repository does not
            // reset state that is already loaded.
            if (appSettings == null)
                appSettings = new ApplicationSettingsHLALoss();

            if (selectedCorrectionArray == null)
                selectedCorrectionArray = new CorrectionArray();

            if (correctionArrays == null)
                correctionArrays = new ObservableCollection<CorrectionArray>();
        }

        #endregion Konstruktor

        #region Public Method

        public ApplicationSettingsHLALoss GetAllSettings()
        {
            return appSettings;
        }

        public CorrectionArray GetCorrectionArrays()
        {
            return selectedCorrectionArray;
        }

        public ObservableCollection<CorrectionArray> GetCorrectionArraysList()
        {
            return correctionArrays;
        }

        /// <summary>
        /// Being async void, callers cannot await it and get control back at its first pending
        /// await. Any exception is logged and swallowed, which can leave the static state partly
        /// updated.
        /// </summary>
        public async void InitializeSetting(ApplicationConfigurationHLALoss appFileInfo)
        {
            try
            {
                await ApplicationDirectoryServiceHLALoss.CheckForPath(appFileInfo);

                ApplicationSettingsHLALoss settingsFromConfigFile;
                ObservableCollection<CorrectionArray> correctionArraysFromFile;

                // Both reads happen before any branch, because the settings branch below may
                // replace correctionArrays with the list from file before saving.
                settingsFromConfigFile = await LoadSettingsToMemoryFromConfigFileAsync();

                correctionArraysFromFile = await LoadCorrectionArrays();

                // Null here means the config file is missing or could not be read or parsed twice,
                // so a new setup is built: defaults with a fresh product code and ApplicationID,
                // then the archived settings if there are any.
                if (settingsFromConfigFile == null)
                {
                    await SetDefaultValuesAsync(appFileInfo);

                    var archivedSettings = await LoadSettingsToMemoryFromArchivedConfigFileAsync();

                    if (archivedSettings != null)
                    {
                        SetApplicationSettings(archivedSettings);
                    }

                    // Save also writes the correction arrays. At this point those are the list
                    // read from file if there is one, else the empty list.
                    if (correctionArraysFromFile != null)
                        correctionArrays = correctionArraysFromFile;

                    await Save();
                }
                else
                {
                    var tmp = await SetAppSettingsDefaultsFromConfigFileHLALoss(appFileInfo, settingsFromConfigFile);

                    appSettings = tmp;
                }

                // No readable correction-array file: the default array is read, added to the list,
                // recorded as selected and written out.
                if (correctionArraysFromFile == null)
                {
                    await SetDefaultCorrectionArrayValuesAsync(appFileInfo);

                    await SaveCorrectionArrays();
                }
                else
                {
                    correctionArrays = correctionArraysFromFile;
                    // The selection is rebuilt from the stored SelectedCorrectionArrayId, falling
                    // back to the first array when that Id is absent.
                    selectedCorrectionArray = GetSelectedCorrectionArray();
                }

                // The provider gets the settings only after both settings and arrays are settled.
                ApplicationSettingsProvider.SetApplicationSettingsHLALoss(appSettings);
                settingsFromConfigFile = null;
                correctionArraysFromFile = null;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
        }

        /// <summary>
        /// The parameter shadows the static field, so this changes the object read from the config
        /// file, not the current static settings. Whatever lists were stored are overwritten by
        /// those from the default file.
        /// </summary>
        private async Task<ApplicationSettingsHLALoss> SetAppSettingsDefaultsFromConfigFileHLALoss(
            ApplicationConfigurationHLALoss appFileInfo,
            ApplicationSettingsHLALoss appSettings)
        {
            try
            {
                var defaultAppSettings = await this.GetDefaultSettingFromConfigFileHLALoss(((ApplicationConfiguration)appFileInfo).DefaultConfigurationFile);

                appSettings.CultureSettings.availableDateFormats = defaultAppSettings.CultureSettings.availableDateFormats;
                appSettings.CultureSettings.AvailableLanguages = defaultAppSettings.CultureSettings.AvailableLanguages;

                return appSettings;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces the static settings with the shipped defaults and gives them a new random
        /// product code and a new ApplicationID. Nothing is written to disk here.
        /// </summary>
        public async Task SetDefaultValuesAsync(ApplicationConfigurationHLALoss appFileInfo)
        {
            appSettings = await this.GetDefaultSettingFromConfigFileHLALoss(((ApplicationConfiguration)appFileInfo).DefaultConfigurationFile);
            appSettings.ProductCode = RandomGenerator.Generate(3, 5);
            appSettings.ApplicationID = Guid.NewGuid();
        }

        /// <summary>
        /// Copies the archived settings deeply but keeps the language and date-format lists from
        /// the current settings, which are the defaults at this point. On failure only a console
        /// message is written and the defaults stay in place.
        /// </summary>
        private void SetApplicationSettings(ApplicationSettingsHLALoss appFileInfo)
        {
            try
            {
                ApplicationSettingsHLALoss tmp = DeepCopyHelperHLALoss.DeepCopy(appFileInfo);
                tmp.CultureSettings.AvailableLanguages = appSettings.CultureSettings.AvailableLanguages;
                tmp.CultureSettings.availableDateFormats = appSettings.CultureSettings.availableDateFormats;
                appSettings = tmp;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Serialization error: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns null when the file is missing or both read attempts fail, and InitializeSetting
        /// treats that as a first start. Deserializing the JSON text "null" also returns null.
        /// </summary>
        private async Task<ApplicationSettingsHLALoss> LoadSettingsToMemoryFromConfigFileAsync()
        {
            string jsonContent = null;
            ApplicationSettingsHLALoss settingsFromConfigFile = new ApplicationSettingsHLALoss();

            // The object created above is never returned when the file is missing.
            if (ApplicationDirectoryServiceHLALoss.CheckIfConfigFileExists() == false)
                return null;

            try
            {
                jsonContent = await FileService.ReadDecrypt(ApplicationDirectoryServiceHLALoss.GetConfigFilePath());
                settingsFromConfigFile = JsonConvert.DeserializeObject<ApplicationSettingsHLALoss>(jsonContent);
                return settingsFromConfigFile;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }

            // Second attempt after a logged failure: the same file is read again and, if it
            // parses, its content is written back encrypted.
            try
            {
                jsonContent = await FileService.ReadDecrypt(ApplicationDirectoryServiceHLALoss.GetConfigFilePath());
                settingsFromConfigFile = JsonConvert.DeserializeObject<ApplicationSettingsHLALoss>(jsonContent);
                // A failed write-back is logged and the settings read are still returned.
                try
                {
                    await FileService.WriteEncrypt(jsonContent, ApplicationDirectoryServiceHLALoss.GetConfigFilePath());
                }
                catch (Exception writeEx)
                {
                    Logging.Exception(writeEx);
                }
                return settingsFromConfigFile;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
            return null;
        }

        /// <summary>
        /// The archived file is read as plain text, unlike the main config file, which goes through
        /// ReadDecrypt.
        /// </summary>
        private async Task<ApplicationSettingsHLALoss> LoadSettingsToMemoryFromArchivedConfigFileAsync()
        {
            string json = null;
            ApplicationSettingsHLALoss settingsFromConfigFile = new ApplicationSettingsHLALoss();

            bool fileExists = ApplicationDirectoryServiceHLALoss.CheckIfArchivedConfigFileExists();

            if (fileExists == false)
                return null;

            try
            {
                json = await FileService.ReadAllText(ApplicationDirectoryServiceHLALoss.GetArchivedConfigFilePath());

                settingsFromConfigFile = JsonConvert.DeserializeObject<ApplicationSettingsHLALoss>(json);

                return settingsFromConfigFile;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
            return null;
        }

        /// <summary>
        /// filePath is resolved against the folder of the executing assembly. For example, with the
        /// assembly in C:\App and filePath "Config\default.json", the file read is
        /// C:\App\Config\default.json.
        /// </summary>
        private async Task<ApplicationSettingsHLALoss> GetDefaultSettingFromConfigFileHLALoss(string filePath)
        {
            var path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var combinedPath = Path.Combine(path, filePath);

            var tmp = await FileService.ReadAllText(combinedPath);

            // Empty JSON or the literal "null" gives a new empty settings object instead of null.
            // Read or parse errors are not caught here and reach the caller.
            var settingsFromConfigFile = JsonConvert.DeserializeObject<ApplicationSettingsHLALoss>(tmp) ?? new ApplicationSettingsHLALoss();

            return settingsFromConfigFile;
        }

        /// <summary>
        /// Writes the settings first and the correction arrays second. If the settings write fails,
        /// the arrays are not written and null is returned instead of the settings.
        /// </summary>
        public async Task<ApplicationSettingsHLALoss> Save()
        {
            try
            {
                await FileService.WriteEncrypt(JsonConvert.SerializeObject(appSettings), ApplicationDirectoryServiceHLALoss.GetConfigFilePath());
                await SaveCorrectionArrays();
                return appSettings;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
            return null;
        }

        /// <summary>
        /// The getters return the live collections, so changes a caller makes to them change the
        /// settings directly.
        /// </summary>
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
        /// Add, edit and remove change memory only. A later Save persists them.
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
        /// Only the description is copied onto the existing object, so collections that already
        /// hold it keep the same instance and see the new text.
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

        /// <summary>
        /// Remove matches by Equals. An item that is not in the list leaves it unchanged.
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

        /// <summary>
        /// Returns null when the list is empty.
        /// </summary>
        public DNASource GetDefaultDNASource()
        {
            return appSettings.DNASources.FirstOrDefault();
        }

        public TransplantationType GetDefaultTransplantationType()
        {
            return appSettings.TransplantationTypes.FirstOrDefault();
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
            var list = appSettings.Individuals;
            return list;
        }

        /// <summary>
        /// The value is not checked against PossibleDecimalPoint.
        /// </summary>
        public void SetDecimalPointValue(int value)
        {
            appSettings.SelectedNumberOfDecimalPoints = value;
        }

        public void SetDonorRecipientSelection(string value)
        {
            appSettings.DonorRecipientSelected = value;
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
        /// Stores the flag in the instance property, which is not part of the serialized settings,
        /// then saves the settings and arrays. As async void, callers cannot await it.
        /// </summary>
        public async void SetIsActivated(bool isActivated)
        {
            this.IsActivated = isActivated;
            await Save();
        }

        public void SetProjectPath(string pathToProject)
        {
            appSettings.ProjectPath = pathToProject;
        }

        public string GetProjectPath()
        {
            return appSettings.ProjectPath;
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

        public void SetUseAutoSelect(bool value)
        {
            appSettings.SoftwareSettings.UseAutomaticMarkerSelection = value;
        }

        public bool GetUseAutoSelect()
        {
            return appSettings.SoftwareSettings.UseAutomaticMarkerSelection;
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
        /// Unlike SetIsActivated, this changes the IsActivated value inside the serialized settings
        /// and then saves.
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
        /// Date formats and languages are paired by position. If the format is at index 2 of
        /// availableDateFormats, SelectedLanguage becomes AvailableLanguages[2]. A format not in
        /// the list changes nothing, and AvailableLanguages must be at least as long as the format
        /// list.
        /// </summary>
        public void SetSelectedDateFormat(string newSelectedDateFormat)
        {
            int i;
            bool isIndexFound;

            isIndexFound = (i = appSettings.CultureSettings.availableDateFormats.IndexOf(newSelectedDateFormat)) == -1 ? false : true;

            if (isIndexFound)
            {
                appSettings.CultureSettings.SelectedLanguage = appSettings.CultureSettings.AvailableLanguages[i];
                appSettings.CultureSettings.SelectedDateFormat = newSelectedDateFormat;
            }
        }

        public string GetUserCulture()
        {
            return appSettings.CultureSettings.SelectedLanguage;
        }

        /// <summary>
        /// Returns null, not an empty list, when the file is missing or cannot be read.
        /// InitializeSetting relies on that null to create the default array.
        /// </summary>
        public async Task<ObservableCollection<CorrectionArray>> LoadCorrectionArrays()
        {
            string jsonContent = null;
            ObservableCollection<CorrectionArray> settingsFromConfigFile = new ObservableCollection<CorrectionArray>();

            bool fileExists = ApplicationDirectoryServiceHLALoss.CheckIfCorrectionArrayFileExists();

            if (fileExists == false)
                return null;

            try
            {
                jsonContent = await FileService.ReadDecrypt(ApplicationDirectoryServiceHLALoss.GetCorrectionArrayFullPath());
                // A file containing "null" deserializes to null, which is treated the same as a
                // missing file.
                settingsFromConfigFile = JsonConvert.DeserializeObject<ObservableCollection<CorrectionArray>>(jsonContent);
                return settingsFromConfigFile;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
            return null;
        }

        /// <summary>
        /// Writes the whole list but returns the selected array, or null when the write fails.
        /// </summary>
        public async Task<CorrectionArray> SaveCorrectionArrays()
        {
            try
            {
                await FileService.WriteEncrypt(JsonConvert.SerializeObject(correctionArrays), ApplicationDirectoryServiceHLALoss.GetCorrectionArrayFullPath());
                return selectedCorrectionArray;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
            return null;
        }

        /// <summary>
        /// Contains no await, so it runs synchronously. The default array is added to the current
        /// list without clearing it, and a read error is rethrown to InitializeSetting.
        /// </summary>
        public async Task SetDefaultCorrectionArrayValuesAsync(ApplicationConfigurationHLALoss appFileInfo)
        {
            try
            {
                selectedCorrectionArray = CorrectionArrayReader.ReadCorrectionArrayFromFile(appFileInfo.DefaultCorrectionArrayFile);

                appSettings.SelectedCorrectionArrayId = selectedCorrectionArray.Id;

                correctionArrays.Add(selectedCorrectionArray);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// selectedCorrectionArray can be null when GetSelectedCorrectionArray ran on an empty
        /// list, and reading Id from it would then throw.
        /// </summary>
        public string GetSelectedCorrectionArrayId()
        {
            return selectedCorrectionArray.Id;
        }

        /// <summary>
        /// Arrays are matched by Id. The old entry with that Id is removed and the new one is
        /// appended at the end, so its position in the list changes. With no match, Remove receives
        /// null and the new array is just added. Nothing is saved here.
        /// </summary>
        public async Task<CorrectionArray> ReplaceAndSetAsSelectedCorrectionArray(CorrectionArray newCorrectionArray)
        {
            selectedCorrectionArray = newCorrectionArray;
            appSettings.SelectedCorrectionArrayId = selectedCorrectionArray.Id;
            correctionArrays.Remove(correctionArrays.FirstOrDefault(x => x.Id == newCorrectionArray.Id));
            correctionArrays.Add(selectedCorrectionArray);
            return selectedCorrectionArray;
        }

        /// <summary>
        /// Ids are not checked for duplicates. If two arrays share an Id,
        /// GetSelectedCorrectionArray later returns the first one in list order.
        /// </summary>
        public async Task<CorrectionArray> AddAndSetAsSelectedCorrectionArray(CorrectionArray newCorrectionArray)
        {
            selectedCorrectionArray = newCorrectionArray;
            appSettings.SelectedCorrectionArrayId = selectedCorrectionArray.Id;

            correctionArrays.Add(selectedCorrectionArray);
            return selectedCorrectionArray;
        }

        /// <summary>
        /// Falls back to the first array when no Id is stored or no array has it. It returns null
        /// when the list is empty.
        /// </summary>
        public CorrectionArray GetSelectedCorrectionArray()
        {
            bool isSelectedIdAvailable = appSettings.SelectedCorrectionArrayId != null
                && correctionArrays.Any(x => x.Id == appSettings.SelectedCorrectionArrayId);

            if (!isSelectedIdAvailable)
                return correctionArrays.FirstOrDefault();

            return correctionArrays.FirstOrDefault(x => x.Id == appSettings.SelectedCorrectionArrayId);

        }

        public void SetSelectedCorrectionArray(string id)
        {
        }

        /// <summary>
        /// Like the other setters, the flag is kept in memory until the next Save.
        /// </summary>
        public bool GetUseGlobalCorrectionArray()
        {
            return appSettings.UseGlobalCorrectionArray;
        }

        public void SetUseGlobalCorrectionArray(bool value)
        {
            appSettings.UseGlobalCorrectionArray = value;
        }

        #endregion Public Method
    }
}
