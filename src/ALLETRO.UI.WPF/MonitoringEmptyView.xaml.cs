/*
 * Code-behind for the empty monitoring view; the constructor only loads its XAML.
 */
namespace ALLETRO.UI.WPF
{
    using System.Windows.Controls;

    /// <summary>
    /// MonitoringEmptyView
    /// </summary>
    public partial class MonitoringEmptyView : UserControl
    {
        public MonitoringEmptyView()
        {
            InitializeComponent();
        }
    }
}
