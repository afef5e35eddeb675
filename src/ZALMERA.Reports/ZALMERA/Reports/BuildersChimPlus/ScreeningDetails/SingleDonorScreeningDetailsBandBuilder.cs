/*
 * Lays out the screening-details section of the report: a shared column header and one table of
 * markers per informative flag. GetHeaderBand places its captions with Columns.LocationXS and
 * Columns.SizeS at column indexes 0 to 10. GetScreeningDetailsTable sizes its cells with
 * Columns.ShortWidth using the same indexes, so captions and cells only line up while both use the
 * same index for the same column. GetScreeningDetailsTableBand wraps one table under a title that
 * shows a marker count and is called once for each flag value. Each row holds the marker id, then
 * genotype, VAF and three icon columns for the recipient, then the same five columns for the first
 * donor.
 */
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelChimPlus;
using ZALMERA.Model.ModelReShapers;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersChimPlus.ScreeningDetails;

/// <summary>
/// Holds only static members and keeps no state, so each call builds new bands and controls.
/// </summary>
public class SingleDonorScreeningDetailsBandBuilder
{
    /// <summary>
    /// Puts a title group header and a detail band holding the table into a new nested report band.
    /// The caller adds the result to the report.
    /// </summary>
    public static DetailReportBand GetScreeningDetailsTableBand(
        ProjectChimPlus project,
        ApplicationSettingsChimPlus settings,
        SelectedIndividual selectedIndividual,
        float tableSize,
        List<ScreeningDetailReShaperChimPlus> reshapedScreeningList,
        bool isInformative)
    {
        var header = GetTableHeaderBand(isInformative, project);

        var detail = new DetailBand { Name = "DetailScreeningDetailsTable" };
        var table =
            GetScreeningDetailsTable(project, settings, selectedIndividual, tableSize, isInformative,
                reshapedScreeningList);
        detail.Controls.Add(table);

        // The flag is part of the name, so the two tables are named "ScreeningDetailsTableTrue"
        // and "ScreeningDetailsTableFalse".
        var detailReport = new DetailReportBand
        {
            Name = $"ScreeningDetailsTable{isInformative}"
        };

        detailReport.Bands.AddRange(new Band[] { header, detail });

        return detailReport;
    }

    /// <summary>
    /// For example, when UninformativeCount is 3 and informative is false, the label reads
    /// "Uninformative markers (3)". The band height of 20 matches the label height.
    /// </summary>
    private static GroupHeaderBand GetTableHeaderBand(bool informative, ProjectChimPlus project)
    {
        var labelTitle = ReportCellFactory.CreateLabel(
            $"{GetInformativeLabel(informative)} ({GetCountText(project, informative)})",
            ReportTheme.SegoeUi12Bold,
            new SizeF(310, 20),
            new PointFloat(0, 0),
            0,
            BorderSides.None,
            TextAlignment.MiddleLeft);

        var groupHeader = new GroupHeaderBand
        {
            Name = "GroupHeaderScreeningDetails",
            HeightF = 20f
        };

        groupHeader.Controls.Add(labelTitle);

        return groupHeader;
    }

    private static string GetInformativeLabel(bool informative)
    {
        return informative ? "Available Informative markers" : "Uninformative markers";
    }

    /// <summary>
    /// The count is read from the project's screening summary, not counted from the rows in the
    /// table below.
    /// </summary>
    private static string GetCountText(ProjectChimPlus project, bool informative)
    {
        return informative
            ? project.Screening.TotalInformativeCount.ToString()
            : project.Screening.UninformativeCount.ToString();
    }

    /// <summary>
    /// Builds one group header that holds the section title, the "Recipient" and "Donor" group
    /// labels, and one caption per table column. PageBreak.BeforeBand makes the section start on a
    /// new page.
    /// </summary>
    public static DetailReportBand GetHeaderBand()
    {
        var greyHeaderFont = ReportTheme.AvenirNext10Regular;
        // The caption row starts at 70, below the group labels, which sit at 45 with height 20 and
        // so end at 65.
        var y = 70f;

        var labelScreeningDetails = ReportCellFactory.CreateLabel(
            "Screening details",
            ReportTheme.SegoeUi12Bold,
            new SizeF(300, 20),
            new PointFloat(0, 0),
            0,
            BorderSides.None,
            TextAlignment.MiddleLeft);

        var labelRecipient = ReportCellFactory.CreateLabel(
            "Recipient",
            ReportTheme.SegoeUi12Bold,
            new SizeF(100, 20),
            new PointFloat(265, 45),
            0,
            BorderSides.None,
            TextAlignment.MiddleLeft);

        var labelDonor = ReportCellFactory.CreateLabel(
            "Donor",
            ReportTheme.SegoeUi12Bold,
            new SizeF(100, 20),
            new PointFloat(550, 45),
            0,
            BorderSides.None,
            TextAlignment.MiddleLeft);

        // Column 0 has a left border and column 5 has left and top borders, matching the borders
        // of the data cells at the same indexes in GetScreeningDetailsTable.
        var markerId = ReportCellFactory.CreateLabel(
            "Marker Id",
            greyHeaderFont,
            Columns.SizeS(0),
            new PointFloat(Columns.LocationXS(0), y),
            0,
            BorderSides.Left | BorderSides.Top,
            TextAlignment.BottomLeft);

        var markerRecipientSTAT = ReportCellFactory.CreateLabel(
            "Genotype",
            greyHeaderFont,
            Columns.SizeS(1),
            new PointFloat(Columns.LocationXS(1), y),
            45f,
            BorderSides.Top,
            TextAlignment.BottomLeft);

        var markerRecipientVAF = ReportCellFactory.CreateLabel(
            "VAF",
            greyHeaderFont,
            Columns.SizeS(2),
            new PointFloat(Columns.LocationXS(2), y),
            45f,
            BorderSides.Top,
            TextAlignment.BottomCenter);

        var markerRecipientUV = ReportCellFactory.CreateLabel(
            "UV",
            greyHeaderFont,
            Columns.SizeS(3),
            new PointFloat(Columns.LocationXS(3), y),
            45f,
            BorderSides.Top,
            TextAlignment.BottomCenter);

        var markerRecipientBN = ReportCellFactory.CreateLabel(
            "BN",
            greyHeaderFont,
            Columns.SizeS(4),
            new PointFloat(Columns.LocationXS(4), y),
            45f,
            BorderSides.Top,
            TextAlignment.BottomCenter);

        var markerRecipientCoverage = ReportCellFactory.CreateLabel(
            "Coverage",
            greyHeaderFont,
            Columns.SizeS(5),
            new PointFloat(Columns.LocationXS(5), y),
            45f,
            BorderSides.Left | BorderSides.Top,
            TextAlignment.BottomLeft);

        // Indexes 6 to 10 repeat the recipient captions of indexes 1 to 5 for the donor side.
        var markerDonorSTAT = ReportCellFactory.CreateLabel(
            "Genotype",
            greyHeaderFont,
            Columns.SizeS(6),
            new PointFloat(Columns.LocationXS(6), y),
            45f,
            BorderSides.Top,
            TextAlignment.BottomLeft);

        var markerDonorVAF = ReportCellFactory.CreateLabel(
            "VAF",
            greyHeaderFont,
            Columns.SizeS(7),
            new PointFloat(Columns.LocationXS(7), y),
            45f,
            BorderSides.Top,
            TextAlignment.BottomCenter);

        var markerDonorUV = ReportCellFactory.CreateLabel(
            "UV",
            greyHeaderFont,
            Columns.SizeS(8),
            new PointFloat(Columns.LocationXS(8), y),
            45f,
            BorderSides.Top,
            TextAlignment.BottomCenter);

        var markerDonorBN = ReportCellFactory.CreateLabel(
            "BN",
            greyHeaderFont,
            Columns.SizeS(9),
            new PointFloat(Columns.LocationXS(9), y),
            45f,
            BorderSides.Top,
            TextAlignment.BottomCenter);

        var markerDonorCoverage = ReportCellFactory.CreateLabel(
            "Coverage",
            ReportTheme.SegoeUi10Regular,
            Columns.SizeS(10),
            new PointFloat(Columns.LocationXS(10), y),
            45f,
            BorderSides.Top,
            TextAlignment.BottomLeft);

        var headerBandReport = new DetailReportBand { Name = "HeaderBand" };

        var groupHeaderScreening = new GroupHeaderBand
        {
            Name = "GroupHeaderScreeningDetails",
            PageBreak = PageBreak.BeforeBand
        };

        groupHeaderScreening.Controls.Add(labelScreeningDetails);
        groupHeaderScreening.Controls.Add(labelRecipient);
        groupHeaderScreening.Controls.Add(labelDonor);
        groupHeaderScreening.Controls.Add(markerId);
        groupHeaderScreening.Controls.Add(markerRecipientSTAT);
        groupHeaderScreening.Controls.Add(markerRecipientVAF);
        groupHeaderScreening.Controls.Add(markerRecipientUV);
        groupHeaderScreening.Controls.Add(markerRecipientBN);
        groupHeaderScreening.Controls.Add(markerRecipientCoverage);
        groupHeaderScreening.Controls.Add(markerDonorSTAT);
        groupHeaderScreening.Controls.Add(markerDonorVAF);
        groupHeaderScreening.Controls.Add(markerDonorUV);
        groupHeaderScreening.Controls.Add(markerDonorBN);
        groupHeaderScreening.Controls.Add(markerDonorCoverage);

        // The header lives in its own nested report band, so it prints as a separate section ahead
        // of the two table bands.
        headerBandReport.Bands.Add(groupHeaderScreening);

        headerBandReport.Bands.Add(new DetailBand { Name = "Empty" });

        return headerBandReport;
    }

    /// <summary>
    /// Builds one row for each list entry whose IsInformative equals the flag, in ascending
    /// MarkerIndex order. Each row has 11 cells in column order 0 to 10. If no entry matches, the
    /// table has no rows.
    /// </summary>
    private static XRTable GetScreeningDetailsTable(
        ProjectChimPlus project,
        ApplicationSettingsChimPlus settings,
        SelectedIndividual selectedIndividual,
        float tableSize,
        bool isInformative,
        List<ScreeningDetailReShaperChimPlus> reshapedScreeningList)
    {
        var dataFont = ReportTheme.SegoeUi10Regular;
        var dataFontSize = 10.0f;
        var dataFontStyle = FontStyle.Regular;
        var dataFontStyleBold = FontStyle.Bold;

        var markerRecipientSTATAlignment = TextAlignment.BottomCenter;

        // Every text cell uses this height, so the rows stay even across columns.
        var height = Columns.Height();

        // The decimal count chosen in the settings is applied to both the recipient and the donor
        // VAF values.
        var vafPrecisionValue = settings.SelectedNumberOfDecimalPoints;

        var table = new XRTable();
        // All row and cell changes, including AdjustSize, happen between BeginInit and EndInit.
        table.BeginInit(); // Begin configuration
        table.LocationF = new PointFloat(0, 0);
        table.Borders = BorderSide.Bottom;

        // For example, with entries at MarkerIndex 3, 1 and 2 where only 1 and 3 are informative,
        // the informative table gets rows for 1 then 3, and the other table gets the row for 2.
        foreach (var oneRow in reshapedScreeningList.OrderBy(p => p.MarkerIndex).Where(p => p.IsInformative == isInformative))
        {
            var tableRow = new XRTableRow();

            // Marker
            var tableCellMarkerId =
                ReportCellFactory.CreateTextCell(oneRow.SNPID, Columns.ShortWidth(0), dataFont.Name, dataFontSize, dataFontStyle,
                    TextAlignment.BottomLeft, height, BorderSides.Left | BorderSides.Top, 0);
            tableRow.Cells.Add(tableCellMarkerId);

            var tableCellMarkerRecipientStat =
                ReportCellFactory.CreateTextCell(oneRow.RecipientMarker.STAT, Columns.ShortWidth(1), dataFont.Name, dataFontSize,
                    dataFontStyle, markerRecipientSTATAlignment, height, BorderSides.Top, 0);
            tableRow.Cells.Add(tableCellMarkerRecipientStat);

            // The VAF is shown as a percentage, in bold and right-aligned, unlike the other text
            // cells.
            var tableCellMarkerRecipientVAF =
                ReportCellFactory.CreateTextCell(oneRow.RecipientMarker.VAFInPercentage.ToEvreraFloat(vafPrecisionValue),
                    Columns.ShortWidth(2), dataFont.Name,
                    dataFontSize, dataFontStyleBold, TextAlignment.BottomRight, height, BorderSides.Top, 5);
            tableRow.Cells.Add(tableCellMarkerRecipientVAF);

            // Recipient marker details
            var tableCellMarkerRecipientUV =
                ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningUnexpectedVafIcon(oneRow.RecipientMarker),
                    Columns.ShortWidth(3), BorderSides.Top);
            tableRow.Cells.Add(tableCellMarkerRecipientUV);

            var tableCellMarkerRecipientBN =
                ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningBackgroundNoiseIcon(oneRow.RecipientMarker),
                    Columns.ShortWidth(4), BorderSides.Top);
            tableRow.Cells.Add(tableCellMarkerRecipientBN);

            var tableCellMarkerRecipientCoverage =
                ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningLowCoverageIcon(oneRow.RecipientMarker),
                    Columns.ShortWidth(5), BorderSides.Left | BorderSides.Top);
            tableRow.Cells.Add(tableCellMarkerRecipientCoverage);

            // Donor marker details
            var tableCellMarkerDonor1STAT =
                ReportCellFactory.CreateTextCell(oneRow.Donor1Marker.STAT, Columns.ShortWidth(6), dataFont.Name, dataFontSize,
                    dataFontStyle, markerRecipientSTATAlignment, height, BorderSides.Top, 0);
            tableRow.Cells.Add(tableCellMarkerDonor1STAT);

            var tableCellMarkerDonor1VAF =
                ReportCellFactory.CreateTextCell(oneRow.Donor1Marker.VAFInPercentage.ToEvreraFloat(vafPrecisionValue),
                    Columns.ShortWidth(7), dataFont.Name,
                    dataFontSize, dataFontStyleBold, TextAlignment.BottomRight, height, BorderSides.Top, 5);
            tableRow.Cells.Add(tableCellMarkerDonor1VAF);

            var tableCellMarkerDonor1UV =
                ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningUnexpectedVafIcon(oneRow.Donor1Marker),
                    Columns.ShortWidth(8), BorderSides.Top);
            tableRow.Cells.Add(tableCellMarkerDonor1UV);

            var tableCellMarkerDonor1BN =
                ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningBackgroundNoiseIcon(oneRow.Donor1Marker),
                    Columns.ShortWidth(9), BorderSides.Top);
            tableRow.Cells.Add(tableCellMarkerDonor1BN);

            // The donor coverage cell has only a top border, while the recipient coverage cell at
            // index 5 also has a left border.
            var tableCellMarkerDonor1Coverage =
                ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningLowCoverageIcon(oneRow.Donor1Marker),
                    Columns.ShortWidth(10), BorderSides.Top);
            tableRow.Cells.Add(tableCellMarkerDonor1Coverage);

            table.Rows.Add(tableRow);
        }

        // AdjustSize sizes the table to fit the rows added above.
        table.AdjustSize();
        table.EndInit(); // Finish Configuration

        return table;
    }
}
