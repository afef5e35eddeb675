/*
 * Builds the screening-information section of a report as a DetailReportBand that holds one
 * DetailBand. Its labels show the screening display id, the recipient-informative and
 * uninformative marker counts from the project, and the kit name from the configuration. Labels
 * sit on a grid of 35-unit rows and three columns at x 0, 390 and 540, with each value label
 * placed one row below its caption.
 */
using ZALMERA.Model;

using DevExpress.XtraReports.UI;

internal partial class ScreeningDetailBuilder
{
    /// <summary>
    /// Every row offset is a multiple of LabelHeight: title at 0, captions at 35, values at 70 and
    /// the kit line at 105. The band height of 4 × 35 = 140 covers the kit label, which ends at
    /// 125, so changing LabelHeight moves the rows and the band height together.
    /// </summary>
    public static DetailReportBand CreateScreeningDetailReport(ProjectV3 Project, ApplicationConfiguration Config)
    {
        float LabelHeight = 35f;
        float ColumnWidthFirstTable = 390f;
        float ColumnWidthSecondTable = 150f;
        var firstSize = new System.Drawing.SizeF(ColumnWidthFirstTable, 20f); 
        var secondSize = new System.Drawing.SizeF(ColumnWidthSecondTable, 20f); 

        var detail = new DevExpress.XtraReports.UI.DetailBand();
        var detailReport = new DevExpress.XtraReports.UI.DetailReportBand();

        var labelScreeningInfo = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, firstSize, new DevExpress.Utils.PointFloat(0, 0f), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var labelID = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, firstSize, new DevExpress.Utils.PointFloat(0, 1f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var valueID = ReportCellFactory.CreateLabel(Project.Screening.DisplayID, ReportTheme.SegoeUi10Bold, firstSize, new DevExpress.Utils.PointFloat(0, 2f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        var labelInformativeMarker = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, secondSize, new DevExpress.Utils.PointFloat(ColumnWidthFirstTable, 1f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // The informative count shown here is the recipient's count alone; no donor counts appear
        // in this layout.
        var value1InformativeMarker = ReportCellFactory.CreateLabel(Project.Screening.RecipientInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, secondSize, new DevExpress.Utils.PointFloat(ColumnWidthFirstTable, 2f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        // The third column starts at 390 + 150 = 540, right after the 150-wide informative column.
        var labelUninformativeMarker = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, secondSize, new DevExpress.Utils.PointFloat(ColumnWidthFirstTable + ColumnWidthSecondTable, 1f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var value1UninformativeMarker = ReportCellFactory.CreateLabel(Project.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, secondSize, new DevExpress.Utils.PointFloat(ColumnWidthFirstTable + ColumnWidthSecondTable, 2f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        var labelUseKit = ReportCellFactory.CreateLabel($"Used kit: {Config.UsedKit}", ReportTheme.SegoeUi10Regular, firstSize, new DevExpress.Utils.PointFloat(0, 3 * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        detail.Name = "Detail";

        // The DetailBand is added to the report band before its controls are filled in; the name
        // assigned last, "Detail1", is the one the band keeps.
        detailReport.Bands.AddRange([detail]);
        detailReport.Name = "DetailReport";
        detail.Controls.AddRange([labelScreeningInfo, labelID, valueID, labelInformativeMarker, value1InformativeMarker, labelUninformativeMarker, value1UninformativeMarker, labelUseKit]);
        detail.HeightF = 4 * LabelHeight;
        detail.Name = "Detail1";

        return detailReport;
    }
}
