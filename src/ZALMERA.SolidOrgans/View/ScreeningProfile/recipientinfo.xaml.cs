using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.ScreeningProfile
{
    /// <summary>
    /// Interaction logic for recipientinfo.xaml
    /// </summary>
    public partial class RecipientInfo : UserControl
    {
        /// <summary>
        /// Recipient details panel, first in the scrolling area.
        /// </summary>
        public RecipientInfo()
        {
            InitializeComponent();
        }
    }
}
