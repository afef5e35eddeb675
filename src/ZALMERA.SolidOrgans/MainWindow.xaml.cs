/*
 * Hosts the app's single frame and shows in it the page matching the shared view model's current
 * page view model, rebuilding it whenever that property changes. Window lifetime events become
 * named messages on the process-wide broker: loading asks to open a project path from the command
 * line or announces the app is loaded, and closing passes its cancel arguments to listeners.
 * Broker messages also show or hide a progress indicator.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using ZALMERA.Common;
using ZALMERA.DataServices;
using System.Windows.Controls;
using ZALMERA.SolidOrgans.Settings;
using ZALMERA.SolidOrgans.View.About;
using ZALMERA.SolidOrgans.View.Converter;
using ZALMERA.SolidOrgans.View.LandingPage;
using ZALMERA.SolidOrgans.View.Notices;
using ZALMERA.SolidOrgans.View.ProjectPage;
using ZALMERA.SolidOrgans.View.SampleSheet;

namespace ZALMERA.SolidOrgans
{
    public partial class MainWindow : Window
    {
        private MainWindowViewModel _viewModel;

        private MainWindowViewModel viewModel
        {
            get { return _viewModel; }
            set { _viewModel = value; }
        }

        public MainWindow()
        {
            // The view model is resolved and set as DataContext before InitializeComponent, so
            // bindings in the markup have it from the start.
            viewModel = ContainerHelper.GetIt<MainWindowViewModel>();
            DataContext = viewModel;
            InitializeComponent();
            MessageBroker.Instance.MessageReceived += new MessageBroker.MessageReceivedEventHandler(Instance_MessageReceived);
            // The view model opened the landing page in its constructor; every later page change
            // is shown as it is announced.
            ShowCurrentPage();
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MainWindowViewModel.CurrentViewModel))
            {
                ShowCurrentPage();
            }
        }

        /// <summary>
        /// Shows the view of the current page view model in the frame, with the view model as its
        /// DataContext.
        /// </summary>
        private void ShowCurrentPage()
        {
            // The switch matches on the runtime type, e.g. a SettingsViewModel yields a new
            // SettingsPage; a null or unlisted view model yields null and the frame keeps its
            // current content.
            Page page = viewModel.CurrentViewModel switch
            {
                LandingPageViewModel => new LandingPageView(),
                ProjectViewModel => new ProjectView(),
                ConverterViewModel => new ConverterPage(),
                SettingsViewModel => new SettingsPage(),
                NoticesViewModel => new Notices(),
                SampleSheetViewModel => new SampleSheetPage(),
                _ => null
            };
            if (page == null)
            {
                return;
            }

            // A new view is built on every change, so anything that must survive navigation
            // belongs in the view model passed here.
            page.DataContext = viewModel.CurrentViewModel;
            MainFrame.Navigate(page);
        }

        private void ViewHelpMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // UseShellExecute lets the shell open the guide URL in the default browser instead
                // of treating it as an executable; any failure is logged and reported to the user.
                Process.Start(new ProcessStartInfo(ConfigurationProvider.GetApplicationConfguration().GuideURL) { UseShellExecute = true });
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                MessageBox.Show("Problem openning the web browser. Contact technical support.");
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Listeners receive this same CancelEventArgs and may set Cancel on it.
            MessageBroker.Instance.SendMessage("ApplicationIsClosing", e);
            // A project still being closed keeps the window open; its view model shuts the
            // application down once the project is closed.
            if (!e.Cancel)
            {
                Application.Current.Shutdown();
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Element 0 is the program itself, so a second element means a path was passed, and
            // only that first path is used.
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                // The path is stored before the message is sent so its handler can read it.
                viewModel.FilePathForClickedProject = args[1];
                MessageBroker.Instance.SendMessage("OpenProjectFromPath");
            }
            else
            {
                MessageBroker.Instance.SendMessage("ApplicationIsLoaded");
            }
        }

        private void Instance_MessageReceived(object sender, MessageBrokerEventArgs e)
        {
            string messageName = e.MessageName;
            // Names are compared exactly; all other messages are ignored here.
            if (messageName == "DisplayConverterBusy")
            {
                ShowBusyIndicator();
            }
            else if (messageName == "DisplayCOnverterFree")
            {
                HideBusyIndicator();
            }
        }

        private void HideBusyIndicator()
        {
            // Hidden keeps the indicator's layout space, so the window does not reflow when it
            // toggles.
            ProgressBarHelper.Visibility = Visibility.Hidden;
        }

        private void ShowBusyIndicator()
        {
            ProgressBarHelper.Visibility = Visibility.Visible;
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            IAboutWindow aboutWindow = ContainerHelper.GetIt<IAboutWindow>();
            // Setting Owner before ShowDialog keeps the modal dialog above this window.
            aboutWindow.Owner = this;
            aboutWindow.ShowDialog();
        }
    }
}
