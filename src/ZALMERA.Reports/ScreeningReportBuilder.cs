/*
 * Builds the "Screening information" section of a DevExpress report as a DetailReportBand that
 * holds one DetailBand of absolutely positioned labels. CreateScreeningBand shows the screening ID
 * and two marker counts. CreateDonorScreeningBand shows the same ID and adds informative counts
 * split into recipient, donor 1 and donor 2 rows. Both read the counts from the timepoint's
 * InformativityTable through the private helpers, which return each count as text ready for a
 * label. The layout is fixed: a left column at x 0 and marker columns starting at x 390, with rows
 * 35 units apart.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

internal class ScreeningReportBuilder
{
    /// <summary>
    /// Lays labels on a grid of rows at y = n * 35 and columns at x 0, 390 and 540 (390 + 150). The
    /// second and third columns are 150 wide, so the right edge is 690. The band height of 140
    /// covers the last row, the kit line at y 105, which is 25 high and ends at 130.
    /// </summary>
    public static DetailReportBand CreateScreeningBand(TimepointSO analysis, ApplicationConfiguration appConfiguration)
    {
        // The dist constant is the row pitch. The width constant is both the left column's label
        // width and the x offset of the marker columns, so changing it moves both.
        const float dist = 35, width = 390, width2 = 150;
        SizeF sz = new SizeF(width, 25), sz2 = new SizeF(width2, 25);

        var detailBand = new DetailBand();
        var detailReportBand = new DetailReportBand();

        // Every label passes 0 and BorderSides.None in the same positions. Only the text, font,
        // size and location differ between calls.
        var titleLabel = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, sz, new PointFloat(0, 0), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var screeningIdCaption = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, sz, new PointFloat(0 * width, 1 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var screeningIdValue = ReportCellFactory.CreateLabel(analysis.ScreeningProfileDisplayID, ReportTheme.SegoeUi10Bold, sz, new PointFloat(0 * width, 2 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);

        var informativeMarkersCaption = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, sz2, new PointFloat(1 * width, 1 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        // The count is computed once, when the band is built. Later changes to the table do not
        // reach this label.
        var informativeCountValue =  ReportCellFactory.CreateLabel(GetInformative(analysis.InformativityTable), ReportTheme.SegoeUi10Bold, sz2, new PointFloat(1 * width, 2 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        
        var uninformativeMarkersCaption = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, sz2, new PointFloat(1 * width + width2, 1 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var uninformativeCountValue = ReportCellFactory.CreateLabel(GetNonInformative(analysis.InformativityTable),  ReportTheme.SegoeUi10Bold, sz2, new PointFloat(1 * width + width2, 2 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        // The kit label sits in the left column below the ID value, in row 3. It does not share a
        // row with the marker counts.
        var usedKit = ReportCellFactory.CreateLabel($"Used kit: {appConfiguration.UsedKitForReport}", ReportTheme.SegoeUi10Regular, sz, new PointFloat(0, 3 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);

        detailBand.Name = "Detail";
        // The DetailBand must be added to the DetailReportBand's Bands and also receive the
        // labels. The returned band then renders as one section.
        detailReportBand.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {detailBand});
        detailReportBand.Name = "DetailReport";
        detailBand.Controls.AddRange(new XRControl[] {titleLabel, screeningIdCaption, screeningIdValue, informativeMarkersCaption, informativeCountValue, uninformativeMarkersCaption, uninformativeCountValue, usedKit });
        detailBand.HeightF = 140;
        detailBand.Name = "Detail1";

        return detailReportBand;
    }

    private static string GetNonInformative(ObservableCollection<InformativitySO> informativ)
    {
        // Returns the number of rows whose IsInformative equals false, as a string. An empty table
        // gives "0", and a null table throws from Where.
        return informativ.Where(x => x.IsInformative == false).Count().ToString();
    }

    private static string GetInformative(ObservableCollection<InformativitySO> informativ)
    {
        return informativ.Where(x => x.IsInformative == true).Count().ToString();
    }
    
    /// <summary>
    /// Counts rows whose InformativeFor is Recipient. The sibling helpers do the same for Donor1
    /// and Donor2. Each row is compared with one value, so it adds to at most one of the three
    /// counts, and rows with any other InformativeFor value add to none.
    /// </summary>
    private static string GetInformative1(ObservableCollection<InformativitySO> informativ)
    {
        return informativ.Where(x => x.InformativeFor == InformativeForSO.Recipient).Count().ToString();
    }

    private static string GetInformative2(ObservableCollection<InformativitySO> informativ)
    {
        return informativ.Where(x => x.InformativeFor == InformativeForSO.Donor1).Count().ToString();
    }

    private static string GetInformative3(ObservableCollection<InformativitySO> informativ)
    {
        return informativ.Where(x => x.InformativeFor == InformativeForSO.Donor2).Count().ToString();
    }
    
    
    /// <summary>
    /// Uses the same grid as CreateScreeningBand, but the informative column is split into a
    /// caption of width 100 and a count of width 50. The split column starts at x 390, with counts
    /// at x 490, and the uninformative column starts at x 540. The rows run down to y 140 for the
    /// donor 2 row.
    /// </summary>
    public static DetailReportBand CreateDonorScreeningBand(TimepointSO analysis, ApplicationConfiguration appConfiguration)
    {
        const float dist = 35, width = 390, width2 = 100, width3 = 50;
        SizeF sz = new SizeF(width, 25), sz2 = new SizeF(width2, 25), sz3 = new SizeF(width3, 25);

        // The widthAll value, 150 = 100 + 50, spans the caption and count pair. It sizes the
        // column headers and offsets the uninformative column to start where the pair ends.
        var widthAll = width2 + width3;
        SizeF szAll = new SizeF(widthAll, 20);
        
        var detailBand = new DetailBand();
        var detailReportBand = new DetailReportBand();

        var titleLabel = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, sz, new PointFloat(0, 0), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var screeningIdCaption = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, sz, new PointFloat(0 * width, 1 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var screeningIdValue = ReportCellFactory.CreateLabel(analysis.ScreeningProfileDisplayID, ReportTheme.SegoeUi10Bold, sz, new PointFloat(0 * width, 2 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);

        
        var informativeMarkersCaption = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, szAll, new PointFloat(1 * width, 1 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        
        // The recipient, donor 1 and donor 2 rows occupy y 70, 105 and 140 in the right-hand
        // column. The kit label at (0, 105) in the left column shares a y with the donor 1 row
        // without overlapping it.
        var recipientCaption = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi10Bold, sz2, new PointFloat(1 * width, 2 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var recipientInformativeCount = ReportCellFactory.CreateLabel(GetInformative1(analysis.InformativityTable), ReportTheme.SegoeUi10Bold, sz3, new PointFloat(1 * width + width2, 2 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);

        var donor1Caption = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi10Bold, sz2, new PointFloat(1 * width, 3 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var donor1InformativeCount = ReportCellFactory.CreateLabel(GetInformative2(analysis.InformativityTable), ReportTheme.SegoeUi10Bold, sz3, new PointFloat(1 * width + width2, 3 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);

        var donor2Caption = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi10Bold, sz2, new PointFloat(1 * width, 4 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var donor2InformativeCount = ReportCellFactory.CreateLabel(GetInformative3(analysis.InformativityTable), ReportTheme.SegoeUi10Bold, sz3, new PointFloat(1 * width + width2, 4 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);

        var uninformativeMarkersCaption = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, szAll, new PointFloat(1 * width + widthAll, 1 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var uninformativeCountValue = ReportCellFactory.CreateLabel(GetNonInformative(analysis.InformativityTable),  ReportTheme.SegoeUi10Bold, szAll, new PointFloat(1 * width + widthAll, 2 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);
        var usedKit = ReportCellFactory.CreateLabel($"Used kit: {appConfiguration.UsedKitForReport}", ReportTheme.SegoeUi10Regular, sz, new PointFloat(0, 3 * dist), 0, ZALMERA.Model.Enums.BorderSides.None, TextAlignment.MiddleLeft);

        detailBand.Name = "Detail";
        detailReportBand.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {detailBand});
        detailReportBand.Name = "DetailReport";
        detailBand.Controls.AddRange(new XRControl[] {titleLabel, screeningIdCaption, screeningIdValue, informativeMarkersCaption, recipientCaption, recipientInformativeCount, donor1Caption, donor1InformativeCount, donor2Caption, donor2InformativeCount, uninformativeMarkersCaption, uninformativeCountValue, usedKit });
        // The height is the last row's top plus one label height: 4 * 35 + 25 = 165. This is the
        // bottom edge of the donor 2 row.
        detailBand.HeightF = 4 * dist + sz2.Height;
        detailBand.Name = "Detail1";

        return detailReportBand;
    }
}
