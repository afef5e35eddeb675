/*
 * Builds DevExpress report bands for a screening-details section that compares a recipient with
 * one donor. The parameterless GetHeaderBand produces a column header that starts a new page, with
 * a section title, "Recipient" and "Donor" captions, and eleven column labels.
 * GetScreeningDetailsTableBand produces a sub-report band holding a title band and a single table.
 * The isInformative flag picks both the title text and which rows of the prebuilt
 * ScreeningDetailReShaper list are shown. Header labels and table cells use the same column
 * indexes 0 to 10, so the two line up: index 0 is the marker id, 1 to 5 are recipient values and 6
 * to 10 are Donor1 values.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using ZALMERA.Model;
using ZALMERA.Model.Enums;


namespace ZALMERA.Reports.Builders.ScreeningDetails
{
    public class SingleDonorScreeningDetailsBandBuilder
    {
        /// <summary>
        /// Public, static and writable, so a value set here is shared by every caller in the
        /// process.
        /// </summary>
        public static string TimepointName = string.Empty;

        /// <summary>
        /// Call it once with true and once with false to get both the informative and the
        /// uninformative sections. If no row matches the flag, the title still prints above an
        /// empty table.
        /// </summary>
        public static DetailReportBand GetScreeningDetailsTableBand(ProjectV3 projectV3, ApplicationSettingsV3 settings,
            SelectedIndividual selectedIndividual, float tableSize, List<ScreeningDetailReShaper> _reshapedScreeningList, bool isInformative)
        {
            // Bool interpolation gives names such as "ScreeningDetailsTabbleTrue" and
            // "ScreeningDetailsTabbleFalse", so the two sections get distinct band names.
            var detailReportBand = new DetailReportBand
            {
                Name = $"ScreeningDetailsTabble{isInformative}"
            };

            var header = GetHeaderBand(isInformative);

            // KeepTogether asks DevExpress to keep the whole table on one page when it fits.
            var detail = new DetailBand()
            {
                Name = "DetailScreeningDetailsTable",
                KeepTogether = true
            };

            var table = GetTable(projectV3, settings, selectedIndividual, tableSize, isInformative, _reshapedScreeningList);

            // The band is not data-bound, so all rows come from the prebuilt XRTable rather than
            // from a data source.
            detail.Controls.Add(table);

            detailReportBand.Bands.AddRange(new Band[]
            {
                header,
                detail
            });

            return detailReportBand;
        }

        private static GroupHeaderBand GetHeaderBand(bool isInformative)
        {
            // The title is a 310 by 20 label at the band's origin, with no borders.
            var title = ReportCellFactory.CreateLabel(GetHeaderText(isInformative) ?? string.Empty,
              ReportTheme.SegoeUi12Bold, new SizeF(310, 20), new DevExpress.Utils.PointFloat(0, 0), 0,
                BorderSides.None, TextAlignment.MiddleLeft);

            var header = new GroupHeaderBand
            {
                Name = "GroupHeaderScreeningDetails",
                HeightF =  15,
                Controls =
                {
                    title
                }
            };

            return header;
        }

        /// <summary>
        /// false gives "Uninformative markers" and true gives "Informative markers".
        /// </summary>
        private static string? GetHeaderText(bool isInformative)
        {
            if(!isInformative)
                return "Uninformative markers";
            else
                return "Informative markers";
        }

        /// <summary>
        /// This is a separate public overload from the private title builder above. It returns a
        /// DetailReportBand whose group header carries the column captions, plus an empty detail
        /// band.
        /// </summary>
        public static DetailReportBand GetHeaderBand()
        {
            var fontSubtitle = ReportTheme.AvenirNext10Regular;
            // The column labels sit at y 70, below the title at y 0 and the Recipient and Donor
            // captions at y 45. Those captions are 20 high, so they end at 65.
            var y = 70f;

            var main = new DetailReportBand
            {
                Name = "HeaderBand"
            };

            // PageBreak.BeforeBand starts this header on a new page.
            var header = new GroupHeaderBand
            {
                Name = "GroupHeaderScreeningDetails",
                Controls =
                {
                },
                PageBreak = PageBreak.BeforeBand,
            };

            var screening = ReportCellFactory.CreateLabel("Screening details", ReportTheme.SegoeUi12Bold, new SizeF(300, 20), new DevExpress.Utils.PointFloat(0, 0), 0,
                BorderSides.None, TextAlignment.MiddleLeft);

            // The captions are placed at x 265 and x 550, above the recipient columns and the
            // donor columns.
            var recipient = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi12Bold, new SizeF(100, 20), new DevExpress.Utils.PointFloat(265, 45), 0,
               BorderSides.None, TextAlignment.MiddleLeft);

            var donor = ReportCellFactory.CreateLabel("Donor", ReportTheme.SegoeUi12Bold, new SizeF(100, 20), new DevExpress.Utils.PointFloat(550, 45), 0,
               BorderSides.None, TextAlignment.MiddleLeft);

            // Only columns 0 and 5 get a right border. This matches the table cells at indexes 0
            // and 5 and visually separates marker id, recipient group and donor group.
            var markerIdLabel = ReportCellFactory.CreateLabel("Marker Id", fontSubtitle, Columns.SizeS(0), new PointFloat(Columns.LocationXS(0), y), 0, BorderSides.Top | BorderSides.Bottom | BorderSides.Right, TextAlignment.BottomLeft);

            var genotypeRecLabel = ReportCellFactory.CreateLabel("Genotype", fontSubtitle, Columns.SizeS(1), new PointFloat(Columns.LocationXS(1), y), 45, BorderSides.Top | BorderSides.Bottom, TextAlignment.BottomLeft);

            var vafRecLabel = ReportCellFactory.CreateLabel("VAF", fontSubtitle, Columns.SizeS(2), new PointFloat(Columns.LocationXS(2), y), 45, BorderSides.Top | BorderSides.Bottom, TextAlignment.BottomCenter);

            var uvRecLabel = ReportCellFactory.CreateLabel("UV", fontSubtitle, Columns.SizeS(3), new PointFloat(Columns.LocationXS(3), y), 45, BorderSides.Top | BorderSides.Bottom, TextAlignment.BottomCenter);

            var bnRecLabel = ReportCellFactory.CreateLabel("BN", fontSubtitle, Columns.SizeS(4), new PointFloat(Columns.LocationXS(4), y), 45, BorderSides.Top | BorderSides.Bottom, TextAlignment.BottomCenter);

            // Despite its variable name, this label sits at column 5. In GetTable, column 5 holds
            // the recipient coverage.
            var coverageDonLabel = ReportCellFactory.CreateLabel("Coverage", fontSubtitle, Columns.SizeS(5), new PointFloat(Columns.LocationXS(5), y), 45, BorderSides.Top | BorderSides.Bottom | BorderSides.Right, TextAlignment.BottomLeft);

            var genotypeDonLabel = ReportCellFactory.CreateLabel("Genotype", fontSubtitle, Columns.SizeS(6), new PointFloat(Columns.LocationXS(6), y), 45, BorderSides.Top | BorderSides.Bottom, TextAlignment.BottomLeft);

            var vafDonLabel = ReportCellFactory.CreateLabel("VAF", fontSubtitle, Columns.SizeS(7), new PointFloat(Columns.LocationXS(7), y), 45, BorderSides.Top | BorderSides.Bottom, TextAlignment.BottomCenter);

            var uvDonLabel = ReportCellFactory.CreateLabel("UV", fontSubtitle, Columns.SizeS(8), new PointFloat(Columns.LocationXS(8), y), 45, BorderSides.Top | BorderSides.Bottom, TextAlignment.BottomCenter);

            var bnDonLabel = ReportCellFactory.CreateLabel("BN", fontSubtitle, Columns.SizeS(9), new PointFloat(Columns.LocationXS(9), y), 45, BorderSides.Top | BorderSides.Bottom, TextAlignment.BottomCenter);

            // Column 10 is the donor coverage column. It uses SegoeUi10Regular instead of
            // fontSubtitle and has no right border, like the last table cell.
            var coverageRecLabel = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, Columns.SizeS(10), new PointFloat(Columns.LocationXS(10), y), 45, BorderSides.Top | BorderSides.Bottom, TextAlignment.BottomLeft);

            header.Controls.Add(screening);
            header.Controls.Add(recipient);
            header.Controls.Add(donor);
            header.Controls.Add(markerIdLabel);
            header.Controls.Add(genotypeRecLabel);
            header.Controls.Add(vafRecLabel);
            header.Controls.Add(uvRecLabel);
            header.Controls.Add(bnRecLabel);
            header.Controls.Add(coverageDonLabel);
            header.Controls.Add(genotypeDonLabel);
            header.Controls.Add(vafDonLabel);
            header.Controls.Add(uvDonLabel);
            header.Controls.Add(bnDonLabel);
            header.Controls.Add(coverageRecLabel);

            // The empty detail band holds no data; this sub-report exists only for its group
            // header.
            main.Bands.Add(header);
            main.Bands.Add(new DetailBand()
            {
                Name = "Empty",
            });

            return main;
        }

        /// <summary>
        /// Builds one row per matching entry, in list order. Each row has eleven cells in the same
        /// column order as the header labels.
        /// </summary>
        private static XRTable GetTable(ProjectV3 projectV3, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize, bool isInformative, List<ScreeningDetailReShaper> _reshapedScreeningList)
        {
            // Collection of font with size for table cell
            var fontCell = ReportTheme.SegoeUi10Regular;
            var fontSize = 10f;
            var fontRegular = FontStyle.Regular;
            var fontBold = FontStyle.Bold;
            var cellAlignment = TextAlignment.BottomCenter;

            // Create a table
            var table = new XRTable();

            // The settings' decimal-place count is used for both the recipient and the donor VAF
            // cells.
            var numberOfDigits = settings.SelectedNumberOfDecimalPoints;

            // Set table location on the page
            table.BeginInit();
            // Rows are added between BeginInit and EndInit, so table layout is settled once at the
            // end rather than after every row.
            table.LocationF = new PointFloat(0, 0);
            table.Borders = BorderSide.Bottom;

            // Only entries whose IsInformative equals the flag are shown, so calling with true and
            // with false splits the list into two disjoint tables.
            foreach (var row in _reshapedScreeningList.Where(s => s.IsInformative == isInformative))
            {
                var tableRow = new XRTableRow();
                // Assing values to cell
                var cellSNPId = ReportCellFactory.CreateTextCell(
                    row.SNPID,
                    Columns.CompactColumnWidth(0),
                    fontCell.Name, fontSize, fontRegular, TextAlignment.BottomLeft,
                    Columns.CompactColumnHeight(0), BorderSides.Top | BorderSides.Bottom | BorderSides.Right);

                tableRow.Cells.Add(cellSNPId);

                // Cells 1 to 5 take their values from RecipientMarker.
                var cellRecStat = ReportCellFactory.CreateTextCell(
                    row.RecipientMarker.STAT,
                    Columns.CompactColumnWidth(1),
                    fontCell.Name, fontSize, fontRegular, cellAlignment,
                    Columns.CompactColumnHeight(1), BorderSides.Top | BorderSides.Bottom);

                tableRow.Cells.Add(cellRecStat);

                // The VAF value is formatted to numberOfDigits decimals and is the only bold,
                // right-aligned value in the recipient group.
                var cellRecVAF = ReportCellFactory.CreateTextCell(
                    DecimalPointExtension.ToEvreraFloat(row.RecipientMarker.VAFInPercentage, numberOfDigits),
                    Columns.CompactColumnWidth(2),
                    fontCell.Name, fontSize, fontBold, TextAlignment.BottomRight,
                    Columns.CompactColumnHeight(2), BorderSides.Top | BorderSides.Bottom, 5);

                tableRow.Cells.Add(cellRecVAF);

                // UV, BN and coverage use the shorter CreateTextCell overload, which takes only
                // text, width and borders.
                var cellRecUV = ReportCellFactory.CreateTextCell(
                    MarkerFormatter.GetUVAsString(row.RecipientMarker),
                    Columns.CompactColumnWidth(3),
                    BorderSides.Top | BorderSides.Bottom);

                tableRow.Cells.Add(cellRecUV);

                var cellRecBN = ReportCellFactory.CreateTextCell(
                      MarkerFormatter.GetBNAsString(row.RecipientMarker),
                      Columns.CompactColumnWidth(4),
                      BorderSides.Top | BorderSides.Bottom);

                tableRow.Cells.Add(cellRecBN);

                var cellRecCoverage = ReportCellFactory.CreateTextCell(
                      MarkerFormatter.GetCoverageAsString(row.RecipientMarker),
                      Columns.CompactColumnWidth(5),
                      BorderSides.Top | BorderSides.Bottom | BorderSides.Right);

                // The right border on recipient coverage closes the recipient group, matching the
                // header label at column 5.
                tableRow.Cells.Add(cellRecCoverage);

                // Cells 6 to 10 take their values from Donor1Marker only.
                var cellDonStat = ReportCellFactory.CreateTextCell(
                    row.Donor1Marker.STAT,
                    Columns.CompactColumnWidth(6),
                    fontCell.Name, fontSize, fontRegular, cellAlignment,
                    Columns.CompactColumnHeight(6), BorderSides.Top | BorderSides.Bottom);

                tableRow.Cells.Add(cellDonStat);

                var cellDonVAF = ReportCellFactory.CreateTextCell(
                    DecimalPointExtension.ToEvreraFloat(row.Donor1Marker.VAFInPercentage, numberOfDigits),
                    Columns.CompactColumnWidth(7),
                    fontCell.Name, fontSize, fontBold, TextAlignment.BottomRight,
                    Columns.CompactColumnHeight(7), BorderSides.Top | BorderSides.Bottom, 5);

                tableRow.Cells.Add(cellDonVAF);

                var cellDonUV = ReportCellFactory.CreateTextCell(
                    MarkerFormatter.GetUVAsString(row.Donor1Marker),
                    Columns.CompactColumnWidth(8),
                    BorderSides.Top | BorderSides.Bottom);

                tableRow.Cells.Add(cellDonUV);

                var cellDonBN = ReportCellFactory.CreateTextCell(
                     MarkerFormatter.GetBNAsString(row.Donor1Marker),
                     Columns.CompactColumnWidth(9),
                     BorderSides.Top | BorderSides.Bottom);

                tableRow.Cells.Add(cellDonBN);

                // The last cell has no right border, matching header column 10.
                var cellDonCoverage = ReportCellFactory.CreateTextCell(
                     MarkerFormatter.GetCoverageAsString(row.Donor1Marker),
                     Columns.CompactColumnWidth(10),
                     BorderSides.Top | BorderSides.Bottom);

                tableRow.Cells.Add(cellDonCoverage);
                table.Rows.Add(tableRow);

            }

            // The table is resized once after all rows are added and before EndInit.
            table.AdjustSize();
            table.EndInit();

            return table;
        }
    }
}
