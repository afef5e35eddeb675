/*
 * Code-behind for a WPF user control with no logic, only building the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.MonitoringDetails.View
{
    /// <summary>
    /// Interaktionslogik für MonitoringDetailsDataNotAvailable.xaml
    /// </summary>
    public partial class MonitoringDetailsDataNotAvailable : UserControl
    {
        public MonitoringDetailsDataNotAvailable()
        {
            // Loads the XAML-declared elements into this control.
            InitializeComponent();
        }
    }
}
