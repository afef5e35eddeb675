/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.Graph
{
    /// <summary>
    /// Interaction logic for GraphViewNoDataAvailable.xaml
    /// </summary>
    public partial class GraphViewNoDataAvailable : UserControl
    {
        public GraphViewNoDataAvailable()
        {
            InitializeComponent();
        }
    }
}
