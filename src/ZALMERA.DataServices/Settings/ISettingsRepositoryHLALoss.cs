/*
 * Declares the settings store behind ApplicationSettingsHLALoss, initialized from an
 * ApplicationConfigurationHLALoss and saved asynchronously. It shares the Get/Set pairs and the
 * Add, Edit and Remove list editing for cell types, DNA sources and transplantation types with the
 * other settings interfaces, but has no dual-donor selection. It adds an auto-select flag and
 * correction arrays: a stored set that can be saved, replaced or extended, with one entry selected
 * by id and a flag for using a global array.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Model.OtherModels;
using System.Collections.ObjectModel;

namespace ZALMERA.DataServices.Settings
{
    public interface ISettingsRepositoryHLALoss
    {
        void InitializeSetting(ApplicationConfigurationHLALoss appFileInfo);
        ApplicationSettingsHLALoss GetAllSettings();
        Task<ApplicationSettingsHLALoss> Save();
        string GetProductCode();
        bool GetIsActivated();
        void SetIsActivated(bool isActivated);
        int GetDecimalPointValue();
        string GetDonorRecipientSelection();
        void RemoveCelltype(CellType celltype);
        void RemoveDNASource(DNASource dNASource);
        void RemoveTransplantationType(TransplantationType selectedTransplantationType);
        void AddCelltype(CellType celltype);
        void AddDNASource(DNASource dNASource);
        void AddTransplantationType(TransplantationType transplantationType);
        void EditCelltype(CellType currentCellType, CellType celltype);
        void EditTransplantationType(TransplantationType currentTransplantationType, TransplantationType transplantationType);
        void EditDNASource(DNASource currentDNASource, DNASource dnaSource);
        void SetDecimalPointValue(int value);
        void SetDonorRecipientSelection(string value);
        ObservableCollection<int> GetDecimalPointValues();
        ObservableCollection<string> GetDonorRecipientSelectionDefaultValues();
        ObservableCollection<DNASource> GetDNASource();
        ObservableCollection<CellType> GetCellTypes();
        ObservableCollection<TransplantationType> GetTransplantationTypes();
        Guid GetApplicationID();
        void SetProjectPath(string pathToProject);
        /// <summary>
        /// SetDirectory takes a bool and pairs with GetDirectory; the project path is a separate
        /// string pair.
        /// </summary>
        void SetDirectory(bool isActivated);
        string GetProjectPath();
        bool GetDirectory();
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
        ObservableCollection<string> GetAvailableDateFormats();
        string GetSelectedDateFormat();
        void SetSelectedDateFormat(string newSelectedDateFormat);
        string GetUserCulture();
        /// <summary>
        /// Auto-select is a bool pair declared only in this settings interface.
        /// </summary>
        bool GetUseAutoSelect();
        void SetUseAutoSelect(bool value);
        bool GetDisplayCVPercent();
        void SetDisplayCVPercent(bool value);
        /// <summary>
        /// Three correction-array writers return a CorrectionArray asynchronously, while the
        /// getters below are synchronous.
        /// </summary>
        Task<CorrectionArray> SaveCorrectionArrays();
        Task<CorrectionArray> ReplaceAndSetAsSelectedCorrectionArray(CorrectionArray newCorrectionArray);
        Task<CorrectionArray> AddAndSetAsSelectedCorrectionArray(CorrectionArray newCorrectionArray);
        CorrectionArray GetSelectedCorrectionArray();
        /// <summary>
        /// GetCorrectionArrays returns a single CorrectionArray, whereas GetCorrectionArraysList
        /// returns an observable list of them.
        /// </summary>
        CorrectionArray GetCorrectionArrays();
        ObservableCollection<CorrectionArray> GetCorrectionArraysList();
        /// <summary>
        /// The selection is read as an id string and set with a string, not with a CorrectionArray
        /// instance.
        /// </summary>
        string GetSelectedCorrectionArrayId();
        void SetSelectedCorrectionArray(string value);
        bool GetUseGlobalCorrectionArray();
        void SetUseGlobalCorrectionArray(bool value);
    }
}
