/*
 * A WPF user control that fills five content presenters (overview, screening details, graph,
 * monitoring and log) with views chosen from the state of the ProjectViewModel found in its
 * DataContext. When the control loads, it captures the view model and runs every pane check once.
 * After that, broker messages about a changed selection or modified monitoring rerun only some of
 * the checks. Each check first tests ShowData, which needs the view model and the project's
 * screening, monitoring, timepoints and logging to be non-null. A check shows a placeholder view
 * when that test fails, when the project is invalid or when the needed data is missing.
 */
using ZALMERA.Common;
using ZALMERA.Model.LogModels;
using ZALMERA.SolidOrgans.View.Graph;
using ZALMERA.SolidOrgans.View.MonitoringDetails;
using ZALMERA.SolidOrgans.View.MonitoringDetails.View;
using ZALMERA.SolidOrgans.View.OverviewTab;
using ZALMERA.SolidOrgans.View.ProjectPage;
using ZALMERA.SolidOrgans.View.ScreeningDetails;
using ZALMERA.Traceability.Views;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.ProjectDetailsUC
{
    /// <summary>
    /// Interaction logic for ProjectDetails.xaml
    /// </summary>
    public partial class ProjectDetails : UserControl
    {
        public ProjectDetails()
        {
            InitializeComponent();

            // The handler is detached while the control is out of the visual tree and attached
            // again when it is loaded, so broker messages only rebuild panes of a live control.
            MessageBroker.Instance.MessageReceived += Instance_MessageReceived;
            Loaded += (s, e) =>
            {
                // The constructor has already subscribed, so removing before adding keeps a single
                // subscription; without it, the first Loaded would make each message rebuild the
                // panes twice.
                MessageBroker.Instance.MessageReceived -= Instance_MessageReceived;
                MessageBroker.Instance.MessageReceived += Instance_MessageReceived;
            };
            Unloaded += (s, e) => MessageBroker.Instance.MessageReceived -= Instance_MessageReceived;
        }

        /// <summary>
        /// Stays null until UserControl_Loaded assigns it, so a message handled before then makes
        /// ShowData false and every rebuilt pane shows its placeholder.
        /// </summary>
        ProjectViewModel projectViewModel { get; set; }

        private void Instance_MessageReceived(object sender, MessageBrokerEventArgs e)
        {
            switch (e.MessageName)
            {
                // A selection change only affects the sample-based panes, so only the graph and
                // monitoring views are rebuilt; overview, screening and log keep their current
                // content.
                case "Selected individual has changed":
                    CheckSecondaryViewContentsPresenter();
                    CheckMonitoringContentPresenter();
                    break;

                // A monitoring change can alter timepoints and the log as well, so every pane
                // except screening details is rebuilt.
                case "MONITORING_HAS_BEEN_MODIFIED":
                    CheckOverviewContentPresenter();
                    CheckSecondaryViewContentsPresenter();
                    CheckMonitoringContentPresenter();
                    ChangeLogTab();
                    break;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Using "as" gives null for any DataContext that is not a ProjectViewModel, and
                // the early return then leaves all panes untouched.
                projectViewModel = DataContext as ProjectViewModel;

                if (projectViewModel == null) return;

                CheckOverviewContentPresenter();
                // This check has no try block of its own, so an exception in it lands in the catch
                // below and skips the monitoring, graph and log checks that follow.
                CheckScreeningDetailsContentPresenter();
                CheckMonitoringContentPresenter();
                CheckSecondaryViewContentsPresenter();
                ChangeLogTab();
            }
            catch (Exception ex)
            {
                // Handle the unexpected exception
                System.Console.WriteLine("Issue while loading user control: " + ex.Message);
            }
        }

        private void CheckOverviewContentPresenter()
        {
            // For example, a project whose Monitoring is null fails ShowData here and shows the
            // invalid-project view rather than NoTimepointUserControl.
            if (!ShowData)
            {
                OverviewContent.Content = new ScreeningDetailsInvalidProject();
                return;
            }

            try
            {
                // The property reads are inside the try, so any exception they throw shows the
                // no-timepoint view instead of reaching the caller.
                if (!projectViewModel.IsProjectValid)
                {
                    OverviewContent.Content = new ScreeningDetailsInvalidProject();
                }
                else if (projectViewModel.ProjectHasMonitoringTimepoints == false)
                {
                    // No timepoint data available
                    OverviewContent.Content = new NoTimepointUserControl();
                }
                else
                {
                    OverviewContent.Content = new Overview();
                }
            }
            catch
            {
                // No timepoint data available
                OverviewContent.Content = new NoTimepointUserControl();
            }
        }

        private void CheckScreeningDetailsContentPresenter()
        {
            if (!ShowData)
            {
                ScreeningDetails.Content = new ScreeningDetailsInvalidProject();
                return;
            }

            if (!projectViewModel.IsProjectValid)
            {
                ScreeningDetails.Content = new ScreeningDetailsInvalidProject();
            }
            else if (projectViewModel.ProjectSO.Screening.MultiTransplant)
            {
                ScreeningDetails.Content = new ScreeningDetailsDual();
            }
            else
            {
                ScreeningDetails.Content = new ScreeningDetailsSingle();
            }
        }

        private void CheckSecondaryViewContentsPresenter()
        {
            if (!ShowData)
            {
                GraphContent.Content = new GraphViewNoDataAvailable();
                return;
            }
            try
            {
                if (!projectViewModel.IsProjectValid)
                {
                    // The graph pane falls back in two different ways: an invalid project shows
                    // the invalid-project view, while a missing ShowData or missing samples shows
                    // the no-data graph view.
                    GraphContent.Content = new ScreeningDetailsInvalidProject();
                }
                else if (projectViewModel.ProjectHasMonitoringSamples == false)
                {
                    GraphContent.Content = new GraphViewNoDataAvailable();
                }
                else
                {
                    // GraphView takes the view model directly instead of reading the DataContext.
                    GraphContent.Content = new GraphView(projectViewModel);
                }
            }
            catch
            {
                GraphContent.Content = new GraphViewNoDataAvailable();
            }
        }

        private void CheckMonitoringContentPresenter()
        {
            if (!ShowData)
            {
                MonitoringContent.Content = new MonitoringDetailsDataNotAvailable();
                return;
            }

            try
            {
                if (projectViewModel == null)
                {
                    MonitoringContent.Content = new MonitoringDetailsDataNotAvailable();
                }
                else if (projectViewModel.IsProjectValid == false)
                {
                    MonitoringContent.Content = new ScreeningDetailsInvalidProject();
                }
                else if (projectViewModel.ProjectHasMonitoringSamples == false)
                {
                    MonitoringContent.Content = new MonitoringDetailsDataNotAvailable();
                }
                else
                {
                    // A new MonitoringDetailsViewModel is built on every call. It is given the
                    // project view model and that view model's settings, dialog and notification
                    // services.
                    MonitoringContent.Content = new MonitoringDetailsView(
                        new MonitoringDetailsViewModel(
                            projectViewModel._settingsRepository,
                            projectViewModel._dialogService,
                            projectViewModel,
                            projectViewModel._notificationService)
                    );
                }
            }
            catch
            {
                MonitoringContent.Content = new MonitoringDetailsDataNotAvailable();
            }
        }

        /// <summary>
        /// Send the LogArchive Object to the Section View
        /// </summary>
        private void ChangeLogTab()
        {
            // Without this guard, the dereference of projectViewModel below would throw on a null
            // view model or on missing project parts.
            if (!ShowData)
            {
                LogContent.Content = new LogViewInvalidProject();
                return;
            }
            // There is no try block here, so an exception from LogView reaches whichever method
            // called ChangeLogTab.
            LogContent.Content = new LogView(projectViewModel.ProjectSO as ILoggableProject, projectViewModel.SelectedDateFormat);
        }

        /// <summary>
        /// Checks if the current state of the program allows Data to be displayed in the Charts
        /// </summary>
        /// <returns>Returns truth value</returns>
        private bool ShowData =>
            projectViewModel != null
            && projectViewModel.ProjectSO != null
            && projectViewModel.ProjectSO.Screening != null
            && projectViewModel.ProjectSO.Monitoring != null
            && projectViewModel.ProjectSO.Monitoring.MonitoringTimepoints != null
            && projectViewModel.ProjectSO.Logging != null;
    }
}
