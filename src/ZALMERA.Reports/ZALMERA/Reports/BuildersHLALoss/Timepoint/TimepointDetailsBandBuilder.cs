/*
 * Builds the DevExpress report bands for one HLA-loss timepoint. One is a table of informative
 * markers showing a chimerism value for each monitoring sample. The other is a one-line band
 * naming the VAF correction dataset. GetTimepointDetailsTableBand wraps two bands in one
 * DetailReportBand: a group header (two labels plus a column-header table) and a detail band with
 * one row per informative marker. Both tables split a given width evenly across their cells. The
 * header divides it by the header-string count plus the sample count; the data rows divide it by
 * three plus NumberOfSamples.
 */
using System;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native.LayoutAdjustment;
using DevExpress.XtraReports.UI;
using ZALMERA.Model;
using ZALMERA.Model.ModelHLALoss;
using System.Collections.Generic;
using System.Linq;
using ZALMERA.Model.Enums;

namespace ZALMERA.Reports.BuildersHLALoss.Timepoint;

public class TimepointDetailsBandBuilder
    {
        //gets detail band for timepoints
        public static DetailReportBand GetTimepointDetailsTableBand(TimepointHLALoss timepoint, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual,float tableSize)
        {
            // The two bold labels sit side by side at y=30, each 300 wide, with the second
            // starting at x=300; they end at y=50, above the header table placed at y=70.
            var markersText = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi12Bold, new System.Drawing.SizeF(300, 20), new PointFloat(0, 30), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            // The label text is a percent sign followed by the enum name of the selected
            // individual.
            var donorText = ReportCellFactory.CreateLabel("%" + selectedIndividual.ToString(), ReportTheme.SegoeUi12Bold, new System.Drawing.SizeF(300, 20), new PointFloat(300, 30), 0f, BorderSides.None, TextAlignment.MiddleLeft);

            GroupHeaderBand monitoringDetailsHeaderBand = new GroupHeaderBand() 
            {
                Name = "GroupHeaderMonitoringDetails"
            };

            var headerTable=GetHeaderTable(timepoint, selectedIndividual, tableSize);

            monitoringDetailsHeaderBand.Controls.Add(markersText);
            monitoringDetailsHeaderBand.Controls.Add(donorText);
            monitoringDetailsHeaderBand.Controls.Add(headerTable);
            // Repeating the group header reprints the labels and column headers on each page when
            // the marker rows run across several pages.
            monitoringDetailsHeaderBand.RepeatEveryPage = true;

            DetailBand monitoringDetailsDetailsBand = new DetailBand() 
            {
                Name = "DetailMonitoringDetailsTable",
            };

            var detailsTable= GetTimepointDetailsTable(timepoint, settings, selectedIndividual, tableSize);
            monitoringDetailsDetailsBand.Controls.Add(detailsTable);

            var timepointMonitoringDetailsDetailBand = new DetailReportBand() { Name = "DetailReportMonitoringDetails" };
            // Both bands go into one DetailReportBand, so the column headers print as the group
            // header of the marker rows.
            timepointMonitoringDetailsDetailBand.Bands.AddRange(new Band[] { monitoringDetailsDetailsBand, monitoringDetailsHeaderBand });
            return timepointMonitoringDetailsDetailBand;
        }

        /// <summary>
        /// Returns a single-row table: one cell per fixed header string, then one title cell per
        /// monitoring sample, labelled with that sample's cell type ID.
        /// </summary>
        private static XRTable GetHeaderTable(TimepointHLALoss timepoint, SelectedIndividual selectedIndividual,float fullWidth)
        {
            var tableDataPart1= ReportStrings.GetTimepointDetailsTableHeadersSingle();
            var table1 = new XRTable();
            table1.BeginInit();
            table1.LocationF = new PointFloat(0, 70.0f);
            table1.Borders=BorderSide.Bottom;

            XRTableRow row1 = new XRTableRow();
            int numberOfColumns= timepoint.MonitoringSamples.Count()+tableDataPart1.Count();
            // Every header cell gets the same width, e.g. fullWidth 600 with 3 header strings and
            // 3 samples gives 6 columns of 100 each.
            float blankWidth = fullWidth/numberOfColumns;

            foreach (var s in tableDataPart1)
            {
                var tableCell = ReportCellFactory.CreateTextCell(s, blankWidth , "AvenirNext LT Pro Regular", 10F, System.Drawing.FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Top, 0);
                row1.Cells.Add(tableCell);
            }


            foreach (var sample in timepoint.MonitoringSamples)
            {
                var tableCell = ReportCellFactory.CreateTitleCell(sample.CellType.ID, blankWidth);
                row1.Cells.Add(tableCell);

            }

            table1.Rows.Add(row1);
            // AdjustSize runs before EndInit so the table is fitted to its cells.
            table1.AdjustSize();
            table1.EndInit();
            return table1;
        }
  
        /// <summary>
        /// Returns one row per informative marker: marker ID, two stat cells, then one cell per
        /// monitoring sample in MonitoringSamples order.
        /// </summary>
        private static XRTable GetTimepointDetailsTable(TimepointHLALoss timepoint, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual,float tableWidthBeforeMarkers)

        {
            var table = new XRTable();
            table.BeginInit();
            table.LocationF = new PointFloat(0, 0);
            table.Borders = BorderSide.Bottom;
                
            // Markers of any other MarkerType get no row.
            var informatives = timepoint.InformativityTable.Where(x => x.MarkerType == MarkerType.Informative);

            foreach (var inform in informatives)
            {
                XRTableRow dataRow = new XRTableRow();
                var numberOfCells = 3;
                // The width is recomputed for each row but is the same every time, e.g. 700 across
                // 3 fixed cells and 4 samples gives 100 per cell.
                var blankWidth = tableWidthBeforeMarkers / (numberOfCells + timepoint.NumberOfSamples);

                var informText = ReportCellFactory.CreateTextCell(inform.MarkerID, blankWidth, "AvenirNext LT Pro Regular", 10F, System.Drawing.FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Top, 0);
                // The second cell shows RecipientStat and the third shows DonorStat, so those
                // columns read recipient then donor whatever the variable names say.
                var donorStat = ReportCellFactory.CreateTextCell(inform.RecipientStat, blankWidth, "AvenirNext LT Pro Regular", 10F, System.Drawing.FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Top, 0);
                var recipientStat = ReportCellFactory.CreateTextCell(inform.DonorStat, blankWidth, "AvenirNext LT Pro Regular", 10F, System.Drawing.FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Top, 0);

                dataRow.Cells.Add(informText);
                dataRow.Cells.Add(donorStat);
                dataRow.Cells.Add(recipientStat);
                
                foreach (var sample in timepoint.MonitoringSamples)
                {
                    XRTableCell tableCell;

                    // The sample's marker is matched to the row by SNPID equal to MarkerID; if
                    // Find yields null, reading IsUsed throws, and a marker with IsUsed false
                    // prints "Not used" instead of a value.
                    if (sample.Markers.Find(x => ((SampleMarkerHLALoss)x).SNPID == inform.MarkerID).IsUsed == false)
                    {
                        tableCell = ReportCellFactory.CreateTitleCell("Not used",blankWidth);
                    }
                    else
                    {
                        tableCell = ReportCellFactory.CreateTitleCell(GetSampleMarkerChimerism(settings, inform, sample,timepoint, selectedIndividual), blankWidth);
                    }

                    dataRow.Cells.Add(tableCell);
                }

                table.Rows.Add(dataRow);
            }

            table.AdjustSize();
            table.EndInit();
            return table;
        }


        /// <summary>
        /// Finds the sample's marker with the same SNPID as the informative marker and formats the
        /// selected chimerism field with the configured number of decimal points.
        /// </summary>
        private static string GetSampleMarkerChimerism(ApplicationSettingsHLALoss settings, InformativityHLALoss informativity, MonitoringSampleHLALoss sample,TimepointHLALoss timepoint,SelectedIndividual selectedIndividual)
        {
            // All and Recipient read ChimerismDonor, while Donor reads Chimerism. Any other value
            // falls through and prints NaN instead of throwing.
            if(selectedIndividual==SelectedIndividual.All)
            {
                var result1a = sample.Markers.Find(x => x.SNPID == informativity.MarkerID).ChimerismDonor;
                return result1a.ToString().ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
            }

            else if(selectedIndividual==SelectedIndividual.Recipient)
            {
                var result3 = sample.Markers.Find(x => x.SNPID == informativity.MarkerID).ChimerismDonor;
                return result3.ToString().ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
            }

            else if (selectedIndividual == SelectedIndividual.Donor)
            {
                var result4 = sample.Markers.Find(x => x.SNPID == informativity.MarkerID).Chimerism;
                return result4.ToString().ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
            }
            else
            {
                var result5 = Single.NaN;
                return result5.ToString();
            }   

        }

        /// <summary>
        /// Builds a standalone DetailReportBand holding one detail band with a single label.
        /// </summary>
        public static DetailReportBand GetTimepointVAFCorrectionInfoBand(TimepointHLALoss timepoint)
        {
            DetailReportBand correctionInfoReportBand = new DetailReportBand() { Name = "VAFCorrectionDatasetInfo"};
            DetailBand correctionDetailBand = new DetailBand { Name = "VAFCorrectionDatasetBand" };

            // The label is 650 wide at y=10 and prints CorrectionArray.FileName after a fixed
            // prefix.
            var textLabel = ReportCellFactory.CreateLabel("VAF correction dataset: " + timepoint.CorrectionArray.FileName, ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(650, 20), new PointFloat(0, 10), 0f, BorderSides.None, TextAlignment.MiddleLeft);

            correctionDetailBand.Controls.Add(textLabel);

            correctionInfoReportBand.Bands.AddRange(new Band[] { correctionDetailBand });
            
            return correctionInfoReportBand;
        }
}
