/*
 * Hosts the monitoring profile summary view, binding it to the given ProjectV3 and keeping the
 * selected individual for the view to use.
 */
using System.Windows;
using System.Windows.Controls;
using ZALMERA.Model;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for MonitoringProfileSummaryView.xaml
    /// </summary>
    public partial class MonitoringProfileSummaryView : UserControl
    {
        public string SelectedIndividual { get; set; }

        public MonitoringProfileSummaryView(ProjectV3 projectv3, string selectedIndividual)
        {
            SelectedIndividual = selectedIndividual;

            // DataContext is set before InitializeComponent, so bindings in the markup resolve
            // against the project from the start.
            this.DataContext = projectv3;

            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
