/*
 * View model for a sample-sheet page. At construction it loads categories and DNA sources from the
 * settings repository. The user then selects categories and a DNA source and enters project and
 * timepoint ids and a date, and the page builds sample names from these. Validation happens twice:
 * data-annotation attributes on the ids feed ValidateProperty in the setters, and
 * BuildSamplesCanExecute repeats the same checks to drive CanBuildSamples. Each build merges new
 * names ahead of earlier ones without duplicates, export passes the list to the dialog service,
 * and refresh clears it once the user confirms with OK.
 */
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.OtherModels;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

namespace ZALMERA.SolidOrgans.View.SampleSheet
{
    public class SampleSheetViewModel : ViewModelBase, IPageViewModel
    {
        private ISettingsRepositorySO _settingsRepository { get; set; }

        private IDialogService _dialogService { get; set; }

        public string SelectedDateFormat
        {
            // Read from the repository on every get. No change notification is ever raised for
            // this property, so bindings only see a new format when they re-read it.
            get {  return _settingsRepository.GetSelectedDateFormat(); }
        }

        ObservableCollection<CategoryItem> categoryList;
        public ObservableCollection<CategoryItem> CategoryList
        {
            get { return this.categoryList; }

            set
            {
                this.categoryList = value;
                base.RaisePropertyChanged("CategoryList");
            }
        }

        ObservableCollection<string> listOfSampleNames;
        public ObservableCollection<string> ListOfSampleNames
        {
            get { return this.listOfSampleNames; }

            set
            {
                this.listOfSampleNames = value;

                base.RaisePropertyChanged("ListOfSampleNames");
                // CanExportSampleNames depends on the collection's count, so replacing the
                // collection has to announce it too.
                base.RaisePropertyChanged("CanExportSampleNames");
            }
        }

        DNASource dNASource;
        public DNASource DNASource
        {
            get { return this.dNASource; }

            set
            {
                this.dNASource = value;
                base.RaisePropertyChanged("DNASource");
                // Building stays blocked while no DNA source is chosen, so this flag must be
                // re-raised.
                base.RaisePropertyChanged("CanBuildSamples");
            }
        }

        ObservableCollection<DNASource> dNASources;
        public ObservableCollection<DNASource> DNASources
        {
            get { return this.dNASources; }

            set
            {
                this.dNASources = value;
                base.RaisePropertyChanged("DNASources");
            }
        }

        string timepointId;

        /// <summary>
        /// These attribute rules are checked by ValidateProperty in the setter.
        /// BuildSamplesCanExecute hard-codes the same pattern and 40-character limit, so a change
        /// here must be mirrored there.
        /// </summary>
        [StringLength(40, ErrorMessage = "Id cannot be longer than 40 characters.")]
        [RegularExpression(@"^[A-Za-z0-9]+$",
        ErrorMessage = "Special characters are not allowed in the Timepoint Id.")]
        [Required(ErrorMessage = "Timepoint Id cannot be empty.")]
        public string TimepointId
        {
            get { return timepointId; }
            set
            {
                timepointId = value;
                base.RaisePropertyChanged("TimepointId");
                base.RaisePropertyChanged("CanBuildSamples");
                // Change notices are raised before validation runs, so CanBuildSamples
                // re-evaluates even when the new value is invalid.
                ValidateProperty(value, "TimepointId");
            }
        }

        string projectId;
        [StringLength(40, ErrorMessage = "Id cannot be longer than 40 characters.")]
        [RegularExpression(@"^[A-Za-z0-9]+$",
        ErrorMessage = "Special characters are not allowed in the Project Id.")]
        [Required(ErrorMessage = "Project Id cannot be empty.")]
        public string ProjectId
        {
            get { return this.projectId; }
            set
            {
                this.projectId = value;
                base.RaisePropertyChanged("ProjectId");
                base.RaisePropertyChanged("CanBuildSamples");
                ValidateProperty(value, "ProjectId");
            }
        }

        /// <summary>
        /// Starts at today, so the date has a value before the user edits it.
        /// </summary>
        DateTime tPDate = DateTime.Today;
        [Required(ErrorMessage = "Date cannot be empty.")]
        public DateTime TPDate
        {
            get { return this.tPDate; }
            set
            {
                this.tPDate = value;
                base.RaisePropertyChanged("TPDate");
                base.RaisePropertyChanged("CanBuildSamples");
                ValidateProperty(value, "TPDate");
            }
        }
        /// <summary>
        /// Always 0, whatever DNASource holds. DNASource itself stays null until the view sets it.
        /// </summary>
        public int SelectedIndexForDNASource
        {
            get { return 0; }
        }

        public bool CanBuildSamples
        {
            get { return BuildSamplesCanExecute(); }
        }
        public bool CanExportSampleNames
        {
            // Needs ListOfSampleNames to be non-null, which the constructor ensures before any
            // binding reads it.
            get { return ListOfSampleNames.Count > 0; }
        }

        public bool CategoryListHasSelectedItems
        {
            get { return CategoriesSelectedCanExecute(); }
        }

        private RelayCommand closeCommand;
        public RelayCommand CloseCommand
        {
            get { return this.closeCommand; }
            set { this.closeCommand = value; }
        }

        private RelayCommand buildSampleNames;
        public RelayCommand BuildSampleNames
        {
            get { return this.buildSampleNames; }
            set { this.buildSampleNames = value; }
        }

        private RelayCommand categorySelectionChanged;

        public RelayCommand CategorySelectionChanged
        {
            get { return this.categorySelectionChanged; }
            set { this.categorySelectionChanged = value; }
        }

        private RelayCommand exportSampleNames;
        public RelayCommand ExportSampleNames
        {
            get { return this.exportSampleNames; }
            set { this.exportSampleNames = value; }
        }

        private RelayCommand refreshPageCommand;
        public RelayCommand RefreshPageCommand
        {
            get { return this.refreshPageCommand; }
            set { this.refreshPageCommand = value; }
        }

        public SampleSheetViewModel(IDialogService dialogService, ISettingsRepositorySO settingsRepository)
        {
            this.CloseCommand = new RelayCommand(close);
            this.BuildSampleNames = new RelayCommand(buildSamples);
            // Changing a CategoryItem's IsSelected does not notify this view model, so the view
            // calls this command to make CanBuildSamples re-evaluate.
            this.CategorySelectionChanged = new RelayCommand(OnSelectionChanged);
            this.ExportSampleNames = new RelayCommand(exportSampleNamesToFile);
            this.RefreshPageCommand = new RelayCommand(refreshPage);
            this._settingsRepository = settingsRepository;
            this._dialogService = dialogService;

            // The collections must exist before the Populate methods add to them and before the
            // derived flags read them.
            CategoryList = new ObservableCollection<CategoryItem>();
            DNASources = new ObservableCollection<DNASource>();
            ListOfSampleNames = new ObservableCollection<string>();

            PopulateCategories();
            PopulateDNASources();
        }
        private bool CategoriesSelectedCanExecute()
        {
            return this.CategoryList.Any(o => o.IsSelected);
        }

        #region ProtectedMethods
        /// <summary>
        /// Returns false at the first failing check. For example, TimepointId "TP01" passes,
        /// "TP-01" fails the pattern, and a 41-character id fails the length check.
        /// </summary>
        private bool BuildSamplesCanExecute()
        {
            var idRegex = new Regex(@"^[A-Za-z0-9]+$");

            if (string.IsNullOrEmpty(TimepointId))
                return false;
            if (!idRegex.IsMatch(TimepointId))
                return false;
            if (TimepointId.Length > 40)
                return false;

            if (string.IsNullOrEmpty(ProjectId))
                return false;
            if (!idRegex.IsMatch(ProjectId))
                return false;
            if (ProjectId.Length > 40)
                return false;

            if (string.IsNullOrEmpty(TPDate.ToShortDateString()))
                return false;
            if (!CategoryListHasSelectedItems)
                return false;
            if (DNASource == null)
                return false;

            return true;
        }

        private void close()
        {
            base.Close(true);
        }

        private void buildSamples()
        {
            // The command is created without a can-execute predicate, so the gate is checked again
            // here before any names are built.
            if (CanBuildSamples)
            {
                CreateSampleNames();
            }
        }
        private void exportSampleNamesToFile()
        {
            // ToList passes a separate list, so the dialog service does not receive the bound
            // collection itself. The base page refresh runs afterwards.
            _dialogService.SaveSampleNameListToFile(ListOfSampleNames.ToList());
            base.RefreshSamplesheetPage(true);
        }
        #endregion
        private void refreshPage()
        {
            // Only an OK result clears the list. Cancel or any other result returns with the names
            // unchanged.
            var result = _dialogService.ShowDialog<OkCancelDialogViewModel>("Do you want to remove the sample names?");
            var dialogresult = false;
            if (result == MessageBoxResult.OK) dialogresult = true;
            if (!dialogresult)
                return;
            ListOfSampleNames.Clear();
            // Clear does not go through the ListOfSampleNames setter, so the export flag has to be
            // raised by hand.
            base.RaisePropertyChanged("CanExportSampleNames");
        }

        public void OnSelectionChanged()
        {
            base.RaisePropertyChanged("CanBuildSamples");
        }
        private void PopulateCategories()
        {
            // Only each category's ID is copied. IsSelected keeps its default until the user
            // changes it.
            foreach (var current in this._settingsRepository.GetCategories())
            {
                var categoryStatus = new CategoryItem();
                categoryStatus.CategoryId = current.ID;
                CategoryList.Add(categoryStatus);
            }
        }

        private void PopulateDNASources()
        {
            foreach (var current in this._settingsRepository.GetDNASource())
            {
                // Copies ID and description into a new DNASource for each repository entry, so the
                // bound list holds its own objects.
                var dNASourceViewModel = new DNASource();
                dNASourceViewModel.ID = current.ID;
                dNASourceViewModel.description = current.description;
                DNASources.Add(dNASourceViewModel);
            }
        }
        /// <summary>
        /// Builds one name per selected category as
        /// ProjectId_TimepointId_DNASourceId_CategoryId_date, with the date formatted using the
        /// selected format passed through SelectedDateFormatWithoutSeparators. For example, project
        /// "P1", timepoint "T2", source 3 and category 5 give "P1_T2_3_5_" followed by that date.
        /// </summary>
        private void CreateSampleNames()
        {
            ObservableCollection<string> observableCollection = new ObservableCollection<string>();

            foreach (CategoryItem current in CategoryList)
            {
                if (!current.IsSelected)
                    continue;

                var SampleName = ProjectId + "_" + TimepointId + "_" + DNASource.ID + "_" + current.CategoryId + "_" + TPDate.ToString(_settingsRepository.GetSelectedDateFormat().SelectedDateFormatWithoutSeparators());
                // Categories that produce the same name add it only once.
                if (!observableCollection.Contains(SampleName))
                    observableCollection.Add(SampleName);
            }

            // Names from earlier builds follow the new ones, and any name already present is
            // dropped. Repeated builds therefore accumulate without duplicates, with the newest
            // names first.
            foreach (string current in ListOfSampleNames)
            {
                if (!observableCollection.Contains(current))
                    observableCollection.Add(current);
            }

            // Assigning through the setter replaces the collection and raises both
            // ListOfSampleNames and CanExportSampleNames.
            ListOfSampleNames = observableCollection;
        }
        /// <summary>
        /// Explicit interface implementation that returns the base class's view model name.
        /// </summary>
        string IPageViewModel.GetViewModelName()
        {
            return base.GetViewModelName();
        }
    }
}
