/*
 * Runs the new-project dialog. The constructor builds a NewProjectViewModel from the injected
 * services, makes it the data context and closes the window when the view model raises
 * RequestClose. The cancel button closes the window directly. Either way OnClosed then removes
 * that handler.
 */
using ZALMERA.Model.Interface;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.Traceability.Services;
using ALLETRO.UI.WPF;
using HybridAuth;

namespace ZALMERA.SolidOrgans.View
{
    /// <summary>
    /// Interaction logic for NewProjectWindow.xaml
    /// </summary>
    public partial class NewProjectWindow : ZalmeraDialogWindow
    {
        private NewProjectViewModel _vm { get; set; }

        public NewProjectWindow(IProjectRepository projectRepository, INotificationService notificationService, ILoginManager loginManager, ITraceLogService traceLogService)
        {
            _vm = new NewProjectViewModel(projectRepository, notificationService, loginManager, traceLogService);
            _vm.RequestClose += OnRequestClose;

            DataContext = _vm;
            InitializeComponent();
        }

        private void OnRequestClose()
        {
            this.Close();
        }

        #region EventHandler

        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        protected override void OnClosed(System.EventArgs e)
        {
            // Removing the handler drops the view model's reference to this closed window, so a
            // later RequestClose cannot call Close on it.
            _vm.RequestClose -= OnRequestClose;

            base.OnClosed(e);
        }
        #endregion
    }
}
