/*
 * Builds a WPF user control's visual tree from its paired XAML markup and adds no state or
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using ZALMERA.Common;

namespace ZALMERA.SolidOrgans.View.ScreeningProfile
{
    /// <summary>
    /// Interaction logic for ScreeningProfileSingle.xaml
    /// </summary>
    public partial class ScreeningProfileSingle : UserControl
    {
        public ScreeningProfileSingle()
        {
            // Named elements from the markup stay null until this call assigns them.
            InitializeComponent();
        }
    }
}
