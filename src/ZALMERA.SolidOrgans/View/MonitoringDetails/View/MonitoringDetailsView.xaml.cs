using ZALMERA.Common;
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;

namespace ZALMERA.SolidOrgans.View.MonitoringDetails.View
{
    /// <summary>
    /// Interaction logic for MonitoringDetailsView.xaml
    /// </summary>
    public partial class MonitoringDetailsView : UserControl
    {
        public MonitoringDetailsView(MonitoringDetailsViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            // The handler is detached while the view is out of the visual tree and attached again
            // when it is loaded, so broker messages only change the content of a live view.
            MessageBroker.Instance.MessageReceived += Instance_MessageReceived;
            Loaded += (s, e) =>
            {
                MessageBroker.Instance.MessageReceived -= Instance_MessageReceived;
                MessageBroker.Instance.MessageReceived += Instance_MessageReceived;
            };
            Unloaded += (s, e) => MessageBroker.Instance.MessageReceived -= Instance_MessageReceived;
        }

        private void Instance_MessageReceived(object sender, MessageBrokerEventArgs e)
        {
            // Message names are matched as exact strings; any other message is ignored and leaves
            // the current content as it is.
            switch (e.MessageName)
            {
                case "TIMEPOINT_SELECTION_CHANGED":
                    showDetails();
                    break;
                case "DESELECTED_ALL_TIMEPOINTS":
                    showNoSelectionMessage();
                    break;
            }
        }

        private void showNoSelectionMessage()
        {
            MonitoringDetailsContent.Content = new NoTimepointSelectedView();
        }

        /// <summary>
        /// Loaded shows the table first, so the notice appears only after a deselect-all message
        /// arrives.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            showDetails();
        }

        /// <summary>
        /// Each call builds a fresh table, so any state held in the previous table instance is
        /// discarded on every selection change.
        /// </summary>
        private void showDetails()
        {
            MonitoringDetailsContent.Content = new MonitoringDetailsTable();
        }
    }
}
