/*
 * Acts as the main window's view model: it holds the page shown in the window, the signed-in user
 * name and login flag, and the commands the window binds to. Commands and MessageBroker messages
 * both lead to the same private handlers, which navigate through the view model factory, manage
 * the login session, and open, save or close projects using state inherited from
 * ProjectManagementService. The session is not started in the constructor. It starts on the
 * ApplicationIsLoaded or OpenProjectFromPath message, which restores the login first, then checks
 * the directory, removes an expired project lock and switches to owner mode, in that order. Every
 * project-opening path authenticates first and shows the project page only when the inherited
 * initialisation returns Yes.
 */
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using ZALMERA.Common;
using ZALMERA.Model.Interface;
using ZALMERA.SolidOrgans.Activation;
using ZALMERA.SolidOrgans.Converters.ToIconColor;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.Traceability.Services;
using HybridAuth;

namespace ZALMERA.SolidOrgans
{
    /// <summary>
    /// Members used below but not declared here, such as AppHasAnOpenProject, HasUnSavedChanges,
    /// IsInOwnerMode, the save, open and mode methods, settingsRepositorySO and projectRepository,
    /// come through ProjectManagementService.
    /// </summary>
    public class MainWindowViewModel : ProjectManagementService, IMainWindowViewModel
    {
        /// <summary>
        /// The same login manager is also passed to the base constructor; here it serves
        /// RestoreSession, EnsureAuthenticated, TouchSession and the logout command.
        /// </summary>
        private readonly ILoginManager loginManager;

        private string? username;
        /// <summary>
        /// Notifies only on a real change; RestoreSession fills it from the session, or with an
        /// empty string when there is none, and logout clears it.
        /// </summary>
        public string? Username
        {
            get { return this.username; }
            set
            {
                if (this.username != value)
                {
                    this.username = value;
                    this.RaisePropertyChanged(nameof(Username));
                }
            }
        }

        private bool isLoggedIn;
        /// <summary>
        /// Only this class sets it: true when RestoreSession finds a session, false right after
        /// logout.
        /// </summary>
        public bool IsLoggedIn
        {
            get { return this.isLoggedIn; }
            private set
            {
                if (this.isLoggedIn != value)
                {
                    this.isLoggedIn = value;
                    this.RaisePropertyChanged(nameof(this.IsLoggedIn));
                }
            }
        }

        private readonly IViewModelFactory viewModelFactory;

        private IPageViewModel? currentViewModel;
        /// <summary>
        /// Every navigation assigns this property, and it notifies on each assignment without
        /// comparing with the old value.
        /// </summary>
        public IPageViewModel? CurrentViewModel
        {
            get { return currentViewModel; }
            set
            {
                currentViewModel = value;
                this.RaisePropertyChanged(nameof(CurrentViewModel));
            }
        }

        /// <summary>
        /// Read from configuration on every get; the null-forgiving operator means a missing value
        /// is passed on unchecked.
        /// </summary>
        public string UsedKit
        {
            get
            {
                return ConfigurationProvider.GetApplicationConfguration().UsedKit!;
            }
        }

        /// <summary>
        /// Read from configuration on every get and may be null.
        /// </summary>
        public string? ApplicationName
        {
            get
            {
                return ConfigurationProvider.GetApplicationConfguration().ApplicationName;
            }
        }

        private readonly IDirectorYService directoryService;
        private readonly ITraceLogService traceLogService;
        private string? filePathForClickedProject;
        /// <summary>
        /// Raises no change notification; its only reader here is the OpenProjectFromPath message
        /// branch, so it must be set before that message is sent.
        /// </summary>
        public string? FilePathForClickedProject
        {
            get { return filePathForClickedProject; }
            set
            {
                filePathForClickedProject = value;
            }
        }
        #region relaycommands
        private RelayCommand? goToOwnerMode;
        /// <summary>
        /// Each command property is assigned once in the constructor; the setters raise no change
        /// notification.
        /// </summary>
        public RelayCommand GoToOwnerMode
        {
            get
            {
                return goToOwnerMode;
            }
            set
            {
                goToOwnerMode = value;
            }
        }

        private RelayCommand? activateCommand;
        public RelayCommand ActivateCommand
        {
            get
            {
                return activateCommand;
            }
            set
            {
                activateCommand = value;
            }
        }

        private RelayCommand? saveAsProjectCommand;
        public RelayCommand SaveAsProjectCommand
        {
            get
            {
                return saveAsProjectCommand;
            }
            set
            {
                saveAsProjectCommand = value;
            }
        }

        private RelayCommand? createNewProjectCommand;
        public RelayCommand CreateNewProjectCommand
        {
            get
            {
                return createNewProjectCommand;
            }
            set
            {
                createNewProjectCommand = value;
            }
        }

        private RelayCommand<string>? goToPageCommand;
        public RelayCommand<string> GoToPageCommand
        {
            get
            {
                return goToPageCommand;
            }
            set
            {
                goToPageCommand = value;
            }
        }

        private RelayCommand<string>? goToPageProjectCommand;
        public RelayCommand<string> GoToPageProjectCommand
        {
            get
            {
                return goToPageProjectCommand;
            }
            set
            {
                goToPageProjectCommand = value;
            }
        }

        private RelayCommand? openProjectFromDialogCommand;
        public RelayCommand OpenProjectFromDialogCommand
        {
            get
            {
                return openProjectFromDialogCommand;
            }
            set
            {
                openProjectFromDialogCommand = value;
            }
        }

        private RelayCommand? buildCommand;
        public RelayCommand BuildCommand
        {
            get
            {
                return buildCommand;
            }
            set
            {
                buildCommand = value;
            }
        }

        private RelayCommand? logoutCommand;
        public RelayCommand LogoutCommand
        {
            get
            {
                return logoutCommand;
            }
            set
            {
                logoutCommand = value;
            }
        }
        #endregion

        /// <summary>
        /// Order matters: the commands exist before the message subscription, and the landing page
        /// is shown at once so CurrentViewModel is set before any message arrives.
        /// </summary>
        public MainWindowViewModel(IViewModelFactory viewModelFactory, IDirectorYService directorYService, ILoginManager loginManager, ITraceLogService traceLogService)
            : base(loginManager, traceLogService)
        {
            this.viewModelFactory = viewModelFactory;
            directoryService = directorYService;
            this.loginManager = loginManager;
            this.traceLogService = traceLogService;

            this.GoToOwnerMode = new RelayCommand(this.EnterOwnerMode);
            this.GoToPageCommand = new RelayCommand<string>(this.GoToPage);
            this.GoToPageProjectCommand = new RelayCommand<string>(this.GoToProjectPage);
            this.SaveAsProjectCommand = new RelayCommand(this.SaveProjectAs);
            this.CreateNewProjectCommand = new RelayCommand(this.StartNewProject);
            this.BuildCommand = new RelayCommand(this.Build);
            this.OpenProjectFromDialogCommand = new RelayCommand(this.OpenProjectFromDialog);
            this.LogoutCommand = new RelayCommand(this.LogoutAndReauthenticate);

            // The MessageBroker is a shared instance, so any sender of the names handled in
            // OnMessageReceived can drive this view model.
            MessageBroker.Instance.MessageReceived += OnMessageReceived;

            this.GoToLandingPage();
        }

        /// <summary>
        /// Stops if RestoreSession fails; CheckDirectoryStatus's return value is not used here, as
        /// its effect is the loaded or unloaded state it sets.
        /// </summary>
        private void StartSession()
        {
            if (!this.RestoreSession())
            {
                return;
            }

            this.CheckDirectoryStatus();
            this.RemoveExpiredProjectLock();
            this.BeginIsInOwnerMode();
        }

        /// <summary>
        /// Tries the existing session first, and only when none exists runs the interactive
        /// EnsureAuthenticated; a failed login requests shutdown and returns false. For example,
        /// with no session and a successful login, the second read finds the new session, so
        /// Username takes its name and IsLoggedIn becomes true.
        /// </summary>
        private bool RestoreSession()
        {
            SessionContext? session = loginManager.GetCurrentSession();

            if (session is null)
            {
                bool authenticated = loginManager.EnsureAuthenticated();

                if (!authenticated)
                {
                    System.Windows.Application.Current.Shutdown();
                    return false;
                }
            }

            // Read again because a successful login above creates the session that the first read
            // did not find.
            session = loginManager.GetCurrentSession();

            Username = session?.Username ?? string.Empty;
            IsLoggedIn = session is not null;

            return true;
        }

        /// <summary>
        /// Uses the project path stored in the settings; a null or empty path skips the lock check.
        /// </summary>
        private void RemoveExpiredProjectLock()
        {
            var projectPath = this.settingsRepositorySO.GetProjectPath();
            if (!string.IsNullOrEmpty(projectPath))
            {
                this.projectRepository.RemoveInactiveLockIfExpired(projectPath);
            }
        }

        /// <summary>
        /// Names are compared exactly and case-sensitively, and the first match returns; unmatched
        /// names are ignored. The handler is async void because the closing branch awaits.
        /// </summary>
        private async void OnMessageReceived(object sender, MessageBrokerEventArgs e)
        {
            if (e.MessageName == "GoToLandingPageView")
            {
                this.GoToLandingPage();
                return;
            }

            if (e.MessageName == "GoToProjectView")
            {
                this.OpenNewlyCreatedProjectView(e.MessagePayload);
                return;
            }

            // The landing page is shown after StartSession even when StartSession returned early.
            if (e.MessageName == "ApplicationIsLoaded")
            {
                this.StartSession();
                this.GoToLandingPage();
                return;
            }

            if (e.MessageName == "ConverterQuickAccess")
            {
                this.GoToConverterPage();
                return;
            }

            if (e.MessageName == "OpenProjectQuickAccess")
            {
                this.OpenProjectFromDialog();
                return;
            }

            if (e.MessageName == "NewProjectQuickAccess")
            {
                this.StartNewProject();
                return;
            }

            if (e.MessageName == "PROJECT_HAS_BEEN_MODIFIED")
            {
                this.GoToProjectHasUnsavedChanges();
                return;
            }

            if (e.MessageName == "PROJECT_CHANGE_SAVE")
            {
                this.SaveCurrentProject();
                return;
            }

            // Starts the session before opening, so a project opened from a path still gets the
            // login, directory check and lock cleanup.
            if (e.MessageName == "OpenProjectFromPath")
            {
                this.StartSession();
                this.OpenProjectFromPath(FilePathForClickedProject);
                return;
            }

            // The payload of this message is cast to CancelEventArgs in HandleClosingViewModel
            // when a project is open.
            if (e.MessageName == "ApplicationIsClosing")
            {
                await HandleClosingViewModel(e.MessagePayload);
                return;
            }

            // The settings and sample sheet pages close back to the landing page.
            if (e.MessageName == "CloseUserControl")
            {
                this.GoToLandingPage();
                return;
            }

            // After an export the sample sheet page starts again empty.
            if (e.MessageName == "RefreshSamplesheetPage")
            {
                this.GoToPage("SampleSheetPageViewModel");
                return;
            }
        }

        /// <summary>
        /// Without an open project the command does nothing.
        /// </summary>
        private void EnterOwnerMode()
        {
            if (this.AppHasAnOpenProject)
            {
                this.BeginIsInOwnerMode();
                // The project page takes the mode when it is made, so it is made again.
                this.GoToProjectPage("ProjectViewModel");
            }
        }

        /// <summary>
        /// Saves only when a project is open; the unsaved-changes mode is cleared and the session
        /// touched only after a successful save, so a failed save leaves the project marked as
        /// modified.
        /// </summary>
        private async void SaveCurrentProject()
        {
            bool isSaved = false;
            if (!this.EnsureAuthenticated())
            {
                return;
            }

            if (this.AppHasAnOpenProject)
            {
                isSaved = await this.SaveProjectAsync();
            }

            if (isSaved)
            {
                this.BeginNoUnsavedChangesMode();
                this.TouchSession();
            }
        }

        /// <summary>
        /// After a successful save under a new path, the project is reinitialised from that path.
        /// The unsaved-changes mode is cleared and the session touched even if the returned dialog
        /// result is not Yes.
        /// </summary>
        private async void SaveProjectAs()
        {
            if (!this.EnsureAuthenticated())
            {
                return;
            }

            if (!this.AppHasAnOpenProject)
            {
                return;
            }

            (bool isSaved, string? projectPath) = await this.SaveAsProject();
            if (isSaved && projectPath is not null)
            {
                MessageBoxResult messageBoxResult = await this.InitializeProjectFromPathAsync(projectPath);
                this.OpenProjectViewIfConfirmed(messageBoxResult);
                this.BeginNoUnsavedChangesMode();
                this.TouchSession();
            }
        }

        /// <summary>
        /// The prompt appears only with unsaved changes, and only Cancel stops the new project; Yes
        /// or No both go on to CreateNewProject.
        /// </summary>
        private async void StartNewProject()
        {
            if (this.HasUnSavedChanges)
            {
                MessageBoxResult messageBoxResult = await this.OpenAnyway();
                if (messageBoxResult == MessageBoxResult.Cancel)
                {
                    return;
                }
            }

            this.CreateNewProject();
        }

        /// <summary>
        /// Any result other than Yes leaves the current page in place.
        /// </summary>
        private async void OpenProjectFromDialog()
        {
            if (!this.EnsureAuthenticated())
            {
                return;
            }

            MessageBoxResult messageBoxResult = await this.InitializeProjectFromDialogAsync();
            this.OpenProjectViewIfConfirmed(messageBoxResult);
        }

        /// <summary>
        /// The path is passed on as given, including null.
        /// </summary>
        private async void OpenProjectFromPath(string? projectPath)
        {
            if (!this.EnsureAuthenticated())
            {
                return;
            }

            MessageBoxResult messageBoxResult = await this.InitializeProjectFromPathAsync(projectPath);
            this.OpenProjectViewIfConfirmed(messageBoxResult);
        }

        /// <summary>
        /// A payload that is not a string is ignored; otherwise the project page opens only for
        /// Yes.
        /// </summary>
        public async void OpenNewlyCreatedProjectView(object obj)
        {
            if (obj is not string projectPath)
            {
                return;
            }

            MessageBoxResult messageBoxResult = await this.InitializeProjectFromPathAsync(projectPath);
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                this.OpenProjectViewIfConfirmed(messageBoxResult);
            }
        }

        /// <summary>
        /// The Verifier gets the address that FindMyAddress returns for this assembly, followed by
        /// the three verification arguments in their array order; a false result ends the process
        /// at once with exit code 0. Only after that does the directory service status set the
        /// directory loaded or unloaded.
        /// </summary>
        private bool CheckDirectoryStatus()
        {
            string[] array = GetVerificationArguments();
            bool verified = GardaVia.SoS.Runtime.Verifier.Verify(GardaVia.SoS.Runtime.Verifier.FindMyAddress(Assembly.GetAssembly(typeof(MainWindowViewModel))!), array[0], array[1], array[2]);
            if (!verified)
            {
                System.Environment.Exit(0);
            }

            if (!this.directoryService.CheckStatus())
            {
                this.SetDirectoryUnloaded();
                return false;
            }

            this.SetDirectoryLoaded();
            return true;
        }

        /// <summary>
        /// With no open project the closing event is left uncancelled, so the window closes
        /// normally.
        /// </summary>
        private async Task HandleClosingViewModel(object sender)
        {
            if (this.AppHasAnOpenProject)
            {
                // The window stays open while the project is closed: saving it ends after the
                // closing event has returned, so the application is shut down here once the
                // project is closed, and a cancelled or failed save keeps it open.
                CancelEventArgs cancelEventArgs = (CancelEventArgs)sender;
                cancelEventArgs.Cancel = true;
                MessageBoxResult messageBoxResult = await this.OpenAnyway();
                if (messageBoxResult != MessageBoxResult.Cancel)
                {
                    Application.Current.Shutdown();
                }
            }
        }
        #region navigation commands
        /// <summary>
        /// The success value of RunDirectoryService is dropped; the command relies on the loaded or
        /// unloaded state it sets.
        /// </summary>
        private void Build()
        {
            this.RunDirectoryService();
        }

        /// <summary>
        /// Runs the directory service and updates the directory state.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the service ran successfully; otherwise, <see langword="false"/>.
        /// </returns>
        private bool RunDirectoryService()
        {
            var result = directoryService.RunService(string.Empty);
            if(result is false)
            {
                this.SetDirectoryUnloaded();
                return false;
            }

            this.SetDirectoryLoaded();
            return true;
        }

        /// <summary>
        /// Always passes true as the factory's third argument, where GoToProjectPage passes
        /// IsInOwnerMode; the factory also receives the current view model along with the target
        /// name.
        /// </summary>
        internal void GoToPage(string direction)
        {
            CurrentViewModel = viewModelFactory.GetView(CurrentViewModel, direction, true);
        }

        internal void GoToProjectPage(string direction)
        {
            CurrentViewModel = viewModelFactory.GetView(CurrentViewModel, direction, IsInOwnerMode);

            // Sends the new project view model to broker listeners under NEW_PROJECT_RELOAD_VIEW
            // after every project page swap.
            ZALMERA.Common.MessageBroker.Instance.SendMessage("NEW_PROJECT_RELOAD_VIEW", CurrentViewModel);
        }

        private void GoToConverterPage()
        {
            this.GoToPage("ConverterPageViewModel");
        }
        #endregion

        /// <summary>
        /// Shared by every project-opening path, so Yes is the only result that leads to the
        /// project page.
        /// </summary>
        private void OpenProjectViewIfConfirmed(MessageBoxResult messageBoxResult)
        {
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                this.GoToProjectPage("ProjectViewModel");
            }
        }

        private void GoToLandingPage()
        {
            this.GoToPage("LandingPageViewModel");
        }

        /// <summary>
        /// Attempts to authenticate the user. If authentication fails, closes the application.
        /// </summary>
        /// <returns>
        /// True if authentication succeeds; false if authentication fails or is canceled.
        /// </returns>
        private bool EnsureAuthenticated()
        {
            // Checks the silent session through SessionService, unlike RestoreSession, which asks
            // the login manager; it does not update Username or IsLoggedIn.
            var session = HybridAuth.SessionService.TryGetActiveSession();
            // Launch interactive login if no silent session could be restored
            if (session is null && !this.loginManager.EnsureAuthenticated())
            {
                Application.Current.Shutdown();
                return false;
            }

            return true;
        }

        private void TouchSession()
        {
            this.loginManager.Touch();
        }

        /// <summary>
        /// The displayed user is cleared before the new login, so the window shows no user while
        /// the prompt is open; after a successful login, RestoreSession fills the name and flag
        /// again.
        /// </summary>
        private async void LogoutAndReauthenticate()
        {
            await this.loginManager.LogoutAsync();
            this.Username = string.Empty;
            this.IsLoggedIn = false;

            if (!this.loginManager.EnsureAuthenticated())
            {
                Application.Current.Shutdown();
                return;
            }

            this.RestoreSession();
        }

        /// <summary>
        /// These three wrappers only await the inherited SaveProject, InitilizeProjectFromPath and
        /// InitilizeProjectFromDialog and return their results.
        /// </summary>
        private async Task<bool> SaveProjectAsync()
        {
            return await this.SaveProject();
        }
        private async Task<MessageBoxResult> InitializeProjectFromPathAsync(string? projectPath)
        {
            return await this.InitilizeProjectFromPath(projectPath);
        }
        private async Task<MessageBoxResult> InitializeProjectFromDialogAsync()
        {
            return await this.InitilizeProjectFromDialog();
        }


        /// <summary>
        /// Fills three entries with ActivationWindow.DecodeValue, using the same count and key each
        /// time; CheckDirectoryStatus passes entries 0, 1 and 2, in that order, as the last three
        /// arguments of Verify.
        /// </summary>
        public static string[] GetVerificationArguments()
        {
            int num = 2;
            string str = "VERIFICATION_KEY_PLACEHOLDER";
            string[] strArray = new string[3];
            strArray[0] = ActivationWindow.DecodeValue(string.Intern(""), num, str);
            strArray[1] = ActivationWindow.DecodeValue(string.Intern(""), num, str);
            strArray[2] = ActivationWindow.DecodeValue(string.Intern(""), num, str);

            return strArray;
        }
    }
}
