/*
 * Builds the report bands for a dual-donor screening detail section: one shared column-caption
 * band and, for each informative category, a band holding a count caption and a table of markers.
 * GetScreeningDetailsTableBand joins a category caption from GetSubReportHeader with the table
 * from GetScreeningDetailsTable. Column 0 holds the marker id, and columns 1–5, 6–10 and 11–15
 * repeat genotype, VAF and three icons for recipient, Donor1 and Donor2. GetHeaderBand places
 * captions with Columns.Size and Columns.LocationX, and the table sizes cells with Columns.Width,
 * all by the same indices 0 to 15. Captions line up over the data only while both methods keep
 * that index order.
 */
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelChimPlus;
using ZALMERA.Model.ModelReShapers;

namespace ZALMERA.Reports.BuildersChimPlus.ScreeningDetails;

/// <summary>
/// The class has only static methods and no fields, so each call builds new bands and nothing
/// carries over from one category to the next.
/// </summary>
public class DualDonorScreeningDetailsBandBuilder
{
    /// <summary>
    /// Returns one section for a single InformativeFor value: a group header with the category
    /// caption, plus a detail band holding that category's marker table. The band name embeds the
    /// enum name, so Donor1 gives ScreeningDetailsTableDonor1, and sections built for different
    /// categories get different names.
    /// </summary>
    public static DetailReportBand GetScreeningDetailsTableBand
        (ProjectChimPlus project, ApplicationSettingsChimPlus settings, SelectedIndividual selectedIndividual, float tableSize,
         List<ScreeningDetailReShaperChimPlus> reshapedScreeningList, InformativeFor informativeFor)
    {
        var subReportHeader = GetSubReportHeader(informativeFor, project);

        var screeningDetailsTableBand = new DetailBand { Name = "DetailScreeningDetailsTable" };
        var screeningDetailsTable = GetScreeningDetailsTable(project, settings, selectedIndividual, tableSize, informativeFor, reshapedScreeningList);
        screeningDetailsTableBand.Controls.Add(screeningDetailsTable);
        // The detail band height is copied from the table after the table has run AdjustSize, so
        // the band starts exactly as tall as its rows. CanShrink lets it grow smaller when its
        // content needs less space.
        screeningDetailsTableBand.CanShrink = true;
        screeningDetailsTableBand.HeightF = screeningDetailsTable.HeightF;

        var detailReportBand = new DetailReportBand { Name = $"ScreeningDetailsTable{informativeFor}" };
        detailReportBand.Bands.AddRange(new Band[]
        {
            subReportHeader,
            screeningDetailsTableBand
        });
        return detailReportBand;
    }

    /// <summary>
    /// Builds the caption band for one category. The number in brackets comes from the matching
    /// counter on project.Screening, not from the rows the table shows.
    /// </summary>
    private static GroupHeaderBand GetSubReportHeader(InformativeFor if_, ProjectChimPlus project)
    {
        // Any InformativeFor value outside the four handled cases gives an empty count string.
        string point = if_ switch
        {
            InformativeFor.Recipient => project.Screening.RecipientInformativeCount.ToString(),
            InformativeFor.Donor1 => project.Screening.Donor1InformativeCount.ToString(),
            InformativeFor.Donor2 => project.Screening.Donor2InformativeCount.ToString(),
            InformativeFor.Uninformative => project.Screening.UninformativeCount.ToString(),
            _ => string.Empty
        };

        // The caption joins the enum name with the count, so Donor1 with a counter of 12 gives
        // "Donor1 markers (12)", and an unhandled value gives its name followed by " markers ()".
        // The label sits 10 units down inside a band 30 units high.
        var informativePointsLable = ReportCellFactory.CreateLabel(if_ + " markers (" + point + ")", ReportTheme.SegoeUi12Bold, new SizeF(310f, 20f), new PointFloat(0f, 10f), 0, BorderSides.None, TextAlignment.MiddleLeft);
        var subReportHeader = new GroupHeaderBand { Name = "GroupHeaderScreeningDetails", HeightF = 30f };
        subReportHeader.Controls.Add(informativePointsLable);
        return subReportHeader;
    }
    
    /// <summary>
    /// Builds the shared caption block printed once ahead of the category sections. It stacks three
    /// rows: the section title at y=0, the Recipient, Donor1 and Donor2 group titles at y=45, and
    /// the per-column captions at y=70. The group-title x positions 163, 370 and 580 are fixed
    /// numbers, not taken from Columns, so they do not follow changes in column widths.
    /// </summary>
    public static DetailReportBand GetHeaderBand()
    {
        var tableHeaderFont = ReportTheme.AvenirNext10Regular;
        float tableHeaderTopRowLocation = 70f;

        var screeningDetailsHeaderLabel = ReportCellFactory.CreateLabel("Screening details", ReportTheme.SegoeUi12Bold, new SizeF(300f, 20f), new PointFloat(0f, 0f), 0, BorderSides.None, TextAlignment.MiddleLeft);
        var recipientHeaderLabel = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi12Bold, new SizeF(100f, 20f), new PointFloat(163f, 45f), 0, BorderSides.None, TextAlignment.MiddleLeft);
        var donor1HeaderLabel = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi12Bold, new SizeF(100f, 20f), new PointFloat(370f, 45f), 0, BorderSides.None, TextAlignment.MiddleLeft);
        var donor2HeaderLabel = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi12Bold, new SizeF(100f, 20f), new PointFloat(580f, 45f), 0, BorderSides.None, TextAlignment.MiddleLeft);

        // Each caption uses Columns.Size(i) and Columns.LocationX(i) with the same index that
        // GetScreeningDetailsTable passes to Columns.Width(i) for the matching data cell.
        var tableHeaderMarkerIdLable = ReportCellFactory.CreateLabel("Marker Id", tableHeaderFont, Columns.Size(0), new PointFloat(Columns.LocationX(0), tableHeaderTopRowLocation), 0, BorderSides.Left, TextAlignment.BottomLeft);

        var tableHeaderRecipientGenotypeLable = ReportCellFactory.CreateLabel("Genotype", tableHeaderFont, Columns.Size(1), new PointFloat(Columns.LocationX(1), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderRecipientVAFLable = ReportCellFactory.CreateLabel("VAF", tableHeaderFont, Columns.Size(2), new PointFloat(Columns.LocationX(2), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderRecipientUVLable = ReportCellFactory.CreateLabel("UV", tableHeaderFont, Columns.Size(3), new PointFloat(Columns.LocationX(3), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderRecipientBNLable = ReportCellFactory.CreateLabel("BN", tableHeaderFont, Columns.Size(4), new PointFloat(Columns.LocationX(4), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderRecipientCoverageLable = ReportCellFactory.CreateLabel("Coverage", tableHeaderFont, Columns.Size(5), new PointFloat(Columns.LocationX(5), tableHeaderTopRowLocation), 45, BorderSides.Left, TextAlignment.BottomLeft);

        var tableHeaderDonor1GenotypeLable = ReportCellFactory.CreateLabel("Genotype", tableHeaderFont, Columns.Size(6), new PointFloat(Columns.LocationX(6), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomLeft);
        var tableHeaderDonor1VAFLable = ReportCellFactory.CreateLabel("VAF", tableHeaderFont, Columns.Size(7), new PointFloat(Columns.LocationX(7), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderDonor1UVLable = ReportCellFactory.CreateLabel("UV", tableHeaderFont, Columns.Size(8), new PointFloat(Columns.LocationX(8), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderDonor1BNLable = ReportCellFactory.CreateLabel("BN", tableHeaderFont, Columns.Size(9), new PointFloat(Columns.LocationX(9), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderDonor1CoverageLable = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, Columns.Size(10), new PointFloat(Columns.LocationX(10), tableHeaderTopRowLocation), 45, BorderSides.Left, TextAlignment.BottomLeft);

        var tableHeaderDonor2GenotypeLable = ReportCellFactory.CreateLabel("Genotype", tableHeaderFont, Columns.Size(11), new PointFloat(Columns.LocationX(11), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomLeft);
        var tableHeaderDonor2VAFLable = ReportCellFactory.CreateLabel("VAF", tableHeaderFont, Columns.Size(12), new PointFloat(Columns.LocationX(12), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderDonor2UVLable = ReportCellFactory.CreateLabel("UV", tableHeaderFont, Columns.Size(13), new PointFloat(Columns.LocationX(13), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderDonor2BNLable = ReportCellFactory.CreateLabel("BN", tableHeaderFont, Columns.Size(14), new PointFloat(Columns.LocationX(14), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomCenter);
        var tableHeaderDonor2CoverageLable = ReportCellFactory.CreateLabel("Coverage", tableHeaderFont, Columns.Size(15), new PointFloat(Columns.LocationX(15), tableHeaderTopRowLocation), 45, BorderSides.Top, TextAlignment.BottomLeft);

        var headerBand = new DetailReportBand { Name = "HeaderBand" };

        // PageBreak.BeforeBand starts the screening details on a new page, so the title and column
        // captions head that page.
        var groupHeaderBand = new GroupHeaderBand { Name = "GroupHeaderScreeningDetails", PageBreak = PageBreak.BeforeBand };
        groupHeaderBand.Controls.Add(screeningDetailsHeaderLabel);
        groupHeaderBand.Controls.Add(recipientHeaderLabel);
        groupHeaderBand.Controls.Add(donor1HeaderLabel);
        groupHeaderBand.Controls.Add(donor2HeaderLabel);
        groupHeaderBand.Controls.Add(tableHeaderMarkerIdLable);

        groupHeaderBand.Controls.Add(tableHeaderRecipientGenotypeLable);
        groupHeaderBand.Controls.Add(tableHeaderRecipientVAFLable);
        groupHeaderBand.Controls.Add(tableHeaderRecipientUVLable);
        groupHeaderBand.Controls.Add(tableHeaderRecipientBNLable);
        groupHeaderBand.Controls.Add(tableHeaderRecipientCoverageLable);

        groupHeaderBand.Controls.Add(tableHeaderDonor1GenotypeLable);
        groupHeaderBand.Controls.Add(tableHeaderDonor1VAFLable);
        groupHeaderBand.Controls.Add(tableHeaderDonor1UVLable);
        groupHeaderBand.Controls.Add(tableHeaderDonor1BNLable);
        groupHeaderBand.Controls.Add(tableHeaderDonor1CoverageLable);

        groupHeaderBand.Controls.Add(tableHeaderDonor2GenotypeLable);
        groupHeaderBand.Controls.Add(tableHeaderDonor2VAFLable);
        groupHeaderBand.Controls.Add(tableHeaderDonor2UVLable);
        groupHeaderBand.Controls.Add(tableHeaderDonor2BNLable);
        groupHeaderBand.Controls.Add(tableHeaderDonor2CoverageLable);

        headerBand.Bands.Add(groupHeaderBand);
        // An empty detail band completes this DetailReportBand; all visible content sits in the
        // group header.
        headerBand.Bands.Add(new DetailBand { Name = "Empty" });

        return headerBand;
    }
    

    /// <summary>
    /// Builds the data table for one category. Each matching marker adds a spacer row 6 units high,
    /// then a data row of 16 cells. A category with 3 markers gives 6 rows, and a category with
    /// none gives a table with no rows.
    /// </summary>
    private static XRTable GetScreeningDetailsTable(ProjectChimPlus project, ApplicationSettingsChimPlus settings,
        SelectedIndividual selectedIndividual, float tableSize, InformativeFor informativeFor, List<ScreeningDetailReShaperChimPlus> reshapedScreeningList)
    {
        var font = ReportTheme.SegoeUi10Regular;
        float topRowHeaderSize = 10; 
        var boldFontStyle = FontStyle.Bold;
        var normalFontStyle = FontStyle.Regular;
        var centerTextAlignment = TextAlignment.BottomCenter;

        var table = new XRTable();

        // The number of decimal places for every VAF cell is read once from settings and applied
        // to all three individuals.
        var numberOfDecimalPoints = settings.SelectedNumberOfDecimalPoints;

        // BeginInit and EndInit bracket the row building, so the table is laid out after all rows
        // are added rather than after each one.
        table.BeginInit();
        table.LocationF = new PointFloat(0, 0);
        table.Borders = BorderSide.Bottom;
        // The Where is lazy and is enumerated once by the loop. It keeps only markers whose
        // InformativeFor equals the requested category, in list order.
        var markers = reshapedScreeningList.Where(m => m.InformativeFor == informativeFor);
        foreach (var marker in markers)
        {
            var row = new XRTableRow();
            var markerIdCell = ReportCellFactory.CreateTextCell(marker.SNPID, Columns.Width(0), font.Name, topRowHeaderSize, normalFontStyle, TextAlignment.BottomLeft, Columns.Height(), BorderSides.Left, 0);
            row.Cells.Add(markerIdCell);

            // The spacer row goes into the table first, and the data row is added only at the end
            // of the loop body, so each marker prints as a gap followed by its values. The
            // spacer's single cell takes the table's WidthF as it stands at that moment in the
            // build.
            var rowWithEmptyCell = new XRTableRow { HeightF = 6 };
            var emptyCell = new XRTableCell { Borders = BorderSide.None };
            emptyCell.WidthF = table.WidthF;
            rowWithEmptyCell.Cells.Add(emptyCell);
            table.Rows.Add(rowWithEmptyCell);

            var recipientGenotypeCell = ReportCellFactory.CreateTextCell(marker.RecipientMarker.STAT, Columns.Width(1), font.Name, topRowHeaderSize, normalFontStyle, centerTextAlignment, Columns.Height(), BorderSides.Top, 0);
            row.Cells.Add(recipientGenotypeCell);
            // VAF is shown as a percentage, formatted with the configured decimal places, bold and
            // right-aligned.
            var recipientVAFCell = ReportCellFactory.CreateTextCell(marker.RecipientMarker.VAFInPercentage.ToEvreraFloat(numberOfDecimalPoints), Columns.Width(2), font.Name, topRowHeaderSize, boldFontStyle, TextAlignment.BottomRight, Columns.Height(), BorderSides.Top, 5);
            row.Cells.Add(recipientVAFCell);
            // The UV, BN and coverage columns hold icons, not text, each chosen by
            // MarkerIconFactory from the recipient's marker.
            var recipientUVCell = ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningUnexpectedVafIcon(marker.RecipientMarker), Columns.Width(3), BorderSides.Top);
            row.Cells.Add(recipientUVCell);
            var recipientBNCell = ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningBackgroundNoiseIcon(marker.RecipientMarker), Columns.Width(4), BorderSides.Top);
            row.Cells.Add(recipientBNCell);
            var recipientCoverageCell = ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningLowCoverageIcon(marker.RecipientMarker), Columns.Width(5), BorderSides.Left);
            row.Cells.Add(recipientCoverageCell);

            // The Donor1 cells mirror the recipient cells in columns 6–10 but read from
            // Donor1Marker. The Donor2 cells below do the same in columns 11–15 with Donor2Marker.
            var donor1GenotypeCell = ReportCellFactory.CreateTextCell(marker.Donor1Marker.STAT, Columns.Width(6), font.Name, topRowHeaderSize, normalFontStyle, centerTextAlignment, Columns.Height(), BorderSides.Top, 0);
            row.Cells.Add(donor1GenotypeCell);
            var donor1VAFCell = ReportCellFactory.CreateTextCell(marker.Donor1Marker.VAFInPercentage.ToEvreraFloat(numberOfDecimalPoints), Columns.Width(7), font.Name, topRowHeaderSize, boldFontStyle, TextAlignment.BottomRight, Columns.Height(), BorderSides.Top, 5);
            row.Cells.Add(donor1VAFCell);
            var donor1UVCell = ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningUnexpectedVafIcon(marker.Donor1Marker), Columns.Width(8), BorderSides.Top);
            row.Cells.Add(donor1UVCell);
            var donor1BNCell = ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningBackgroundNoiseIcon(marker.Donor1Marker), Columns.Width(9), BorderSides.Top);
            row.Cells.Add(donor1BNCell);
            var donor1CoverageCell = ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningLowCoverageIcon(marker.Donor1Marker), Columns.Width(10), BorderSides.Left);
            row.Cells.Add(donor1CoverageCell);

            var donor2GenotypeCell = ReportCellFactory.CreateTextCell(marker.Donor2Marker.STAT, Columns.Width(11), font.Name, topRowHeaderSize, normalFontStyle, centerTextAlignment, Columns.Height(), BorderSides.Top, 0);
            row.Cells.Add(donor2GenotypeCell);
            var donor2VAFCell = ReportCellFactory.CreateTextCell(marker.Donor2Marker.VAFInPercentage.ToEvreraFloat(numberOfDecimalPoints), Columns.Width(12), font.Name, topRowHeaderSize, boldFontStyle, TextAlignment.BottomRight, Columns.Height(), BorderSides.Top, 5);
            row.Cells.Add(donor2VAFCell);
            var donor2UVCell = ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningUnexpectedVafIcon(marker.Donor2Marker), Columns.Width(13), BorderSides.Top);
            row.Cells.Add(donor2UVCell);
            var donor2BNCell = ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningBackgroundNoiseIcon(marker.Donor2Marker), Columns.Width(14), BorderSides.Top);
            row.Cells.Add(donor2BNCell);
            var donor2CoverageCell = ReportCellFactory.CreatePictureCell(MarkerIconFactory.ScreeningLowCoverageIcon(marker.Donor2Marker), Columns.Width(15), BorderSides.Top);
            row.Cells.Add(donor2CoverageCell);

            table.Rows.Add(row);
        }

        // AdjustSize fits the table to its rows, which gives the HeightF that
        // GetScreeningDetailsTableBand copies onto the detail band.
        table.AdjustSize();
        table.EndInit();
        return table;
    }
}
