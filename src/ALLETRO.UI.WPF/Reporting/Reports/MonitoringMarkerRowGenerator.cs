/*
 * Builds the rows that a monitoring-details grid binds to: one header row and collections of
 * marker rows, in a variant for two donors (DualDonor) and a variant for one donor (SingleDonor).
 * Each collection starts with one row per marker picked from the informativity table. It then adds
 * fixed summary rows: Sample Mixup, or Average, SD and CV %. Every row, header included, has the
 * same layout: one TimepointRow or TimepointHeader per selected timepoint in list order, and
 * inside it one cell per monitoring sample in that timepoint's order. A header lines up with an
 * items source only when both are built from the same, unchanged selectedTimepoints list. All
 * methods are static and keep no state between calls.
 */
using ZALMERA.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ALLETRO.UI.WPF.Reporting.Reports
{
    /// <summary>
    /// Has no members of its own; it only groups the two nested builder classes by donor count.
    /// </summary>
    public class MonitoringMarkerRowGenerator
    {
        /// <summary>
        /// Builders for a recipient with two donors: marker rows copy RecipientStat, Donor1Stat and
        /// Donor2Stat, and the header labels all three columns.
        /// </summary>
        public class DualDonor
        {
            /// <summary>
            /// Returns one row for each marker whose IsInformative is false, showing that marker's
            /// VAF for every sample, followed by a single Sample Mixup row. If the table has no
            /// uninformative markers, the result holds only the Sample Mixup row. With no selected
            /// timepoints, every row has an empty Cells list.
            /// </summary>
            public static ObservableCollection<MonitoringDetailsMarkerRow> GenerateUnindormativeItemsSource(
                List<Timepoint> selectedTimepoints,
                KitObject kit,
                List<Informativity> InformativityTable)
            {
                var resultCollection = new ObservableCollection<MonitoringDetailsMarkerRow>();
                
                // Marker rows keep the order the entries have in InformativityTable.
                foreach (var informativity in InformativityTable.Where(a => !a.IsInformative))
                {
                    var row = new MonitoringDetailsMarkerRow
                    {
                        MarkerID = informativity.MarkerID,
                        Chromosome = kit.GetChromID(informativity.MarkerID),
                        RecipientStat = informativity.RecipientStat,
                        Donor1Stat = informativity.Donor1Stat,
                        Donor2Stat = informativity.Donor2Stat,
                        IsInformative = informativity.IsInformative,
                        InformativeFor = informativity.InformativeFor
                    };
                    
                    // One TimepointRow per selected timepoint, in list order, which is the same
                    // order GenerateHeader uses for its TimepointHeaders.
                    foreach (var timepoint in selectedTimepoints)
                    {
                        var timepointRow = new TimepointRow() 
                        { 
                            TimepointName = timepoint.Name
                        };
                        foreach (var monitoringSample in timepoint.MonitoringSamples)
                        {
                            // Precondition: every sample in a selected timepoint must hold a
                            // marker whose SNPID equals this MarkerID. Otherwise Find returns null
                            // and reading VAF throws a NullReferenceException. Both Find calls use
                            // the same predicate, so Content and MonitoringMarker describe the
                            // same marker, the first match in the list.
                            timepointRow.CellTypes.Add(new TimepointCell()
                            {
                                Content = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID).VAF.ToString(),
                                MonitoringMarker = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID),
                            });
                        }
                        // A timepoint with no MonitoringSamples still adds a TimepointRow, with no
                        // cells, so the timepoint positions stay aligned with the header.
                        row.Cells.Add(timepointRow);
                    }

                    resultCollection.Add(row);
                }

                // Summary row: the marker-description columns are empty strings, and IsInformative
                // and InformativeFor keep their default values.
                var sampleMixupRow = new MonitoringDetailsMarkerRow
                {
                    MarkerID = "Sample Mixup",
                    Chromosome = string.Empty,
                    RecipientStat = string.Empty,
                    Donor1Stat = string.Empty,
                    Donor2Stat = string.Empty,
                };

                // This row follows the marker-row layout: one TimepointRow per timepoint, each
                // holding one cell per sample, in the same order as the header.
                foreach (var timepoint in selectedTimepoints)
                {
                    var timepointRow = new TimepointRow()
                    {
                        TimepointName = timepoint.Name,
                    };
                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        // A cell reads Yes only when GetHasSampleMixup returns true for that
                        // sample, otherwise No. MonitoringMarker stays null because the cell
                        // belongs to no single marker.
                        string result = "No";

                        var hasSampleMixups = monitoringSample.GetHasSampleMixup();
                        if (hasSampleMixups)
                            result = "Yes";

                        timepointRow.CellTypes.Add(new TimepointCell()
                        {
                            Content = result,
                            MonitoringMarker = null
                        });
                    }
                    sampleMixupRow.Cells.Add(timepointRow);
                }

                // Added after every marker row, so Sample Mixup is always the last row.
                resultCollection.Add(sampleMixupRow);

                // A new collection is built on each call; no rows are shared between calls.
                return resultCollection;
            }

            /// <summary>
            /// Returns rows for markers whose InformativeFor equals the given value, each showing
            /// per-sample Chimerism, followed by the Average, SD and CV % rows. Unlike the
            /// single-donor version, the filter ignores IsInformative. Example: three matching
            /// markers and two selected timepoints of two samples each give six rows (three markers
            /// plus three summaries), each with two TimepointRows of two cells.
            /// </summary>
            public static ObservableCollection<MonitoringDetailsMarkerRow> GenerateItemsSourceFor(
            List<Timepoint> selectedTimepoints,
            KitObject kit,
            InformativeFor informativeFor,
            List<Informativity> InformativityTable)
            {
                var resultCollection = new ObservableCollection<MonitoringDetailsMarkerRow>();

                // Entries whose InformativeFor differs from the argument are skipped, so an empty
                // match leaves only the three summary rows.
                foreach (var informativity in InformativityTable.Where(a => a.InformativeFor == informativeFor))
                {
                    var row = new MonitoringDetailsMarkerRow
                    {
                        MarkerID = informativity.MarkerID,
                        Chromosome = kit.GetChromID(informativity.MarkerID),
                        RecipientStat = informativity.RecipientStat,
                        Donor1Stat = informativity.Donor1Stat,
                        Donor2Stat = informativity.Donor2Stat,
                        IsInformative = informativity.IsInformative,
                        InformativeFor = informativity.InformativeFor
                    };

                    foreach (var timepoint in selectedTimepoints)
                    {
                        var timepointRow = new TimepointRow()
                        {
                            TimepointName = timepoint.Name,
                        };
                        foreach (var monitoringSample in timepoint.MonitoringSamples)
                        {
                            timepointRow.CellTypes.Add(new TimepointCell()
                            {
                                Content = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID).Chimerism.ToString(),
                                MonitoringMarker = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID),
                            });
                        }
                        row.Cells.Add(timepointRow);
                    }

                    resultCollection.Add(row);
                }

                // The three summary rows are built the same way and differ only in the per-sample
                // statistic that fills their cells. Each value is asked of the sample itself for
                // informativeFor, so the InformativityTable passed in is not used for them.
                var averageRow = new MonitoringDetailsMarkerRow
                {
                    MarkerID = "Average",
                    Chromosome = string.Empty,
                    RecipientStat = string.Empty,
                    Donor1Stat = string.Empty,
                    Donor2Stat = string.Empty,
                };
                foreach (var timepoint in selectedTimepoints)
                {
                    var timepointRow = new TimepointRow()
                    {
                        TimepointName = timepoint.Name,
                    };
                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        timepointRow.CellTypes.Add(new TimepointCell()
                        {
                            Content = monitoringSample.GetAverageChimerismFor(informativeFor).ToString(),
                            MonitoringMarker = null
                        });
                    }
                    averageRow.Cells.Add(timepointRow);
                }
                // Average, SD and CV % are appended in this fixed order after all marker rows.
                resultCollection.Add(averageRow);

                var sdRow = new MonitoringDetailsMarkerRow
                {
                    MarkerID = "SD",
                    Chromosome = string.Empty,
                    RecipientStat = string.Empty,
                    Donor1Stat = string.Empty,
                    Donor2Stat = string.Empty,
                };
                foreach (var timepoint in selectedTimepoints)
                {
                    var timepointRow = new TimepointRow()
                    {
                        TimepointName = timepoint.Name,
                    };
                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        timepointRow.CellTypes.Add(new TimepointCell()
                        {
                            Content = monitoringSample.GetStandardDeviationChimerismFor(informativeFor).ToString(),
                            MonitoringMarker = null
                        });
                    }
                    sdRow.Cells.Add(timepointRow);
                }
                // SD comes second among the summary rows, between Average and CV %.
                resultCollection.Add(sdRow);

                var cvRow = new MonitoringDetailsMarkerRow
                {
                    MarkerID = "CV %",
                    Chromosome = string.Empty,
                    RecipientStat = string.Empty,
                    Donor1Stat = string.Empty,
                    Donor2Stat = string.Empty,
                };
                foreach (var timepoint in selectedTimepoints)
                {
                    var timepointRow = new TimepointRow()
                    {
                        TimepointName = timepoint.Name,
                    };
                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        timepointRow.CellTypes.Add(new TimepointCell()
                        {
                            Content = monitoringSample.GetCoeficcientVariantChimerismFor(informativeFor).ToString(),
                            MonitoringMarker = null
                        });
                    }
                    cvRow.Cells.Add(timepointRow);
                }
                // CV % is the last row of the collection.
                resultCollection.Add(cvRow);

                return resultCollection;
            }

            /// <summary>
            /// Builds the header row: five fixed labels for the marker-description columns, then
            /// one TimepointHeader per selected timepoint with one cell per sample. Each sample
            /// cell shows the CellType ID and uses the sample Name as its tooltip. Two samples of
            /// the same cell type therefore show the same text and differ only in the tooltip.
            /// </summary>
            public static MonitoringDetailsHeaderRow GenerateHeader(List<Timepoint> selectedTimepoints)
            {
                var markerDetailsHeader = new MonitoringDetailsHeaderRow();

                // Replaces the instance created just above; only this object is filled and
                // returned.
                markerDetailsHeader = new MonitoringDetailsHeaderRow()
                {
                    MarkerID = "Marker ID",
                    Chromosome = "Chromosome",
                    RecipientStat = "Recipient",
                    Donor1Stat = "Donor1",
                    Donor2Stat = "Donor2"
                };
                // Timepoints and samples are walked in the same order as in the row builders,
                // which keeps each header cell above its data cells.
                foreach (var timepoint in selectedTimepoints)
                {
                    TimepointHeader monitoringResultsDetailsHeader = new TimepointHeader();
                    monitoringResultsDetailsHeader.TimepointName = timepoint.Name;

                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        // Precondition: every sample's CellType must be non-null, or reading its
                        // ID throws.
                        monitoringResultsDetailsHeader.CellTypes.Add(new TimepointHeaderCell()
                        {
                            Content = monitoringSample.CellType.ID,
                            Tooltip = monitoringSample.Name
                        });
                    }

                    // A timepoint without samples still adds a header entry with an empty
                    // CellTypes list, matching the empty TimepointRow the row builders produce for
                    // it.
                    markerDetailsHeader.Cells.Add(monitoringResultsDetailsHeader);
                }

                return markerDetailsHeader;
            }
        }

        /// <summary>
        /// Builders for a recipient with a single donor. The header has no Donor2 label, and most
        /// rows leave Donor2Stat unset.
        /// </summary>
        public class SingleDonor
        {
            /// <summary>
            /// Same output as the dual-donor version: uninformative markers with VAF, then the
            /// Sample Mixup row, laid out one TimepointRow per timepoint.
            /// </summary>
            public static ObservableCollection<MonitoringDetailsMarkerRow> GenerateUnindormativeItemsSource(
                List<Timepoint> selectedTimepoints,
                KitObject kit,
                List<Informativity> InformativityTable)
            {
                var resultCollection = new ObservableCollection<MonitoringDetailsMarkerRow>();

                foreach (var informativity in InformativityTable.Where(a => !a.IsInformative))
                {
                    var row = new MonitoringDetailsMarkerRow
                    {
                        MarkerID = informativity.MarkerID,
                        Chromosome = kit.GetChromID(informativity.MarkerID),
                        RecipientStat = informativity.RecipientStat,
                        Donor1Stat = informativity.Donor1Stat,
                        Donor2Stat = informativity.Donor2Stat,
                        IsInformative = informativity.IsInformative,
                        InformativeFor = informativity.InformativeFor
                    };

                    foreach (var timepoint in selectedTimepoints)
                    {
                        var timepointRow = new TimepointRow()
                        {
                            TimepointName = timepoint.Name
                        };
                        foreach (var monitoringSample in timepoint.MonitoringSamples)
                        {
                            // Each sample must contain a marker with this SNPID, or reading VAF on
                            // the null Find result throws.
                            timepointRow.CellTypes.Add(new TimepointCell()
                            {
                                Content = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID).VAF.ToString(),
                                MonitoringMarker = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID),
                            });
                        }
                        row.Cells.Add(timepointRow);
                    }

                    resultCollection.Add(row);
                }

                // Built the same way as in the dual-donor builder; the cell text depends only on
                // GetHasSampleMixup.
                var sampleMixupRow = new MonitoringDetailsMarkerRow
                {
                    MarkerID = "Sample Mixup",
                    Chromosome = string.Empty,
                    RecipientStat = string.Empty,
                    Donor1Stat = string.Empty,
                    Donor2Stat = string.Empty,
                };

                foreach (var timepoint in selectedTimepoints)
                {
                    var timepointRow = new TimepointRow()
                    {
                        TimepointName = timepoint.Name,
                    };
                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        string result = "No";

                        var hasSampleMixups = monitoringSample.GetHasSampleMixup();
                        if (hasSampleMixups)
                            result = "Yes";

                        timepointRow.CellTypes.Add(new TimepointCell()
                        {
                            Content = result,
                            MonitoringMarker = null
                        });
                    }
                    sampleMixupRow.Cells.Add(timepointRow);
                }

                // Appended after all marker rows, so the Sample Mixup row ends the collection.
                resultCollection.Add(sampleMixupRow);

                return resultCollection;
            }

            /// <summary>
            /// Returns a row for every marker with IsInformative true, whatever its InformativeFor,
            /// followed by the Average, SD and CV % rows. The informativeFor argument chooses what
            /// the marker cells show: Chimerism for Recipient, ChimerismDonor for Donor1. For any
            /// other value no marker cells are added, so each marker TimepointRow stays empty while
            /// the summary rows still get one cell per sample.
            /// </summary>
            public static ObservableCollection<MonitoringDetailsMarkerRow> GenerateItemsSourceFor(
            List<Timepoint> selectedTimepoints,
            KitObject kit,
            InformativeFor informativeFor,
            List<Informativity> InformativityTable)
            {
                var resultCollection = new ObservableCollection<MonitoringDetailsMarkerRow>();

                // Filters on IsInformative only, so markers informative for different sides appear
                // together in one list.
                foreach (var informativity in InformativityTable.Where(a => a.IsInformative))
                {
                    var row = new MonitoringDetailsMarkerRow
                    {
                        MarkerID = informativity.MarkerID,
                        Chromosome = kit.GetChromID(informativity.MarkerID),
                        RecipientStat = informativity.RecipientStat,
                        Donor1Stat = informativity.Donor1Stat,
                        IsInformative = informativity.IsInformative,
                        InformativeFor = informativity.InformativeFor
                    };

                    foreach (var timepoint in selectedTimepoints)
                    {
                        var timepointRow = new TimepointRow()
                        {
                            TimepointName = timepoint.Name,
                        };
                        foreach (var monitoringSample in timepoint.MonitoringSamples)
                        {
                            // The two checks cannot both hold, so at most one cell is added per
                            // sample. They depend only on informativeFor, so every marker and
                            // sample takes the same branch.
                            bool itsRecipient = informativeFor == InformativeFor.Recipient;

                            if (itsRecipient)
                            {
                                timepointRow.CellTypes.Add(new TimepointCell()
                                {
                                    Content = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID).Chimerism.ToString(),
                                    MonitoringMarker = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID),
                                });
                            }

                            bool itsDonor1 = informativeFor == InformativeFor.Donor1;

                            if (itsDonor1)
                            {
                                timepointRow.CellTypes.Add(new TimepointCell()
                                {
                                    Content = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID).ChimerismDonor.ToString(),
                                    MonitoringMarker = monitoringSample.Markers.Find(b => b.SNPID == informativity.MarkerID),
                                });
                            }
                        }
                        // The timepoint row is added even when no branch matched, which keeps one
                        // TimepointRow per timepoint.
                        row.Cells.Add(timepointRow);
                    }

                    resultCollection.Add(row);
                }

                // As in the dual-donor builder, the summary statistics are asked of each sample
                // for informativeFor, not computed from the marker rows above.
                var averageRow = new MonitoringDetailsMarkerRow
                {
                    MarkerID = "Average",
                    Chromosome = string.Empty,
                    RecipientStat = string.Empty,
                    Donor1Stat = string.Empty,
                };
                foreach (var timepoint in selectedTimepoints)
                {
                    var timepointRow = new TimepointRow()
                    {
                        TimepointName = timepoint.Name,
                    };
                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        timepointRow.CellTypes.Add(new TimepointCell()
                        {
                            Content = monitoringSample.GetAverageChimerismFor(informativeFor).ToString(),
                            MonitoringMarker = null
                        });
                    }
                    averageRow.Cells.Add(timepointRow);
                }
                // Average follows the marker rows, then SD, then CV %.
                resultCollection.Add(averageRow);

                var sdRow = new MonitoringDetailsMarkerRow
                {
                    MarkerID = "SD",
                    Chromosome = string.Empty,
                    RecipientStat = string.Empty,
                    Donor1Stat = string.Empty,
                };
                foreach (var timepoint in selectedTimepoints)
                {
                    var timepointRow = new TimepointRow()
                    {
                        TimepointName = timepoint.Name,
                    };
                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        timepointRow.CellTypes.Add(new TimepointCell()
                        {
                            Content = monitoringSample.GetStandardDeviationChimerismFor(informativeFor).ToString(),
                            MonitoringMarker = null
                        });
                    }
                    sdRow.Cells.Add(timepointRow);
                }
                // SD comes second among the summary rows.
                resultCollection.Add(sdRow);

                var cvRow = new MonitoringDetailsMarkerRow
                {
                    MarkerID = "CV %",
                    Chromosome = string.Empty,
                    RecipientStat = string.Empty,
                    Donor1Stat = string.Empty,
                    Donor2Stat = string.Empty,
                };
                foreach (var timepoint in selectedTimepoints)
                {
                    var timepointRow = new TimepointRow()
                    {
                        TimepointName = timepoint.Name,
                    };
                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        timepointRow.CellTypes.Add(new TimepointCell()
                        {
                            Content = monitoringSample.GetCoeficcientVariantChimerismFor(informativeFor).ToString(),
                            MonitoringMarker = null
                        });
                    }
                    cvRow.Cells.Add(timepointRow);
                }
                // CV % closes the collection.
                resultCollection.Add(cvRow);

                return resultCollection;
            }

            /// <summary>
            /// Same layout as the dual-donor header, but with four fixed labels; Donor2Stat is not
            /// set.
            /// </summary>
            public static MonitoringDetailsHeaderRow GenerateHeader(List<Timepoint> selectedTimepoints)
            {
                var markerDetailsHeader = new MonitoringDetailsHeaderRow();

                markerDetailsHeader = new MonitoringDetailsHeaderRow()
                {
                    MarkerID = "Marker ID",
                    Chromosome = "Chromosome",
                    RecipientStat = "Recipient",
                    Donor1Stat = "Donor1"
                };
                // Uses the same timepoint and sample order as the row builders, so header cells
                // stay aligned with the data cells.
                foreach (var timepoint in selectedTimepoints)
                {
                    TimepointHeader monitoringResultsDetailsHeader = new TimepointHeader();
                    monitoringResultsDetailsHeader.TimepointName = timepoint.Name;

                    foreach (var monitoringSample in timepoint.MonitoringSamples)
                    {
                        // Each sample's CellType must be non-null for its ID to be read; the
                        // sample Name becomes the tooltip.
                        monitoringResultsDetailsHeader.CellTypes.Add(new TimepointHeaderCell()
                        {
                            Content = monitoringSample.CellType.ID,
                            Tooltip = monitoringSample.Name
                        });
                    }

                    markerDetailsHeader.Cells.Add(monitoringResultsDetailsHeader);
                }

                return markerDetailsHeader;
            }
        }
    }
}
