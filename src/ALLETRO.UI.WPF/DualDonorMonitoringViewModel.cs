/*
 * Builds the marker tables for dual-donor monitoring. The constructor takes the informativity
 * entries from the first selected timepoint. SetInterface then fills a header row, up to three
 * informative-marker lists (recipient, donor 1, donor 2) and an uninformative list. Every row set
 * comes from MonitoringMarkerRowGenerator.DualDonor, fed the same timepoints, kit and
 * informativity entries. Each public setter raises a change notification, so bound views refresh
 * when a list is replaced.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ALLETRO.UI.WPF.Reporting.Reports;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ALLETRO.UI.WPF
{
    public class DualDonorMonitoringViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing store for the informativity entries that decide which marker lists are built; it
        /// is set once in the constructor.
        /// </summary>
        private ObservableCollection<Informativity> informativityTable;

        /// <summary>
        /// Private, so views cannot bind to it; only SetInterface reads it.
        /// </summary>
        private ObservableCollection<Informativity> InformativityTable
        {
            get { return informativityTable; }
            set { informativityTable = value; }
        }

        /// <summary>
        /// Held as a string exactly as the caller passes it; nothing in this class reads or
        /// interprets it.
        /// </summary>
        private string isRecipientSelected;

        public string IsRecipientSelected
        {
            get { return isRecipientSelected; }
            set
            {
                isRecipientSelected = value;
                RaisePropertyChanged("IsRecipientSelected");
            }
        }
        private ObservableCollection<MonitoringDetailsMarkerRow> listOfInformativeMarkersRecipient;

        public ObservableCollection<MonitoringDetailsMarkerRow> ListOfInformativeMarkersRecipient
        {
            get { return listOfInformativeMarkersRecipient; }
            set
            {
                listOfInformativeMarkersRecipient = value;
                RaisePropertyChanged("ListOfInformativeMarkersRecipient");
            }
        }

        private ObservableCollection<MonitoringDetailsMarkerRow> listOfInformativeMarkersDonor1;

        public ObservableCollection<MonitoringDetailsMarkerRow> ListOfInformativeMarkersDonor1
        {
            get { return listOfInformativeMarkersDonor1; }
            set
            {
                listOfInformativeMarkersDonor1 = value;
                RaisePropertyChanged("ListOfInformativeMarkersDonor1");
            }
        }

        private ObservableCollection<MonitoringDetailsMarkerRow> listOfInformativeMarkersDonor2;

        public ObservableCollection<MonitoringDetailsMarkerRow> ListOfInformativeMarkersDonor2
        {
            get { return listOfInformativeMarkersDonor2; }
            set
            {
                listOfInformativeMarkersDonor2 = value;
                RaisePropertyChanged("ListOfInformativeMarkersDonor2");
            }
        }

        private ObservableCollection<MonitoringDetailsMarkerRow> listOfUninformativeMarkers;

        public ObservableCollection<MonitoringDetailsMarkerRow> ListOfUninformativeMarkers
        {
            get { return listOfUninformativeMarkers; }
            set
            {
                listOfUninformativeMarkers = value;
                RaisePropertyChanged("ListOfUninformativeMarkers");
            }
        }


        private MonitoringDetailsHeaderRow listHeaders;

        public MonitoringDetailsHeaderRow ListHeaders
        {
            get { return listHeaders; }
            set
            {
                listHeaders = value;
                RaisePropertyChanged("ListHeaders");
            }
        }

        /// <summary>
        /// selectedTimepoints must contain at least one item, because First() throws
        /// InvalidOperationException on an empty list. Only the first timepoint supplies the
        /// informativity table.
        /// </summary>
        public DualDonorMonitoringViewModel(string isRecipientSelected, KitObject kit, List<Timepoint> selectedTimepoints)
        {
            IsRecipientSelected = isRecipientSelected;
            // Must run before SetInterface, because every check and generator call there reads
            // InformativityTable; a null table would make Any throw ArgumentNullException.
            InformativityTable = selectedTimepoints.First().InformativityTable;
            SetInterface(kit, selectedTimepoints);
        }
      

        private void SetInterface(KitObject DonorKit, List<Timepoint> TimePointsSelected)
        {
            #region Set Monitoring Data
            // The header is built from all selected timepoints, even when some lists below stay
            // unset.
            ListHeaders = MonitoringMarkerRowGenerator.DualDonor.GenerateHeader(TimePointsSelected);
            // A list is generated only when at least one entry is informative for that group.
            // Otherwise its property is never assigned and stays null, not empty. For example, a
            // table whose entries are all Donor1 fills only ListOfInformativeMarkersDonor1.
            bool _containsRecipientInformativity = InformativityTable.Any(x => x.InformativeFor == InformativeFor.Recipient);
            if (_containsRecipientInformativity)
            {
                // ToList hands each generator call its own new List rather than the observable
                // collection itself.
                ListOfInformativeMarkersRecipient = MonitoringMarkerRowGenerator.DualDonor.GenerateItemsSourceFor(TimePointsSelected, DonorKit, InformativeFor.Recipient, InformativityTable.ToList());
            }
            bool _containsDonor1Informativity = InformativityTable.Any(x => x.InformativeFor == InformativeFor.Donor1);
            if (_containsDonor1Informativity)
            {
                ListOfInformativeMarkersDonor1 = MonitoringMarkerRowGenerator.DualDonor.GenerateItemsSourceFor(TimePointsSelected, DonorKit, InformativeFor.Donor1, InformativityTable.ToList());
            }
            bool _containsDonor2Informativity = InformativityTable.Any(x => x.InformativeFor == InformativeFor.Donor2);
            if (_containsDonor2Informativity)
            {
                ListOfInformativeMarkersDonor2 = MonitoringMarkerRowGenerator.DualDonor.GenerateItemsSourceFor(TimePointsSelected, DonorKit, InformativeFor.Donor2, InformativityTable.ToList());
            }
            // Always generated, unlike the three conditional lists, so this property is set even
            // when no entry is informative.
            ListOfUninformativeMarkers = MonitoringMarkerRowGenerator.DualDonor.GenerateUnindormativeItemsSource(TimePointsSelected, DonorKit, InformativityTable.ToList());
            #endregion
        }
    }
}
