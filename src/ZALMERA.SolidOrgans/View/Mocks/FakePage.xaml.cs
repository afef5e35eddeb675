using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.Mocks
{
    /// <summary>
    /// Interaction logic for FakePage.xaml
    /// </summary>
    public partial class FakePage : Page
    {
        public FakePage()
        {
            InitializeComponent();
        }
    }
}
