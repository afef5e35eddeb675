/*
 * Builds a report band that shows one timepoint's monitoring summary as a titled table.
 * GetTimepointSummaryTableBand pairs a group header holding the heading with a detail band holding
 * the table from createTable. The table has a header row, then one row per monitoring sample. Each
 * sample row holds the cell type, the average chimerism for the selected individual from
 * valueForSelectedSampleType, and three icons from SampleIconConverters. All cells share one
 * width, which is the table size split five ways.
 */
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Reports.BuildersHLALoss.Converters;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.Timepoint
{
    public class TimepointSummaryBandBuilder
    {
        public static DetailReportBand GetTimepointSummaryTableBand(TimepointHLALoss timepoint, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual, float tableSize)
        {
            GroupHeaderBand groupBand = new GroupHeaderBand() { Name = "GroupHeaderMonitoringSummary", HeightF = 40 };

            XRLabel timepointSummaryHeader = ReportCellFactory.CreateLabel
            (
                "Timepoint summary",
                ReportTheme.SegoeUi12Bold,
                new System.Drawing.SizeF(390, 20),
                new DevExpress.Utils.PointFloat(0, 10),
                0,
                BorderSides.None,
                TextAlignment.MiddleLeft
            );
            groupBand.Controls.Add(timepointSummaryHeader);
            // Repeating the header band keeps the heading above the table on each page when the
            // table runs across several pages.
            groupBand.RepeatEveryPage = true;

            DetailBand creDetailBand = new DetailBand() { Name = "DetailMonitoringSummaryTable" };
            XRTable table = createTable(timepoint, settings, selectedIndividual, tableSize);
            creDetailBand.Controls.Add(table);

            DetailReportBand detailReportBand = new DetailReportBand() { Name = "DetailReportMonitoringSummary" };
            // The group header is added before the detail band, so the heading prints above the
            // table.
            detailReportBand.Bands.AddRange(new Band[] { groupBand, creDetailBand });
            return detailReportBand;
        }

        static XRTable createTable(TimepointHLALoss timepoint, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual, float tableSize)
        {
            string value;
            XRTableCell cell;

            var headers = ReportStrings.GetTimepointSummaryTableHeaders(selectedIndividual);
            // Five matches the five cells each sample row adds. For example, a tableSize of 650
            // gives 130 per cell.
            var columns = 5;

            var table = new XRTable();
            // Rows and cells are added between BeginInit and EndInit, so the table is set up as
            // one batch.
            table.BeginInit();
            table.LocationF = new DevExpress.Utils.PointFloat(0, 0);
            table.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;

            var headerRow = new XRTableRow();
            var columnWidth = tableSize / columns;
            foreach (var header in headers)
            {
                // The "Cell type" header uses the same plain text style as the cell type values
                // below it. Every other header gets a title cell.
                if (header == "Cell type")
                {
                    value = header;
                    cell = ReportCellFactory.CreateTextCell(value, columnWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);
                }
                else
                {
                    cell = ReportCellFactory.CreateTitleCell(header, columnWidth);
                }
                headerRow.Cells.Add(cell);
            }
            table.Rows.Add(headerRow);

            foreach (var sample in timepoint.MonitoringSamples)
            {
                var row = new XRTableRow();
                cell = ReportCellFactory.CreateTextCell(sample.CellType.ID, columnWidth, "AvenirNext LT Pro Regular", 10, FontStyle.Regular, TextAlignment.MiddleLeft, 16, BorderSides.Left, 0);
                row.Cells.Add(cell);
                // This value depends on which individual is selected, so the same sample shows
                // donor or recipient chimerism.
                cell = ReportCellFactory.CreateTextCell(valueForSelectedSampleType(settings, selectedIndividual, sample), columnWidth, ReportTheme.SegoeUi10Bold.Name, ReportTheme.SegoeUi10Bold.Size, ReportTheme.SegoeUi10Bold.Style, TextAlignment.MiddleCenter, 16, BorderSides.Left, 0);
                row.Cells.Add(cell);
                cell = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertSampleHasMixupToIcon(sample), columnWidth, BorderSides.Left);
                row.Cells.Add(cell);
                cell = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertAverageNoisyReadsToIcon(sample), columnWidth, BorderSides.Left);
                row.Cells.Add(cell);
                cell = ReportCellFactory.CreatePictureCell(SampleIconConverters.ConvertTotalAverageReadsToIcon(sample), columnWidth, BorderSides.Left);
                row.Cells.Add(cell);

                table.Rows.Add(row);
            }

            // AdjustSize runs after all rows exist, so the table is sized to its full contents
            // before EndInit.
            table.AdjustSize();
            table.EndInit();

            return table;
        }

        /// <summary>
        /// Donor and Donor2 both show the donor HLA average, and Recipient shows the recipient HLA
        /// average. Each is formatted through ToEvreraFloat with the configured number of decimal
        /// points.
        /// </summary>
        private static string valueForSelectedSampleType(ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual, MonitoringSampleHLALoss sample)
        {
            float numeric = float.NaN;

            switch (selectedIndividual)
            {
                case SelectedIndividual.Donor:
                case SelectedIndividual.Donor2: return sample.AVGChimerismForDonorHLA.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
                case SelectedIndividual.Recipient: return sample.AVGChimerismForRecipientHLA.ToEvreraFloat(settings.SelectedNumberOfDecimalPoints);
                // Any other selection falls through to the text for NaN instead of a number.
                default: return numeric.ToString();
            }
        }
    }
}
