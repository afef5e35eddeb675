/*
 * Builds a screening-information DetailReportBand with one DetailBand, like the 35-unit-row
 * layout, but with the informative markers split per person. The recipient, donor 1 and donor 2
 * each get a row holding a bold name and a count. Column offsets are derived from three widths
 * (390, 100, 50), so the informative caption spans the name and count cells together and the
 * uninformative column starts where they end. Rows are 25 units apart.
 */
using ZALMERA.Model;

using DevExpress.XtraReports.UI;

internal partial class ScreeningDetailBuilder
{
    public static DetailReportBand CreateDetailReportWithDonors(ProjectV3 Project, ApplicationConfiguration Config)
    {
        float LabelHeight = 25f;
        float ColumnWidthFirstTable = 390f;
        float ColumnWidthSecondTable = 100;
        float ColumnWidthConnection = 50;
        var firstSize = new System.Drawing.SizeF(ColumnWidthFirstTable, 20f); 
        var secondSize = new System.Drawing.SizeF(ColumnWidthSecondTable, 20f);
        var connectionSize = new System.Drawing.SizeF(ColumnWidthConnection, 20f);
        // The derived offsets work out as follows: posSecondSize = 390 + 100 = 490, so counts sit
        // right after the 100-wide names. posConnectionSize = 490 + 50 = 540 starts the
        // uninformative column. secondSizeAdd = 150 makes both column captions as wide as a name
        // cell and a count cell together.
        float posSecondSize = ColumnWidthFirstTable + ColumnWidthSecondTable;
        float posConnectionSize = ColumnWidthFirstTable + ColumnWidthSecondTable + ColumnWidthConnection;
        float secondSizeAdd = ColumnWidthSecondTable + ColumnWidthConnection;
        var informativeMarkerSize = new System.Drawing.SizeF(secondSizeAdd, 20f);

        var detail = new DevExpress.XtraReports.UI.DetailBand();
        var detailReport = new DevExpress.XtraReports.UI.DetailReportBand();

        var labelScreeningInfo = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, firstSize, new DevExpress.Utils.PointFloat(0, 0f), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var labelID = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, firstSize, new DevExpress.Utils.PointFloat(0, 1f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var valueID = ReportCellFactory.CreateLabel(Project.Screening.DisplayID, ReportTheme.SegoeUi10Bold, firstSize, new DevExpress.Utils.PointFloat(0, 2f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        var labelInformativeMarker = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, informativeMarkerSize, new DevExpress.Utils.PointFloat(ColumnWidthFirstTable, 1f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var labelInformativeMarkerRecipient = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi10Bold, secondSize, new DevExpress.Utils.PointFloat(ColumnWidthFirstTable, 2f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // Each count goes in a 50-wide cell at x 490, on the same row as its name label.
        var valueInformativeMarkerRecipient = ReportCellFactory.CreateLabel(Project.Screening.RecipientInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, connectionSize, new DevExpress.Utils.PointFloat(posSecondSize, 2f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var labelInformativeMarkerDonor1 = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi10Bold, secondSize, new DevExpress.Utils.PointFloat(ColumnWidthFirstTable, 3 * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var valueInformativeMarkerDonor1 = ReportCellFactory.CreateLabel(Project.Screening.Donor1InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, connectionSize, new DevExpress.Utils.PointFloat(posSecondSize, 3 * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var labelInformativeMarkerDonor2 = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi10Bold, secondSize, new DevExpress.Utils.PointFloat(ColumnWidthFirstTable, 4 * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var valueInformativeMarkerDonor2 = ReportCellFactory.CreateLabel(Project.Screening.Donor2InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, connectionSize, new DevExpress.Utils.PointFloat(posSecondSize, 4 * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        var labelUninformativeMarker = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, informativeMarkerSize, new DevExpress.Utils.PointFloat(posConnectionSize, 1f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        // The uninformative count is a single value on the recipient's row; only the informative
        // markers are split per person.
        var value1UninformativeMarker = ReportCellFactory.CreateLabel(Project.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, informativeMarkerSize, new DevExpress.Utils.PointFloat(posConnectionSize, 2f * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        // The kit line is placed at row 5 (125), below the donor 2 row at 100.
        var labelUseKit = ReportCellFactory.CreateLabel($"Used kit: {Config.UsedKit}", ReportTheme.SegoeUi10Regular, firstSize, new DevExpress.Utils.PointFloat(0, 5 * LabelHeight), 0f, ZALMERA.Model.Enums.BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        detail.Name = "Detail";

        detailReport.Bands.AddRange([detail]);
        detailReport.Name = "DetailReport";
        detail.Controls.AddRange([labelScreeningInfo, labelID, valueID, labelInformativeMarker, labelInformativeMarkerRecipient, valueInformativeMarkerRecipient, labelInformativeMarkerDonor1, valueInformativeMarkerDonor1, labelInformativeMarkerDonor2, valueInformativeMarkerDonor2, labelUninformativeMarker, value1UninformativeMarker, labelUseKit]);
        // The height is the fixed value 165 and is not derived from LabelHeight. The kit label
        // ends at 125 + 20 = 145, leaving 20 units spare, so a change to LabelHeight or to the
        // number of rows means updating this value by hand to keep the last row inside the band.
        detail.HeightF = 165f;
        detail.Name = "Detail1";

        return detailReport;
    }
}
