/*
 * Lays out the recipient and donor summary of an HLA-loss project as a DetailReportBand holding
 * one DetailBand. Captions and values alternate in rows 35 units apart, so a caption at row n has
 * its value at row n + 1. The recipient name, disease info and donor id fill the left column,
 * while the transplantation date and type sit in two further columns on the donor rows only.
 * Values are read straight from project.Screening with no null checks, and the date is formatted
 * with settings.CultureSettings.SelectedDateFormat.
 */
using System.Drawing;
using ZALMERA.Model.Enums;
using ZALMERA.Model;
using ZALMERA.Model.ModelHLALoss;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.GeneralBuilders;

public class ProjectInfoBandBuilder
{
    public static DetailReportBand GetProjectInfoBand(ProjectHLALoss project, ApplicationSettingsHLALoss settings)
    {
        var detailReport = new DetailReportBand();
        var detail = new DetailBand();

        // Main variables
        float verticalGutter = 35.0f;
        float horizontalIndentFirstColumn = 0f;
        // The first column's 330 width ends at x 330, leaving a 60-unit gap before the second
        // column at 390. The third column starts at 600 and, at width 100, ends at 700, inside the
        // 720-long separator.
        float horizontalIndentSecondColumn = 390f;
        float horizontalIndentThirdColumn = 600f;

        SizeF titleSize = new(330, 20);
        SizeF labelSize = new(100, 20);
        SizeF labelSize2 = new(200, 20);

        var labelRecName =
            ReportCellFactory.CreateLabel(
                "Recipient name",
                ReportTheme.SegoeUi10Regular,
                titleSize, new PointFloat(horizontalIndentFirstColumn, 0 * verticalGutter));

        var textRecName =
            ReportCellFactory.CreateLabel(
                project.Screening.Recipient.FullName, ReportTheme.SegoeUi10Bold,
                titleSize, new PointFloat(horizontalIndentFirstColumn, 1 * verticalGutter));

        var labelDisease =
            ReportCellFactory.CreateLabel(
                "Disease info",
                ReportTheme.SegoeUi10Regular,
                titleSize, new PointFloat(horizontalIndentFirstColumn, 2 * verticalGutter));


        var textDisease =
            ReportCellFactory.CreateLabel(
                project.Screening.Recipient.MoreInfo, ReportTheme.SegoeUi10Bold,
                titleSize, new PointFloat(horizontalIndentFirstColumn, 3 * verticalGutter));

        var labelDonorID =
            ReportCellFactory.CreateLabel(
                "Donor Id",
                ReportTheme.SegoeUi10Regular,
                titleSize, new PointFloat(horizontalIndentFirstColumn, 4 * verticalGutter));

        var textDonorID =
            ReportCellFactory.CreateLabel(
                project.Screening.Donor.ID, ReportTheme.SegoeUi10Bold,
                titleSize, new PointFloat(horizontalIndentFirstColumn, 5 * verticalGutter));

        // The date caption gets the wider 200 size so its longer text fits, while its value below
        // uses the 100 width.
        var labelDate =
            ReportCellFactory.CreateLabel(
                "Transplantation date",
                ReportTheme.SegoeUi10Regular,
                labelSize2, new PointFloat(horizontalIndentSecondColumn, 4 * verticalGutter));

        // ToEvreraDate turns the transplantation date into text using the format chosen in the
        // culture settings.
        var txtDate = ReportCellFactory.CreateLabel(
            project.Screening.Donor.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat),
            ReportTheme.SegoeUi10Bold,
            labelSize, new PointFloat(horizontalIndentSecondColumn, 5 * verticalGutter));

        var labelType = ReportCellFactory.CreateLabel(
            "Type",
            ReportTheme.SegoeUi10Regular,
            labelSize, new PointFloat(horizontalIndentThirdColumn, 4 * verticalGutter));

        var textType = ReportCellFactory.CreateLabel(
            project.Screening.Donor.TransplantationType.ID,
            ReportTheme.SegoeUi10Bold,
            labelSize, new PointFloat(horizontalIndentThirdColumn, 5 * verticalGutter));

        // The separator's first argument, 220, lies below the last value row, which ends at 175 +
        // 20 = 195.
        var secondLine = ReportCellFactory.CreateLine(220, 0, 720, 2);

        // LAYOUT
        detailReport.Bands.AddRange(
         [
             detail,
         ]);

        detail.Controls.AddRange(
            [
                labelRecName,
                textRecName,
                labelDisease,
                textDisease,
                labelDonorID,
                textDonorID,
                labelDate,
                txtDate,
                labelType,
                textType,
                secondLine,
            ]);

        // A height of 240 leaves room under the separator before the next band.
        detail.HeightF = 240;
        detail.Name = "Detail22";

        return detailReport;
    }
}
