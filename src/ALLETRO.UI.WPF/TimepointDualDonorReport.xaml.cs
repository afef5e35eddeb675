/*
 * Builds a dual-donor timepoint report view, bound to a TimepointReportViewModel created from the
 * given timepoint, individual, decimal-place count and project ID.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for TimepointDualDonorReport.xaml
    /// </summary>
    public partial class TimepointDualDonorReport : UserControl
    {
        public TimepointDualDonorReport(Timepoint currentTimepoint, string selectedIndividual, int numberOfDecimalPoints, string projectID)
        {
            // As in the single-donor report, the view model is assigned before the XAML loads.
            this.DataContext = new TimepointReportViewModel(currentTimepoint, selectedIndividual, numberOfDecimalPoints, projectID);
            InitializeComponent();           
        }
    }
}
