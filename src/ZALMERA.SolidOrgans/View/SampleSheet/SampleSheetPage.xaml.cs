/*
 * Constructs a WPF page whose content is built from its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.SampleSheet
{
    public partial class SampleSheetPage : Page
    {
        public SampleSheetPage()
        {
            InitializeComponent();
        }
    }
}
