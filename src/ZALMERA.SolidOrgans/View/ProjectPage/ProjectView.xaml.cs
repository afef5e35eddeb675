/*
 * Shows one project as a patient card, a screening profile and a project details section, using
 * dual or single controls depending on whether the screening is a multi-transplant. The project
 * comes either from the page's DataContext when the page loads, or from the payload of a broker
 * message. Both paths fill projectViewModel and projectSO first, and then LoadView rebuilds all
 * three presenters and picks which section to reveal. Showing a section runs a hide storyboard on
 * the other section and records which one is open, so the expander button can swap between them.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.SolidOrgans.View.PatientCard;
using ZALMERA.SolidOrgans.View.ProjectDetailsUC;
using ZALMERA.SolidOrgans.View.ScreeningProfile;
using MaterialDesignThemes.Wpf;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZALMERA.SolidOrgans.View.ProjectPage
{
    /// <summary>
    /// Interaction logic for ProjectView.xaml
    /// </summary>
    public partial class ProjectView : Page
    {
        /// <summary>
        /// Icon set on expanderIcon while project details are shown; the next constant is the icon
        /// used while the screening profile is shown.
        /// </summary>
        private const PackIconKind ProjectDetailsIconKind = PackIconKind.ArrowRightBoldBox;
        private const PackIconKind ScreeningProfileIconKind = PackIconKind.ArrowDownBoldBox;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectViewModel _projectViewModel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectSO _projectSO;

        /// <summary>
        /// Read by Expanderbutton_Click to decide which section to open next, and written only by
        /// ShowProjectDetails and ShowScreeningProfile.
        /// </summary>
        private bool isScreeningProfileDisplayed = false;

        private ProjectViewModel projectViewModel
        {
            get
            {
                return this._projectViewModel;
            }
            set
            {
                this._projectViewModel = value;
            }
        }

        private ProjectSO projectSO
        {
            get
            {
                return this._projectSO;
            }
            set
            {
                this._projectSO = value;
            }
        }

        /// <summary>
        /// Subscribes to the shared broker on construction, unsubscribes when the page is
        /// unloaded and subscribes again when it is loaded.
        /// </summary>
        public ProjectView()
        {
            this.InitializeComponent();
            // Page_Loaded removes this handler and then adds it again, so the first Loaded after
            // construction still leaves a single subscription.
            MessageBroker.Instance.MessageReceived += new MessageBroker.MessageReceivedEventHandler(this.Instance_MessageReceived);
            this.Unloaded += this.ProjectView_Unloaded;
        }

        private void ProjectView_Unloaded(object sender, RoutedEventArgs e)
        {
            // A delegate built from the same method and target compares equal to the one added
            // earlier, so this detaches it and the broker stops driving the page while it is
            // off-screen.
            MessageBroker.Instance.MessageReceived -= new MessageBroker.MessageReceivedEventHandler(this.Instance_MessageReceived);
        }

        private void Instance_MessageReceived(object sender, MessageBrokerEventArgs e)
        {
            string messageName;
            messageName = e.MessageName;
            // Rebuilds only once a project is set, because LoadView reads projectSO.Screening and
            // would throw on a null projectSO.
            if (messageName == "SCREENING_HAS_BEEN_MODIFIED")
            {
                if (this.projectSO != null)
                {
                    this.LoadView();
                }
                return;
            }
            if (messageName == "NEW_PROJECT_RELOAD_VIEW")
            {
                // A payload that is not a ProjectViewModel becomes null. SetProject then sets
                // DataContext to null and returns false, so the presenters keep their old content.
                this.ReloadProject(e.MessagePayload);
            }
        }

        private void ReloadProject(object payload)
        {
            try
            {
                ProjectViewModel projectViewModel = payload as ProjectViewModel;
                if (this.SetProject(projectViewModel))
                {
                    this.LoadView();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps one subscription whether or not the Unloaded handler
            // ran since the last attach.
            MessageBroker.Instance.MessageReceived -= new MessageBroker.MessageReceivedEventHandler(this.Instance_MessageReceived);
            MessageBroker.Instance.MessageReceived += new MessageBroker.MessageReceivedEventHandler(this.Instance_MessageReceived);
            // Without a usable project the page stays as it is and no presenter is filled.
            if (!this.InitializeFromDataContext())
            {
                return;
            }
            this.LoadView();
        }

        private bool InitializeFromDataContext()
        {
            bool result;
            try
            {
                // The direct cast throws for a DataContext of another type, and the catch turns
                // that into false. A null DataContext casts to null and also yields false.
                this.projectViewModel = (ProjectViewModel)base.DataContext;
                if (this.projectViewModel == null)
                {
                    return false;
                }
                this.projectSO = this.projectViewModel.ProjectSO;
                result = this.projectSO != null;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        private bool SetProject(ProjectViewModel viewModel)
        {
            bool result;
            try
            {
                // DataContext is replaced before the check, so a null view model also clears the
                // page's binding context.
                base.DataContext = viewModel;
                this.projectViewModel = base.DataContext as ProjectViewModel;
                if (this.projectViewModel == null)
                {
                    return false;
                }
                this.projectSO = this.projectViewModel.ProjectSO;
                result = this.projectSO != null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Every call places new controls in the presenters, and the visible section is chosen only
        /// after all three are filled.
        /// </summary>
        private void LoadView()
        {
            this.LoadPatientCard();
            this.LoadScreeningProfile();
            this.LoadProjectDetails();
            this.UpdateSectionVisibility();
        }

        private void LoadPatientCard()
        {
            // Only the patient cards receive projectSO; the screening profile and details controls
            // are constructed with no arguments.
            if (this.projectSO.Screening.MultiTransplant)
            {
                this.patientCardPresenter.Content = new PatientCardDual(this.projectSO);
                return;
            }
            this.patientCardPresenter.Content = new PatientCardSingle(this.projectSO);
        }

        private void LoadScreeningProfile()
        {
            if (this.projectSO.Screening.MultiTransplant)
            {
                this.screeningProfilePresenter.Content = new ScreeningProfileDual();
                return;
            }
            this.screeningProfilePresenter.Content = new ScreeningProfileSingle();
        }

        private void LoadProjectDetails()
        {
            this.projectDetailsPresenter.Content = new ProjectDetails();
        }

        private void UpdateSectionVisibility()
        {
            // An invalid project opens the screening profile, and a valid one opens the project
            // details.
            if (!this.projectViewModel.IsProjectValid)
            {
                this.ShowScreeningProfile();
                return;
            }
            this.ShowProjectDetails();
        }

        private void ShowProjectDetails()
        {
            // Both storyboards are looked up by resource key on every call. FindResource throws if
            // a key cannot be found.
            Storyboard hideStoryboard = base.FindResource("HideElement") as Storyboard;
            this.screeningProfilePresenter.BeginStoryboard(hideStoryboard);
            Storyboard displayStoryboard = base.FindResource("DisplayElement") as Storyboard;
            this.projectDetailsPresenter.BeginStoryboard(displayStoryboard);
            this.expanderIcon.Kind = ProjectDetailsIconKind;
            this.isScreeningProfileDisplayed = false;
        }

        private void ShowScreeningProfile()
        {
            Storyboard hideStoryboard = base.FindResource("HideElement") as Storyboard;
            this.projectDetailsPresenter.BeginStoryboard(hideStoryboard);
            Storyboard displayStoryboard = base.FindResource("DisplayElement") as Storyboard;
            this.screeningProfilePresenter.BeginStoryboard(displayStoryboard);
            this.expanderIcon.Kind = ScreeningProfileIconKind;
            this.isScreeningProfileDisplayed = true;
        }

        private void Expanderbutton_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the section: if details are showing the profile opens, otherwise the details
            // reopen.
            if (!this.isScreeningProfileDisplayed)
            {
                this.ShowScreeningProfile();
                return;
            }
            this.ShowProjectDetails();
        }
    }
}
