/*
 * Declares the settings store behind ApplicationSettingsSO, initialized from an
 * ApplicationConfiguration; unlike the other settings interfaces, Save here is synchronous.
 * Activation state, machine id and activation version are read separately but written together
 * through SaveActivation. Categories take the place of cell types, and categories, DNA sources and
 * transplantation types can each be reordered by passing a whole collection. Donor/recipient
 * selection has single and multi-transplant forms.
 */
using ZALMERA.Model;
using ZALMERA.Model.OtherModels;
using System;
using System.Collections.ObjectModel;

namespace ZALMERA.DataServices
{
    public interface ISettingsRepositorySO
    {
        void InitializeSetting(ApplicationConfiguration appFileInfo);
        ApplicationSettingsSO GetAllSettings();
        ApplicationSettingsSO Save();
        string GetProductCode();
        bool GetIsActivated();
        string GetActivatedMachineId();
        int GetActivationVersion();
        /// <summary>
        /// SaveActivation sets all three activation values in one call; the machine id may be null,
        /// and there is no separate SetIsActivated.
        /// </summary>
        void SaveActivation(bool isActivated, string? activatedMachineId, int activationVersion);
        /// <summary>
        /// ResetActivationAfterMachineMismatch takes no arguments and returns a string that may be
        /// null, so callers have to handle a null result.
        /// </summary>
        string? ResetActivationAfterMachineMismatch();
        int GetDecimalPointValue();
        string GetDonorRecipientSelection();
        void RemoveCategory(Category category);
        void RemoveDNASource(DNASource dNASource);
        void RemoveTransplantationType(TransplantationType selectedTransplantationType);
        string GetDonorRecipientSelectionMultiTransplant();
        void AddCategory(Category category);
        void AddDNASource(DNASource dNASource);
        void AddTransplantationType(TransplantationType transplantationType);
        void EditCategory(Category currentCategory, Category category);
        void EditTransplantationType(TransplantationType currentTransplantationType, TransplantationType transplantationType);
        void EditDNASource(DNASource currentDNASource, DNASource dnaSource);
        void SetDecimalPointValue(int value);
        void SetDonorRecipientSelection(string value);
        void SetDonorRecipientMultiTransplantSelection(string value);
        ObservableCollection<int> GetDecimalPointValues();
        ObservableCollection<string> GetDonorRecipientSelectionDefaultValues();
        ObservableCollection<DNASource> GetDNASource();
        ObservableCollection<Category> GetCategories();
        ObservableCollection<TransplantationType> GetTransplantationTypes();
        /// <summary>
        /// Reorder methods receive a full collection rather than a single moved item.
        /// </summary>
        void ReorderCategories(ObservableCollection<Category> categories);
        void ReorderDNASources(ObservableCollection<DNASource> dnaSources);
        void ReorderTransplantationTypes(ObservableCollection<TransplantationType> transplantationTypes);
        Guid GetApplicationID();
        void SetProjectPath(string pathToProject);
        string GetProjectPath();
        /// <summary>
        /// GetDirectory has no matching setter in this interface, unlike the other settings
        /// interfaces.
        /// </summary>
        bool GetDirectory();
        ObservableCollection<string> GetDonorRecipientSelectionMultiTransplantDefaultValues();
        DNASource GetDefaultDNASource();
        TransplantationType GetDefaultTransplantationType();
        void SetMultiThreadSelection(bool value);
        bool GetMultiThreadSelection();
        void SetDisplaySubjectSelectorSelection(bool value);
        bool GetDisplaySubjectSelectorSelection();
        bool GetDisplayCVPercent();
        void SetDisplayCVPercent(bool value);
        string GetInstituteName();
        void SetInstituteName(string value);
        string GetDepartmentName();
        void SetDepartmentName(string value);
        /// <summary>
        /// Address stands where the other settings interfaces have the MoreInfo pair.
        /// </summary>
        string GetAddress();
        void SetAddress(string value);
        ObservableCollection<string> GetAvailableDateFormats();
        string GetSelectedDateFormat();
        void SetSelectedDateFormat(string newSelectedDateformat);
        string GetUserCulture();
        bool GetLoginModeSelection();
        void SetLoginModeSelection(bool value);
    }
}
