/*
 * Code-behind for the ScreeningProfileSummary user control, whose constructor only loads the XAML
 * markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for ScreeningProfileSummaryView.xaml
    /// </summary>
    public partial class ScreeningProfileSummary : UserControl
    {
        public ScreeningProfileSummary()
        {
            InitializeComponent();
        }
    }
}
