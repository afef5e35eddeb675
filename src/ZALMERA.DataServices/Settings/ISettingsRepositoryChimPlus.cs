/*
 * Declares the settings store behind ApplicationSettingsChimPlus: InitializeSetting takes an
 * ApplicationConfiguration, GetAllSettings returns the whole settings object and Save returns one
 * asynchronously. Most other members are Get/Set pairs for single values; cell types, DNA sources
 * and transplantation types are lists changed through Add, Edit and Remove. Donor/recipient
 * selection has a single and a dual-donor form, each with its own default values.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.OtherModels;
using ZALMERA.Model.V2;
namespace ZALMERA.DataServices.Settings
{
    public interface ISettingsRepositoryChimPlus
    {
        void InitializeSetting(ApplicationConfiguration appFileInfo);
        ApplicationSettingsChimPlus GetAllSettings();
        Task<ApplicationSettingsChimPlus> Save();
        string GetProductCode();
        bool GetIsActivated();
        void SetIsActivated(bool isActivated);
        /// <summary>
        /// Directory stamp is a plain string pair; ISettingsRepository and
        /// ISettingsRepositoryHLALoss declare no such members.
        /// </summary>
        string GetDirectoryStamp();
        void SetDirectoryStamp(string value);
        int GetDecimalPointValue();
        string GetDonorRecipientSelection();
        void RemoveCelltype(CellType celltype);
        void RemoveDNASource(DNASource dNASource);
        void RemoveTransplantationType(TransplantationType selectedTransplantationType);
        string GetDonorRecipientSelectionDualDonor();
        void AddCelltype(CellType celltype);
        void AddDNASource(DNASource dNASource);
        void AddTransplantationType(TransplantationType transplantationType);
        /// <summary>
        /// Edit methods take the existing entry first and its replacement second.
        /// </summary>
        void EditCelltype(CellType currentCellType, CellType celltype);
        void EditTransplantationType(TransplantationType currentTransplantationType, TransplantationType transplantationType);
        void EditDNASource(DNASource currentDNASource, DNASource dnaSource);
        void SetDecimalPointValue(int value);
        void SetDonorRecipientSelection(string value);
        void SetDonorRecipientDualDonorSelection(string value);
        /// <summary>
        /// Lists come back as ObservableCollection, which raises change notifications when items
        /// are added or removed.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<int> GetDecimalPointValues();
        System.Collections.ObjectModel.ObservableCollection<string> GetDonorRecipientSelectionDefaultValues();
        System.Collections.ObjectModel.ObservableCollection<DNASource> GetDNASource();
        System.Collections.ObjectModel.ObservableCollection<CellType> GetCellTypes();
        System.Collections.ObjectModel.ObservableCollection<TransplantationType> GetTransplantationTypes();
        Guid GetApplicationID();
        void SetProjectPath(string pathToProject);
        /// <summary>
        /// SetDirectory takes a bool, not a path; it pairs with GetDirectory, while the project
        /// path has its own string pair.
        /// </summary>
        void SetDirectory(bool isActivated);
        string GetProjectPath();
        bool GetDirectory();
        System.Collections.ObjectModel.ObservableCollection<string> GetDonorRecipientSelectionDualDonorDefaultValues();
        DNASource GetDefaultDNASource();
        TransplantationType GetDefaultTransplantationType();
        void SetMulthiThreadSelection(bool value);
        bool GetMulthiThreadSelection();
        void SetDisplayIndividualSelectorSelection(bool value);
        bool GetDisplayIndividualSelectorSelection();
        string GetInstituteName();
        void SetInstituteName(string value);
        string GetDepartmentName();
        void SetDepartmentName(string value);
        string GetMoreInfo();
        void SetMoreInfo(string value);
        System.Collections.ObjectModel.ObservableCollection<string> GetAvailableDateFormats();
        string GetSelectedDateFormat();
        void SetSelectedDateFormat(string newSelectedDateFormat);
        /// <summary>
        /// GetUserCulture has no setter in this interface.
        /// </summary>
        string GetUserCulture();
        bool GetDisplayCVPercent();
        void SetDisplayCVPercent(bool value);
        /// <summary>
        /// Login mode is a bool flag, declared here and in ISettingsRepositorySO but not in
        /// ISettingsRepository.
        /// </summary>
        bool GetLoginModeSelection();
        void SetLoginModeSelection(bool value);
    }
}
