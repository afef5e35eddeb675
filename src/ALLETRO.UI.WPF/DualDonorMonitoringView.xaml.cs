/*
 * A WPF user control that builds its view model from the chosen timepoints, recipient-selection
 * string and kit, then binds to it.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using ZALMERA.Model;

namespace ALLETRO.UI.WPF
{
    public partial class DualDonorMonitoringView : UserControl
    {
        private DualDonorMonitoringViewModel vm { get; set; }

        public DualDonorMonitoringView(List<Timepoint> selectedTimepoints, string IsRecipientSelected, KitObject kit)
        {
            InitializeComponent();

            // The view model takes these arguments in a different order from this constructor.
            vm = new DualDonorMonitoringViewModel(IsRecipientSelected, kit, selectedTimepoints);

            DataContext = vm;
        }
    }
}
