/*
 * Builds and shows a marker table for single-donor monitoring. The view creates its view model
 * from the chosen timepoints, the selected-individual string and the kit, then binds that model as
 * its DataContext. The view model does all its work in its constructor. It takes the informativity
 * table from the first timepoint and asks the SingleDonor row generator for a header row,
 * recipient and donor informative rows, and uninformative rows. Each result goes through a setter
 * that raises PropertyChanged so that bindings pick it up.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZALMERA.Common;
using ZALMERA.Model;

namespace ALLETRO.UI.WPF
{
    /// <summary>
    /// Interaction logic for SingleDonorMonitoringView.xaml
    /// </summary>
    public partial class SingleDonorMonitoringView : UserControl
    {
        private SingleDonorMonitoringViewModel vm { get; set; }

        public SingleDonorMonitoringView(
            List<Timepoint> selectedTimepoints,
            string IsRecipientSelected,
            KitObject kit)
        {
            InitializeComponent();
            // The view model takes its arguments in a different order from this constructor: the
            // individual string and the kit come first and the timepoints come last.
            vm = new SingleDonorMonitoringViewModel(IsRecipientSelected, kit, selectedTimepoints);
            // DataContext is set only after the constructor has filled every list, so the first
            // binding pass already sees the rows.
            DataContext = vm;
        }
    }

    public class SingleDonorMonitoringViewModel : ViewModelBase
    {
        #region properties

        private string _isRecipientSelected;

        /// <summary>
        /// Kept as a string and passed through unchanged from the view's constructor argument.
        /// </summary>
        public string IsRecipientSelected
        {
            get => _isRecipientSelected;
            set
            {
                _isRecipientSelected = value;
                RaisePropertyChanged("IsRecipientSelected");
            }
        }

        private ObservableCollection<Informativity> InformativityTable { get; set; }

        public SingleDonorMonitoringViewModel(
            string selectedIndividual, 
            KitObject kit,
            List<Timepoint> selectedTimepoints)
        {
            IsRecipientSelected = selectedIndividual;
            // First() throws InvalidOperationException if no timepoint is selected. Only the first
            // timepoint's table is used to classify markers for all timepoints.
            InformativityTable = selectedTimepoints.First().InformativityTable;
            // This call must come after the table is assigned, because ProcessPCROjbect reads
            // InformativityTable.
            ProcessPCROjbect(kit, selectedTimepoints);
        }

        private void ProcessPCROjbect(KitObject kit, List<Timepoint> selectedTimepoints)
        {
            ListHeaders = ALLETRO.UI.WPF.Reporting.Reports.MonitoringMarkerRowGenerator.SingleDonor.GenerateHeader(selectedTimepoints);
            // If no row is informative, the recipient and donor lists stay null. Only the header
            // and the uninformative list are then set.
            if (InformativityTable.Where(x => x.IsInformative).Count() > 0)
            {
                ListOfInformativeMarkersRecipient = ALLETRO.UI.WPF.Reporting.Reports.MonitoringMarkerRowGenerator.SingleDonor.GenerateItemsSourceFor(selectedTimepoints, kit, InformativeFor.Recipient, InformativityTable.ToList());
                ListOfInformativeMarkersDonor = ALLETRO.UI.WPF.Reporting.Reports.MonitoringMarkerRowGenerator.SingleDonor.GenerateItemsSourceFor(selectedTimepoints, kit, InformativeFor.Donor1, InformativityTable.ToList());
            }
            // This runs whatever the informativity result. With zero informative markers, it is
            // the only marker list the view gets.
            ListOfUninformativeMarkers = ALLETRO.UI.WPF.Reporting.Reports.MonitoringMarkerRowGenerator.SingleDonor.GenerateUnindormativeItemsSource(selectedTimepoints, kit, InformativityTable.ToList());
        }

        private ObservableCollection<MonitoringDetailsMarkerRow> _listOfInformativeMarkersRecipient;
        public ObservableCollection<MonitoringDetailsMarkerRow> ListOfInformativeMarkersRecipient
        {
            get => _listOfInformativeMarkersRecipient;
            set
            {
                _listOfInformativeMarkersRecipient = value;
                RaisePropertyChanged("ListOfInformativeMarkersRecipient");
            }
        }


        private ObservableCollection<MonitoringDetailsMarkerRow> _listOfInformativeMarkersDonor;

        public ObservableCollection<MonitoringDetailsMarkerRow> ListOfInformativeMarkersDonor
        {
            get => _listOfInformativeMarkersDonor;
            set
            {
                _listOfInformativeMarkersDonor = value;
                RaisePropertyChanged("ListOfInformativeMarkersDonor");
            }
        }


        private ObservableCollection<MonitoringDetailsMarkerRow> _listOfUninformativeMarkers;

        public ObservableCollection<MonitoringDetailsMarkerRow> ListOfUninformativeMarkers
        {
            get => _listOfUninformativeMarkers;
            set
            {
                _listOfUninformativeMarkers = value;
                RaisePropertyChanged("ListOfUninformativeMarkers");
            }
        }

        private MonitoringDetailsHeaderRow _listHeaders;

        public MonitoringDetailsHeaderRow ListHeaders
        {
            get => _listHeaders;
            set
            {
                _listHeaders = value;
                RaisePropertyChanged("ListHeaders");
            }
        }
        #endregion
    }
}
