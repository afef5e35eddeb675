/*
 * Code-behind for the placeholder that the monitoring details area shows after all timepoints are
 * deselected; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;


namespace ZALMERA.SolidOrgans.View.MonitoringDetails.View
{
    /// <summary>
    /// Interaction logic for NoTimepointSelectedView.xaml
    /// </summary>
    public partial class NoTimepointSelectedView : UserControl
    {
        public NoTimepointSelectedView()
        {
            InitializeComponent();
        }
    }
}
