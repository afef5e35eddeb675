/*
 * Backs a new-project dialog: it creates an empty ProjectSO stamped with the running assembly's
 * version, exposes its project id for binding, and saves it through the SaveNewProject command.
 * Save runs in a fixed order: validity check, session lookup, initial trace log, then the
 * repository save. On success, it broadcasts "GoToProjectView" with the repository's response and
 * raises RequestClose so the view can close itself.
 */
using ZALMERA.Common;
using System;
using System.Windows;
using ZALMERA.Model;
using HybridAuth;
using System.Reflection;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.Model.Interface;
using ZALMERA.SolidOrgans.Extensions;
using ZALMERA.Traceability.Services;
using ZALMERA.Traceability.Models.LogTypes;
using ZALMERA.Traceability.Models.Constants;
using ZALMERA.Model.LogModels;

namespace ZALMERA.SolidOrgans.View
{
    public class NewProjectViewModel : ViewModelBase
    {
        #region Private Variables

        private readonly IProjectRepository projectRepository;
        private readonly INotificationService notificationService;
        private readonly ITraceLogService traceLogService;
        private readonly ILoginManager _loginManager;
        private ZALMERA.Model.ProjectSO _newProject;

        #endregion

        #region Public Properties

        public event Action RequestClose;

        public RelayCommand SaveNewProject { get; set; }

        /// <summary>
        /// Save refuses to run while this is false, and it only becomes true once ProjectId has
        /// been read or set.
        /// </summary>
        private bool CanSubmit { get; set; }

        #endregion

        #region Get/Set properties

        public ProjectSO NewProject
        {
            get { return _newProject; }
            set
            {
                _newProject = value;
                RaisePropertyChanged("NewProject");
            }
        }

        public string ProjectId
        {
            get
            {
                // The first read fills in a missing id, so a binding that displays the id also
                // makes the project submittable.
                if (this.NewProject.ProjectDetails.ProjectId == null)
                {
                    Random random = new Random();
                    // Next(0, 999999) returns 0 to 999998, and "D6" zero-pads it, so 42 becomes
                    // "000042".
                    this.NewProject.SetProjectId(random.Next(0, 999999).ToString("D6"));

                    CanSubmit = true;
                }

                return this.NewProject.GetProjectId();
            }
            set
            {
                // CanSubmit is cleared while the id changes and set again after, with no
                // validation in between.
                CanSubmit = false;

                this.NewProject.SetProjectId(value);

                CanSubmit = true;

                RaisePropertyChanged("ProjectId");
            }
        }

        #endregion

        public NewProjectViewModel(IProjectRepository projectRepository, INotificationService notificationService, ILoginManager loginManager, ITraceLogService traceLogService)
        {
            this.projectRepository = projectRepository;
            this.notificationService = notificationService;
            this.traceLogService = traceLogService;

            this.NewProject = new ProjectSO();
            _loginManager = loginManager;

            // The version comes from the assembly containing this view model.
            this.NewProject.SetApplicationVersion(Assembly.GetExecutingAssembly().GetName().Version);

            this.SaveNewProject = new RelayCommand(Save);
        }

        #region Button Execution

        private async void Save()
        {
            if (!this.CanSubmit)
            {
                this.notificationService.ShowInformation("Project is not valid!");

                return;
            }

            // A null session means the user could not be authenticated and shutdown has started,
            // so nothing is logged or saved.
            var session = GetContext();

            if (session is null)
            {
                return;
            }

            // The initial project log is created before the save is attempted, which is why the
            // failure branch clears the project's logs.
            LogProjectAction(this.NewProject, MapSessionToLogUser(session));

            // Delegate submit job to service layer
            (bool result, string response) = await projectRepository.SaveAs(this.NewProject, string.Empty);

            // Handle save project response
            if (result && response != null)
            {
                this.notificationService.ShowInformation("New project created successfully");

                MessageBroker.Instance.SendMessage("GoToProjectView", response);

                this.RequestClose?.Invoke();
            }
            else
            {
                this.notificationService.ShowInformation("Failed to save the project!");

                // This removes the logs added to NewProject by LogProjectAction, so the unsaved
                // project keeps no entry from this attempt.
                this.NewProject.ClearLogs();
            }
        }

        private SessionContext GetContext()
        {
            SessionContext session = SessionService.TryGetActiveSession();
            // Login is attempted only when there is no active session, and a failed login shuts
            // the application down.
            bool notAuthenticated = session is null && !_loginManager.EnsureAuthenticated();
            if (notAuthenticated)
            {
                Application.Current.Shutdown();
                return null;
            }
            // The returned value always comes from the login manager, even when
            // TryGetActiveSession found a session.
            return _loginManager.GetCurrentSession();
        }

        private void LogProjectAction(ProjectSO item, LogUser logUser)
        {
            traceLogService.CreateInitialProjectLog(
                new ProjectLog(ActionDetailTypes.LogAction.NewProject), item, logUser);
        }

        private static LogUser MapSessionToLogUser(SessionContext session)
        {
            // Map HybridAuth.SessionContext → ZALMERA.Model.LogModels.LogUser
            return session.MapSessionToLogUser();
        }

        #endregion

    }
}
