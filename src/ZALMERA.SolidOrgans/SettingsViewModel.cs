/*
 * Backs a settings page: at construction it copies every setting from the settings repository into
 * bindable properties and three editable lists (categories, DNA sources, transplantation types).
 * The add and remove commands change only those in-memory lists, each behind a confirmation
 * dialog. Saving, allowed only while a session is active, writes the scalar values back,
 * reconciles each list with the repository by ID (remove, then edit or add, then reorder) and
 * finally calls the repository's Save. DisplayCV and UseOnlineLoginMode skip this staging and read
 * and write the repository directly on every get and set.
 */
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.Interface;
using ZALMERA.Model.OtherModels;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.SolidOrgans.Session;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace ZALMERA.SolidOrgans
{
    public class SettingsViewModel : ViewModelBase, IPageViewModel
    {
        /// <summary>
        /// Source of every value loaded in InitializeData and target of every value written in
        /// StoreSettings; several getters below also query it on each read instead of caching, so
        /// it must be set before any binding reads them.
        /// </summary>
        private ISettingsRepositorySO _SettingsRepository
        {
            get { return field; }
            set { field = value; }
        }

        private IDialogService _DialogService
        {
            get { return field; }
            set { field = value; }
        }

        /// <summary>
        /// Used only by SaveSettings to report whether storing succeeded or failed.
        /// </summary>
        internal readonly INotificationService _NotificationService;

        // Properties ___________________________________________________________________________________________________

        public ObservableCollection<Category> CategoriesList
        {
            get => _CategoriesList;
            set
            {
                _CategoriesList = value;
                RaisePropertyChanged("CategoriesList");
            }
        }
        /// <summary>
        /// Working list for the page; add and remove commands change it, and it reaches the
        /// repository only when UpdateCategories compares it by ID with the repository's current
        /// categories.
        /// </summary>
        private ObservableCollection<Category> _CategoriesList;

        public ObservableCollection<DNASource> DNASourceList
        {
            get => _DNASourceList;
            set
            {
                _DNASourceList = value;
                RaisePropertyChanged("DNASourceList");
            }
        }
        /// <summary>
        /// Working list of DNA sources, edited by the commands and reconciled by UpdateDNASource on
        /// save.
        /// </summary>
        private ObservableCollection<DNASource> _DNASourceList;

        public ObservableCollection<TransplantationType> TransplantationTypeList
        {
            get => _TransplantationTypeList;
            set
            {
                _TransplantationTypeList = value;
                RaisePropertyChanged("TransplantationTypeList");
            }
        }
        /// <summary>
        /// Working list of transplantation types, edited by the commands and reconciled by
        /// UpdateTransplantationTypes on save.
        /// </summary>
        private ObservableCollection<TransplantationType> _TransplantationTypeList;

        /// <summary>
        /// Each read calls the repository again and wraps the result in a new collection, so a
        /// binding that reads twice gets two different collection instances.
        /// </summary>
        public ObservableCollection<string> DonorRecipientSelectionDefaultValues => new ObservableCollection<string>(_SettingsRepository.GetDonorRecipientSelectionDefaultValues());
        public ObservableCollection<string> DonorRecipientSelectionMultiTransplantDefaultValues => new ObservableCollection<string>(_SettingsRepository.GetDonorRecipientSelectionMultiTransplantDefaultValues());
        /// <summary>
        /// Likewise rebuilt on every read; it supplies the choices for
        /// SelectedNumberOfDecimalPoints.
        /// </summary>
        public ObservableCollection<int> DecimalPointValuesDefaultValues => new ObservableCollection<int>(_SettingsRepository.GetDecimalPointValues());
        /// <summary>
        /// Unlike the three lists above, this returns the repository's collection as it is, without
        /// wrapping it in a new one.
        /// </summary>
        public ObservableCollection<string> AvailableDateFormats => _SettingsRepository.GetAvailableDateFormats();

        public int SelectedNumberOfDecimalPoints
        {
            get => _SelectedNumberOfDecimalPoints;
            set
            {
                _SelectedNumberOfDecimalPoints = value;
                RaisePropertyChanged("SelectedNumberOfDecimalPoints");
            }
        }
        /// <summary>
        /// Staged value; it is written to the repository only by StoreSettings, so leaving the page
        /// without saving discards a change.
        /// </summary>
        private int _SelectedNumberOfDecimalPoints;

        public string DonorRecipientSelected
        {
            get => _DonorRecipientSelected;
            set
            {
                _DonorRecipientSelected = value;
                RaisePropertyChanged("DonorRecipientSelected");
            }
        }
        /// <summary>
        /// Staged value, written back by StoreSettings through SetDonorRecipientSelection.
        /// </summary>
        private string _DonorRecipientSelected;

        public string DonorRecipientMultiTransplantSelected
        {
            get => _DonorRecipientMultiTransplantSelected;
            set
            {
                _DonorRecipientMultiTransplantSelected = value;
                RaisePropertyChanged("DonorRecipientMultiTransplantSelected");
            }
        }
        private string _DonorRecipientMultiTransplantSelected;

        public string SelectedDateFormat
        {
            get => _SelectedDateFormat;
            set
            {
                _SelectedDateFormat = value;
                RaisePropertyChanged("SelectedDateFormat");
            }
        }
        /// <summary>
        /// Staged value; after it is stored, SaveSettings calls
        /// App.Instance.InitializeCultureSettings.
        /// </summary>
        private string _SelectedDateFormat;

        public string InstituteName
        {
            get => _InstituteName;
            set
            {
                _InstituteName = value;
                RaisePropertyChanged("InstituteName");
            }
        }
        private string _InstituteName;

        public string DepartmentName
        {
            get => _DepartmentName;
            set
            {
                _DepartmentName = value;
                RaisePropertyChanged("DepartmentName");
            }
        }
        private string _DepartmentName;

        public string Address
        {
            get => _Address;
            set
            {
                _Address = value;
                RaisePropertyChanged("Address");
            }
        }
        private string _Address;

        public bool MultiThreadConversion
        {
            get => _MultiThreadConversion;
            set
            {
                _MultiThreadConversion = value;
                RaisePropertyChanged("MultiThreadConversion");
            }
        }
        /// <summary>
        /// Staged flag, loaded from GetMultiThreadSelection and stored with
        /// SetMultiThreadSelection.
        /// </summary>
        private bool _MultiThreadConversion;

        public bool IndividualSelector
        {
            get => _IndividualSelector;
            set
            {
                _IndividualSelector = value;
                RaisePropertyChanged("IndividualSelector");
            }
        }
        /// <summary>
        /// Staged flag, loaded from and stored to the repository's display-subject-selector
        /// setting.
        /// </summary>
        private bool _IndividualSelector;

        public bool DisplayCV
        {
            // Has no backing field: every read asks the repository and every write goes to it
            // straight away, before any Save click.
            get => _SettingsRepository.GetDisplayCVPercent();
            set
            {
                _SettingsRepository.SetDisplayCVPercent(value);
                RaisePropertyChanged("DisplayCV");
            }
        }

        public bool UseOnlineLoginMode
        {
            get { return _SettingsRepository.GetLoginModeSelection(); }
            set
            {
                // Returning early when the value is unchanged stops a binding that re-sets the
                // same value from writing again and from popping up the restart dialog each time.
                if (_SettingsRepository.GetLoginModeSelection() == value) return;
                
                _SettingsRepository.SetLoginModeSelection(value);
                RaisePropertyChanged("UseOnlineLoginMode");
                // Shown after every real change, because the new mode is only written to the
                // repository here and does not apply to the running session.
                _DialogService.ShowDialog<OkDialogViewModel>(
                   "Login mode changes will take effect after saving and restarting the application.");
            }
        }

        private string _CommentErrorMessage = string.Empty;

        public string CommentErrorMessage
        {
            get => _CommentErrorMessage;
            set
            {
                _CommentErrorMessage = value;
                RaisePropertyChanged("CommentErrorMessage");
            }
        }

        /// <summary>
        /// Each command property is assigned once in the constructor; the setters are never used
        /// again in this class.
        /// </summary>
        public RelayCommand SaveCommand 
        { 
            get { return _SaveCommand; } 
            set { _SaveCommand = value; }
        }

        public RelayCommand CloseCommand
        {
            get { return _CloseCommand; }
            set { _CloseCommand = value; }
        }

        public RelayCommand AddCategory
        {
            get { return _AddCategory; }
            set { _AddCategory = value; }
        }

        public RelayCommand<Category> RemoveCategory
        {
            get { return _RemoveCategory; }
            set { _RemoveCategory = value; }
        }

        public RelayCommand AddDNASource
        {
            get { return _AddDNASource; }
            set { _AddDNASource = value; }
        }

        public RelayCommand<DNASource> RemoveDNASource
        {
            get { return _RemoveDNASource; }
            set { _RemoveDNASource = value; }
        }

        public RelayCommand AddTransplantationType
        {
            get { return _AddTransplantationType; }
            set { _AddTransplantationType = value; }
        }

        public RelayCommand<TransplantationType> RemoveTransplantationType
        {
            get { return _RemoveTransplantationType; }
            set { _RemoveTransplantationType = value; }
        }

        //Command
        private RelayCommand _SaveCommand;
        private RelayCommand _CloseCommand;
        private RelayCommand _AddCategory;
        private RelayCommand<Category> _RemoveCategory;
        private RelayCommand _AddDNASource;
        private RelayCommand<DNASource> _RemoveDNASource;
        private RelayCommand _AddTransplantationType;
        private RelayCommand<TransplantationType> _RemoveTransplantationType;
        /// <summary>
        /// The three Set… commands below only raise property-changed events and never change a
        /// value.
        /// </summary>
        private RelayCommand _SetDecimalPointValue;
        private RelayCommand _SetDonorRecipientSelection;
        private RelayCommand _SetDonorRecipientMultiTransplantSelection;

        public RelayCommand SetDecimalPointValue
        {
            get { return _SetDecimalPointValue; }
            set { _SetDecimalPointValue = value; }
        }
        public RelayCommand SetDonorRecipientSelection
        {
            get { return _SetDonorRecipientSelection; }
            set { _SetDonorRecipientSelection = value; }
        }
        public RelayCommand SetDonorRecipientMultiTransplantSelection
        {
            get { return _SetDonorRecipientMultiTransplantSelection; }
            set { _SetDonorRecipientMultiTransplantSelection = value; }
        }

        public SettingsViewModel(ISettingsRepositorySO settingsRepository, IDialogService dialogService, INotificationService notificationService)
        {
            // The repository must be assigned before InitializeData runs, since every step there
            // reads from it; a null at that point would fail in the first line.
            _DialogService = dialogService;
            _SettingsRepository = settingsRepository;
            _NotificationService = notificationService;

            // Runs before the commands are created, so setting the properties raises change events
            // while the command properties are still null.
            InitializeData();
            SaveCommand = new RelayCommand(Save);
            CloseCommand = new RelayCommand(Close);
            AddTransplantationType = new RelayCommand(ExecuteAddTransplantationType);
            AddDNASource = new RelayCommand(ExecuteAddDNASource);
            AddCategory = new RelayCommand(ExecuteAddCategory);
            RemoveTransplantationType = new RelayCommand<TransplantationType>(ExecuteRemoveTransplantationType);
            RemoveDNASource = new RelayCommand<DNASource>(ExecuteRemoveDNASource);
            RemoveCategory = new RelayCommand<Category>(ExecuteRemoveCategory);
            SetDecimalPointValue = new RelayCommand(ExecuteSetDecimalPointValue);
            SetDonorRecipientSelection = new RelayCommand(ExecuteSetDonorRecipientSelection);
            SetDonorRecipientMultiTransplantSelection = new RelayCommand(ExecuteSetDonorRecipientMultiTransplantSelection);
        }


        // Initialisation Methodes ______________________________________________________________________________________



        private void InitializeData()
        {
            // Fresh ObservableCollections are built, so adding to or removing from them on the
            // page leaves the repository's list membership untouched until StoreSettings.
            CategoriesList = new ObservableCollection<Category>(_SettingsRepository.GetCategories());
            DNASourceList = new ObservableCollection<DNASource>(_SettingsRepository.GetDNASource());
            TransplantationTypeList = new ObservableCollection<TransplantationType>(_SettingsRepository.GetTransplantationTypes());
            SelectedNumberOfDecimalPoints = _SettingsRepository.GetDecimalPointValue();
            DonorRecipientSelected = _SettingsRepository.GetDonorRecipientSelection();
            DonorRecipientMultiTransplantSelected = _SettingsRepository.GetDonorRecipientSelectionMultiTransplant();
            SelectedDateFormat = _SettingsRepository.GetSelectedDateFormat();
            InstituteName = _SettingsRepository.GetInstituteName();
            DepartmentName = _SettingsRepository.GetDepartmentName();
            Address = _SettingsRepository.GetAddress();
            MultiThreadConversion = _SettingsRepository.GetMultiThreadSelection();
            IndividualSelector = _SettingsRepository.GetDisplaySubjectSelectorSelection();
        }

        /// <summary>
        /// Saves all settings from the view model to the settings repository.
        /// </summary>
        private void Save()
        {
            // Without an active session the click does nothing at all: nothing is stored and no
            // notification is shown.
            if (!ApplicationSessionContext.CheckIfSessionIsActive()) return;
            SaveSettings();
        }

        private void SaveSettings()
        {
            // Any exception from storing or from culture initialization ends up in the single
            // failure message; Set calls already made before the throw are not undone, and the
            // repository's Save may not have run.
            try
            {
                StoreSettings();
                // Called only after StoreSettings has returned without throwing.
                App.Instance.InitializeCultureSettings();

                _NotificationService.ShowInformation("Setting was saved successfully");
            }
            catch (Exception)
            {
                _NotificationService.ShowInformation("Failed to save settings!");
            }
        }

        /// <summary>
        /// Stages every setting of the page in the settings repository and persists them.
        /// </summary>
        internal void StoreSettings()
        {
            // Scalar values are staged first; nothing is persisted until the final Save call at
            // the end of this method.
            _SettingsRepository.SetDecimalPointValue(SelectedNumberOfDecimalPoints);
            _SettingsRepository.SetDonorRecipientSelection(DonorRecipientSelected);
            _SettingsRepository.SetDonorRecipientMultiTransplantSelection(DonorRecipientMultiTransplantSelected);
            _SettingsRepository.SetSelectedDateFormat(SelectedDateFormat);
            _SettingsRepository.SetInstituteName(InstituteName);
            _SettingsRepository.SetDepartmentName(DepartmentName);
            _SettingsRepository.SetAddress(Address);
            _SettingsRepository.SetMultiThreadSelection(MultiThreadConversion);
            _SettingsRepository.SetDisplaySubjectSelectorSelection(IndividualSelector);

            // The lists are reconciled one after another, each against a fresh read of the
            // repository.
            UpdateCategories();
            UpdateDNASource();
            UpdateTransplantationTypes();

            // Persists everything staged above in one step; it is reached only if every earlier
            // call succeeded.
            _SettingsRepository.Save();
        }

        /// <summary>
        /// Updates the categories in the settings repository based on the current state of the CategoriesList.
        /// </summary>
        private void UpdateCategories()
        {
            // Iterates a ToList snapshot, so removing categories from the repository inside the
            // loop does not change the sequence being enumerated.
            var initialCategories = _SettingsRepository.GetCategories().ToList();
            foreach (var category in initialCategories)
            {
                // Matching uses ID alone: with repository IDs 1, 2, 3 and page IDs 1, 3, 4, only
                // ID 2 is removed here.
                var remove = !CategoriesList.Any(c => c.ID == category.ID);

                if (remove)
                {
                    _SettingsRepository.RemoveCategory(category);
                }
            }

            foreach (var category in CategoriesList)
            {
                // The repository is read again for every item, after the removals; continuing the
                // example, IDs 1 and 3 are found and edited, and ID 4 is not found and is added.
                var original = _SettingsRepository.GetCategories().ToList().Find(c => c.ID == category.ID);
                var edited = original != null;
                if (edited)
                {
                    // Called with the page's item and the repository's item of the same ID, even
                    // if nothing about it changed.
                    _SettingsRepository.EditCategory(category, original);
                    continue;
                }
                _SettingsRepository.AddCategory(category);
            }
            // Runs after the adds, so new items are included when the repository takes the page's
            // order.
            _SettingsRepository.ReorderCategories(CategoriesList);
        }

        /// <summary>
        /// Updates the DNA source in the settings repository based on the current state of the DNASourceList.
        /// </summary>
        private void UpdateDNASource()
        {
            // Same snapshot, remove, edit-or-add and reorder sequence as UpdateCategories, applied
            // to DNA sources.
            var initialDNASource = _SettingsRepository.GetDNASource().ToList();
            foreach (var dnaSource in initialDNASource)
            {
                var remove = !DNASourceList.Any(s => s.ID == dnaSource.ID);

                if (remove)
                {
                    _SettingsRepository.RemoveDNASource(dnaSource);
                }
            }

            foreach (var dnaSource in DNASourceList)
            {
                // Fresh read each pass; an ID present in the repository means edit, an absent one
                // means add.
                var original = _SettingsRepository.GetDNASource().ToList().Find(s => s.ID == dnaSource.ID);
                var edited = original != null;
                if (edited)
                {
                    _SettingsRepository.EditDNASource(dnaSource, original);
                    continue;
                }
                _SettingsRepository.AddDNASource(dnaSource);
            }
            _SettingsRepository.ReorderDNASources(DNASourceList);
        }

        /// <summary>
        /// Updates the transplantation types in the settings repository based on the current state of the TransplantationTypeList.
        /// </summary>
        private void UpdateTransplantationTypes()
        {
            // Same reconciliation as UpdateCategories, applied to transplantation types.
            var initialTransplantationTypes = _SettingsRepository.GetTransplantationTypes().ToList();

            foreach (var transplantationType in initialTransplantationTypes)
            {
                var remove = !TransplantationTypeList.Any(t => t.ID == transplantationType.ID);

                if (remove)
                {
                    _SettingsRepository.RemoveTransplantationType(transplantationType);
                }
            }

            foreach (var transplantationType in TransplantationTypeList)
            {
                var original =
                    _SettingsRepository.GetTransplantationTypes().ToList().Find(t => t.ID == transplantationType.ID);
                var edited = original != null;
                if (edited)
                {
                    _SettingsRepository.EditTransplantationType(transplantationType, original);
                    continue;
                }
                _SettingsRepository.AddTransplantationType(transplantationType);

            }
            // Puts the repository in the page's order, new entries included.
            _SettingsRepository.ReorderTransplantationTypes(TransplantationTypeList);
        }

        private void Close()
        {
            // Passes true to the Close overload the class inherits.
            Close(true);
        }

        private void ExecuteRemoveTransplantationType(TransplantationType transplantationType)
        {
            // The confirmation comes before the null and count checks, so the user is asked even
            // when the item turns out to be null or to be the last one.
            var result = _DialogService.ShowDialog<DeleteCancelDialogViewModel>("Delete the transplantation type?");

            var okResult = result == MessageBoxResult.OK;
            if (!okResult) return;

            // A null parameter, for example from a binding with no selected item, is ignored after
            // confirmation.
            if (transplantationType == null) return;

            // The local named empty is true when more than one item exists; with exactly one,
            // removal is refused, so the list never becomes empty through this command.
            var empty = TransplantationTypeList.Count > 1;
            if (!empty)
            {
                _DialogService.ShowDialog<OkDialogViewModel>("Transplantation types cannot be empty.");
                return;
            }

            TransplantationTypeList.Remove(transplantationType);
            // The collection already notifies its own changes; this also raises a change event for
            // the property itself.
            RaisePropertyChanged("TransplantationTypeList");
        }

        private void ExecuteRemoveDNASource(DNASource dnaSource)
        {
            var result = _DialogService.ShowDialog<DeleteCancelDialogViewModel>("Delete the DNA source?");

            var okResult = result == MessageBoxResult.OK;
            if (!okResult) return;

            if (dnaSource == null) return;

            var empty = DNASourceList.Count > 1;
            if (!empty)
            {
                _DialogService.ShowDialog<OkDialogViewModel>("DNA sources cannot be empty.");
                return;
            }

            DNASourceList.Remove(dnaSource);
            RaisePropertyChanged("DNASourceList");
        }

        private void ExecuteRemoveCategory(Category category)
        {
            var result = _DialogService.ShowDialog<DeleteCancelDialogViewModel>("Delete the category?");

            var okResult = result == MessageBoxResult.OK;
            if (!okResult) return;

            if (category == null) return;

            var empty = CategoriesList.Count > 1;
            
            if (!empty)
            {
                _DialogService.ShowDialog<OkDialogViewModel>("Categories cannot be empty.");
                return;
            }
                
            CategoriesList.Remove(category);
            RaisePropertyChanged("CategoriesList");
        }

        private void ExecuteAddTransplantationType()
        {
            TransplantationType createdTransplantationType;
            createdTransplantationType = new TransplantationType();
            // The dialog fills in the new object; a null result means it was cancelled, and
            // nothing changes.
            var result = _DialogService.AddEditTransplantationTypeFromWindow(createdTransplantationType);
            var isOK = result != null;
            if (!isOK) return;

            var overwriting = false;
            // An item counts as a duplicate only by ID, not by any other field.
            var type = TransplantationTypeList.ToList().Find(t => t.ID == result.ID);
            var typeAlreadyExists = type != null;

            if (typeAlreadyExists)
            {
                var overwriteResult = _DialogService.ShowDialog<OverwriteCancelDialogViewModel>("Overwrite existing transplantation type?");
                // Overwriting is chosen only when the user answers OK; any other answer counts as
                // a refusal.
                overwriting = overwriteResult == MessageBoxResult.OK;
            }
            
            // An existing ID whose overwrite was declined leaves the list unchanged.
            if (typeAlreadyExists && !overwriting) return;

            // Reaching here without overwriting means the ID is new, so the item is appended at
            // the end.
            if (!overwriting)
            {
                TransplantationTypeList.Add(result);
                RaisePropertyChanged("TransplantationTypeList");
                return;
            }
            // Replaces the item in its current slot, so the order later sent to
            // ReorderTransplantationTypes keeps its position.
            var index = TransplantationTypeList.IndexOf(type);
            TransplantationTypeList[index] = result;
            RaisePropertyChanged("TransplantationTypeList");
        }

        private void ExecuteAddDNASource()
        {
            DNASource createdSource;
            createdSource = new DNASource();
            // Null from the dialog means it was cancelled; the same add, overwrite or refuse flow
            // as for transplantation types follows.
            var result = _DialogService.AddEditDNASourceFromWindow(createdSource);

            var isOK = result != null;
            if (!isOK) return;

            var overwriting = false;
            var source = DNASourceList.ToList().Find(s => s.ID == result.ID);
            var sourceAlreadyExists = source != null;

            if (sourceAlreadyExists)
            {
                var overwriteResult = _DialogService.ShowDialog<OverwriteCancelDialogViewModel>("Overwrite existing DNA source?");
                overwriting = overwriteResult == MessageBoxResult.OK;
            }

            if (sourceAlreadyExists && !overwriting) return;

            if (!overwriting)
            {
                DNASourceList.Add(result);
                RaisePropertyChanged("DNASourceList");
                return;
            }
            // An overwrite keeps the DNA source in its current position in the list.
            var index = DNASourceList.IndexOf(source);
            DNASourceList[index] = result;
            RaisePropertyChanged("DNASourceList");
        }
        private void ExecuteAddCategory()
        {
            Category createdCategory;
            createdCategory = new Category();
            // Same flow as the other two add commands: cancel returns, a new ID is appended, an
            // existing ID is replaced in place only after OK.
            var result = _DialogService.AddEditCategoryFromWindow(createdCategory);

            var isOk = result is not null;
            if (!isOk) return;

            var overwriting = false;
            var category = CategoriesList.ToList().Find(c => c.ID == result.ID);
            var categoryAlreadyExists = category is not null;

            if (categoryAlreadyExists)
            {
                var overwriteResult = _DialogService.ShowDialog<OverwriteCancelDialogViewModel>("Overwrite existing category?");
                overwriting = overwriteResult == MessageBoxResult.OK;
            }
            
            if (categoryAlreadyExists && !overwriting) return;

            if (!overwriting)
            {
                CategoriesList.Add(result);
                RaisePropertyChanged("CategoriesList");
                return;
            }
            // Replacing by index keeps the category's place in the order passed to
            // ReorderCategories.
            var index = CategoriesList.IndexOf(category);
            CategoriesList[index] = result;
            RaisePropertyChanged("CategoriesList");
        }

        private void ExecuteSetDecimalPointValue()
        {
            // Only re-raises the change event so bindings read the current value again; the value
            // is stored later by StoreSettings.
            RaisePropertyChanged("SelectedNumberOfDecimalPoints");
        }

        private void ExecuteSetDonorRecipientSelection()
        {
            RaisePropertyChanged("DonorRecipientSelected");
        }

        private void ExecuteSetDonorRecipientMultiTransplantSelection()
        {
            RaisePropertyChanged("DonorRecipientMultiTransplantSelected");
        }

        // Interface methodes ___________________________________________________________________________________________

        string IPageViewModel.GetViewModelName()
        {
            // Explicit interface member that simply forwards to the base class's GetViewModelName.
            return base.GetViewModelName();
        }
    }

}
