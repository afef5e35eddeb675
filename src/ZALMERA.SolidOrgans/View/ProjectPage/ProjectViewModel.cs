/*
 * Exposes a solid-organ project to a WPF view. Flags are derived directly from ProjectSO's
 * monitoring timepoints and screening, while decimal places and date format come from the settings
 * repository. The selected-individual property notifies the view and calls
 * SelectedIndividualChanged, and the commands live in properties. The command properties are plain
 * get/set wrappers that raise no change notification, so each command must be assigned before the
 * view binds to it.
 */
using ZALMERA.Model;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.DataServices;
using HybridAuth;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using ZALMERA.Common;
using ZALMERA.Model.Interface;
using ZALMERA.SolidOrgans;
using ZALMERA.Traceability.Services;

namespace ZALMERA.SolidOrgans.View.ProjectPage
{
    public partial class ProjectViewModel : ViewModelBase, IPageViewModel
    {
        #region PublicVariables


        /// <summary>
        /// Must be non-null, with Monitoring and Screening set, before any derived flag below is
        /// read, because those getters dereference it without checks.
        /// </summary>
        public Model.ProjectSO ProjectSO { get; set; }


        public readonly Dialog.IDialogService _dialogService;

        public readonly ISettingsRepositorySO _settingsRepository;
        public readonly INotificationService _notificationService;

        private bool isInOwnerMode = false;
        public readonly ILoginManager _loginManager;
        public readonly ITraceLogService _traceLogService;

        public bool ProjectHasMonitoringSamples
        {
            get
            {
                // True only when at least one timepoint has a positive sample count: counts 0, 0,
                // 3 give true, while an empty list or all zeros give false.
                return ProjectSO.Monitoring.MonitoringTimepoints.Any(monitoringTimepoint => monitoringTimepoint.NumberOfSamples > 0);

            }
        }
        /// <summary>
        /// Changes to this backing field raise no notification, so a bound view keeps showing the
        /// old value.
        /// </summary>
        public bool IsInOwnerMode
        {
            get => isInOwnerMode;
            set => isInOwnerMode = value;
        }
        public bool ProjectHasMonitoringTimepoints
        {
            get
            {
                // Unlike ProjectHasMonitoringSamples, a timepoint with zero samples still counts
                // here.
                return ProjectSO.Monitoring.MonitoringTimepoints.Count > 0;
            }
        }


        public bool IsProjectValid
        {
            get
            {
                // Validity depends only on the screening part; monitoring data is not consulted.
                return ProjectSO.Screening.CheckIfScreeningIsValid();
            }
        }

        public int NumberOfDecimalPoints
        {
            // Queried from the repository on every read rather than cached.
            get => _settingsRepository.GetDecimalPointValue();
        }

        public ObservableCollection<string> ListOfIndividuals
        {
            // This getter calls GetListOfIndividuals on every read, so each binding read rebuilds
            // or refetches the list.
            get => GetListOfIndividuals();
        }

        #region Individuals
        public string StringSelectedIndividual
        {
            // Refreshed by the selectedIndividual setter, which raises this property's name after
            // updating gv.
            get => selectedIndividual.ToString();
        }

        public bool IndividualsSelector
        {
            // Read from the application configuration on every get.
            get { return ConfigurationProvider.GetApplicationSettings().SoftwareSettings.DisplaySubjectSelector; }
        }

        public string SelectedDateFormat
        {
            get { return _settingsRepository.GetSelectedDateFormat(); }
        }
        public SelectedIndividual selectedIndividualInTheSettings
        {
            // Computed by SetDonorRecipientCB on each read, not stored.
            get { return SetDonorRecipientCB(); }
        }

        private SelectedIndividual gv;

        public SelectedIndividual selectedIndividual
        {
            get { return gv; }
            set
            {
                // Assigning the current value again raises no notifications and skips
                // SelectedIndividualChanged.
                if (gv != value)
                {
                    gv = value;
                    RaisePropertyChanged("selectedIndividual");
                    // Runs after gv is updated and the first notification is raised, so the
                    // handler sees the new selection.
                    SelectedIndividualChanged(true);
                    RaisePropertyChanged("StringSelectedIndividual");
                }
            }
        }
        #endregion

        #region CommandsForUserInterface
        //Commands ---------------------------------
        private RelayCommand<SubjectTypes> _addSubject;
        public RelayCommand<SubjectTypes> AddSubject
        {
            get => _addSubject;
            set => _addSubject = value;
        }

        private RelayCommand _addTimepoint;
        public RelayCommand AddTimepoint
        {
            get => _addTimepoint;
            set => _addTimepoint = value;
        }

        private RelayCommand<SubjectTypes> _RemoveSubject;
        public RelayCommand<SubjectTypes> RemoveSubject
        {
            get => _RemoveSubject;
            set => _RemoveSubject = value;
        }

        private RelayCommand _AddTransplant2;
        public RelayCommand AddTransplant2
        {
            get => _AddTransplant2;
            set => _AddTransplant2 = value;
        }


        private RelayCommand _importAutomatically;
        public RelayCommand ImportAutomatically
        {
            get => _importAutomatically;
            set => _importAutomatically = value;
        }


        private RelayCommand _AddComment;

        public RelayCommand AddComment
        {
            get => _AddComment;
            set => _AddComment = value;
        }



        private RelayCommand<TimepointSO> _LockUnlockTimepoint;
        public RelayCommand<TimepointSO> LockUnlockTimepoint
        {
            get => _LockUnlockTimepoint;
            set => _LockUnlockTimepoint = value;
        }
        private RelayCommand<TimepointSO> _removeTimepoint;
        public RelayCommand<TimepointSO> RemoveTimepoint
        {
            get => _removeTimepoint;
            set => _removeTimepoint = value;
        }
        #endregion
        #endregion
    }
}
