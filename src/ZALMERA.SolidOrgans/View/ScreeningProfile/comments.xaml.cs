using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.ScreeningProfile
{
    /// <summary>
    /// Interaction logic for comments.xaml
    /// </summary>
    public partial class Comments : UserControl
    {
        /// <summary>
        /// Comments panel shown last in the dual screening profile.
        /// </summary>
        public Comments()
        {
            InitializeComponent();
        }
    }
}
