using System.Windows;
using ALLETRO.UI.WPF;
using HybridAuth;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Extensions;
using ZALMERA.SolidOrgans.View.ProjectPage;
using ZALMERA.Traceability.Services;

namespace ZALMERA.SolidOrgans.View.MonitoringSample
{
    /// <summary>
    /// Interaction logic for MonitoringSampleWindow.xaml: shows one monitoring sample and lets the
    /// owner switch the use of its markers.
    /// </summary>
    public partial class MonitoringSampleWindow : ZalmeraDialogWindow
    {
        private MonitoringSampleViewModel vm { get; set; }

        public MonitoringSampleWindow(Mapper.SampleEditDTO sampleEditDTO, ProjectViewModel projectViewModel, IDialogService dialogService, ILoginManager loginManager, ITraceLogService traceLogService)
        {
            vm = new MonitoringSampleViewModel(sampleEditDTO, projectViewModel, dialogService, loginManager, traceLogService);
            DataContext = vm;

            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).DialogResult = vm.HasChanges;
            Window.GetWindow(this).Close();
        }
    }
}
