/*
 * Code-behind for a plain user control whose constructor only loads the visual tree declared in
 * its markup.
 */
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.OverviewTab
{
    /// <summary>
    /// Interaction logic for NoTimepointUserControl.xaml
    /// </summary>
    public partial class NoTimepointUserControl : UserControl
    {
        public NoTimepointUserControl()
        {
            InitializeComponent();
        }
    }
}
