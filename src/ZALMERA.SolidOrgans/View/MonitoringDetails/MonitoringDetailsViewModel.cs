/*
 * Drives a monitoring details view by tracking which monitoring timepoints are selected and
 * handing each change to the inherited RegenerateLists and TimepointSelectionChanged. Selection
 * lives in each TimepointSO's IsSelected flag plus DefaultSelectedTimepoint, which anchors the
 * screening profile: once it is set, only timepoints with the same ScreeningProfileID and at least
 * one monitoring sample can be selected. Filters on date range, category and name rebuild the
 * selection from DefaultTimepoints. Printing and export go through dialogService, after the
 * selected individual is checked against the timepoint's single or multi transplant type.
 */
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.Interface;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.SolidOrgans.Session;
using ZALMERA.SolidOrgans.View.ProjectPage;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using ZALMERA.Common;
using DevExpress.Xpf.Editors.Internal;
using DevExpress.XtraReports.UI;

namespace ZALMERA.SolidOrgans.View.MonitoringDetails
{
    /// <summary>
    /// Relies on inherited state such as DefaultTimepoints, DisplayedTimepoints,
    /// DefaultSelectedTimepoint, SelectedCategory, SelectedIndividual and
    /// maximumNumberOfTimepoints. Every path that changes the selection ends in RegenerateLists, in
    /// a base notification, or in both.
    /// </summary>
    public class MonitoringDetailsViewModel : DataGeneratorForMonitoringDetailsViewModel
    {

        #region Fields

        /// <summary>
        /// Used only to report whether a monitoring details export succeeded.
        /// </summary>
        INotificationService notificationService;
        /// <summary>
        /// Kept alongside the copy passed to the base constructor; read here for CV display, date
        /// format and export settings.
        /// </summary>
        private readonly ISettingsRepositorySO _settingsRepository;
        private int _selectedIndex;
        private bool _isAllSelected;
        /// <summary>
        /// Name filter applied by FilterTimepoints as a case-sensitive substring match; null or
        /// empty disables it.
        /// </summary>
        private string _selectedTimepointName;
        private DateTime _fromDate;
        private DateTime _toDate;
        /// <summary>
        /// EarliestTimepoint and LatestTimepoint hold the bounds of the project's timepoints, while
        /// FromDate and ToDate hold the filter the user picks inside them.
        /// </summary>
        private DateTime _earliestTimepoint;
        private DateTime _latestTimepoint;

        #endregion Fields

        #region Properties

        public int SelectedIndex
        {
            get => _selectedIndex;

            set
            {
                _selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }

        public bool IsAllSelected
        {
            get => _isAllSelected;

            set
            {
                _isAllSelected = value;
                RaisePropertyChanged("IsAllSelected");
            }
        }

        public string SelectedTimepointName
        {
            get => _selectedTimepointName;

            set
            {
                _selectedTimepointName = value;
                RaisePropertyChanged("SelectedTimepointName");
            }
        }


        public DateTime FromDate
        {
            get => _fromDate;

            set
            {
                _fromDate = value;
                RaisePropertyChanged("FromDate");
            }
        }

        public DateTime ToDate
        {
            get => _toDate;

            set
            {
                _toDate = value;
                RaisePropertyChanged("ToDate");
            }
        }

        public DateTime EarliestTimepoint
        {
            get => _earliestTimepoint;

            set
            {
                _earliestTimepoint = value;
                RaisePropertyChanged("EarliestTimepoint");
            }
        }

        public DateTime LatestTimepoint
        {
            get => _latestTimepoint;

            set
            {
                _latestTimepoint = value;
                RaisePropertyChanged("LatestTimepoint");
            }
        }

        /// <summary>
        /// Read from the project view model on every get; no change notification is raised here.
        /// </summary>
        public int numberOfDecimalPoint
        {
            get => projectViewModel.NumberOfDecimalPoints;
        }

        /// <summary>
        /// Queried from the settings repository on each get, so it reflects the current setting
        /// without a property change event.
        /// </summary>
        public bool DisplayCV
        {
            get => _settingsRepository.GetDisplayCVPercent();
        }

        /// <summary>
        /// Computed on each get from DefaultSelectedTimepoint; no notification is raised when the
        /// anchor changes.
        /// </summary>
        public TimepointSelectionStatesSO TimepointSelectionState
        {
            get => GetTimepointSelectionState();
        }

        public bool MultiTransplantProject
        {
            get => projectViewModel.ProjectSO.Screening.MultiTransplant;
        }

        public string SelectedDateFormat
        {
            get => _settingsRepository.GetSelectedDateFormat();
        }
        #endregion Properties

        #region Commands

        public RelayCommand<TimepointSO> PrintTimepointDetails
        {
            get => _printTimepointDetails;

            set
            {
                _printTimepointDetails = value;
            }
        }

        public RelayCommand ExportMonitoringDetailsTable
        {
            get => _exportMonitoringDetailsTable;

            set
            {
                _exportMonitoringDetailsTable = value;
            }
        }

        public RelayCommand ResetFilters
        {
            get => _resetFilters;

            set
            {
                _resetFilters = value;
            }
        }

        public RelayCommand ApplyFilters
        {
            get => _applyFilters;

            set
            {
                _applyFilters = value;
            }
        }

        public RelayCommand<TimepointSO> TimepointSelectionChanged
        {
            get => _timepointSelectionChanged;

            set
            {
                _timepointSelectionChanged = value;
            }
        }

        public RelayCommand TimepointSelectionAllTriggered
        {
            get => _timepointSelectionAllTriggered;

            set
            {
                _timepointSelectionAllTriggered = value;
            }
        }

        #endregion Commands

        #region Commands Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RelayCommand<TimepointSO> _printTimepointDetails;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RelayCommand _exportMonitoringDetailsTable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RelayCommand _resetFilters;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RelayCommand _applyFilters;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RelayCommand<TimepointSO> _timepointSelectionChanged;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RelayCommand _timepointSelectionAllTriggered;
        
        #endregion Commands Fields

        #region Constructor and LifeCycle 

        /// <summary>
        /// The base constructor runs first, so projectViewModel is available before InitViewModel
        /// reads project timepoints at the end of this constructor.
        /// </summary>
        public MonitoringDetailsViewModel(ISettingsRepositorySO settingsRepository,
                              IDialogService dialogService,
                              ProjectViewModel projectViewModel,
                              INotificationService notificationService) : base(settingsRepository, dialogService, projectViewModel)
        {
            this.notificationService = notificationService;
            this._settingsRepository = settingsRepository;

            PrintTimepointDetails = new RelayCommand<TimepointSO>(OnPrintTimepointDetails);
            ExportMonitoringDetailsTable = new RelayCommand(OnExportMonitoringDetailsTable);
            TimepointSelectionChanged = new RelayCommand<TimepointSO>(OnTimepointSelectionChanged);
            // This handler reads IsAllSelected to decide between selecting up to the cap and
            // clearing everything.
            TimepointSelectionAllTriggered = new RelayCommand(OnTimepointSelectionOwnTimepointPickedTriggered);
            ResetFilters = new RelayCommand(OnResetFilters);
            ApplyFilters = new RelayCommand(OnApplyFilters);

            InitViewModel();
        }

        #endregion Constructor and LifeCycle 

        #region View Model State Initialization

        /// <summary>
        /// Re-initialize the current view model
        /// </summary>
        private void InitViewModel()
        {
            // Timepoint selection is initialized on the project before its timepoints are read, so
            // the lists below see fresh selection state.
            projectViewModel.ProjectSO.InitializeTimepointSelection();
            DefaultTimepoints = projectViewModel.ProjectSO.GetAllTimepoints();

            // The latest timepoint becomes the anchor and the only displayed timepoint until the
            // user changes the selection.
            SetDefaultSearchTimepoint(projectViewModel.ProjectSO.GetLatestTimepoint());

            DisplayedTimepoints = new ObservableCollection<TimepointSO>();
            DisplayedTimepoints.Add(DefaultSelectedTimepoint);
            SelectedTimepointName = string.Empty;
            IsAllSelected = false;

            UpdateSelectedIndividual(DefaultSelectedTimepoint);

            // Order matters: date range and categories are reset before RegenerateLists, so the
            // lists are built from unfiltered defaults.
            UpdateDatePickerRange();
            UpdateCategoryList();
            RegenerateLists();
        }

        private void SetDefaultSearchTimepoint(TimepointSO timepoint)
        {
            DefaultSelectedTimepoint = timepoint;
        }

        private void UpdateDatePickerRange()
        {
            // The From bound starts at the first timepoint's full timestamp, so that timepoint
            // passes the >= test exactly.
            var earliestDate = projectViewModel.ProjectSO.GetFirstTimepoint().Date;
            EarliestTimepoint = earliestDate;
            FromDate = earliestDate;
            var latestDate = projectViewModel.ProjectSO.GetLatestTimepoint().Date;
            LatestTimepoint = latestDate;
            ToDate = latestDate;
        }

        private void UpdateCategoryList()
        {
            // Clear empties the old collection instance before the property is replaced with the
            // project's fresh list.
            AvailableCategories.Clear();
            AvailableCategories = projectViewModel.ProjectSO.GetAvailableCategoriesPlusAll();
            // Index 0 selects the first entry of the new category list.
            SelectedIndex = 0;
        }

        /// <summary>
        /// Clears IsSelected on every monitoring timepoint, then selects only the latest timepoint,
        /// which also becomes the anchor when the project has one.
        /// </summary>
        internal void LoadMonitoringSampleCategory()
        {
            foreach (TimepointSO t in projectViewModel.ProjectSO.Monitoring.MonitoringTimepoints)
            {
                t.IsSelected = false;
            }

            SetDefaultSearchTimepoint(projectViewModel.ProjectSO.GetLatestTimepoint());

            if (DefaultSelectedTimepoint != null)
            {
                DefaultSelectedTimepoint.IsSelected = true;
            }
        }

        #endregion View Model State Initialization

        #region Methods

        /// <summary>
        /// Rebuilds the whole view model state, then tells the base class the selection changed.
        /// </summary>
        public void OnResetFilters()
        {
            InitViewModel();
            base.TimepointSelectionChanged(true);
        }

        /// <summary>
        /// Only DefaultTimepoints are unselected, and DefaultSelectedTimepoint is kept, so
        /// FilterTimepoints silently skips matches from a different screening profile than the
        /// anchor.
        /// </summary>
        private void OnApplyFilters()
        {
            UnselectDefaultTimepoints();
            FilterTimepoints();
            RegenerateLists();
        }

        private void FilterTimepoints()
        {
            // Counts matches that pass all three filters; the cap is checked before each
            // timepoint, so a cap of 3 allows at most three SelectTimepoint calls, and a cap of 0
            // selects nothing.
            int counter = 0;
            foreach (TimepointSO t in DefaultTimepoints)
            {
                if (counter == maximumNumberOfTimepoints) return;

                if (CheckIfTimepointMatchesDatePicker(t) &&
                    CheckIfTimepointMatchesCategoryFilter(t) &&
                    (string.IsNullOrEmpty(SelectedTimepointName) || t.Name.Contains(SelectedTimepointName)))
                {
                    // A match still counts toward the cap even when SelectTimepoint refuses it for
                    // having no samples or another profile.
                    SelectTimepoint(t);
                    counter++;
                }
            }
        }

        /// <summary>
        /// The ToDate bound covers the whole picked day, so a timepoint later in the day on ToDate
        /// (for example 14:00 against midnight) matches.
        /// </summary>
        private bool CheckIfTimepointMatchesDatePicker(TimepointSO timepoint)
        {
            // FromDate is compared with its time of day intact, while the upper bound is moved to
            // the start of the day after ToDate.
            return (timepoint.Date >= FromDate &&
                              timepoint.Date < ToDate.Date.AddDays(1));
        }

        private bool CheckIfTimepointMatchesCategoryFilter(TimepointSO timepoint)
        {
            // An empty category or the literal "All" accepts every timepoint; otherwise at least
            // one sample must carry that category ID, so a timepoint without samples never matches
            // a specific category.
            return string.IsNullOrEmpty(SelectedCategory) ||
                   string.Equals(SelectedCategory, "All", StringComparison.Ordinal) ||
                   timepoint.MonitoringSamples.Any(FilterMonitoringsampleBySelectedCatgeory);
        }

        private void UnselectDefaultTimepoints()
        {
            foreach (TimepointSO t in DefaultTimepoints)
            {
                t.IsSelected = false;
            }
        }

        /// <summary>
        /// A reference timepoint from a multi-transplant sample maps to MultiTransplant and any
        /// other reference to SingleTransplant; with no reference the state is None.
        /// </summary>
        private TimepointSelectionStatesSO GetTimepointSelectionState()
        {
            TimepointSelectionStatesSO timepointSelectionState;

            if (DefaultSelectedTimepoint != null)
            {
                if (DefaultSelectedTimepoint.MultiTransplantTimepoint)
                {
                    timepointSelectionState = TimepointSelectionStatesSO.MultiTransplant;
                }
                else
                {
                    timepointSelectionState = TimepointSelectionStatesSO.SingleTransplant;
                }
            }
            else
            {
                timepointSelectionState = TimepointSelectionStatesSO.None;
            }

            return timepointSelectionState;
        }

        /// <summary>
        /// Copies the individual currently chosen on the project view model into the inherited
        /// SelectedIndividual.
        /// </summary>
        private void UpdateSelectedIndividual(TimepointSO timepoint)
        {
            SelectedIndividual = projectViewModel.selectedIndividual;
        }

        /// <summary>
        /// Runs after the view has flipped IsSelected, so the new flag value decides between adding
        /// and removing.
        /// </summary>
        private void OnTimepointSelectionChanged(TimepointSO timepoint)
        {
            switch (timepoint.IsSelected)
            {
                case true:
                    AddTimepoint(timepoint);
                    break;
                case false:
                    RemoveTimepoint(timepoint);
                    break;
            }
        }

        private void OnTimepointSelectionOwnTimepointPickedTriggered()
        {
            switch (IsAllSelected)
            {
                case true:
                    AddRestOfTimepoints();
                    break;
                case false:
                    UnselectTimepointsForAll();
                    break;
            }
        }

        /// <summary>
        /// Ensures there is an anchor first, so SelectTimepoint can enforce a single screening
        /// profile across the loop.
        /// </summary>
        private void AddRestOfTimepoints()
        {
            if (DefaultSelectedTimepoint == null)
            {
                SetDefaultSearchTimepoint(projectViewModel.ProjectSO.GetLatestTimepoint());
            }

            if (DefaultSelectedTimepoint != null)
            {
                // Take applies before the empty-sample check, so with a cap of 3 and an empty
                // first timepoint, at most two are selected.
                foreach (TimepointSO t in projectViewModel.ProjectSO.Monitoring.MonitoringTimepoints.Take(maximumNumberOfTimepoints))
                {
                    if (t.MonitoringSamples.Count == 0)
                    {
                        continue;
                    }

                    SelectTimepoint(t);
                }

                RegenerateLists();
            }

            // The base class is notified even when no anchor could be found and nothing was
            // selected.
            base.TimepointSelectionChanged(true);
        }

        /// <summary>
        /// User-driven add: a refused timepoint has its IsSelected flag set back to false so the
        /// view unticks it.
        /// </summary>
        private void AddTimepoint(TimepointSO timepoint)
        {
            if (!TrySelectTimepoint(timepoint))
            {
                timepoint.IsSelected = false;
                return;
            }

            // When the timepoint's transplant type differs from the project's, the selected
            // individual is refreshed from the project view model before the lists are rebuilt.
            if (!CheckIfTimepointMatchesTransplantType(timepoint))
            {
                UpdateSelectedIndividual(timepoint);
            }

            RegenerateLists();
            base.TimepointSelectionChanged(true);
        }

        /// <summary>
        /// True when both the timepoint and the project are multi transplant, or both are not; a
        /// mixed pair returns false.
        /// </summary>
        private bool CheckIfTimepointMatchesTransplantType(TimepointSO timepoint)
        {
            if (timepoint.MultiTransplantTimepoint && MultiTransplantProject)
            {
                return true;
            }

            return !timepoint.MultiTransplantTimepoint && !MultiTransplantProject;
        }

        /// <summary>
        /// Applies the same rules as SelectTimepoint but explains a refusal through a dialog; the
        /// first accepted timepoint becomes the anchor for later profile checks.
        /// </summary>
        private bool TrySelectTimepoint(TimepointSO timepoint)
        {
            if (!AllowTimepointSelection(timepoint))
            {
                return false;
            }

            timepoint.IsSelected = true;
            if (DefaultSelectedTimepoint == null)
            {
                SetDefaultSearchTimepoint(timepoint);
            }

            return true;
        }

        /// <summary>
        /// A timepoint without monitoring samples is refused first; with no anchor, any profile is
        /// allowed.
        /// </summary>
        private bool AllowTimepointSelection(TimepointSO timepoint)
        {
            if (timepoint.MonitoringSamples.Count == 0)
            {
                dialogService.ShowDialog<OkDialogViewModel>("Selected timepoint has no monitoring sample");
                return false;
            }
            else if (DefaultSelectedTimepoint != null && timepoint.ScreeningProfileID != DefaultSelectedTimepoint.ScreeningProfileID)
            {
                dialogService.ShowDialog<OkDialogViewModel>("Unselect all timepoints to select the other screening profile");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Silent counterpart of AllowTimepointSelection, used by bulk selection so filtering and
        /// select-all raise no dialogs.
        /// </summary>
        private bool CheckIfTimepointIsAllowedToSelect(TimepointSO timepoint)
        {
            if (timepoint.MonitoringSamples.Count == 0)
            {
                return false;
            }
            else if (DefaultSelectedTimepoint == null)
            {
                return true;
            }

            return timepoint.ScreeningProfileID == DefaultSelectedTimepoint.ScreeningProfileID;
        }

        private void SelectTimepoint(TimepointSO timepoint)
        {
            if (!CheckIfTimepointIsAllowedToSelect(timepoint))
            {
                return;
            }

            timepoint.IsSelected = true;
            if (DefaultSelectedTimepoint == null)
            {
                SetDefaultSearchTimepoint(timepoint);
            }
        }

        /// <summary>
        /// The anchor is cleared only when no timepoint stays selected, which is what lets the user
        /// switch to another screening profile.
        /// </summary>
        private void RemoveTimepoint(TimepointSO timepoint)
        {
            UnselectTimepoint(timepoint);

            if (projectViewModel.ProjectSO.GetSelectedTimepointsCount() == 0)
            {
                ResetDefaultSelectedTimepoint();
                ClearDisplayedTimepoints();
                ResetIsAllSelected();
                // When the selection is empty, AllTimepointsDeselected replaces the usual
                // RegenerateLists and base notification.
                AllTimepointsDeselected(true);
            }
            else
            {
                RegenerateLists();
                base.TimepointSelectionChanged(true);
            }
        }

        private void UnselectTimepoint(TimepointSO timepoint)
        {
            timepoint.IsSelected = false;
        }

        private void ResetDefaultSelectedTimepoint()
        {
            DefaultSelectedTimepoint = null;
        }

        private void ResetIsAllSelected()
        {
            IsAllSelected = false;
        }

        private void ClearDisplayedTimepoints()
        {
            DisplayedTimepoints.Clear();
        }

        /// <summary>
        /// Unselects every monitoring timepoint, not only DefaultTimepoints, then drops the anchor
        /// and displayed list before rebuilding.
        /// </summary>
        private void UnselectTimepointsForAll()
        {
            foreach (TimepointSO timepoint in projectViewModel.ProjectSO.Monitoring.MonitoringTimepoints)
            {
                UnselectTimepoint(timepoint);
            }

            ResetDefaultSelectedTimepoint();
            ClearDisplayedTimepoints();
            RegenerateLists();
            AllTimepointsDeselected(true);
        }

        /// <summary>
        /// Returns silently on a null timepoint or an inactive session; only the Donor2 and
        /// single-transplant case shows a dialog.
        /// </summary>
        public void OnPrintTimepointDetails(TimepointSO timepoint)
        {
            if (timepoint == null)
            {
                return;
            }

            if (SelectedIndividualCheck(SelectedIndividual, timepoint))
            {
                dialogService.ShowDialog<OkDialogViewModel>("Timepoint report for single transplant timepoint cannot be created using 'Donor2'. Select 'Recipient' or 'Donor1' and try again.");
                return;
            }

            bool sessionIsActive = ApplicationSessionContext.CheckIfSessionIsActive();
            if (!sessionIsActive)
            {
                return;
            }               

            string userName = ApplicationSessionContext.GetSessionUserName();

            var currentQS = projectViewModel.ProjectSO.GetLatestLogItem();
            // The latest log item's DisplayID is passed as the report comment, or an empty string
            // when there is none.
            string comment = currentQS?.DisplayID ?? string.Empty;

            // Maps the individual to the naming the timepoint's transplant type uses before the
            // preview opens.
            SelectedIndividual selectedIndividual = GetCorrectSelectedIndividual(SelectedIndividual, timepoint);
            dialogService.TimepointReportPreview(projectViewModel.ProjectSO, timepoint, selectedIndividual, ReportNames.TimepointReport, ConfigurationProvider.GetApplicationConfguration(), userName, comment);
        }

        private void OnExportMonitoringDetailsTable()
        {
            // Export proceeds only after validation, and the data tables must be built before the
            // save call reads them.
            if (!InitializeTextExport())
            {
                return;
            }

            CreateDataTableForExport();

            bool exportSuccessful = dialogService.SaveMonitoringDetailsAsXML(projectViewModel,
                                               _settingsRepository.GetAllSettings(),
                                               ConfigurationProvider.GetApplicationConfguration(),
                                               DisplayedTimepoints,
                                               InformativeDataTableForExport,
                                               UninformativeDataTableForExport);

            if (exportSuccessful)
            {
                notificationService.ShowInformation("Export saved successfully");
            }
            else
            {
                notificationService.ShowInformation("Save unsuccessful. Please try again.");
            }
        }

        /// <summary>
        /// Requires a non-empty DisplayedTimepoints; only its first timepoint is checked against
        /// the Donor2 rule.
        /// </summary>
        private bool InitializeTextExport()
        {
            if (DisplayedTimepoints == null || DisplayedTimepoints.Count == 0)
            {
                dialogService.ShowDialog<OkDialogViewModel>("Select at least one timepoint to export.");
                return false;
            }
            else if (SelectedIndividualCheck(SelectedIndividual, DisplayedTimepoints.FirstOrDefault()))
            {
                dialogService.ShowDialog<OkDialogViewModel>($"Export for single transplant timepoint cannot be created using 'Donor2'. Select 'Recipient' or 'Donor1' and try again.");
                return false;
            }

            return true;
        }

        private static SelectedIndividual GetCorrectSelectedIndividual(SelectedIndividual individual, TimepointSO timepoint)
        {
            // Donor on a multi-transplant timepoint becomes Donor1, and Donor1 on a
            // single-transplant timepoint becomes Donor; any other value, such as Recipient,
            // passes through unchanged.
            var selectedIndividual = individual switch
            {
                SelectedIndividual.Donor when timepoint.MultiTransplantTimepoint => SelectedIndividual.Donor1,
                SelectedIndividual.Donor1 when !timepoint.MultiTransplantTimepoint => SelectedIndividual.Donor,
                _ => individual
            };

            return selectedIndividual;
        }

        private static bool SelectedIndividualCheck(SelectedIndividual individual, TimepointSO timepoint)
        {
            // Only Donor2 paired with a single-transplant timepoint returns true, which callers
            // treat as a request to reject.
            return individual switch
            {
                SelectedIndividual.Donor2 when !timepoint.MultiTransplantTimepoint => true,
                _ => false
            };
        }
        private bool FilterMonitoringsampleBySelectedCatgeory(MonitoringSampleSO sample)
        {
            // Plain string equality between the sample's category ID and SelectedCategory; used by
            // the category filter through Any.
            return sample.Category.ID == SelectedCategory;
        }
        #endregion Methods
    }
}
