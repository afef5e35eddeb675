using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.NewProject
{
    /// <summary>
    /// Interaction logic for Transplant2View.xaml
    /// </summary>
    public partial class Transplant2View : UserControl
    {
        /// <summary>
        /// Donor2Header and Donor2Details are only assigned inside InitializeComponent, so code
        /// using them must follow it.
        /// </summary>
        public Transplant2View()
        {
            InitializeComponent();
        }
    }
}
