/*
 * Builds the project page view model and binds its report, timepoint, sample and log commands. The
 * constructor stores the injected dialog, settings, notification, login and trace-log services,
 * sets owner mode, loads the current project from ProjectManagementService and sets the
 * donor/recipient selection before creating the commands. The report handlers work through the
 * dialog service. Export saves the project as XML together with all settings and the application
 * configuration. Final-report and screening printing first resolve the logged-in user and the
 * latest log entry, so each preview carries a username and a log ID.
 */
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.Interface;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.SolidOrgans.View.ScreeningDetails;
using ZALMERA.Traceability.Services;
using HybridAuth;
using Ninject;
using System.Collections.Generic;
using System.Windows;

namespace ZALMERA.SolidOrgans.View.ProjectPage
{
    public partial class ProjectViewModel : ViewModelBase, IPageViewModel
    {
        public RelayCommand<ReportNames> ExportXML { get; set; }
        public RelayCommand<TimepointSO> EditTimepoint { get; set; }
        public RelayCommand<TimepointSO> ExportTimepoint { get; set; }
        public RelayCommand Print { get; set; }
        public RelayCommand<TimepointSO> PrintTimepoint { get; set; }
        public RelayCommand PrintScreening { get; set; }

        public RelayCommand<LogItem> ViewLogDetails { get; set; }
        public RelayCommand<TimepointSO> AddSample { get; set; }
        public RelayCommand<object> RemoveSample { get; set; }

        public RelayCommand<MonitoringSampleSO> EditSample { get; set; }
        public RelayCommand<MonitoringSampleSO> PrintSample { get; set; }


        /// <summary>
        /// Services are stored before any command is created, so every handler reached through
        /// these commands finds its dependencies already assigned.
        /// </summary>
        public ProjectViewModel(
            IDialogService dialogs,
            ISettingsRepositorySO settingsRepository,
            INotificationService notificationService, 
            bool isInOwnerMode,
            ILoginManager loginManager,
            ITraceLogService traceLogService)
        {
            _dialogService = dialogs;
            _settingsRepository = settingsRepository;
            _notificationService = notificationService;
            _loginManager = loginManager;
            _traceLogService = traceLogService;

            IsInOwnerMode = isInOwnerMode;

            // The project is fetched once here; the handlers in this class work on this ProjectSO
            // instance rather than asking ProjectManagementService again.
            ProjectSO = ProjectManagementService.GetProject();
            selectedIndividual = SetDonorRecipientCB();
            AddSubject = new RelayCommand<SubjectTypes>(EditSubject);
            AddTimepoint = new RelayCommand(OwnAddTimepoint);
            AddTransplant2 = new RelayCommand(EditTransplant2);
            RemoveSubject = new RelayCommand<SubjectTypes>(DeleteSubject);
            ImportAutomatically = new RelayCommand(ImportSamplesAutomatically);
            LockUnlockTimepoint = new RelayCommand<TimepointSO>(LockUnlockTimepointExecute);
            RemoveTimepoint = new RelayCommand<TimepointSO>(RemoveTimepointExecute);
            AddComment = new RelayCommand(OwnChangeProjectComment);
            ExportXML = new RelayCommand<ReportNames>(OnExportReport);
            EditTimepoint = new RelayCommand<TimepointSO>(AddOrEditTimepointExecute);
            ExportTimepoint = new RelayCommand<TimepointSO>(ExportTimepointExecute);
            Print = new RelayCommand(OnPrint);
            PrintTimepoint = new RelayCommand<TimepointSO>(TimepointReportExecute);
            PrintScreening = new RelayCommand(OnPrintScreening);
            ViewLogDetails = new RelayCommand<LogItem>(ViewLogDetailsExecute);
            AddSample = new RelayCommand<TimepointSO>(AddSampleToTimepoint);
            RemoveSample = new RelayCommand<object>(RemoveSampleExecute);
            EditSample = new RelayCommand<MonitoringSampleSO>(OnViewSampleExecute);
            PrintSample = new RelayCommand<MonitoringSampleSO>(OnPrintSample);
        }


        /// <summary>
        /// Reports the outcome in both cases. Only a result equal to false counts as failure; any
        /// other result shows the success message.
        /// </summary>
        private void OnExportReport(ReportNames format)
        {
            var saveSucess = _dialogService.SaveProjectAsXML(this, _settingsRepository.GetAllSettings(), ConfigurationProvider.GetApplicationConfguration());
            if (saveSucess == false)
            {
                _notificationService.ShowInformation("Save unsuccessful. Please try again.");
                return;
            }
            else
            _notificationService.ShowInformation("Export saved successfully");
        }


        /// <summary>
        /// Opens the final-report preview only when TryGetLogUser succeeds and returns a non-null
        /// user. In every other case the command ends silently, with no message to the user.
        /// </summary>
        private void OnPrint()
        {
            LogUser currentUser;
            if (TryGetLogUser(out currentUser))
            {
                if (currentUser != null)
                {
                    OnPrint(currentUser.Username);
                }
            }
            return;
        }
        /// <summary>
        /// Takes the latest log item's DisplayID for the preview. When the project has no log item,
        /// the null-conditional chain falls back to an empty string, so a log ID is always passed.
        /// </summary>
        private void OnPrint(string UserName)
        {
            var latestLogItem = ProjectSO.GetLatestLogItem();
            var logID = latestLogItem?.DisplayID ?? string.Empty;
            _dialogService.PrintPreviewFinalReportDialog(ProjectSO, selectedIndividual, UserName, logID);
        }

        private void OnPrintScreening()

        {
            LogUser currentUser;
            if (TryGetLogUser(out currentUser))
            {
                if (currentUser != null)
                {
                    // Screening rows are rebuilt from the current project each time the command
                    // runs, so the preview shows the project's state at print time.
                    var screeningDetailsViewModel = new ScreeningDetailsReshaperViewModel(ProjectSO);
                    List<ScreeningDetailReShaperSO> screeningDetails = screeningDetailsViewModel.GetScreeningDetailsList();
                    var latestLogItem = ProjectSO.GetLatestLogItem();
                    // As with the final report, a project without log items yields an empty log ID
                    // rather than null.
                    var logID = latestLogItem?.DisplayID ?? string.Empty;
                    _dialogService.PrintPreviewScreeningDetails(ProjectSO, selectedIndividual, screeningDetails, currentUser.Username, logID);
                }
            }
        }

       

    }
}
