/*
 * Code-behind for the landing page: the page's content comes entirely from its XAML, and this
 * class adds no logic.
 */
using System.Windows.Controls;

using ZALMERA.Common;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Printing;
using System.Windows;


namespace ZALMERA.SolidOrgans.View.LandingPage
{
    /// <summary>
    /// Interaction logic for LandingPageView.xaml
    /// </summary>
    public partial class LandingPageView : Page
    {
        public LandingPageView()
        {
            InitializeComponent();
        }
    }
}
