/*
 * Builds the DevExpress report bands for the screening details section of a recipient with two
 * donors. GetHeaderBand makes one caption band that starts on a new page and holds a title, three
 * group titles and sixteen column captions. GetScreeningDetailsTableBand is then called once per
 * InformativeFor value, and each call returns a caption plus a table with one row per matching
 * reshaped screening entry. Captions and table cells both take their widths and positions from
 * Columns by the same indices 0 to 15, so the captions line up with the data: 0 is the marker id,
 * 1–5 the recipient, 6–10 donor 1 and 11–15 donor 2.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ZALMERA.Reports.Builders.ScreeningDetails
{
    public class DualDonorScreeningDetailsBandBuilder
    {
        public static string TimepointName = string.Empty;
        /// <summary>
        /// Returns a self-contained band: a group header carrying the caption for informativeFor,
        /// followed by a detail band that holds the table. Filtering happens inside CreateTable, so
        /// callers pass the whole reshaped list each time. A value with no matching entries still
        /// yields the caption, above a table with no rows.
        /// </summary>
        public static DetailReportBand GetScreeningDetailsTableBand(ProjectV3 projectV3, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize, List<ScreeningDetailReShaper> _reshapedScreeningList, InformativeFor informativeFor)
        {
            var groupHeaderBand = CreateGroupHeaderBand(informativeFor);

            var detailBand = new DetailBand()
            {
                Name = "DetailScreeningDetailsTable"
            };

            // The arguments are passed on in a different order than this method receives them:
            // informativeFor comes before the list in CreateTable's signature.
            var myTable = CreateTable(projectV3, settings, selectedIndividual, tableSize, informativeFor, _reshapedScreeningList);
            detailBand.Controls.Add(myTable);

            // The band name embeds informativeFor, so each call made for one report gets its own
            // band name; for example, Recipient gives ScreeningDetailsTabbleRecipient.
            var xrDetailReportBand = new DetailReportBand()
            {
                Name = $"ScreeningDetailsTabble{informativeFor}"
            };

            // The group header is added before the detail band, so the caption prints above its
            // table.
            xrDetailReportBand.Bands.AddRange([groupHeaderBand, detailBand]);

            return xrDetailReportBand;
        }
        /// <summary>
        /// The caption text comes from the enum's ToString, so InformativeFor.Donor1 produces the
        /// label "Donor1 markers".
        /// </summary>
        private static GroupHeaderBand CreateGroupHeaderBand(InformativeFor informativeFor)
        {
            var b = ReportCellFactory.CreateLabel($"{informativeFor.ToString()} markers", ReportTheme.SegoeUi12Bold, new SizeF(310, 20), new DevExpress.Utils.PointFloat(0, 00),
                0,
                BorderSides.None,
                TextAlignment.MiddleLeft);
            var screeningDetailsGroupHeaderBand = new GroupHeaderBand()
            {
                Name = "GroupHeaderScreeningDetails",
                HeightF = 10
            };
            screeningDetailsGroupHeaderBand.Controls.Add(b);
            return screeningDetailsGroupHeaderBand;
        }

        /// <summary>
        /// Builds the shared caption block that is printed once, before all the screening tables.
        /// It holds no data; its only detail band is empty, and everything visible sits in the
        /// group header.
        /// </summary>
        public static DetailReportBand GetHeaderBand()
        {
            var detailReportBand1 = new DetailReportBand()
            {
                Name = "HeaderBand"
            };

            Font font = ReportTheme.AvenirNext10Regular;
            // This value is passed as the vertical coordinate of every column caption, so all
            // sixteen captions sit on one line at 70, below the group titles at 45 and the section
            // title at 0.
            float xLocationForNames = 70;

            var Title = ReportCellFactory.CreateLabel("Screening details", ReportTheme.SegoeUi12Bold,
                new SizeF(300, 20), new DevExpress.Utils.PointFloat(0, 00),
                0,
                BorderSides.None,
                TextAlignment.MiddleLeft);

            // The three group titles use fixed x positions 163, 370 and 580 instead of Columns. If
            // column widths change, these titles must be moved by hand to stay over their blocks.
            var Recipient = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi12Bold,
                new SizeF((float)100, (float)(20)),
                new DevExpress.Utils.PointFloat(163, 45),
                0,
                BorderSides.None,
                TextAlignment.MiddleLeft);

            var Donor1 = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi12Bold,
                new SizeF((float)100, (float)(20)),
                new DevExpress.Utils.PointFloat(370, 45),
                0,
                BorderSides.None,
                TextAlignment.MiddleLeft);

            var Donor2 = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi12Bold,
                new SizeF((float)100, (float)(20)),
                new DevExpress.Utils.PointFloat(580, 45),
                0,
                BorderSides.None,
                TextAlignment.MiddleLeft);


            // Column 0 caption. The index given to Columns.Size and Columns.LocationX must match
            // the index used for the same column's cells in CreateTable, or captions and data
            // drift apart.
            var MarkerIdLabel = ReportCellFactory.CreateLabel("Marker Id", font,
                Columns.Size(0),
                new DevExpress.Utils.PointFloat(Columns.LocationX(0), xLocationForNames), 0,
                BorderSides.Left | BorderSides.Right,
                TextAlignment.BottomLeft);


            // Recipient block, indices 1 to 5: genotype, VAF, UV, BN and coverage, in the same
            // order as the row cells.
            var RecGenotypeLabel = ReportCellFactory.CreateLabel("Genotype", font,
                Columns.Size(1),
                new DevExpress.Utils.PointFloat(Columns.LocationX(1), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);


            var RecVAFLabel = ReportCellFactory.CreateLabel("VAF", font,
                Columns.Size(2),
                new DevExpress.Utils.PointFloat(Columns.LocationX(2), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);

            var RecUVLabel = ReportCellFactory.CreateLabel("UV", font,
                Columns.Size(3),
                new DevExpress.Utils.PointFloat(Columns.LocationX(3), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);
            var RecBNLabel = ReportCellFactory.CreateLabel("BN", font,
                Columns.Size(4),
                new DevExpress.Utils.PointFloat(Columns.LocationX(4), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);

            // Coverage closes the recipient block, so it gets a right border as well as a left
            // one; donor 1 coverage at index 10 does the same.
            var RecCoverageLabel = ReportCellFactory.CreateLabel("Coverage", font,
                Columns.Size(5),
                new DevExpress.Utils.PointFloat(Columns.LocationX(5), xLocationForNames),
                45,
                BorderSides.Left | BorderSides.Right,
                TextAlignment.BottomLeft);



            // Donor 1 block, indices 6 to 10, mirroring the recipient block.
            var Don1GenotypeLabel = ReportCellFactory.CreateLabel("Genotype", font,
                Columns.Size(6),
                new DevExpress.Utils.PointFloat(Columns.LocationX(6), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomLeft);


            var Don1VAFLabel = ReportCellFactory.CreateLabel("VAF", font,
                Columns.Size(7),
                new DevExpress.Utils.PointFloat(Columns.LocationX(7), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);

            var Don1UVLabel = ReportCellFactory.CreateLabel("UV", font,
                Columns.Size(8),
                new DevExpress.Utils.PointFloat(Columns.LocationX(8), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);
            var Don1BNLabel = ReportCellFactory.CreateLabel("BN", font,
                Columns.Size(9),
                new DevExpress.Utils.PointFloat(Columns.LocationX(9), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);

            var Don1CoverageLabel = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular,
                Columns.Size(10),
                new DevExpress.Utils.PointFloat(Columns.LocationX(10), xLocationForNames),
                45,
                BorderSides.Left | BorderSides.Right,
                TextAlignment.BottomLeft);

              // Donor 2 block, indices 11 to 15, the last columns of the table.
              var Don2GenotypeLabel = ReportCellFactory.CreateLabel("Genotype", font,
                Columns.Size(11),
                new DevExpress.Utils.PointFloat(Columns.LocationX(11), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomLeft);


            var Don2VAFLabel = ReportCellFactory.CreateLabel("VAF", font,
                Columns.Size(12),
                new DevExpress.Utils.PointFloat(Columns.LocationX(12), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);

            var Don2UVLabel = ReportCellFactory.CreateLabel("UV", font,
                Columns.Size(13),
                new DevExpress.Utils.PointFloat(Columns.LocationX(13), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);
            var Don2BNLabel = ReportCellFactory.CreateLabel("BN", font,
                Columns.Size(14),
                new DevExpress.Utils.PointFloat(Columns.LocationX(14), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomCenter);

            var Don2CoverageLabel = ReportCellFactory.CreateLabel("Coverage", font,
                Columns.Size(15),
                new DevExpress.Utils.PointFloat(Columns.LocationX(15), xLocationForNames),
                45,
                BorderSides.Left,
                TextAlignment.BottomLeft);
            // PageBreak.BeforeBand makes the screening details start on a fresh page, after the
            // project and donor bands that precede it.
            var screeningDetailsGroupHeaderBand = new GroupHeaderBand()
            {
                Name = "GroupHeaderScreeningDetails",
                PageBreak = PageBreak.BeforeBand
            };
            // All twenty labels go into this one group header: the title, three group titles and
            // sixteen column captions.
            screeningDetailsGroupHeaderBand.Controls.Add(Title);
            screeningDetailsGroupHeaderBand.Controls.Add(Recipient);
            screeningDetailsGroupHeaderBand.Controls.Add(Donor1);
            screeningDetailsGroupHeaderBand.Controls.Add(Donor2);
            screeningDetailsGroupHeaderBand.Controls.Add(MarkerIdLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(RecGenotypeLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(RecVAFLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(RecUVLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(RecBNLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(RecCoverageLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don1GenotypeLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don1VAFLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don1UVLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don1BNLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don1CoverageLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don2GenotypeLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don2VAFLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don2UVLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don2BNLabel);
            screeningDetailsGroupHeaderBand.Controls.Add(Don2CoverageLabel);

            detailReportBand1.Bands.Add(screeningDetailsGroupHeaderBand);

            // This detail band has no controls; it only completes the band pair, and all visible
            // content lives in the group header above.
            detailReportBand1.Bands.Add(new DetailBand() { Name = "Empty" });
            
            return detailReportBand1;
        }
        /// <summary>
        /// Builds one table row per entry whose InformativeFor equals the requested value exactly.
        /// Because this is an equality test, the combined Recipient | Donor1 | Donor2 value matches
        /// only entries carrying that exact combination, and entries with one flag are left out.
        /// Each row has sixteen cells, in the same order as the caption indices.
        /// </summary>
        private static XRTable CreateTable(ProjectV3 projectV3, ApplicationSettingsV3 settings, SelectedIndividual selectedIndividual, float tableSize, InformativeFor informativeFor, List<ScreeningDetailReShaper> _reshapedScreeningList)
        {
            var contentTextFont = ReportTheme.SegoeUi10Regular;

            float fontSize = 10;
            var nonBoldStyle = System.Drawing.FontStyle.Regular;
            var boldStyle = System.Drawing.FontStyle.Bold;
            var bottomCenterAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            var myTable = new XRTable();
            // Number of decimal places used to format the three VAF cells in each row.
            var decimal_places = settings.SelectedNumberOfDecimalPoints;
            // Rows are added between BeginInit and EndInit, and AdjustSize is called once after
            // the last row.
            myTable.BeginInit();
            
            myTable.LocationF = new DevExpress.Utils.PointFloat(0, 0);
            // The table itself has only a bottom border; the vertical lines come from each cell's
            // own BorderSides.
            myTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            // Rows keep the order of the incoming list, since no sorting is done here.
            foreach (var result in _reshapedScreeningList.Where(sr=>sr.InformativeFor == informativeFor))
            {
                var row = new XRTableRow();

                // The marker id cell is bordered on both sides, matching its caption at index 0.
                var recipientMarkerCell = ReportCellFactory.CreateTextCell(result.SNPID,
                    Columns.ColumnWidth(0),
                    contentTextFont.Name, fontSize, nonBoldStyle,
                    TextAlignment.BottomLeft,
                    Columns.ColumnHeight(0),
                    BorderSides.Left | BorderSides.Right,
                    0);
                row.Cells.Add(recipientMarkerCell);

                // Genotype (STAT) is centered and not bold; donor 1 uses the same layout at index
                // 6, and donor 2 at index 11.
                var recipient_stat = ReportCellFactory.CreateTextCell(result.RecipientMarker.STAT,
                    Columns.ColumnWidth(1),
                    contentTextFont.Name, fontSize, nonBoldStyle,
                    bottomCenterAlignment,
                    Columns.ColumnHeight(1),
                    BorderSides.Left,
                    0);
                row.Cells.Add(recipient_stat);

                // VAF is shown bold and right-aligned, formatted with the configured decimal
                // places. This pattern repeats at indices 7 and 12.
                var recipientVAFcell = ReportCellFactory.CreateTextCell(result.RecipientMarker.VAFInPercentage.ToEvreraFloat(decimal_places),
                        Columns.ColumnWidth(2),
                        contentTextFont.Name, fontSize, boldStyle,
                        DevExpress.XtraPrinting.TextAlignment.BottomRight,
                        Columns.ColumnHeight(2),
                        BorderSides.Left,
                        5);
                row.Cells.Add(recipientVAFcell);

                // UV, BN and coverage use the shorter CreateTextCell overload, which takes only
                // text, width and borders. MarkerFormatter turns the marker into display text.
                var rec_uv = ReportCellFactory.CreateTextCell(MarkerFormatter.GetUVAsString(result.RecipientMarker),
                        Columns.ColumnWidth(3),
                        BorderSides.Left);
                row.Cells.Add(rec_uv);

                var rec_bn = ReportCellFactory.CreateTextCell(MarkerFormatter.GetBNAsString(result.RecipientMarker),
                        Columns.ColumnWidth(4),
                        BorderSides.Left);
                row.Cells.Add(rec_bn);

                var reciptient_coverage = ReportCellFactory.CreateTextCell(MarkerFormatter.GetCoverageAsString(result.RecipientMarker),
                        Columns.ColumnWidth(5),
                        BorderSides.Left | BorderSides.Right);//borders = across recipient columns
                row.Cells.Add(reciptient_coverage);

                //don1 genotype
                var don1_stat = ReportCellFactory.CreateTextCell(result.Donor1Marker.STAT,
                    Columns.ColumnWidth(6),
                    contentTextFont.Name, fontSize, nonBoldStyle,
                    bottomCenterAlignment,
                    Columns.ColumnHeight(6),
                    BorderSides.Left,
                    0);
                // From here on, the cells read from Donor1Marker instead of RecipientMarker.
                row.Cells.Add(don1_stat);

                //don1 vaf
                var Don1VAFcell = ReportCellFactory.CreateTextCell(result.Donor1Marker.VAFInPercentage.ToEvreraFloat(decimal_places),
                        Columns.ColumnWidth(7),
                        contentTextFont.Name, fontSize, boldStyle,
                        DevExpress.XtraPrinting.TextAlignment.BottomRight,
                        Columns.ColumnHeight(7),
                        BorderSides.Left,
                        5);
                row.Cells.Add(Don1VAFcell);

                //don1 uv
                var don1_uv = ReportCellFactory.CreateTextCell(MarkerFormatter.GetUVAsString(result.Donor1Marker),
                        Columns.ColumnWidth(8),
                        BorderSides.Left);
                row.Cells.Add(don1_uv);

                //don1 bn
                var don1_bn = ReportCellFactory.CreateTextCell(MarkerFormatter.GetBNAsString(result.Donor1Marker),
                        Columns.ColumnWidth(9),
                        BorderSides.Left);
                row.Cells.Add(don1_bn);

                //don1 coverage
                var don1_coverage = ReportCellFactory.CreateTextCell(MarkerFormatter.GetCoverageAsString(result.Donor1Marker),
                        Columns.ColumnWidth(10),
                    BorderSides.Left | BorderSides.Right);//borders = across don1 columns
                row.Cells.Add(don1_coverage);

                //don2
                var don2_genotype = ReportCellFactory.CreateTextCell(result.Donor2Marker.STAT,
                    Columns.ColumnWidth(11),
                    contentTextFont.Name, fontSize, nonBoldStyle,
                    bottomCenterAlignment,
                    Columns.ColumnHeight(11),
                    BorderSides.Left,
                    0);
                row.Cells.Add(don2_genotype);

                // Donor 2 VAF, at index 12, is built the same way as the recipient and donor 1 VAF
                // cells.
                var Don2VAFcell = ReportCellFactory.CreateTextCell(result.Donor2Marker.VAFInPercentage.ToEvreraFloat(decimal_places),
                        Columns.ColumnWidth(12),
                        contentTextFont.Name, fontSize, boldStyle,
                        DevExpress.XtraPrinting.TextAlignment.BottomRight,
                        Columns.ColumnHeight(12),
                        BorderSides.Left,
                        5);
                row.Cells.Add(Don2VAFcell);

                var don2_uv = ReportCellFactory.CreateTextCell(MarkerFormatter.GetUVAsString(result.Donor2Marker),
                        Columns.ColumnWidth(13),
                        BorderSides.Left);
                row.Cells.Add(don2_uv);

                var don2_bn = ReportCellFactory.CreateTextCell(MarkerFormatter.GetBNAsString(result.Donor2Marker),
                        Columns.ColumnWidth(14),
                        BorderSides.Left);
                row.Cells.Add(don2_bn);

                // Donor 2 coverage is the last cell and has only a left border, like its caption
                // at index 15.
                var don2_coverage = ReportCellFactory.CreateTextCell(MarkerFormatter.GetCoverageAsString(result.Donor2Marker),
                        Columns.ColumnWidth(15),
                        BorderSides.Left);

                row.Cells.Add(don2_coverage);

                // A row is appended only after all sixteen cells are in, so every row has the same
                // cell count as the caption line.
                myTable.Rows.Add(row);
            }

            // Sizing runs once after every row is added, so the table fits all its rows.
            myTable.AdjustSize();
            myTable.EndInit();
            return myTable;
        }
    }
}
