/*
 * Builds a single-donor monitoring-sample report view whose bindings read from a
 * MonitoringSampleReportViewModel made from the constructor's four arguments.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for SingleDonorMonitoringSampleReport.xaml
    /// </summary>
    public partial class SingleDonorMonitoringSampleReport : UserControl
    {
        public SingleDonorMonitoringSampleReport(MonitoringSampleV3 sample, string selectedIndividual, int numberOfDecimalPoints, string projectID)
        {
            // The DataContext is set before InitializeComponent, so bindings created while the
            // XAML loads already find the view model.
            this.DataContext = new MonitoringSampleReportViewModel(sample, selectedIndividual, numberOfDecimalPoints, projectID);
            InitializeComponent();           
        }
    }
}
