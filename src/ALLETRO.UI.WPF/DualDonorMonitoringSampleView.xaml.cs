/*
 * Hosts a monitoring-sample dialog: the constructor wraps the sample, selected individual and
 * decimal-point count in a view model used as data context, two filters split markers into
 * informative and uninformative lists, and the buttons close with true or false before the caller
 * reads MonitoringSampleV3.
 */
using System.Windows;
using System.Windows.Data;

using ZALMERA.Common;
using ZALMERA.Model;

namespace ALLETRO.UI.WPF
{
    public partial class DualDonorMonitoringSampleView
    {
        #region Properties

        private MonitoringSampleViewModel vm { get; set; }

        public MonitoringSampleV3 MonitoringSampleV3 => vm.SampleToBeSentBack;

		#endregion

		#region Lifecycle

		public DualDonorMonitoringSampleView(MonitoringSampleV3 sample, string selectedIndividual, int numberOfDecimalPoints)
		{
			this.vm = new MonitoringSampleViewModel(sample, selectedIndividual, numberOfDecimalPoints);
			// DataContext is set before InitializeComponent, so bindings created while loading the
			// XAML already see the view model.
			this.DataContext = vm;
			this.InitializeComponent();
		}
		#endregion

		#region Event Handling

		private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).DialogResult = true;
            Window.GetWindow(this).Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).DialogResult = false;
            Window.GetWindow(this).Close();
        }

        private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
        {
            var item = e.Item as MonitoringSampleMarkerV3;
            // Items that are not markers reach the guard as null, whereas the uninformative filter
            // returns early and leaves Accepted at its default of true.
            Guard.Against.IsNull(item, "CollectionViewSource_Filter");
            if (!item.IsInformative)
            {
                e.Accepted = false;
                return;
            }
            e.Accepted = true;
        }

        private void UninformativeCollectionView_Filter(object sender, FilterEventArgs e)
        {
            var marker = e.Item as MonitoringSampleMarkerV3;
            if (marker == null)
            {
                return;
            }

            var isUninformative = !marker.IsInformative;
            if (isUninformative)
            {
                e.Accepted = true;
                return;
            }

            e.Accepted = false;
        }

        #endregion
    }
}
