/*
 * Code-behind for the ScreeningProfileId user control, which only loads its XAML-defined content
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.ScreeningProfile
{
    /// <summary>
    /// Interaction logic for ScreeningProfileId.xaml
    /// </summary>
    public partial class ScreeningProfileId : UserControl
    {
        public ScreeningProfileId()
        {
            InitializeComponent();
        }
    }
}
