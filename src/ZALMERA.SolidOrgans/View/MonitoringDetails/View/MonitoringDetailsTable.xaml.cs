/*
 * Code-behind for a WPF user control whose whole content comes from its paired XAML markup.
 */
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.MonitoringDetails.View
{
    /// <summary>
    /// Interaktionslogik für MonitoringDetailsTable.xaml
    /// </summary>
    public partial class MonitoringDetailsTable : UserControl
    {
        public MonitoringDetailsTable()
        {
            // Without this call the control stays empty.
            InitializeComponent();
        }
    }
}
