/*
 * Code-behind for a screening-details report view; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;


namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for ScreeningDetailsReport.xaml
    /// </summary>
    public partial class ScreeningDetailsReport : UserControl
    {
        public ScreeningDetailsReport()
        {
            InitializeComponent();
        }
    }
}
