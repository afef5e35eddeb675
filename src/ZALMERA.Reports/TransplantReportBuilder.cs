/*
 * Builds DevExpress detail bands that summarise a transplant screening, putting recipient, mode
 * and donor fields from a ProjectSO onto a fixed grid of labels. Each method creates one
 * DetailReportBand holding a single DetailBand, makes labels through ReportCellFactory with
 * ReportTheme fonts, adds a line, and sets the band height to fit the lowest row. Transplantation
 * dates are formatted with the date format selected in the application settings. The one-donor and
 * two-donor variants share the same grid, and the second adds rows for Transplant2.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;

/// <summary>
/// Stateless holder of static factories, and each call returns a new band that the caller attaches
/// to a report.
/// </summary>
internal class TransplantReportBuilder
{
    /// <summary>
    /// Dereferences Screening, Recipient, Transplant1 and its TransplantationType without null
    /// checks, so any of them being null throws a NullReferenceException.
    /// </summary>
    public static DetailReportBand CreateOneDonorReport(ProjectSO p_Screening, ApplicationSettingsSO p_AppSettings)
    {
        var detailReport = new DetailReportBand { };
        var detail = new DetailBand();

        // Row pitch: row n sits at y = n × 35, so row 5 is at 175 and row 6 at 210, and 20-high
        // labels leave a 15-unit gap between rows.
        var rh = 35f;
        var shortLbl = new SizeF(365, 20);
        var middleLbl = new SizeF(330, 20);
        var shorterLbl = new SizeF(120, 20);
        var longerLbl = new SizeF(200, 20);
        // donorStarty and tpStartY are both 175, so the Donor Id, Transplantation date and Type
        // captions share row 5, and their values share row 6 at 210.
        float donorStarty = 5 * rh;
        float typeValueY = 6 * rh;
        float tpStartY = 5 * rh;
        float tpValueY = 6 * rh;
        float xoffSet = 250f;

        //// donor1
        var recpLabel = ReportCellFactory.CreateLabel("Recipient name", ReportTheme.SegoeUi10Regular, shortLbl, new PointFloat(0, 1 * rh));
        var recpData = ReportCellFactory.CreateLabel(p_Screening.Screening.Recipient.FullName, ReportTheme.SegoeUi10Bold, shortLbl, new PointFloat(0, 2 * rh));
        var diseaseLabel = ReportCellFactory.CreateLabel("Disease info", ReportTheme.SegoeUi10Regular, shortLbl, new PointFloat(0, 3 * rh));
        var diseaseData = ReportCellFactory.CreateLabel(p_Screening.Screening.Recipient.MoreInfo, ReportTheme.SegoeUi10Bold, shortLbl, new PointFloat(0, 4 * rh));

        var donorIdLabel = ReportCellFactory.CreateLabel("Donor Id", ReportTheme.SegoeUi10Regular, shortLbl, new PointFloat(0, donorStarty));
        var donorIdData = ReportCellFactory.CreateLabel(p_Screening.Screening.Transplant1.ID, ReportTheme.SegoeUi10Bold, shortLbl, new PointFloat(0, typeValueY));
        // Right column starts at x = 390, and its 330 width ends at 720, the same right edge as
        // the Type labels (600 + 120).
        var modeLabel = ReportCellFactory.CreateLabel("Mode", ReportTheme.SegoeUi10Regular, middleLbl, new PointFloat(390, 1 * rh));
        // Mode text comes from the MultiTransplant flag, not from the number of transplants
        // present.
        var modeData = ReportCellFactory.CreateLabel(DisplayExtensions.TransplantTypeText(p_Screening.Screening.MultiTransplant),
            ReportTheme.SegoeUi10Bold, middleLbl, new PointFloat(390, 2 * rh));
        var typeLabel = ReportCellFactory.CreateLabel("Type", ReportTheme.SegoeUi10Regular, shorterLbl, new PointFloat(600, donorStarty));
        var typeData = ReportCellFactory.CreateLabel(p_Screening.Screening.Transplant1.TransplantationType.ID, ReportTheme.SegoeUi10Bold, shorterLbl, new PointFloat(600, typeValueY));
        // The date label spans 390 to 590, leaving a 10-unit gap before the Type label at 600.
        var tpDateLabel = ReportCellFactory.CreateLabel($"Transplantation date", ReportTheme.SegoeUi10Regular, longerLbl, new PointFloat(390, tpStartY));
        var tpDateData = ReportCellFactory.CreateLabel(p_Screening.Screening.Transplant1.TransplantationDate.ToEvreraDate(p_AppSettings.CultureSettings.SelectedDateFormat),
            ReportTheme.SegoeUi10Bold, longerLbl, new PointFloat(390, tpValueY));
        /// final line
        XRLine finalLine = ReportCellFactory.CreateLine(xoffSet, 0, 720,2);

        detailReport.Bands.AddRange(detail);
        detail.Controls.AddRange(recpLabel, recpData, donorIdLabel, donorIdData, modeLabel, modeData, typeLabel, typeData, tpDateLabel, tpDateData, diseaseLabel, diseaseData, finalLine);

        // The last value row ends at 210 + 20 = 230, so 260 leaves 30 units below it.
        detail.HeightF = 260;
        // Both methods give their detail band the same name.
        detail.Name = "Detail22";

        return detailReport;
    }

    /// <summary>
    /// Uses the one-donor grid and adds a second donor row pair at rows 7–8 (y 245 and 280).
    /// Transplant1 must be non-null, but Transplant2 is read through null-conditional chains, so a
    /// missing second donor gives null text for its ID, type and date.
    /// </summary>
    public static DetailReportBand CreateTwoDonorReport(ProjectSO p_Screening, ApplicationSettingsSO p_AppSettings)
    {
        var detailReport = new DetailReportBand { };
        var detail = new DetailBand();

        var rh = 35f;
        var shortLbl = new SizeF(365, 20);
        var middleLbl = new SizeF(330, 20);
        var shorterLbl = new SizeF(120, 20);
        var longerLbl = new SizeF(200, 20);
        float donorStarty = 5 * rh;
        float donor2Starty = 7 * rh;
        float donorValuey = 6 * rh;
        float donor2Valuey = 8 * rh;

        float xoffSet = 320f;
        //// donor1
        var recpLabel = ReportCellFactory.CreateLabel("Recipient name", ReportTheme.SegoeUi10Regular, shortLbl, new PointFloat(0, 1 * rh));
        var recpData = ReportCellFactory.CreateLabel(p_Screening.Screening.Recipient.FullName, ReportTheme.SegoeUi10Bold, shortLbl, new PointFloat(0, 2 * rh));
        var diseaseLabel = ReportCellFactory.CreateLabel("Disease info", ReportTheme.SegoeUi10Regular, shortLbl, new PointFloat(0, 3 * rh));
        var diseaseData = ReportCellFactory.CreateLabel(p_Screening.Screening.Recipient.MoreInfo, ReportTheme.SegoeUi10Bold, shortLbl, new PointFloat(0, 4 * rh));

        var donorIdLabel = ReportCellFactory.CreateLabel("Donor1 Id", ReportTheme.SegoeUi10Regular, shortLbl, new PointFloat(0, donorStarty));
        var donorIdData = ReportCellFactory.CreateLabel(p_Screening.Screening.Transplant1.ID, ReportTheme.SegoeUi10Bold, shortLbl, new PointFloat(0, donorValuey));
        // Only the donor ID gets a second caption. The type and date values on row 8 sit under the
        // row-5 captions shared with donor 1.
        var donor2IdLabel = ReportCellFactory.CreateLabel("Donor2 Id", ReportTheme.SegoeUi10Regular, shortLbl, new PointFloat(0, donor2Starty));
        var donor2IdData = ReportCellFactory.CreateLabel(p_Screening.Screening.Transplant2?.ID, ReportTheme.SegoeUi10Bold, shortLbl, new PointFloat(0, donor2Valuey));
        var modeLabel = ReportCellFactory.CreateLabel("Mode", ReportTheme.SegoeUi10Regular, middleLbl, new PointFloat(390, 1 * rh));
        var modeData = ReportCellFactory.CreateLabel(DisplayExtensions.TransplantTypeText(p_Screening.Screening.MultiTransplant), 
            ReportTheme.SegoeUi10Bold, middleLbl, new PointFloat(390, 2 * rh));
        var typeLabel = ReportCellFactory.CreateLabel("Type", ReportTheme.SegoeUi10Regular, shorterLbl, new PointFloat(600, donorStarty));
        var typeData = ReportCellFactory.CreateLabel(p_Screening.Screening.Transplant1.TransplantationType.ID, ReportTheme.SegoeUi10Bold, shorterLbl, new PointFloat(600, donorValuey));
        var tpDateLabel = ReportCellFactory.CreateLabel($"Transplantation date", ReportTheme.SegoeUi10Regular, longerLbl, new PointFloat(390, donorStarty));
        var tpDateData = ReportCellFactory.CreateLabel(p_Screening.Screening.Transplant1.TransplantationDate.ToEvreraDate(p_AppSettings.CultureSettings.SelectedDateFormat),
            ReportTheme.SegoeUi10Bold, longerLbl, new PointFloat(390, donorValuey));
        var typeData2 = ReportCellFactory.CreateLabel(p_Screening.Screening.Transplant2?.TransplantationType.ID, ReportTheme.SegoeUi10Bold, shorterLbl, new PointFloat(600, donor2Valuey));
        // The null-conditional short-circuits the whole chain, so ToEvreraDate is not called when
        // Transplant2 is null.
        var tpDateData2 = ReportCellFactory.CreateLabel(p_Screening.Screening.Transplant2?.TransplantationDate.ToEvreraDate(p_AppSettings.CultureSettings.SelectedDateFormat), 
            ReportTheme.SegoeUi10Bold, longerLbl, new PointFloat(390, donor2Valuey));

        /// final line
        XRLine finalLine = ReportCellFactory.CreateLine(xoffSet, 0, 720, 2);

        detailReport.Bands.AddRange(detail);
        detail.Controls.AddRange(recpLabel, recpData, diseaseLabel, diseaseData, donorIdLabel, donorIdData, donor2IdLabel, donor2IdData, modeLabel, modeData, typeLabel, typeData, tpDateLabel, tpDateData, 
            tpDateData2, typeData2, finalLine);

        // The lowest values end at 280 + 20 = 300, so 330 keeps the same 30-unit bottom margin as
        // the one-donor band.
        detail.HeightF = 330;
        detail.Name = "Detail22";

        return detailReport;
    }
}
