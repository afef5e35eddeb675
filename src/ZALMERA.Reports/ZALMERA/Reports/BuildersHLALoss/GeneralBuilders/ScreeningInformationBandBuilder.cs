/*
 * Builds the "Screening information" section: a bold heading, the screening display id on the
 * left, the informative and uninformative marker counts in two columns on the right, and a line
 * naming the used kit from appConfig. The controls go at fixed positions into one DetailBand,
 * which is wrapped in a DetailReportBand and returned.
 */
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelHLALoss;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.GeneralBuilders;

public class ScreeningInformationBandBuilder
{
    public static DetailReportBand GetScreeningInfoBand(ProjectHLALoss project, ApplicationConfigurationHLALoss appConfig)
    {
        // Rows are 35 apart: the heading at y 0, captions at 35, values at 70 and the kit line at
        // 105.
        float verticalGutter = 35.0f;
        float horizontalIndentFirstColumn = 0f;
        float horizontalIndentSecondColumn = 390f;
        float sizeWidht = 150;

        // The titleSize width equals the second column's x (390), so left-column labels fill
        // exactly the space up to that column.
        SizeF titleSize = new(horizontalIndentSecondColumn, 20);
        SizeF labelSize = new(sizeWidht, 20);

        DetailBand detail = new();
        DetailReportBand detailReport = new();

        var labelScreeningInfo =
            ReportCellFactory.CreateLabel(
                "Screening information",
                ReportTheme.SegoeUi12Bold,
                titleSize, new PointFloat(0, 0 * verticalGutter));

        var labelScreeningId =
            ReportCellFactory.CreateLabel(
                "Screening Id",
                ReportTheme.SegoeUi10Regular,
                titleSize, new PointFloat(horizontalIndentFirstColumn, 1 * verticalGutter));

        var textScreeningId = ReportCellFactory.CreateLabel(project.Screening.DisplayID, ReportTheme.SegoeUi10Bold,
                titleSize, new PointFloat(horizontalIndentFirstColumn, 2 * verticalGutter));

        var labelInformativeMarker =
            ReportCellFactory.CreateLabel(
                "Informative markers",
                ReportTheme.SegoeUi10Regular,
                labelSize, new PointFloat(horizontalIndentSecondColumn, 1 * verticalGutter));

        // String interpolation turns the counts into text.
        var textInformative = ReportCellFactory.CreateLabel($"{project.Screening.TotalInformativeCount}", ReportTheme.SegoeUi10Bold,
                labelSize, new PointFloat(horizontalIndentSecondColumn, 2 * verticalGutter));

        // The uninformative column starts at 390 + 150 = 540, right where the informative column's
        // 150-wide labels end, and it ends at 690.
        var labelUinformativeMarker =
            ReportCellFactory.CreateLabel(
                "Uninformative markers",
                ReportTheme.SegoeUi10Regular,
                labelSize, new PointFloat(horizontalIndentSecondColumn + sizeWidht, 1 * verticalGutter));
        var textUninformative = ReportCellFactory.CreateLabel($"{project.Screening.UninformativeCount}", ReportTheme.SegoeUi10Bold,
            labelSize, new PointFloat(horizontalIndentSecondColumn + sizeWidht, 2 * verticalGutter));

        // The kit name is embedded directly in the caption text rather than shown as a separate
        // bold value.
        var labelUsedKit = ReportCellFactory.CreateLabel($"Used kit: {appConfig.UsedKit}", ReportTheme.SegoeUi10Regular,
            titleSize, new PointFloat(horizontalIndentFirstColumn, 3 * verticalGutter));

        // LAYOUT
        detail.Controls.AddRange(
        [
            labelScreeningInfo,
            labelScreeningId, textScreeningId,
            labelInformativeMarker, textInformative,
            labelUinformativeMarker, textUninformative,
            labelUsedKit,
        ]);

        // 140 = 4 × 35 covers the four rows, the last of which runs from y 105 to 125.
        detail.HeightF = 140;
        detail.Name = "Detail1";

        detailReport.Bands.AddRange(
        [
            detail,
        ]);
        detailReport.Name = "DetailReport";
        return detailReport;
    }
}
