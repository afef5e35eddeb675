/*
 * Code-behind for a WPF user control under Settings; its constructor only loads the XAML-defined
 * layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.Settings
{
    /// <summary>
    /// Interaktionslogik für TransplantationTypeView.xaml
    /// </summary>
    public partial class TransplantationTypeView : UserControl
    {
        public TransplantationTypeView()
        {
            InitializeComponent();
        }
    }
}
