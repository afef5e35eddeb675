/*
 * Declares the settings store behind ApplicationSettingsV3, initialized from an
 * ApplicationConfiguration and saved asynchronously through Save, which returns the settings
 * object. Its members match ISettingsRepositoryChimPlus except that the directory stamp and login
 * mode are absent here. Single values are Get/Set pairs, while cell types, DNA sources and
 * transplantation types are lists changed through Add, Edit and Remove.
 */
using ZALMERA.Model;
using ZALMERA.Model.OtherModels;
using System;
using System.Collections.ObjectModel;

namespace ZALMERA.DataServices
{
    public interface ISettingsRepository
    {
        void InitializeSetting(ApplicationConfiguration appFileInfo);
        ApplicationSettingsV3 GetAllSettings();
        Task<ApplicationSettingsV3> Save();
        string GetProductCode();
        bool GetIsActivated();
        void SetIsActivated(bool isActivated);
        int GetDecimalPointValue();
        string GetDonorRecipientSelection();
        void RemoveCelltype(CellType celltype);
        void RemoveDNASource(DNASource dNASource);
        void RemoveTransplantationType(TransplantationType selectedTransplantationType);
        /// <summary>
        /// Donor/recipient selection has a single and a dual-donor value, each with its own
        /// default-value list further down.
        /// </summary>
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
        /// ObservableCollection results raise change notifications when items are added or removed.
        /// </summary>
        ObservableCollection<int> GetDecimalPointValues();
        ObservableCollection<string> GetDonorRecipientSelectionDefaultValues();
        ObservableCollection<DNASource> GetDNASource();
        ObservableCollection<CellType> GetCellTypes();
        ObservableCollection<TransplantationType> GetTransplantationTypes();
        Guid GetApplicationID();
        void SetProjectPath(string pathToProject);
        /// <summary>
        /// SetDirectory takes a bool, not a path; the project path has its own string pair.
        /// </summary>
        void SetDirectory(bool isActivated);
        string GetProjectPath();
        bool GetDirectory();
        ObservableCollection<string> GetDonorRecipientSelectionDualDonorDefaultValues();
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
        /// <summary>
        /// GetUserCulture has no setter in this interface.
        /// </summary>
        string GetUserCulture();
        bool GetDisplayCVPercent();
        void SetDisplayCVPercent(bool value);
    }
}
