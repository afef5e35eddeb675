/*
 * Backs the editing view for one monitoring sample. It takes the sample and project context from a
 * SampleEditDTO, copies the sample's markers into a sorted display list, and exposes chimerism,
 * standard deviation and read-count figures for the selected individual. When the user toggles a
 * marker, OnChangeMarkerSelection checks the session, whether the marker may change, and a
 * confirmation dialog. It then flips the marker on the sample itself, raises change notifications,
 * writes a trace log entry and notifies the project view model. Printing is handed to the project
 * view model.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.SolidOrgans.Extensions;
using ZALMERA.SolidOrgans.View.ProjectPage;
using ZALMERA.Traceability.Models.Constants;
using ZALMERA.Traceability.Models.LogTypes;
using ZALMERA.Traceability.Services;
using HybridAuth;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ZALMERA.SolidOrgans.View.MonitoringSample
{
    public class MonitoringSampleViewModel : ViewModelBase
    {
        // Reference to the project view model
        private readonly ProjectViewModel _projectViewModel;

        // Sample to be sent back
        public MonitoringSampleSO SampleToBeSentBack;

        /// <summary>
        /// Contains the sample to be edited and various info from the project selection
        /// </summary>
        private readonly Mapper.SampleEditDTO _sampleEditDTO;
        private readonly IDialogService _dialogService;
        private readonly HybridAuth.ILoginManager _loginManager;
        private readonly ITraceLogService _traceLogService;
        /// <summary>
        /// human friendly sample name
        /// </summary>
        private string _name;
        private string _path;
        /// <summary>
        /// Comments on the sample
        /// </summary>
        private string _comments;
        private bool _multiTransplantSample;
        private Category _category;
        private bool _hasChanges;
        /// <summary>
        /// Holds copies of the sample's markers, so toggling IsUsed on one of these does not change
        /// the matching marker in CurrentSample.Markers, and the reverse.
        /// </summary>
        private List<MonitoringSampleMarkerSO> _markers;
        private MonitoringSampleSO _currentSample;
        private RelayCommand _print;
        private RelayCommand<MonitoringSampleMarkerSO> _changeMarkerSelection;

        /// <summary>
        /// These plain setters store the value without raising PropertyChanged. Only the
        /// CurrentSample setter and OnMarkerUsageChanged notify the view.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        public string Comments
        {
            get
            {
                return _comments;
            }
            set
            {
                _comments = value;
            }
        }

        public bool MultiTransplantSample
        {
            get
            {
                return _multiTransplantSample;
            }
            set
            {
                _multiTransplantSample = value;
            }
        }

        public Category Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
            }
        }

        public SelectedIndividual SelectedIndividual
        {
            get
            {
                return _sampleEditDTO.SelectedIndividual;
            }
        }

        public int NumberOfDecimalPoints
        {
            get
            {
                return _sampleEditDTO.NumberOfDecimalPoints;
            }
        }

        public bool IsTimepointOpenToEdit
        {
            get
            {
                return _sampleEditDTO.IsTimepointOpenToEdit;
            }
        }

        public string CurrentTimepointName
        {
            get
            {
                return _sampleEditDTO.CurrentTimepointName;
            }
        }

        public bool IsProjectInOwnerMode
        {
            get
            {
                return _sampleEditDTO.IsInOwnerMode;
            }
        }

        public ProjectSO CurrentProject
        {
            get
            {
                return _sampleEditDTO.ProjectSO;
            }
        }

        /// <summary>
        /// Recomputed from CurrentSample and SelectedIndividual on every read. A bound view picks
        /// up a new value only when OnMarkerUsageChanged raises this name.
        /// </summary>
        public string SampleChimerism
        {
            get
            {
                return GetSampleChimerism();
            }
        }

        public string SampleStandardDeviation
        {
            get
            {
                return GetSampleStandardDeviation();
            }
        }

        #region READCOUNT stuff     

        /// <summary>
        /// The sample computes the average for the selected individual on each read. Nothing is
        /// cached here.
        /// </summary>
        public double SampleAverageCleanReads
        {
            get
            {
                return CurrentSample.GetSampleAverageCleanReads(SelectedIndividual);
            }
        }

        public double SampleAverageNoisyReads
        {
            get
            {
                return CurrentSample.GetSampleAverageNoisyReads(SelectedIndividual);
            }
        }

        public string SampleAverageCleanReadsDisplay
        {
            get
            {
                var number = CurrentSample.GetSampleAverageCleanReads(SelectedIndividual);

                // "F0" formats with no decimal places, so an average of 1234.6 is shown as "1235".
                return number.ToString("F0");
            }
        }

        public string SampleAverageNoisyReadsDisplay
        {
            get
            {
                var number = CurrentSample.GetSampleAverageNoisyReads(SelectedIndividual);

                return number.ToString("F0");
            }
        }

        #endregion

        /// <summary>
        /// Starts false and becomes true only after a confirmed marker change. Nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                return _hasChanges;
            }
            private set
            {
                _hasChanges = value;
            }
        }

        public List<MonitoringSampleMarkerSO> Markers
        {
            get
            {
                return _markers;
            }
            set
            {
                _markers = value;
            }
        }

        public MonitoringSampleSO CurrentSample
        {
            get
            {
#pragma warning disable IDE0002
                return this._currentSample;
#pragma warning restore IDE0002
            }
            set
            {
                this._currentSample = value;
                base.RaisePropertyChanged("CurrentSample");
            }
        }

        public RelayCommand Print
        {
            get
            {
                return _print;
            }
            set
            {
                _print = value;
            }
        }

        public RelayCommand<MonitoringSampleMarkerSO> ChangeMarkerSelection
        {
            get
            {
                return _changeMarkerSelection;
            }
            private set
            {
                _changeMarkerSelection = value;
            }
        }

        /// <summary>
        /// If the DTO, its sample or projectViewModel is null, the constructor returns at once.
        /// Every field, including the commands and Markers, is then left null. The dialog, login
        /// and trace log services are not checked.
        /// </summary>
        public MonitoringSampleViewModel(Mapper.SampleEditDTO sampleEditDTO, ProjectViewModel projectViewModel, IDialogService dialogService, ILoginManager loginManager, ITraceLogService traceLogService)
        {
            if (sampleEditDTO == null || sampleEditDTO.Sample == null || projectViewModel == null)
            {
                return;
            }
            _sampleEditDTO = sampleEditDTO;
            _dialogService = dialogService;
            _loginManager = loginManager;
            _traceLogService = traceLogService;
            _projectViewModel = projectViewModel;
            SampleToBeSentBack = new MonitoringSampleSO();
            // Must be set before LoadMarkers, which reads the markers from CurrentSample.
            CurrentSample = sampleEditDTO.Sample;

            HasChanges = false;

            Print = new RelayCommand(OnPrint);

            ChangeMarkerSelection = new RelayCommand<MonitoringSampleMarkerSO>(OnChangeMarkerSelection);

            LoadMarkers(CurrentSample);
        }

        private void OnPrint()
        {
            _projectViewModel.OnPrintSample(CurrentSample);
        }

        /// <summary>
        /// Builds new marker objects that copy only the listed properties. Any other property of a
        /// copy keeps its default value.
        /// </summary>
        private void LoadMarkers(MonitoringSampleSO monitoringSampleSO)
        {
            Markers = new List<MonitoringSampleMarkerSO>();
            foreach (var item in monitoringSampleSO.Markers)
            {
                Markers.Add(new MonitoringSampleMarkerSO()
                {
                    SNPID = item.SNPID,
                    IsUsed = item.IsUsed,
                    IsInformative = item.IsInformative,
                    InformativeFor = item.InformativeFor,
                    BNType = item.BNType,
                    LCType = item.LCType,
                    Chimerism = item.Chimerism,
                    PossibleSampleMixup = item.PossibleSampleMixup,
                    CombinedStat = item.CombinedStat,
                    TOT_HITS = item.TOT_HITS,
                    REF_HITS = item.REF_HITS,
                    ALT_HITS = item.ALT_HITS,
                    UNK_HITS = item.UNK_HITS,
                    CONFL_HITS = item.CONFL_HITS,
                });
            }
            // OrderBy is a stable sort, so markers with equal InformativeFor keep the order they
            // had in the sample.
            Markers = Markers.OrderBy(v => v.InformativeFor).ToList();
        }

        /// <summary>
        /// On each rejection path the display copy's IsUsed is inverted back, undoing the toggle
        /// made on it. The sample's own marker is left unchanged.
        /// </summary>
        private void OnChangeMarkerSelection(MonitoringSampleMarkerSO markerSO)
        {
            if (markerSO == null)
            {
                return;
            }

            // Getting the session can shut the application down when no login is possible. In that
            // case the toggle is reverted here.
            if (!TryGetLogUser(out var logUser))
            {
                markerSO.IsUsed = !markerSO.IsUsed;
                return;
            }

            // Finds the sample's marker by SNPID. If several match, the first is taken. If none
            // matches, sampleMarker is null and CanChangeMarker rejects it.
            var sampleMarker = CurrentSample.Markers.Where(x => x.SNPID == markerSO.SNPID).FirstOrDefault();

            if (!CanChangeMarker(sampleMarker))
            {
                markerSO.IsUsed = !markerSO.IsUsed;
                return;
            }

            // Only OK confirms. Cancel or any other dialog result is treated as a refusal.
            var confirmed = MessageBoxResult.OK == _dialogService.ShowDialog<OkCancelDialogViewModel>("Changing the marker status will impact cfDNA results. Save the change?");

            if (!confirmed)
            {
                markerSO.IsUsed = !markerSO.IsUsed;
                return;
            }

            // The change is applied to the sample's own marker, not to the display copy passed in.
            sampleMarker.IsUsed = !sampleMarker.IsUsed;
            this.OnMarkerUsageChanged(sampleMarker, logUser);
        }

        /// <summary>
        /// All four conditions must hold: the marker exists, it is informative, the timepoint is
        /// open to edit, and the project is in owner mode. For example, an informative marker in an
        /// open timepoint still returns false when the project is not in owner mode.
        /// </summary>
        private bool CanChangeMarker(MonitoringSampleMarkerSO markerSO)
        {
            if (markerSO == null)
            {
                return false;
            }

            if (markerSO.IsInformative == false)
            {
                return false;
            }

            if (IsTimepointOpenToEdit == false)
            {
                return false;
            }

            return IsProjectInOwnerMode;
        }

        /// <summary>
        /// Donor, Donor1 and Donor1AndDonor2 all show the Donor1 average. The Recipient case and
        /// any unlisted value show the recipient average. Every result is formatted with
        /// NumberOfDecimalPoints.
        /// </summary>
        private string GetSampleChimerism()
        {
            string chimerism = default(string);
            float? sampleAVGChimerismForDonor2 = default(float?);

            var selectedIndividual = SelectedIndividual;
            switch (selectedIndividual)
            {
                case SelectedIndividual.Recipient:
                    chimerism = CurrentSample.AVGChimerismForRecipient.ToEvreraFloat(NumberOfDecimalPoints);
                    break;
                case SelectedIndividual.Donor:
                case SelectedIndividual.Donor1:
                    chimerism = CurrentSample.AVGChimerismForDonor1.ToEvreraFloat(NumberOfDecimalPoints);
                    break;
                case SelectedIndividual.Donor2:
                    sampleAVGChimerismForDonor2 = CurrentSample.AVGChimerismForDonor2;
                    // The Donor2 average is nullable. A missing value is formatted as float.NaN
                    // through the same extension, so the view gets whatever that extension
                    // produces for NaN.
                    chimerism = sampleAVGChimerismForDonor2.HasValue ? sampleAVGChimerismForDonor2.Value.ToEvreraFloat(NumberOfDecimalPoints) : float.NaN.ToEvreraFloat(NumberOfDecimalPoints);
                    break;

                case SelectedIndividual.Donor1AndDonor2:
                    chimerism = CurrentSample.AVGChimerismForDonor1.ToEvreraFloat(NumberOfDecimalPoints);
                    break;

                default:
                    chimerism = CurrentSample.AVGChimerismForRecipient.ToEvreraFloat(NumberOfDecimalPoints);
                    break;
            }

            return chimerism;


        }

        /// <summary>
        /// Mirrors GetSampleChimerism, with the SD values in place of the averages, including the
        /// Donor1 and recipient fallbacks.
        /// </summary>
        private string GetSampleStandardDeviation()
        {
            string standardDeviation = default(string);

            float? donor2StandardDeviation = default(float?);

            var selectedIndividual = SelectedIndividual;
            switch (selectedIndividual)
            {
                case SelectedIndividual.Recipient:
                    standardDeviation = CurrentSample.SDChimerismForRecipient.ToEvreraFloat(NumberOfDecimalPoints);
                    break;
                case SelectedIndividual.Donor:
                case SelectedIndividual.Donor1:
                    standardDeviation = CurrentSample.SDChimerismForDonor1.ToEvreraFloat(NumberOfDecimalPoints);
                    break;
                case SelectedIndividual.Donor2:
                    donor2StandardDeviation = CurrentSample.SDChimerismForDonor2;
                    // A missing Donor2 SD is formatted as NaN, the same as the missing Donor2
                    // average.
                    standardDeviation = donor2StandardDeviation.HasValue ? donor2StandardDeviation.Value.ToEvreraFloat(NumberOfDecimalPoints) : float.NaN.ToEvreraFloat(NumberOfDecimalPoints);
                    break;

                case SelectedIndividual.Donor1AndDonor2:
                    standardDeviation = CurrentSample.SDChimerismForDonor1.ToEvreraFloat(NumberOfDecimalPoints);
                    break;

                default:
                    standardDeviation = CurrentSample.SDChimerismForRecipient.ToEvreraFloat(NumberOfDecimalPoints);
                    break;
            }

            return standardDeviation;
        }

        /// <summary>
        /// Called only after sampleMarker.IsUsed has been flipped. It refreshes every computed
        /// binding, then logs the change, then notifies the project, then sets HasChanges.
        /// </summary>
        private void OnMarkerUsageChanged(MonitoringSampleMarkerSO markerSO, LogUser logUser)
        {
            RaisePropertyChanged("CurrentSample");
            RaisePropertyChanged("SampleChimerism");
            RaisePropertyChanged("SampleStandardDeviation");

            RaisePropertyChanged("SampleAverageCleanReads");
            RaisePropertyChanged("SampleAverageNoisyReads");
            RaisePropertyChanged("SampleAverageNoisyReadsDisplay");
            RaisePropertyChanged("SampleAverageCleanReadsDisplay");

            // markerSO.IsUsed is read after the flip, so the log records the marker's new state
            // together with the timepoint, sample name and SNPID.
            AddTraceLog(new MarkerLog(ActionDetailTypes.LogAction.SampleUpdated, this.CurrentTimepointName, CurrentSample.Name, markerSO.SNPID, markerSO.IsUsed), logUser);

            // Marks the project changed the way every monitoring edit does, only after the trace
            // log entry has been added.
            _projectViewModel.MonitoringChange();

            // Set last, after the log entry and the project notification have both been made.
            HasChanges = true;
        }

        /// <summary>
        /// Returns false with a default LogUser when no session is available. Callers then revert
        /// the toggle instead of logging anything.
        /// </summary>
        private bool TryGetLogUser(out LogUser logUser)
        {
            HybridAuth.SessionContext session = this.GetSession();

            if (session == default)
            {
                logUser = default(LogUser);
                return false;
            }

            logUser = MapSessionToLogUser(session);

            return true;
        }

        /// <summary>
        /// When there is no active session and authentication cannot be ensured, it asks the
        /// application to shut down. Execution continues after Shutdown, so null is returned.
        /// Otherwise the session comes from the login manager, even when SessionService already
        /// reported an active one.
        /// </summary>
        private HybridAuth.SessionContext GetSession()
        {
            if (SessionService.TryGetActiveSession() == null && !_loginManager.EnsureAuthenticated())
            {
                System.Windows.Application.Current.Shutdown();
                return null;
            }

            return _loginManager.GetCurrentSession();
        }

        private static LogUser MapSessionToLogUser(HybridAuth.SessionContext session)
        {
            // Mapping is left to the shared Mapper. This wrapper only lets TryGetLogUser call it.
            LogUser mapped = Mapper.MapSessionToLogUser(session);

            return mapped;
        }

        private void AddTraceLog(IBaseLog log, LogUser logUser)
        {
            // Every entry is recorded against the project from the DTO, together with the user
            // taken from the session.
            _traceLogService.AddLog(log, this.CurrentProject, logUser);
        }
    }
}
