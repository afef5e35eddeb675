using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.NewProject
{
    /// <summary>
    /// Interaction logic for RecipientView.xaml
    /// </summary>
    public partial class RecipientView : UserControl
    {
        /// <summary>
        /// Until InitializeComponent runs, RecipientHeader and RecipientDetails are null, so
        /// nothing may touch them earlier.
        /// </summary>
        public RecipientView()
        {
            InitializeComponent();
        }
    }
}
