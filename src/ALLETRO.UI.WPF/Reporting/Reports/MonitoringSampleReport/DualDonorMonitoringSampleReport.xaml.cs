/*
 * Shows the dual-donor monitoring sample report, whose view model is built from the sample, the
 * selected individual, the decimal count and the project ID.
 */
using ZALMERA.Model;
using System.Windows.Controls;

namespace ALLETRO.UI.WPF.Reporting.Reports.MonitoringSampleReport
{
    public partial class DualDonorMonitoringSampleReport: UserControl
    {
        public DualDonorMonitoringSampleReport(MonitoringSampleV3 sample, string selectedIndividual, int numberOfDecimalPoints, string projectID)
        {
            // The data context is set before InitializeComponent, so the bindings declared in XAML
            // already have it when they are created.
            DataContext = new MonitoringSampleReportViewModel(sample, selectedIndividual, numberOfDecimalPoints, projectID);
            InitializeComponent();
        }
    }
}
