/*
 * Builds DevExpress report bands for a screening section that compares each marker across a
 * recipient and two donors. BuildScreeningHeader makes a column-title header. BuildScreeningReport
 * makes a section for one InformativeForSO category: a title band with that category's marker
 * count, then a table of only the rows in that category. Header labels and table cells take their
 * widths, heights and x positions from ScreeningDetails.Columns by index 0–15, so columns line up
 * only while both sides use the same index for the same column. Each row is the marker id followed
 * by five columns per individual: genotype, VAF, then UV, BN and coverage icons.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Reports.BuildersSO;
using ScreeningDetails = ZALMERA.Reports.BuildersSO.ScreeningDetails;

internal class ScreeningReportFactory
{
    public static string DefaultText;

    static ScreeningReportFactory()
    {
        DefaultText = string.Empty;
    }

    /// <summary>
    /// Returns a band whose group header starts on a new page and repeats on every page it spans,
    /// so the column titles stay above the screening tables.
    /// </summary>
    public static DetailReportBand BuildScreeningHeader()
    {
        var header = new DetailReportBand() {Name = "HeaderBand"};

        var titleFont = ReportTheme.AvenirNext10Regular;

        // The section title sits at the origin. The three individual captions share y 45 and are
        // shifted left by fixed amounts: 350 - 187 = 163, 550 - 180 = 370 and 750 - 170 = 580.
        var titleLabel = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, new SizeF(300, 25), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft);
        var recipientLabel = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi12Bold, new SizeF(100, 20), new PointFloat(350 - 187, 45), 0, BorderSides.None, TextAlignment.MiddleLeft);
        var donor1Label = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi12Bold, new SizeF(100, 20), new PointFloat(550 - 180, 45), 0, BorderSides.None, TextAlignment.MiddleLeft);
        var donor2Label = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi12Bold, new SizeF(100, 20), new PointFloat(750 - 170 , 45), 0, BorderSides.None, TextAlignment.MiddleLeft);

        // Column titles form one row at y 70. Their size and x come from the same column indexes
        // that CreateTable uses for the matching cells.
        var markerIdLabel = ReportCellFactory.CreateLabel("Marker Id", titleFont, ScreeningDetails.Columns.Size(0), new PointFloat(ScreeningDetails.Columns.LocationX(0), 70), 0, BorderSides.Right, TextAlignment.BottomLeft);

        // The recipient block is indexes 1–5. Its coverage label has only a right border, which
        // draws the divider between the recipient and donor 1 groups.
        var recipientGenotypeLabel = ReportCellFactory.CreateLabel("Genotype", titleFont, ScreeningDetails.Columns.Size(1), new PointFloat(ScreeningDetails.Columns.LocationX(1), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var recipientVAFLabel = ReportCellFactory.CreateLabel("VAF", titleFont, ScreeningDetails.Columns.Size(2), new PointFloat(ScreeningDetails.Columns.LocationX(2), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var recipientUVLabel = ReportCellFactory.CreateLabel("UV", titleFont, ScreeningDetails.Columns.Size(3), new PointFloat(ScreeningDetails.Columns.LocationX(3), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var recipientBNLabel = ReportCellFactory.CreateLabel("BN", titleFont, ScreeningDetails.Columns.Size(4), new PointFloat(ScreeningDetails.Columns.LocationX(4), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var recipientCoverageLabel = ReportCellFactory.CreateLabel("Coverage", titleFont, ScreeningDetails.Columns.Size(5), new PointFloat(ScreeningDetails.Columns.LocationX(5), 70), 45, BorderSides.Right, TextAlignment.BottomLeft);

        // The donor 1 block is indexes 6–10. It ends with a right-bordered coverage label like the
        // recipient block.
        var donor1GenotypeLabel = ReportCellFactory.CreateLabel("Genotype", titleFont, ScreeningDetails.Columns.Size(6), new PointFloat(ScreeningDetails.Columns.LocationX(6), 70), 45, BorderSides.All, TextAlignment.BottomLeft);
        var donor1VAFLabel = ReportCellFactory.CreateLabel("VAF", titleFont, ScreeningDetails.Columns.Size(7), new PointFloat(ScreeningDetails.Columns.LocationX(7), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var donor1UVLabel = ReportCellFactory.CreateLabel("UV", titleFont, ScreeningDetails.Columns.Size(8), new PointFloat(ScreeningDetails.Columns.LocationX(8), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var donor1BNLabel = ReportCellFactory.CreateLabel("BN", titleFont, ScreeningDetails.Columns.Size(9), new PointFloat(ScreeningDetails.Columns.LocationX(9), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var donor1CoberageLabel = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, ScreeningDetails.Columns.Size(10), new PointFloat(ScreeningDetails.Columns.LocationX(10), 70), 45, BorderSides.Right, TextAlignment.BottomLeft);

        // The donor 2 block is indexes 11–15. Its last label has all borders, so it closes the
        // header row on the right.
        var donor2GenotupeLabel = ReportCellFactory.CreateLabel("Genotype", titleFont, ScreeningDetails.Columns.Size(11), new PointFloat(ScreeningDetails.Columns.LocationX(11), 70), 45, BorderSides.All, TextAlignment.BottomLeft);
        var donor2VAFLabel = ReportCellFactory.CreateLabel("VAF", titleFont, ScreeningDetails.Columns.Size(12), new PointFloat(ScreeningDetails.Columns.LocationX(12), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var donor2UVLabel = ReportCellFactory.CreateLabel("UV", titleFont, ScreeningDetails.Columns.Size(13), new PointFloat(ScreeningDetails.Columns.LocationX(13), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var donor2BNLabel = ReportCellFactory.CreateLabel("BN", titleFont, ScreeningDetails.Columns.Size(14), new PointFloat(ScreeningDetails.Columns.LocationX(14), 70), 45, BorderSides.All, TextAlignment.BottomCenter);
        var donor2CoberageLabel = ReportCellFactory.CreateLabel("Coverage", titleFont, ScreeningDetails.Columns.Size(15), new PointFloat(ScreeningDetails.Columns.LocationX(15), 70), 45, BorderSides.All, TextAlignment.BottomLeft);
        
        // PageBreak.BeforeBand forces the header onto a fresh page, and RepeatEveryPage reprints
        // it on each following page of this report band.
        var gh = new GroupHeaderBand
        {
            Name = "GroupHeaderScreeningDetails",
            PageBreak = PageBreak.BeforeBand
        };
        gh.RepeatEveryPage = true;

        gh.Controls.Add(titleLabel);
        gh.Controls.Add(recipientLabel);
        gh.Controls.Add(donor1Label);
        gh.Controls.Add(donor2Label);

        gh.Controls.Add(markerIdLabel);
        gh.Controls.Add(recipientGenotypeLabel);
        gh.Controls.Add(recipientVAFLabel);
        gh.Controls.Add(recipientUVLabel);
        gh.Controls.Add(recipientBNLabel);
        gh.Controls.Add(recipientCoverageLabel);

        gh.Controls.Add(donor1GenotypeLabel);
        gh.Controls.Add(donor1VAFLabel);
        gh.Controls.Add(donor1UVLabel);
        gh.Controls.Add(donor1BNLabel);
        gh.Controls.Add(donor1CoberageLabel);

        gh.Controls.Add(donor2GenotupeLabel);
        gh.Controls.Add(donor2VAFLabel);
        gh.Controls.Add(donor2UVLabel);
        gh.Controls.Add(donor2BNLabel);
        gh.Controls.Add(donor2CoberageLabel);

        // The added detail band holds no controls. Only the group header produces visible output.
        header.Bands.Add(gh);
        header.Bands.Add(new DetailBand() { Name = "Empty"});
        return header;
    }

    /// <summary>
    /// Pairs a title header (category name plus count) with a detail band holding the filtered
    /// marker table. The caller chooses the category through title and passes the full collection
    /// unfiltered.
    /// </summary>
    public static DetailReportBand BuildScreeningReport(ProjectSO SO,
        ApplicationSettingsSO settingsSO,
        SelectedIndividual individual,
        float tableWidth,
        List<ScreeningDetailReShaperSO> collection,
        InformativeForSO title)
    {
        var header = CreateHeader(SO,title);

        var detail = new DetailBand() { Name = "DetailScreeningDetailsTable" };

        var table = CreateTable(SO, settingsSO, individual, tableWidth, title, collection);
        detail.Controls.Add(table);

        // The band name includes the category, e.g. Donor1 gives "ScreeningDetailsTabbleDonor1",
        // so sections built for different categories get different names.
        var report = new DetailReportBand { Name = $"ScreeningDetailsTabble{title}" };
        report.Bands.AddRange(new Band[] { header, detail});

        return report;
    }

    /// <summary>
    /// Builds one table row per screening item whose InformativeFor equals informativeFor. If
    /// nothing matches, the table has no rows.
    /// </summary>
    private static  XRTable CreateTable(ProjectSO projectSO, ApplicationSettingsSO settingsSO, SelectedIndividual individual, float tableWidth, InformativeForSO informativeFor ,List<ScreeningDetailReShaperSO> collection)
    {
        var textSize = ReportTheme.SegoeUi10Regular;
        const float fontSize = 10f;
        const FontStyle regular = 0;
        const FontStyle bold = FontStyle.Bold;
        const TextAlignment tableLabelsAlignment = TextAlignment.BottomCenter;

        var markersTable = new XRTable();
        // Number of decimal places used when formatting the VAF percentages in all three VAF
        // columns.
        var dec = settingsSO.SelectedNumberOfDecimalPoints;
        // BeginInit and EndInit bracket every row and cell addition and the AdjustSize call, so
        // the table is set up in one batch.
        markersTable.BeginInit();
        markersTable.LocationF = new PointFloat(0, 0);
        markersTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

        // RecipientMarker, Transplant1Marker and Transplant2Marker are dereferenced without
        // checks, so every item that passes the filter must have all three set.
        foreach (var item in collection.Where(p => p.InformativeFor == informativeFor))
        {
            var row = new XRTableRow();

            // Column 0 has only a right border, which separates the id from the recipient block,
            // as in the header.
            var idCell = ReportCellFactory.CreateTextCell(item.SNPID, ScreeningDetails.Columns.ColumnWidth(0), textSize.Name, fontSize, regular, TextAlignment.BottomLeft,
                ScreeningDetails.Columns.ColumnHeight(0), BorderSides.Right, 0);

            row.Cells.Add(idCell);

            // The genotype cell shows the marker's STAT text, centred at the bottom like the
            // header titles.
            var recipientCellGenotype = ReportCellFactory.CreateTextCell(item.RecipientMarker.STAT, ScreeningDetails.Columns.ColumnWidth(1), textSize.Name, fontSize, regular, tableLabelsAlignment,
                ScreeningDetails.Columns.ColumnHeight(1), BorderSides.All, 0);

            row.Cells.Add(recipientCellGenotype);

            // VAF cells are bold and right-aligned. They take 5 as the last argument, where the
            // text cells in the other columns take 0. The value is VAFInPercentage formatted with
            // the configured number of decimals.
            var vafCell = ReportCellFactory.CreateTextCell(item.RecipientMarker.VAFInPercentage.ToEvreraFloat(dec), ScreeningDetails.Columns.ColumnWidth(2), textSize.Name, fontSize, bold, TextAlignment.BottomRight,
                ScreeningDetails.Columns.ColumnHeight(2), BorderSides.All,5);

            row.Cells.Add(vafCell);


            // Picture cells receive only an icon, a width and borders. SampleMarkerIconFactory
            // picks each icon from the marker itself.
            var recipientCellUVTimes = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetUnexpectedVafIcon(item.RecipientMarker), ScreeningDetails.Columns.ColumnWidth(3), BorderSides.All);

            row.Cells.Add(recipientCellUVTimes);

            var recipientCellBNTimes = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningBackgroundNoiseIcon(item.RecipientMarker), ScreeningDetails.Columns.ColumnWidth(4), BorderSides.All);

            row.Cells.Add(recipientCellBNTimes);

            // The right-only border ends the recipient group, matching the recipient coverage
            // label in the header.
            var recipientCellCoverage = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningLowCoverageIcon(item.RecipientMarker), ScreeningDetails.Columns.ColumnWidth(5), BorderSides.Right);

            row.Cells.Add(recipientCellCoverage);

            // The donor 1 cells repeat the recipient pattern, reading Transplant1Marker at column
            // indexes 6–10.
            var donor1CellGenotype = ReportCellFactory.CreateTextCell(item.Transplant1Marker.STAT, ScreeningDetails.Columns.ColumnWidth(6), textSize.Name, fontSize, regular, tableLabelsAlignment,
                ScreeningDetails.Columns.ColumnHeight(6), BorderSides.All, 0);

            row.Cells.Add(donor1CellGenotype);

            var vafDonor1Cell = ReportCellFactory.CreateTextCell(item.Transplant1Marker.VAFInPercentage.ToEvreraFloat(dec), ScreeningDetails.Columns.ColumnWidth(7), textSize.Name, fontSize, bold, TextAlignment.BottomRight,
                ScreeningDetails.Columns.ColumnHeight(7), BorderSides.All,5);

            row.Cells.Add(vafDonor1Cell);


            var donor1CellUVTimes = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetUnexpectedVafIcon(item.Transplant1Marker), ScreeningDetails.Columns.ColumnWidth(8), BorderSides.All);

            row.Cells.Add(donor1CellUVTimes);

            var donor1CellBNTimes = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningBackgroundNoiseIcon(item.Transplant1Marker), ScreeningDetails.Columns.ColumnWidth(9), BorderSides.All);

            row.Cells.Add(donor1CellBNTimes);

            var donor1Coverage = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningLowCoverageIcon(item.Transplant1Marker), ScreeningDetails.Columns.ColumnWidth(10), BorderSides.Right);

            row.Cells.Add(donor1Coverage);

            // The donor 2 cells repeat the pattern, reading Transplant2Marker at column indexes
            // 11–15.
            var donor2CellGenotype = ReportCellFactory.CreateTextCell(item.Transplant2Marker.STAT, ScreeningDetails.Columns.ColumnWidth(11), textSize.Name, fontSize, regular, tableLabelsAlignment,
                ScreeningDetails.Columns.ColumnHeight(11), BorderSides.All, 0);

            row.Cells.Add(donor2CellGenotype);

            var vafDonor2Cell = ReportCellFactory.CreateTextCell(item.Transplant2Marker.VAFInPercentage.ToEvreraFloat(dec), ScreeningDetails.Columns.ColumnWidth(12), textSize.Name, fontSize, bold, TextAlignment.BottomRight,
                ScreeningDetails.Columns.ColumnHeight(12), BorderSides.All,5);

            row.Cells.Add(vafDonor2Cell);


            var donor2CellUVTimes = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetUnexpectedVafIcon(item.Transplant2Marker), ScreeningDetails.Columns.ColumnWidth(13), BorderSides.All);

            row.Cells.Add(donor2CellUVTimes);

            var donor2CellBNTimes = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningBackgroundNoiseIcon(item.Transplant2Marker), ScreeningDetails.Columns.ColumnWidth(14), BorderSides.All);

            row.Cells.Add(donor2CellBNTimes);

            // All borders on the last column close the row on the right, as in the header.
            var donor2Coverage = ReportCellFactory.CreatePictureCell(SampleMarkerIconFactory.GetScreeningLowCoverageIcon(item.Transplant2Marker), ScreeningDetails.Columns.ColumnWidth(15), BorderSides.All);

            row.Cells.Add(donor2Coverage);

            markersTable.Rows.Add(row);
        }
        // Sizes the table to the cells it now holds before EndInit finishes initialization.
        markersTable.AdjustSize();
        markersTable.EndInit();

        return markersTable;
    }
    /// <summary>
    /// Builds a 25-unit-high band with one label: the category name, then its count in brackets.
    /// For example, Donor1 with a count of 12 gives "Donor1 markers (12)".
    /// </summary>
    private static GroupHeaderBand CreateHeader(ProjectSO SO, InformativeForSO title)
    {
        var titleLabel = ReportCellFactory.CreateLabel(title.ToString() + " markers (" + GetInformativeMarkers(SO, title) + ")", ReportTheme.SegoeUi12Bold, new SizeF(310, 25), new PointFloat(0, 10), 0, BorderSides.None, TextAlignment.MiddleLeft);

        var gh = new GroupHeaderBand
        {
            Name = "GroupHeaderScreeningDetails",
            HeightF = 25
        };

        gh.Controls.Add(titleLabel);

        return gh;
    }

    /// <summary>
    /// Maps the category to the matching count in SO.Screening and returns it as text. For a value
    /// outside the four listed cases it returns an empty string, so the title would read, for
    /// example, "X markers ()".
    /// </summary>
    private static string GetInformativeMarkers(ProjectSO SO, InformativeForSO informativeFor)
    {
        switch (informativeFor)
        {
            case InformativeForSO.Donor2:
                return SO.Screening.Donor2InformativeCount.ToString();
            case InformativeForSO.Donor1:
                return SO.Screening.Donor1InformativeCount.ToString();
            case InformativeForSO.Uninformative:
                return SO.Screening.UninformativeCount.ToString();
            case InformativeForSO.Recipient:
                return SO.Screening.RecipientInformativeCount.ToString();
            default:
                return string.Empty;
        }
    }
}
