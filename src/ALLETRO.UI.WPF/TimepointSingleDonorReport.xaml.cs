/*
 * A WPF control that shows a timepoint report for one selected individual, bound to a view model
 * built from the constructor arguments.
 */
using System.Windows.Controls;

namespace ALLETRO.UI.WPF;

/// <summary>
/// Interaction logic for TimepointSingleDonorReport.xaml
/// </summary>
public partial class TimepointSingleDonorReport : UserControl
{
    public TimepointSingleDonorReport(ZALMERA.Model.Timepoint currentTimepoint, string selectedIndividual, int numberOfDecimalPoints, string projectID)
    {
        // The view model is assigned before InitializeComponent, so the markup's bindings already
        // have it when they are first set up.
        DataContext = new TimepointReportViewModel(currentTimepoint, selectedIndividual, numberOfDecimalPoints, projectID);
        InitializeComponent();
    }
}
