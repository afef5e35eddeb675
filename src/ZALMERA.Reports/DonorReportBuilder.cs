/*
 * Builds DevExpress detail report bands that show recipient and donor facts for a screening
 * project as caption/value label pairs. Each method creates one DetailBand inside a new
 * DetailReportBand, places labels on a grid of 35-unit rows at x positions 0, 390 and 600, and
 * adds one line control. CreateSingleDonorBand shows the recipient, the mode and the first donor.
 * CreateDualDonorBand repeats that layout and adds two rows for a second donor, which it reads
 * through null-conditional access. Transplantation dates are formatted with the date format taken
 * from the supplied settings.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;
using ZALMERA.Model;

class DonorReportBuilder
{
    public static DetailReportBand CreateSingleDonorBand(ProjectV3 project, ApplicationSettingsV3 settings)
    {
        DetailReportBand detailReportBand = new DetailReportBand();
        DetailBand detail1 = new DetailBand();

        // Row pitch: each label sits at row × 35, so row 5 starts at 175 and, with the 20-unit
        // label height, ends at 195, inside the 240 band height set below.
        float height = 35;
        float leftPos = 0;
        // X offset of the second column; the 330-wide left-column labels end at 330, leaving a
        // 60-unit gap before it.
        float pos2nd = 390;

        SizeF size1 = new SizeF(330, 20);
        SizeF size2 = new SizeF(100, 20);
        SizeF size3 = new SizeF(200, 20);

        // Each caption uses the regular font and its value sits one row lower in the bold font;
        // every pair below follows this pattern.
        var label1 = ReportCellFactory.CreateLabel("Recipient name", ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(leftPos, 0 * height), 0);
        var label2 = ReportCellFactory.CreateLabel(project.Screening.Recipient.FullName, ReportTheme.SegoeUi10Bold, size1, new DevExpress.Utils.PointFloat(leftPos, 1 * height), 0);

        var label3 = ReportCellFactory.CreateLabel("Disease info", ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(leftPos, 2 * height), 0);
        var label4 = ReportCellFactory.CreateLabel(project.Screening.Recipient.MoreInfo, ReportTheme.SegoeUi10Bold, size1, new DevExpress.Utils.PointFloat(leftPos, 3 * height), 0);

        var label5 = ReportCellFactory.CreateLabel("Donor Id", ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(leftPos, 4 * height), 0);
        var label6 = ReportCellFactory.CreateLabel(project.Screening.Donor1.ID, ReportTheme.SegoeUi10Bold, size1, new DevExpress.Utils.PointFloat(leftPos, 5 * height), 0);


        var label7 = ReportCellFactory.CreateLabel("Mode", ReportTheme.SegoeUi10Regular, size2, new DevExpress.Utils.PointFloat(pos2nd, 0 * height), 0);
        // The mode text comes from the project's DualDonor flag, not from which of the two
        // builders was called.
        var label8 = ReportCellFactory.CreateLabel(DisplayExtensions.DonorModeText(project.Screening.DualDonor), ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(pos2nd, 1 * height), 0);
        var label9 = ReportCellFactory.CreateLabel("Transplantation date", ReportTheme.SegoeUi10Regular, size3, new DevExpress.Utils.PointFloat(pos2nd, 4 * height), 0);
        var label10 = ReportCellFactory.CreateLabel(project.Screening.Donor1.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(pos2nd, 5 * height), 0);

        // Third column at x = 600; the 200-wide "Transplantation date" caption at 390 ends at 590,
        // just short of it.
        var label11 = ReportCellFactory.CreateLabel("Type", ReportTheme.SegoeUi10Regular, size2, new DevExpress.Utils.PointFloat(600, 4 * height), 0);
        var label12 = ReportCellFactory.CreateLabel(project.Screening.Donor1.TransplantationType.ID, ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(600, 5 * height), 0);

        var line1 = ReportCellFactory.CreateLine(220, 0, 720, 2);

        // The returned band wraps exactly one DetailBand, which holds every label and the line.
        detailReportBand.Bands.AddRange(new Band[] { detail1 });
        detail1.Controls.AddRange(new XRControl[] { label1, label2, label3, label4, label5, label6, label7, label8, label9, label10, label11, label12, line1  });
        detail1.HeightF = 240;
        detail1.Name = "Detail22";

        return detailReportBand;
    }

    /// <summary>
    /// Uses the same grid as the single-donor band, with rows 6 and 7 added for the second donor;
    /// Donor1 is read without null checks, while Donor2 may be null.
    /// </summary>
    public static DetailReportBand CreateDualDonorBand(ProjectV3 project, ApplicationSettingsV3 settings)
    {
        DetailReportBand detailReportBand = new DetailReportBand();
        DetailBand detail1 = new DetailBand();

        float height = 35;
        float leftPos = 0;
        float pos2nd = 390;
        float col3 = 600;

        SizeF size1 = new SizeF(330, 20);
        SizeF size2 = new SizeF(100, 20);
        SizeF size3 = new SizeF(200, 20);

        var label1 = ReportCellFactory.CreateLabel("Recipient name", ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(leftPos, 0 * height), 0);
        var label2 = ReportCellFactory.CreateLabel(project.Screening.Recipient.FullName, ReportTheme.SegoeUi10Bold, size1, new DevExpress.Utils.PointFloat(leftPos, 1 * height), 0);

        var label3 = ReportCellFactory.CreateLabel("Disease info", ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(leftPos, 2 * height), 0);
        var label4 = ReportCellFactory.CreateLabel(project.Screening.Recipient.MoreInfo, ReportTheme.SegoeUi10Bold, size1, new DevExpress.Utils.PointFloat(leftPos, 3 * height), 0);

        var label5 = ReportCellFactory.CreateLabel("Donor1 Id", ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(leftPos, 4 * height), 0);
        var label6 = ReportCellFactory.CreateLabel(project.Screening.Donor1.ID, ReportTheme.SegoeUi10Bold, size1, new DevExpress.Utils.PointFloat(leftPos, 5 * height), 0);


        var label7 = ReportCellFactory.CreateLabel("Mode", ReportTheme.SegoeUi10Regular, size2, new DevExpress.Utils.PointFloat(pos2nd, 0 * height), 0);
        var label8 = ReportCellFactory.CreateLabel(DisplayExtensions.DonorModeText(project.Screening.DualDonor), ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(pos2nd, 1 * height), 0);
        var label9 = ReportCellFactory.CreateLabel("Transplantation date", ReportTheme.SegoeUi10Regular, size3, new DevExpress.Utils.PointFloat(pos2nd, 4 * height), 0);
        var label10 = ReportCellFactory.CreateLabel(project.Screening.Donor1.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(pos2nd, 5 * height), 0);

        var label11 = ReportCellFactory.CreateLabel("Type", ReportTheme.SegoeUi10Regular, size2, new DevExpress.Utils.PointFloat(col3, 4 * height), 0);
        var label12 = ReportCellFactory.CreateLabel(project.Screening.Donor1.TransplantationType.ID, ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(col3, 5 * height), 0);

        // Row 6 holds only the Donor2 caption; the donor's date and type values on row 7 line up
        // under the "Transplantation date" and "Type" captions on row 4, which they share with
        // Donor1.
        var label13 = ReportCellFactory.CreateLabel("Donor2 Id", ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(leftPos, 6 * height), 0);

        var label14 = ReportCellFactory.CreateLabel(project.Screening.Donor2?.ID, ReportTheme.SegoeUi10Bold, size1, new DevExpress.Utils.PointFloat(leftPos, 7 * height), 0);

        // The date is converted only when Donor2 exists; ToEvreraDate is never called with a
        // null Donor2.
        var label15 = ReportCellFactory.CreateLabel(project.Screening.Donor2?.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat), ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(pos2nd, 7 * height), 0); 
     
        // With a null Donor2 the whole chain yields null, so TransplantationType is not read.
        var label18 = ReportCellFactory.CreateLabel(project.Screening.Donor2?.TransplantationType.ID, ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(col3, 7 * height), 0);


        var line1 = ReportCellFactory.CreateLine(290, 0, 720, 2);

        detailReportBand.Bands.AddRange(new Band[] { detail1 });
        detail1.Controls.AddRange(new XRControl[] { label1, label2, label3, label4, label5, label6, label13, label14, label7, label8, label9, label10, label15, label11, label12, label18, line1 });
        // Row 7 starts at 245 and ends at 265, so a height of 310 leaves room below the last row.
        detail1.HeightF = 310;
        detail1.Name = "Detail22";

        return detailReportBand;
    }
}
