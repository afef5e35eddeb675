using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.NewProject
{
    /// <summary>
    /// Interaction logic for Transplant1View.xaml
    /// </summary>
    public partial class Transplant1View : UserControl
    {
        /// <summary>
        /// Donor1Header and Donor1Details are only assigned inside InitializeComponent, so code
        /// using them must follow it.
        /// </summary>
        public Transplant1View()
        {
            InitializeComponent();
        }
    }
}
