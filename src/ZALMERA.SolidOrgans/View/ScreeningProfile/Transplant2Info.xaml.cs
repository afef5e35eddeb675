/*
 * Builds a WPF user control from its paired XAML markup with no added members.
 */
using System.Windows;
using System.Windows.Controls;
using ZALMERA.Common;

namespace ZALMERA.SolidOrgans.View.ScreeningProfile
{
    /// <summary>
    /// Interaction logic for Transplant2Info.xaml
    /// </summary>
    public partial class Transplant2Info : UserControl
    {
        public Transplant2Info()
        {
            // Loads the markup and assigns any named elements.
            InitializeComponent();
        }
    }
}
