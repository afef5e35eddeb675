/*
 * Code-behind for the ScreeningProfileDual user control; its constructor only loads the
 * XAML-defined content through InitializeComponent.
 */
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.ScreeningProfile
{
    /// <summary>
    /// Interaction logic for ScreeningProfileDual.xaml
    /// </summary>
    public partial class ScreeningProfileDual : UserControl
    {
        public ScreeningProfileDual()
        {
            InitializeComponent();
        }
    }
}
