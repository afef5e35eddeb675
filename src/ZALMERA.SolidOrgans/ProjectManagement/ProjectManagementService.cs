using Newtonsoft.Json;
using Ninject;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using ZALMERA.Common;
using ZALMERA.DataServices;
using ZALMERA.Model;
using ZALMERA.Model.Interface;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.SolidOrgans.Session;
using ZALMERA.Traceability.Models.Constants;
using ZALMERA.Traceability.Models.LogTypes;
using ZALMERA.Traceability.Services;

namespace ZALMERA.SolidOrgans.ProjectManagement
{
    public class ProjectManagementService : ApplicationModeControllerBase, IProjectManagementService

    {


        internal readonly IProjectRepository projectRepository;
        internal readonly ISettingsRepositorySO settingsRepositorySO;
        internal readonly INotificationService notificationService;
        internal readonly IDialogService dialogService;
        private readonly HybridAuth.ILoginManager loginManager;
        private readonly ITraceLogService traceLogService;




        public string ProjectPath
        {

            get => projectPath;

            set
            {

                projectPath = value;
                RaisePropertyChanged("ProjectPath");
            }
        }
        private string projectPath = string.Empty;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "<Ausstehend>")]
        public static ProjectSO ProjectSO { get; set; }

        public ProjectManagementService(HybridAuth.ILoginManager loginManager, ITraceLogService traceLogService)
        {
            this.loginManager = loginManager ?? throw new ArgumentNullException(nameof(loginManager));
            this.traceLogService = traceLogService ?? throw new ArgumentNullException(nameof(traceLogService));
            projectRepository = ContainerHelper.GetIt<ProjectRepository>();
            settingsRepositorySO = ContainerHelper.GetIt<SettingsRepositorySO>();
            notificationService = ContainerHelper.GetIt<ALLETRO.UI.WPF.Notification.NotificationService>();
            dialogService = ContainerHelper.GetIt<DialogService>();
        }


        /// <summary>
        /// Never returns null; with no project set a new, empty ProjectSO is returned and is not
        /// stored.
        /// </summary>
        public static ProjectSO GetProject() => ProjectSO != null ? ProjectSO : new ProjectSO();

        public static void SetProject(ProjectSO project) => ProjectSO = project;




        /// <summary> Saves the current project under a new location.
        /// Only possible if the project is in owner mode.
        /// </summary>
        /// <returns>Whether the project was saved and the path it was saved to.</returns>
        public async Task<(bool, string)> SaveAsProject()
        {
            // Read-only projects are never written, not even to a new location.
            if (!IsInOwnerMode)
            {
                notificationService.ShowInformation("Project is in Read-Only mode!");
                return (false, null);
            }

            ProjectSO project = GetProject();
            // actualize the version of the SO App to the project
            project.UpdateApplicationVersion(GetApplicationVersion());

            // The current ProjectPath is passed as the starting location; an empty path means no
            // project path is known.
            var (result, filePath) = await projectRepository.SaveAs(project, GetFilePathFromRecentProjects());
            // A true result with an empty path still counts as a failure.
            if (result && !string.IsNullOrWhiteSpace(filePath))
            {
                notificationService.ShowInformation("Project was saved successfully");
                return (true, filePath);
            }

            notificationService.ShowInformation("Failed to save the project!");
            return (false, filePath);
        }


        /// <summary> Saves the current project to its current location.
        /// Only possible if the project is in owner mode.
        /// </summary>
        /// <returns>True if the project was saved.</returns>
        public async Task<bool> SaveProject()
        {
            if (!IsInOwnerMode)
            {
                notificationService.ShowInformation("Project is in Read-Only mode!");
                return false;
            }

            var project = GetProject();
            // actualize the version of the SO App to the project
            project.UpdateApplicationVersion(GetApplicationVersion());

            var (result, filePath) = await projectRepository.Save(project, GetFilePathFromRecentProjects());
            if (result && !string.IsNullOrWhiteSpace(filePath))
            {
                notificationService.ShowInformation("Project was saved successfully");
                return true;
            }

            notificationService.ShowInformation("Failed to save the project!");
            return false;
        }



        ///<summary> Initilizes project from a certain path. 
        /// Closes the currently open project first and performs a savemode check: <see cref="ProjectManagementService.CheckSaveMode(ProjectSO, string, bool, bool)"/>.
        /// If successfull, <see cref="MessageBoxResult.Yes"/> will be returned. </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public async Task<MessageBoxResult> InitilizeProjectFromPath(string filePath)
        {
            var closeResult = await OpenAnyway();
            // The new project is loaded only after the current one was closed; Cancel leaves the
            // current project open.
            if (closeResult == MessageBoxResult.Cancel) return MessageBoxResult.Cancel;

            var project = await projectRepository.LoadFromPath(filePath);
            var (projectSO, path, saveMode, isValid, isMigratable) = project;

            // An empty path counts as a failed load here, while in the dialog variant it means the
            // user cancelled.
            if (!isValid || projectSO == null || string.IsNullOrWhiteSpace(path))
            {
                notificationService.ShowInformation("Failed to load the project!");
                return MessageBoxResult.No;
            }
            return await CheckSaveMode(projectSO, path, saveMode, isMigratable);
        }
        ///<summary> Initilizes project chosen in the open project dialog. 
        /// Closes the currently open project first and performs a savemode check: <see cref="ProjectManagementService.CheckSaveMode(ProjectSO, string, bool, bool)"/>.
        /// If successfull, <see cref="MessageBoxResult.Yes"/> will be returned. </summary>
        /// <returns></returns>
        public async Task<MessageBoxResult> InitilizeProjectFromDialog()
        {
            var closeResult = await OpenAnyway();
            if (closeResult == MessageBoxResult.Cancel) return MessageBoxResult.Cancel;

            // show dialog open project
            var project = await projectRepository.LoadFromDialog();
            var (projectSO, filePath, saveMode, isValid, isMigratable) = project;

            // An empty path means the open dialog was cancelled, so no error is shown.
            if (string.IsNullOrWhiteSpace(filePath)) return MessageBoxResult.Cancel;
            if (!isValid || projectSO == null)
            {
                notificationService.ShowInformation("Project is not valid!");
                return MessageBoxResult.No;
            }
            return await CheckSaveMode(projectSO, filePath, saveMode, isMigratable);

        }



        /// <summary>Closes the currently open project.
        /// Unsaved changes in owner mode are handled by the repository (save, discard or cancel).
        /// Returns <see cref="MessageBoxResult.Cancel"/> if the project was not closed.</summary>
        /// <returns></returns>
        internal async Task<MessageBoxResult> OpenAnyway()
        {
            try
            {
                var project = GetProject();

                if (HasUnSavedChanges && IsInOwnerMode)
                {
                    var result = await projectRepository.CloseAndSave(project, GetFilePathFromRecentProjects());
                    // None is treated like Cancel so a dismissed dialog never closes the project.
                    if (result == MessageBoxResult.Cancel || result == MessageBoxResult.None)
                        return MessageBoxResult.Cancel;

                    ClearProject();
                    MessageBroker.Instance.SendMessage("GoToLandingPageView");
                    // Returns the repository's answer (for example Yes or No) so callers can tell
                    // whether the project was saved before closing.
                    return result;
                }

                // Order matters: unsaved owner changes are handled first, so this branch only sees
                // owner projects without changes.
                if (AppHasAnOpenProject && IsInOwnerMode)
                {
                    await projectRepository.CloseWithoutSave(GetFilePathFromRecentProjects());
                    ClearProject();
                    MessageBroker.Instance.SendMessage("GoToLandingPageView");
                    return MessageBoxResult.Yes;
                }

                // A read-only project holds nothing in the repository to release, so only the
                // in-memory state is cleared.
                if (AppHasAnOpenProject && !IsInOwnerMode)
                {
                    ClearProject();
                    MessageBroker.Instance.SendMessage("GoToLandingPageView");
                    return MessageBoxResult.Yes;
                }

                // With no project open there is nothing to close and opening may proceed.
                return MessageBoxResult.Yes;
            }
            catch (Exception e)
            {
                Logging.Exception(e);
                notificationService.ShowInformation("The project could not be closed safely.");
                // Any failure while closing blocks opening a new project, so two projects are
                // never held at once.
                return MessageBoxResult.Cancel;
            }
        }


        /// <summary>Resets the current project and goes to the empty application mode.</summary>
        private void ClearProject()
        {
            ProjectPath = string.Empty;
            ProjectSO = null;
            // Owner mode is restored on clear so the next project starts from the default mode
            // before CheckSaveMode sets it.
            GoToAppIsEmptyMode();
            BeginNoUnsavedChangesMode();
            BeginIsInOwnerMode();
        }



        /// <summary>Saves the passed string value persistently to the session and runtime cache.</summary>
        internal void SetApppath(string value)
        {
            ProjectPath = value;
            // The path is stored both in the property and in the persisted settings.
            settingsRepositorySO.SetProjectPath(value);
            settingsRepositorySO.Save();
        }

        private string GetFilePathFromRecentProjects() => ProjectPath;



        /// <summary> Opens the window to generate a new project.</summary>
        public void CreateNewProject()
        {
            dialogService.NewProjectWindow(projectRepository, notificationService, loginManager, traceLogService);
        }



        #region Convert Folder into Object


        /// <summary> Opens the loaded project. Migrates it first if it is migratable and may be written.
        /// If the migration fails, the project is opened in read-only mode.
        /// Returns <see cref="MessageBoxResult.Yes"/> if the project was opened.</summary>
        private async Task<MessageBoxResult> CheckSaveMode(ProjectSO project, string path, bool saveMode, bool isMigratable)
        {
            try
            {
                // needed for stats log
                project.Logging ??= new ZALMERA.Model.LogModels.Logging();

                if (isMigratable && saveMode)
                {
                    var (migrationResult, migratedProject) = await MigrateProjectToNewVersion(project, path);
                    // Only Yes and No continue; Cancel, None or any other answer from the
                    // migration dialog or the session check closes the loaded project object and
                    // aborts opening.
                    if (migrationResult != MessageBoxResult.Yes && migrationResult != MessageBoxResult.No)
                    {
                        await CloseProjectObject(path);
                        return MessageBoxResult.Cancel;
                    }

                    if (migrationResult == MessageBoxResult.Yes && migratedProject != null)
                    {
                        project = migratedProject;
                    }
                    else
                    {
                        // A declined or failed migration opens the original project read-only. If
                        // the project object cannot be released, opening stops with No and the
                        // current state is left as cleared by OpenAnyway.
                        if (!await CloseProjectObject(path))
                            return MessageBoxResult.No;
                        // Without write access the unmigrated project is never saved over, so the
                        // old version on disk stays intact.
                        saveMode = false;
                    }
                }

                // The project must be set before the path and mode changes so that listeners
                // reacting to GoToAppIsNotEmptyMode already see the new project.
                SetProject(project);
                SetApppath(path);
                GoToAppIsNotEmptyMode();

                if (saveMode)
                    BeginIsInOwnerMode();
                else
                    BeginIsInReadOnlyMode();

                // Opening always starts with a clean state, even though the migration has just
                // saved the project.
                BeginNoUnsavedChangesMode();
                return MessageBoxResult.Yes;
            }
            catch (Exception e)
            {
                Logging.Exception(e);
                // The project object is released only when it was opened for writing; a read-only
                // load holds nothing to release.
                if (saveMode)
                    await CloseProjectObject(path);

                // Any exception leaves the service in the empty, owner-mode state, as if nothing
                // had been opened.
                ClearProject();
                notificationService.ShowInformation("Failed to load the project!");
                return MessageBoxResult.No;
            }

        }



        #endregion

        /// <summary> Asks the user whether to migrate the project and migrates a copy of it into the current version.
        /// The migrated project is saved to the given path.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="filePath"></param>
        /// <returns> Task<(MessageBoxResult messageBoxResult, ProjectSO migratedProject)></returns>
        private async Task<(MessageBoxResult, ProjectSO)> MigrateProjectToNewVersion(ProjectSO project, string filePath)
        {
            var dr = dialogService.ShowDialog<ProjectMigrationDialogViewModel>(null);
            if (dr != MessageBoxResult.Yes)
            {
                return (dr, null);
            }

            try
            {
                // Without a logged-in user the migration cannot be traced, so it is treated as a
                // cancel and the project is not opened at all.
                if (!ApplicationSessionContext.TryGetLogUserFromSession(out var logUser) || logUser == null)
                    return (MessageBoxResult.Cancel, null);

                // work on a copy of the loaded project
                var projectJson = JsonConvert.SerializeObject(project);
                var migratedProject = JsonConvert.DeserializeObject<ProjectSO>(projectJson);
                if (migratedProject == null)
                    throw new InvalidOperationException("Failed to prepare the project for migration.");

                // ensure logging exists for the copied project
                migratedProject.Logging ??= new ZALMERA.Model.LogModels.Logging();

                migratedProject.UpdateApplicationVersion(GetApplicationVersion());
                // The migrate log entry is written after the version update and before saving, so
                // the saved file carries both.
                traceLogService.CreateInitialProjectLog(new ProjectLog(ActionDetailTypes.LogAction.ProjectMigratedFromV1ToV2), migratedProject, logUser);

                var (result, projectFolderPath) = await projectRepository.Save(migratedProject, filePath);
                // A failed save is turned into an exception so the catch below reports it and
                // falls back to read-only.
                if (!result || string.IsNullOrWhiteSpace(projectFolderPath))
                    throw new IOException("Failed to save the migrated project.");

                notificationService.ShowInformation("The project was migrated successfully.");
                return (MessageBoxResult.Yes, migratedProject);
            }
            catch (Exception e)
            {
                Logging.Exception(e);
                notificationService.ShowInformation("The project could not be migrated and will be opened in read-only mode.");
                return (MessageBoxResult.No, null);
            }
        }







        /// <summary>Tryies to close the project at the given path without saving it.
        /// It is a try becaus the projectobject can stil be locked -> returns false
        /// Returns true if the opened project object gets released.</summary>
        private async Task<bool> CloseProjectObject(string path)
        {
            try
            {
                // A locked project object makes this throw, which is reported as false instead of
                // propagating.
                await projectRepository.CloseWithoutSave(path);

                return true;
            }
            catch (Exception e)
            {
                Logging.Exception(e);
                notificationService.ShowInformation("The project could not be safely released.");
                return false;
            }
        }



        /// <summary>Returns the application version
        /// 
        /// Tries to get the version from the entry assembly.
        /// If this is not given it then tries to return
        /// the version from the executing Assembly.
        /// If this fails too it returns the version 2.0</summary>
        private static Version GetApplicationVersion()
        {
            Version version = Assembly.GetEntryAssembly()?.GetName().Version;

            // The entry assembly can be missing, for example when hosted by another process, so
            // the executing assembly is used next.
            if (version == null)
                version = Assembly.GetExecutingAssembly().GetName().Version;

            if (version == null)
                version = new Version(2, 0);

            return version;
        }


    }

}
