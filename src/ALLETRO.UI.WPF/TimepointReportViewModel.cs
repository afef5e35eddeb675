/*
 * Builds the rows for a timepoint report: it splits the timepoint's informativity table into
 * informative and uninformative marker rows, and builds a header row with one column per
 * monitoring sample. Each marker row gets one cell per monitoring sample, taken in the same order
 * the header walks that collection, so cells line up under their sample columns. The constructor
 * fills every property once, in a fixed order. Both conversion methods read CurrentTimepoint and
 * _numberOfDecimalPoints, so those must be set before the methods are called.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.TimepointGridModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ALLETRO.UI.WPF
{
    public class TimepointReportViewModel:ViewModelBase
    {
        private Timepoint _currentTimepoint;
        private ObservableCollection<MarkerRow> _markerRowsInformative;
        private string _selectedIndividual;
        private string _projectID;
        private ObservableCollection<MarkerRow> _markerRowsUninformative;
        private TimepointDetailsHeaderRow _listHeaders;
        /// <summary>
        /// Set only in the constructor and sets how many decimals ToEvreraFloat is given for every
        /// cell; changing it later does not reformat rows that were already built.
        /// </summary>
        private int _numberOfDecimalPoints;

        public Timepoint CurrentTimepoint
        {
            get => _currentTimepoint;
            set
            {
                _currentTimepoint = value;
                RaisePropertyChanged("CurrentTimepoint");
            }
        }
        public ObservableCollection<MarkerRow> MarkerRowsInformative
        {
            get => _markerRowsInformative;
            set
            {
                _markerRowsInformative = value;
                RaisePropertyChanged("MarkerRowsInformative");
            }
        }

        public string SelectedIndividual
        {
            get => _selectedIndividual;
            set
            {
                _selectedIndividual = value;
                RaisePropertyChanged("SelectedIndividual");
            }
        }
        public string ProjectID
        {
            get => _projectID;
            set
            {
                _projectID = value;
                RaisePropertyChanged("ProjectID");
            }
        }

        public ObservableCollection<MarkerRow> MarkerRowsUninformative
        {
            get => _markerRowsUninformative;
            set
            {
                _markerRowsUninformative = value;
                RaisePropertyChanged("MarkerRowsUninformative");
            }
        }
        public TimepointDetailsHeaderRow ListHeaders
        {
            get => _listHeaders;
            set
            {
                _listHeaders = value;
                RaisePropertyChanged("ListHeaders");
            }
        }

        /// <summary>
        /// Order matters: _numberOfDecimalPoints and CurrentTimepoint are assigned before the three
        /// builders run, because all of them read these values. A null currentTimepoint makes the
        /// first builder throw.
        /// </summary>
        public TimepointReportViewModel(Timepoint currentTimepoint, string selectedIndividual, int numberOfDecimalPoints, string projectID)
        {
            ProjectID = projectID;
            _numberOfDecimalPoints = numberOfDecimalPoints;
            SelectedIndividual = selectedIndividual;
            CurrentTimepoint = currentTimepoint;
            MarkerRowsInformative = ConvertToInformativeMarkerRow(selectedIndividual);
            MarkerRowsUninformative = ConvertToUninformativeMarkerRow();
            ListHeaders = CreateHeaderRow();
        }

        /// <summary>
        /// Keeps only entries whose IsInformative is true, in table order. A MarkerID that appears
        /// twice in the table yields two rows.
        /// </summary>
        public ObservableCollection<MarkerRow> ConvertToInformativeMarkerRow(string selectedIndividual)
        {
            ObservableCollection<MarkerRow> result = new ObservableCollection<MarkerRow>();

            foreach (var informativity in CurrentTimepoint.InformativityTable)
            {
                if (informativity.IsInformative)
                {
                    MarkerRow row = new MarkerRow();
                    row.MarkerID = informativity.MarkerID;
                    row.Recipient = informativity.RecipientStat;
                    row.Donor = informativity.Donor1Stat;
                    row.Donor2 = informativity.Donor2Stat;
                    row.IsInformative = informativity.IsInformative;
                    row.InformativeFor = GetInformativeFor(informativity);
                    // With no monitoring samples, Cells is never assigned, so the row carries only
                    // its marker columns.
                    bool hasMsaples = CurrentTimepoint.MonitoringSamples.Count != 0;

                    if (hasMsaples) //To leave blank space for timepoints without chimerism
                    {
                        ObservableCollection<MarkerCell> cells = new ObservableCollection<MarkerCell>();
                        foreach (var sample in CurrentTimepoint.MonitoringSamples)
                        {
                            // The comparison is exact and case-sensitive. "Donor" always shows
                            // ChimerismDonor. "Donor1" shows ChimerismDonor only on a sample not
                            // flagged DualDonorSample; on a dual-donor sample it falls back to
                            // Chimerism. Any other value, for example "Recipient", shows
                            // Chimerism.
                            bool useDonorChimerism = selectedIndividual == "Donor" || (selectedIndividual == "Donor1" && !sample.DualDonorSample);
                            if (useDonorChimerism)
                            {
                                // Single throws unless the sample holds exactly one marker whose
                                // SNPID equals this MarkerID, so a sample missing the marker, or
                                // holding it twice, aborts the whole build.
                                cells.Add(new MarkerCell
                                {
                                    Content = sample.Markers.Single(marker => marker.SNPID == informativity.MarkerID).ChimerismDonor.ToEvreraFloat(_numberOfDecimalPoints),
                                    IsUsed = sample.Markers.Single(marker => marker.SNPID == informativity.MarkerID).IsUsed
                                });
                            }
                            else
                            {
                                cells.Add(new MarkerCell
                                {
                                    Content = sample.Markers.Single(marker => marker.SNPID == informativity.MarkerID).Chimerism.ToEvreraFloat(_numberOfDecimalPoints),
                                    IsUsed = sample.Markers.Single(marker => marker.SNPID == informativity.MarkerID).IsUsed
                                });
                            }
                        }
                        row.Cells = cells;
                    }
                    result.Add(row);
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the complement of the filter above, so each informativity entry lands in exactly
        /// one of the two lists. These rows show VAF rather than chimerism, whatever individual is
        /// selected.
        /// </summary>
        public ObservableCollection<MarkerRow> ConvertToUninformativeMarkerRow()
        {
            ObservableCollection<MarkerRow> result = new ObservableCollection<MarkerRow>();

            foreach (var informativity in CurrentTimepoint.InformativityTable.Where(item=>item.IsInformative==false))
            {
                MarkerRow row = new MarkerRow();
                row.MarkerID = informativity.MarkerID;
                // Chromosome is the fixed text "CHR" for every uninformative row, while
                // informative rows leave it unset.
                row.Chromosome = "CHR";
                row.Recipient = informativity.RecipientStat;
                row.Donor = informativity.Donor1Stat;
                row.Donor2 = informativity.Donor2Stat;
                // The two assignments below overwrite these, so every row here ends with
                // IsInformative false and InformativeFor Uninformative.
                row.IsInformative = true;
                row.InformativeFor = GetInformativeFor(informativity);
                row.IsInformative = false;
                row.InformativeFor = InformativeFor.Uninformative;
                bool hasMsaples = CurrentTimepoint.MonitoringSamples.Count != 0;

                if (hasMsaples) //To leave blank space for timepoints without chimerism
                {
                    ObservableCollection<MarkerCell> cells = new ObservableCollection<MarkerCell>();
                    foreach (var sample in CurrentTimepoint.MonitoringSamples)
                    {
                        // As in the informative rows, Single throws if the sample lacks this
                        // marker or has it more than once, which stops the constructor.
                        cells.Add(new MarkerCell
                        {
                            Content = sample.Markers.Single(marker => marker.SNPID == informativity.MarkerID).VAF.ToEvreraFloat(_numberOfDecimalPoints),
                            IsUsed = sample.Markers.Single(marker => marker.SNPID == informativity.MarkerID).IsUsed
                        });
                    }
                    row.Cells = cells;
                }

                result.Add(row);
            }

            return result;
        }

        /// <summary>
        /// Returns the stored value unchanged. Informative rows use it directly, while
        /// uninformative rows overwrite the result.
        /// </summary>
        private InformativeFor GetInformativeFor(Informativity informativity)
        {
            return informativity.InformativeFor;
        }

 
        /// <summary>
        /// The header's column labels are fixed text. The per-sample header cells follow, built in
        /// the same order as each row's cells.
        /// </summary>
        private TimepointDetailsHeaderRow CreateHeaderRow()
        {
            TimepointDetailsHeaderRow result = new TimepointDetailsHeaderRow();
            result.MarkerID = "Marker ID";
            result.Chromosome = "Chromosome";
            result.RecipientStat = "Recipient";
            result.Donor1Stat = "Donor 1";
            result.Donor2Stat = "Donor 2";
            result.InformativeFor = "Informative for";
            foreach (var item in CurrentTimepoint.MonitoringSamples)
            {
                // The visible header shows the sample's cell type ID, while the full sample name
                // appears only as the tooltip.
                result.Cells.Add(new TimepointHeaderCell {Content=item.CellType.ID,Tooltip=item.Name });
            }
            return result;
        }


    }
}
