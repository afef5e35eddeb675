/*
 * Builds the DevExpress bands for a screening details report section: one header band with the
 * page title, the Recipient and Donor captions and eleven column headings, and, for each marker
 * type, a band that pairs a titled group header with a table of marker rows. Rows come from the
 * reshaped screening list, sorted by marker index and filtered to the requested marker type.
 * Header labels and table cells take their sizes and positions from Columns by the same index, 0
 * to 10. The marker id comes first, then five recipient columns (1–5) and five donor columns
 * (6–10).
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Reports.BuildersHLALoss.Converters;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ZALMERA.Reports.BuildersHLALoss.ScreeningDetails
{
    /// <summary>
    /// Holds only static members and keeps no per-report state, so each call builds new band and
    /// control objects.
    /// </summary>
    public class ScreeningDetailsBandBuilder
    {
        #region Constructors

        /// <summary>
        /// Sets the shared field to an empty string, so code that reads it before any assignment
        /// gets an empty string and not null.
        /// </summary>
        static ScreeningDetailsBandBuilder()
        {
            TimepointName = string.Empty;
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Static and public, so one value is shared by every caller and any code may overwrite it.
        /// </summary>
        public static string TimepointName;

        #endregion Fields

        #region Methods

        #region Public

        /// <summary>
        /// Returns a DetailReportBand whose group header holds the marker type title and whose
        /// detail band holds the table for that marker type. AddRange adds the header before the
        /// table band.
        /// </summary>
        public static DetailReportBand GetScreeningDetailsTableBand(ProjectHLALoss project, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual,
            float tableSize, List<ScreeningDetailReShaperHLALoss> _reshapedScreeningList, MarkerType markerType)
        {
            GroupHeaderBand groupHeaderBand = GetStandardTableGroupHeaderBand(markerType);

            // KeepTogether asks the printer not to split this band's content across pages when it
            // can fit on one.
            var mainTableDetailsBand = new DetailBand() { Name = "DetailScreeningDetailsTable", KeepTogether = true };
            mainTableDetailsBand.Controls.Add(GetScreeningDetailsTable(project, settings, selectedIndividual, tableSize, markerType, _reshapedScreeningList));

            // The marker type is part of the name, so the band built for each type gets its own
            // name, e.g. ScreeningDetailsTabbleIdentity.
            var mainDetailsBand = new DetailReportBand() { Name = $"ScreeningDetailsTabble{markerType}" };
            mainDetailsBand.Bands.AddRange(new Band[] { groupHeaderBand, mainTableDetailsBand });
            return mainDetailsBand;
        }

        /// <summary>
        /// Builds the fixed column heading block that sits above the per-marker-type tables. It
        /// uses no data and gives the same layout on every call.
        /// </summary>
        public static DetailReportBand GetHeaderBand()
        {
            Font fontForHeader = ReportTheme.AvenirNext10Regular;
            // Layout from top down: the title sits at y 0, the Recipient and Donor captions at y
            // 45 with height 20, ending at y 65, and the column headings start at y 70.
            float yPosition = 70;
            var labelTitle = ReportCellFactory.CreateLabel("Screening details", ReportTheme.SegoeUi12Bold,
                  new SizeF(300, 20), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft);

            // The caption x positions 265 and 550 are literal values and do not follow Columns, so
            // a change to column widths means moving them by hand.
            var labelRecipient = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi12Bold,
                  new SizeF(100, 20), new PointFloat(265, 45), 0, BorderSides.None, TextAlignment.MiddleLeft);

            var labelDonor = ReportCellFactory.CreateLabel("Donor", ReportTheme.SegoeUi12Bold,
                  new SizeF(100, 20), new PointFloat(550, 45), 0, BorderSides.None, TextAlignment.MiddleLeft);

            // Column index n here must match Columns.ColumnWidth(n) in the table rows, otherwise
            // headings and cells drift apart.
            var headerSNPId = ReportCellFactory.CreateLabel("Marker Id", fontForHeader, Columns.SizeS(0), new PointFloat(Columns.LocationXS(0), yPosition), 0, BorderSides.Right, TextAlignment.BottomLeft);
            var headerSNPGenotype = ReportCellFactory.CreateLabel("Genotype", fontForHeader, Columns.SizeS(1), new PointFloat(Columns.LocationXS(1), yPosition), 45, BorderSides.Left, TextAlignment.BottomLeft);
            var headerSNPVAF = ReportCellFactory.CreateLabel("VAF", fontForHeader, Columns.SizeS(2), new PointFloat(Columns.LocationXS(2), yPosition), 45, BorderSides.Left, TextAlignment.BottomCenter);
            var headerSNPUV = ReportCellFactory.CreateLabel("UV", fontForHeader, Columns.SizeS(3), new PointFloat(Columns.LocationXS(3), yPosition), 45, BorderSides.Left, TextAlignment.BottomCenter);
            var headerSNPBN = ReportCellFactory.CreateLabel("BN", fontForHeader, Columns.SizeS(4), new PointFloat(Columns.LocationXS(4), yPosition), 45, BorderSides.Left, TextAlignment.BottomCenter);
            var headerSNPCoverage = ReportCellFactory.CreateLabel("Coverage", fontForHeader, Columns.SizeS(5), new PointFloat(Columns.LocationXS(5), yPosition), 45, BorderSides.Right, TextAlignment.BottomLeft);

            var centerSNPGenotype = ReportCellFactory.CreateLabel("Genotype", fontForHeader, Columns.SizeS(6), new PointFloat(Columns.LocationXS(6), yPosition), 45, BorderSides.Left, TextAlignment.BottomLeft);
            var centerSNPVAF = ReportCellFactory.CreateLabel("VAF", fontForHeader, Columns.SizeS(7), new PointFloat(Columns.LocationXS(7), yPosition), 45, BorderSides.Left, TextAlignment.BottomCenter);
            var centerSNPUV = ReportCellFactory.CreateLabel("UV", fontForHeader, Columns.SizeS(8), new PointFloat(Columns.LocationXS(8), yPosition), 45, BorderSides.Left, TextAlignment.BottomCenter);
            var centerSNPBN = ReportCellFactory.CreateLabel("BN", fontForHeader, Columns.SizeS(9), new PointFloat(Columns.LocationXS(9), yPosition), 45, BorderSides.Left, TextAlignment.BottomCenter);
            var centerSNPCoverage = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, Columns.SizeS(10), new PointFloat(Columns.LocationXS(10), yPosition), 45, BorderSides.Left, TextAlignment.BottomLeft);

            #region Adding header cells to band

            // PageBreak.BeforeBand makes the screening details section open on a new page.
            var columnHeaderGenotype = new GroupHeaderBand() { Name = "GroupHeaderScreeningDetails", PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand };
            columnHeaderGenotype.Controls.AddRange(new XRControl[] { labelTitle, labelRecipient, labelDonor, headerSNPId,
                headerSNPGenotype, headerSNPVAF, headerSNPUV, headerSNPBN, headerSNPCoverage, centerSNPGenotype,centerSNPVAF,
                centerSNPUV,centerSNPBN,centerSNPCoverage });
            var headerResultsDetailReport = new DetailReportBand() { Name = "HeaderBand" };
            headerResultsDetailReport.Bands.Add(columnHeaderGenotype);
            // A detail band with no controls, added after the group header that holds the
            // headings.
            headerResultsDetailReport.Bands.Add(new DetailBand() { Name = "Empty" });
            #endregion Adding header cells to band

            return headerResultsDetailReport;
        }

        #endregion Public

        #region Private

        /// <summary>
        /// Builds the small header shown above each marker type's table. It is 15 high, and its
        /// title label is 310 by 20.
        /// </summary>
        private static GroupHeaderBand GetStandardTableGroupHeaderBand(MarkerType markerType)
        {
            XRLabel labelSnpIds = ReportCellFactory.CreateLabel(GetMarkerTypeName(markerType) ?? string.Empty, ReportTheme.SegoeUi12Bold,
                new SizeF(310, 20), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft);

            var columnHeaderGenotype = new GroupHeaderBand() { Name = "GroupHeaderScreeningDetails", HeightF = 15 };
            columnHeaderGenotype.Controls.Add(labelSnpIds);
            return columnHeaderGenotype;
        }

        /// <summary>
        /// Uninformative and Identity get their own titles. Informative and any other value,
        /// including an undefined enum value, fall to the default "Informative markers".
        /// </summary>
        private static string GetMarkerTypeName(MarkerType markerType)
        {
            switch (markerType)
            {
                case MarkerType.Uninformative:
                    return "Uninformative markers";

                case MarkerType.Identity:
                    return "Identity markers";

                case MarkerType.Informative:
                default:
                    return "Informative markers";
            }
        }

        /// <summary>
        /// Adds one 11-cell row per screening entry of the given marker type. The table is
        /// positioned at its band's top-left corner with a bottom border.
        /// </summary>
        private static XRTable GetScreeningDetailsTable(ProjectHLALoss project, ApplicationSettingsHLALoss settings, SelectedIndividual selectedIndividual,
            float tableSize, MarkerType markerType, List<ScreeningDetailReShaperHLALoss> _reshapedScreeningList)
        {
            Font fontForHeader = ReportTheme.SegoeUi10Regular;
            float tableRowHeight = 10f;
            FontStyle mainFontStyle = FontStyle.Regular;
            FontStyle decimalFontStyle = FontStyle.Bold;
            TextAlignment standardTextAlign = TextAlignment.BottomCenter;

            XRTable table = new XRTable();
            // The decimal count from settings applies to both the recipient and donor VAF cells.
            int numberOfDecimalPoints = settings.SelectedNumberOfDecimalPoints;
            // Rows are added between BeginInit and EndInit, and AdjustSize runs before EndInit
            // closes the batch.
            table.BeginInit();
            table.LocationF = new PointF(0f, 0f);
            table.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

            // OrderBy is stable, so entries with the same MarkerIndex keep their list order.
            // Example: indices 3, 1, 2 give rows 1, 2, 3.
            var order = _reshapedScreeningList
                .OrderBy(x => x.MarkerIndex)
                .ToList();

            // Only entries whose MarkerType matches are kept. If none match, the table has no rows
            // and only its border and size settings remain.
            foreach (ScreeningDetailReShaperHLALoss table_row in order.Where(x => x.MarkerType == markerType))
            {
                var row = new XRTableRow();

                //Recipient
                var tableCell_SNPid = ReportCellFactory.CreateTextCell(table_row.SNPID,
                    Columns.ColumnWidth(0), fontForHeader.Name, tableRowHeight, mainFontStyle, TextAlignment.BottomLeft, Columns.ColumnHeight(0), BorderSides.Right, 0);
                // Cells are added in column order 0 to 10. Add or remove a cell here and the
                // heading labels in GetHeaderBand must change with it.
                row.Cells.Add(tableCell_SNPid);

                var tableCell__recipientType = ReportCellFactory.CreateTextCell(table_row.RecipientMarker.STAT,
                    Columns.ColumnWidth(1), fontForHeader.Name, tableRowHeight, mainFontStyle, standardTextAlign, Columns.ColumnHeight(1), BorderSides.Left, 0);
                row.Cells.Add(tableCell__recipientType);

                // VAF is shown in bold and right-aligned, formatted by ToEvreraFloat with the
                // chosen decimal count.
                var tableCell_recipientVAF = ReportCellFactory.CreateTextCell(table_row.RecipientMarker.VAFInPercentage.ToEvreraFloat(numberOfDecimalPoints),
                    Columns.ColumnWidth(2), fontForHeader.Name, tableRowHeight, decimalFontStyle, TextAlignment.BottomRight, Columns.ColumnHeight(2), BorderSides.Left, 5);
                row.Cells.Add(tableCell_recipientVAF);

                // The UV, BN and coverage columns hold icons picked by MarkerIconConverters from
                // the recipient marker.
                var tableCell_recipientUV = ReportCellFactory.CreatePictureCell(MarkerIconConverters.ConvertToHasUVToIcon(table_row.RecipientMarker),
                    Columns.ColumnWidth(3), BorderSides.Left);
                row.Cells.Add(tableCell_recipientUV);

                var tableCell_recipientBN = ReportCellFactory.CreatePictureCell(MarkerIconConverters.ConvertToHasBNToIcon(table_row.RecipientMarker),
                    Columns.ColumnWidth(4), BorderSides.Left);
                row.Cells.Add(tableCell_recipientBN);

                var tableCell_recipientLowCoverage = ReportCellFactory.CreatePictureCell(MarkerIconConverters.ConvertToHasLowCoverageToIcon(table_row.RecipientMarker),
                    Columns.ColumnWidth(5), BorderSides.Right);
                row.Cells.Add(tableCell_recipientLowCoverage);

                //Donor
                var tableCell_donorType = ReportCellFactory.CreateTextCell(table_row.DonorMarker.STAT,
                    Columns.ColumnWidth(6), fontForHeader.Name, tableRowHeight, mainFontStyle, standardTextAlign, Columns.ColumnHeight(6), BorderSides.Left, 0);
                row.Cells.Add(tableCell_donorType);

                // Donor cells mirror the recipient cells in font, alignment and formatting, but
                // use DonorMarker and columns 7 to 10.
                var tableCell_donorVAF = ReportCellFactory.CreateTextCell(table_row.DonorMarker.VAFInPercentage.ToEvreraFloat(numberOfDecimalPoints),
                    Columns.ColumnWidth(7), fontForHeader.Name, tableRowHeight, decimalFontStyle, TextAlignment.BottomRight, Columns.ColumnHeight(7), BorderSides.Left, 5);
                row.Cells.Add(tableCell_donorVAF);

                var tableCell_donorUV = ReportCellFactory.CreatePictureCell(MarkerIconConverters.ConvertToHasUVToIcon(table_row.DonorMarker),
                    Columns.ColumnWidth(8), BorderSides.Left);
                row.Cells.Add(tableCell_donorUV);

                var tableCell_donorBN = ReportCellFactory.CreatePictureCell(MarkerIconConverters.ConvertToHasBNToIcon(table_row.DonorMarker),
                    Columns.ColumnWidth(9), BorderSides.Left);
                row.Cells.Add(tableCell_donorBN);

                // Unlike the recipient's coverage cell, which has a right border, this last donor
                // cell uses a left border.
                var tableCell_donorLowCoverage = ReportCellFactory.CreatePictureCell(MarkerIconConverters.ConvertToHasLowCoverageToIcon(table_row.DonorMarker),
                    Columns.ColumnWidth(10), BorderSides.Left);
                row.Cells.Add(tableCell_donorLowCoverage);

                table.Rows.Add(row);
            }
            // AdjustSize lets the table resize itself to the rows just added, so no height is set
            // by hand.
            table.AdjustSize();
            table.EndInit();
            return table;
        }

        #endregion Private

        #endregion Methods
    }
}
