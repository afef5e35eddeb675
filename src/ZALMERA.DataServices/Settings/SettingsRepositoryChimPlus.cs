/*
 * Keeps one settings object shared by the whole process in a static field, loads it at startup and
 * writes it back through FileService. InitializeSetting first checks the application directory,
 * then reads the config file. If that file is missing or unreadable, it builds defaults from a
 * JSON file beside the executing assembly, lays an archived config over them while keeping the
 * default culture settings, and saves. If the config file loads, only the date-format and language
 * lists are refreshed from the default file. Most other members read or change the shared object
 * in place, and only a few of them call Save right away.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ZALMERA.Common;
using ZALMERA.DataServices.Helper;
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;
using ZALMERA.Model.OtherModels;
using Newtonsoft.Json;

namespace ZALMERA.DataServices.Settings;

public class SettingsRepositoryChimPlus : ISettingsRepositoryChimPlus
{
    /// <summary>
    /// Static, so every instance reads and writes the same object, and anything InitializeSetting
    /// loads is seen by all of them.
    /// </summary>
    public static ApplicationSettingsChimPlus appSettings;

    /// <summary>
    /// Held on the instance and separate from appSettings.IsActivated, which is what GetDirectory
    /// and SetDirectory read and write and what Save serializes.
    /// </summary>
    public bool IsActivated { get; private set; } = true;

    public SettingsRepositoryChimPlus()
    {
        // Only the first instance creates an empty object; later instances keep whatever has
        // already been loaded.
        if (appSettings == null) appSettings = new ApplicationSettingsChimPlus();
    }

    public ApplicationSettingsChimPlus GetAllSettings()
    {
        return appSettings;
    }
    
    /// <summary>
    /// Being async void, callers cannot await this, so the settings may not be loaded yet when the
    /// call returns. An exception is logged and stops before the provider is updated.
    /// </summary>
    public async void InitializeSetting(ApplicationConfiguration appFileInfo)
    {
        try
        {
            await ApplicationDirectoryService.CheckForPath(appFileInfo);

            // Null means the config file does not exist or failed to read or deserialize (already
            // logged).
            var appSettings2 = await GetAppSettingsFromFileAsync();
            if (appSettings2 == null)
            {
                // Replaces the shared object with the default file's content, plus a new product
                // code and application ID.
                await SetDefaultValuesAsync(appFileInfo);
                // Settings from the archived file, if present, overwrite the defaults, but
                // SetAppSettings keeps the culture settings just loaded from the default file.
                var existingAppSettings = await GetExistingAppSettingsFromFileAsync();
                if (existingAppSettings != null) SetAppSettings(existingAppSettings);
                // Writing the config file here makes the next start take the else branch.
                await Save();
            }
            else
            {
                // The stored user settings win; only the culture lists are taken from the default
                // file.
                appSettings = await LoadFromDefaultSettingsFile(appFileInfo, appSettings2);
            }

            ApplicationSettingsProvider.SetApplicationSettingsChimPlus(appSettings);
        }
        catch (Exception e)
        {
            Logging.Exception(e);
        }
    }

    /// <summary>
    /// Changes the passed object in place and returns the same reference. The two lists are
    /// assigned by reference, not copied. SelectedDateFormat and SelectedLanguage keep their stored
    /// values.
    /// </summary>
    private async Task<ApplicationSettingsChimPlus> LoadFromDefaultSettingsFile(ApplicationConfiguration appFileInfo,
        ApplicationSettingsChimPlus settings)
    {
        var appSettingsFromMain = settings;
        var defaultSettings = await GetAppSettingsFromFileAsync(appFileInfo.DefaultConfigurationFile);

        appSettingsFromMain.CultureSettings.availableDateFormats =
            defaultSettings.CultureSettings.availableDateFormats;
        appSettingsFromMain.CultureSettings.AvailableLanguages = defaultSettings.CultureSettings.AvailableLanguages;
        return appSettingsFromMain;
    }

    /// <summary>
    /// The deep copy keeps the result from sharing objects with the deserialized archive. If
    /// copying throws, the message goes to the console and appSettings stays as the defaults.
    /// </summary>
    private void SetAppSettings(ApplicationSettingsChimPlus settings)
    {
        try
        {
            var t = DeepCopyHelperChimPlus.DeepCopy(settings);
            t.CultureSettings = appSettings.CultureSettings;
            appSettings = t;
        }
        catch (Exception exception)
        {
            Console.WriteLine("Serialization error: " + exception.Message);
        }
    }

    /// <summary>
    /// Reads the archived file with ReadAllText, unlike the main config, which goes through
    /// ReadDecrypt. Returns null when the file is absent or reading or parsing fails.
    /// </summary>
    private async Task<ApplicationSettingsChimPlus> GetExistingAppSettingsFromFileAsync()
    {
        string fileContent = null;
        var existingAppSettings = new ApplicationSettingsChimPlus();
        var doesArchivedConfigFileExist = ApplicationDirectoryService.CheckIfArchivedConfigFileExists();
        if (!doesArchivedConfigFileExist) return null;

        try
        {
            fileContent = await FileService.ReadAllText(ApplicationDirectoryService.GetArchivedConfigFilePath());
            existingAppSettings = JsonConvert.DeserializeObject<ApplicationSettingsChimPlus>(fileContent);
            return existingAppSettings;
        }
        catch (Exception e)
        {
            Logging.Exception(e);
        }

        return null;
    }

    /// <summary>
    /// The local appSettings hides the static field, so this method only returns a result and never
    /// changes shared state.
    /// </summary>
    private async Task<ApplicationSettingsChimPlus> GetAppSettingsFromFileAsync()
    {
        string fileContent = null;
        var appSettings = new ApplicationSettingsChimPlus();
        var doesConfigFileExist = ApplicationDirectoryService.CheckIfConfigFileExists();
        if (!doesConfigFileExist) return null;

        try
        {
            fileContent = await FileService.ReadDecrypt(ApplicationDirectoryService.GetConfigFilePath());
            appSettings = JsonConvert.DeserializeObject<ApplicationSettingsChimPlus>(fileContent);
            return appSettings;
        }
        catch (Exception e)
        {
            Logging.Exception(e);
        }

        return null;
    }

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
    /// Copies only the description onto the existing item. The second argument must be the instance
    /// held in CellTypes for the change to be saved.
    /// </summary>
    public void EditCelltype(CellType newcellType, CellType cellType)
    {
        cellType.description = newcellType.description;
    }

    public void EditTransplantationType(TransplantationType newtransplantationType, TransplantationType transplantationType
    )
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
    /// ObservableCollection.Remove matches by Equals; an item not in the list leaves it unchanged,
    /// and the bool result is dropped.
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
    /// The property is set before the save starts, and save errors are logged inside Save rather
    /// than reaching the caller.
    /// </summary>
    public async void SetIsActivated(bool isActivated)
    {
        IsActivated = isActivated;
        await Save();
    }

    public string GetDirectoryStamp()
    {
        return appSettings.DirectoryStamp;
    }

    public async void SetDirectoryStamp(string value)
    {
        appSettings.DirectoryStamp = value;
        await Save();
    }

    /// <summary>
    /// Each call produces a new product code and a new ApplicationID, so calling it again changes
    /// the identity saved by the next Save.
    /// </summary>
    public async Task SetDefaultValuesAsync(ApplicationConfiguration appFileInfo)
    {
        var fileContent = await GetAppSettingsFromFileAsync(appFileInfo.DefaultConfigurationFile);
        appSettings = fileContent;
        appSettings.ProductCode = RandomGenerator.Generate(3, 5);
        appSettings.ApplicationID = Guid.NewGuid();
    }

    /// <summary>
    /// Resolves the file name against the directory of the executing assembly, not the config
    /// directory. No try here, so read errors reach the caller, which InitializeSetting catches. A
    /// null deserialization result becomes an empty settings object.
    /// </summary>
    private async Task<ApplicationSettingsChimPlus> GetAppSettingsFromFileAsync(string fileName)
    {
        var directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        var text = Path.Combine(directoryName, fileName);
        var fileContent = await FileService.ReadAllText(text);
        var applicationSettingsChimPlus =
            JsonConvert.DeserializeObject<ApplicationSettingsChimPlus>(fileContent) ?? new ApplicationSettingsChimPlus();
        return applicationSettingsChimPlus;
    }

    /// <summary>
    /// The first entry counts as the default. The result is null when the list is empty.
    /// </summary>
    public DNASource GetDefaultDNASource()
    {
        return appSettings.DNASources.FirstOrDefault();
    }

    public TransplantationType GetDefaultTransplantationType()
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

    /// <summary>
    /// Writes the same field as SetDonorRecipientDualDonorSelection.
    /// </summary>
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
    /// Sets the IsActivated flag stored inside appSettings, not the instance property, and saves at
    /// once.
    /// </summary>
    public async void SetDirectory(bool isActivated)
    {
        SettingsRepositoryChimPlus.appSettings.IsActivated = isActivated;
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
    /// Expects availableDateFormats and AvailableLanguages to be index-aligned. For example, a
    /// format at index 2 sets SelectedLanguage to AvailableLanguages[2]. A format not in the list
    /// changes nothing. A shorter language list throws ArgumentOutOfRangeException.
    /// </summary>
    public void SetSelectedDateFormat(string newSelectedDateFormat)
    {
        var num = appSettings.CultureSettings.availableDateFormats.IndexOf(newSelectedDateFormat);
        if (num != -1)
        {
            appSettings.CultureSettings.SelectedLanguage = appSettings.CultureSettings.AvailableLanguages[num];
            appSettings.CultureSettings.SelectedDateFormat = newSelectedDateFormat;
        }
    }

    public string GetUserCulture()
    {
        return appSettings.CultureSettings.SelectedLanguage;
    }

    public bool GetLoginModeSelection()
    {
        return appSettings.SoftwareSettings.UseOnlineLoginMode;
    }

    public void SetLoginModeSelection(bool value)
    {
        appSettings.SoftwareSettings.UseOnlineLoginMode = value;
    }

    /// <summary>
    /// Serializes the whole shared object and writes it with WriteEncryptAtomic, the counterpart of
    /// the ReadDecrypt used when loading. Returns the shared object on success, or null after
    /// logging a failure.
    /// </summary>
    public async Task<ApplicationSettingsChimPlus> Save()
    {
        try
        {
            var serializedSetting = JsonConvert.SerializeObject(appSettings);
            await FileService.WriteEncryptAtomic(serializedSetting, ApplicationDirectoryService.GetConfigFilePath());
            return appSettings;
        }
        catch (Exception e)
        {
            Logging.Exception(e);
        }

        return null;
    }
}
