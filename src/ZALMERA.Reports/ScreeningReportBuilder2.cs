/*
 * Builds DevExpress detail bands that summarize a screening: a title, the screening's display ID,
 * informative and uninformative marker counts, and the kit named in the configuration. Each method
 * lays labels out on fixed rows and columns inside a single DetailBand wrapped in a new
 * DetailReportBand. CreateScreeningInfoBand shows one recipient informative count.
 * CreateScreeningInfoWithDonorsBand uses tighter 25-unit rows and lists the recipient, Donor1 and
 * Donor2 informative counts in a small table beside the ID.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;
using ZALMERA.Model;

class ScreeningReportBuilder2
{
    public static DetailReportBand CreateScreeningInfoBand(ProjectV3 project, ApplicationConfiguration settings)
    {
        // Rows sit at row × 35; the kit line on row 3 starts at 105 and ends at 125, within the
        // 140 band height.
        float height = 35;
        // caption is both the width of the left-column labels and the x offset of the marker
        // columns, so they meet at 390; left is the width of each count column, which places the
        // uninformative labels at 390 + 150 = 540.
        float caption = 390;
        float left = 150;

        SizeF size1 = new SizeF(caption, 20);
        SizeF size2 = new SizeF(left, 20);

        DetailBand detail1 = new DetailBand();

        DetailReportBand detailReportBand = new DetailReportBand();

        // The title uses SegoeUi12Bold and is the only label here not set in a SegoeUi10 font.
        var label1 = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, size1, new DevExpress.Utils.PointFloat(0, 0), 0);

        var label2 = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(0, 1 * height), 0);
        var label3 = ReportCellFactory.CreateLabel(project.Screening.DisplayID, ReportTheme.SegoeUi10Bold, size1, new DevExpress.Utils.PointFloat(0, 2 * height), 0);

        var label4 = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, size2, new DevExpress.Utils.PointFloat(caption, 1 * height), 0);
        // Counts are converted with ToString, so a zero count prints "0".
        var label5 = ReportCellFactory.CreateLabel(project.Screening.RecipientInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(caption, 2 * height), 0);
        var label6 = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, size2, new DevExpress.Utils.PointFloat(caption + left, 1 * height), 0);
        var label7 = ReportCellFactory.CreateLabel(project.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(caption + left, 2 * height), 0);

        var label8 = ReportCellFactory.CreateLabel("Used kit: " + settings.UsedKit, ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(0, 3 * height), 0);

        detail1.Name = "Detail";
        detailReportBand.Bands.AddRange(new Band[] { detail1 });
        detailReportBand.Name = "DetailReport";
        detail1.Controls.AddRange(new XRControl[] { label1, label2, label3, label4, label5, label6, label7, label8 });
        detail1.HeightF = 140;
        // This name replaces the "Detail" assigned earlier; the band keeps "Detail1".
        detail1.Name = "Detail1";

        return detailReportBand;
    }

    public static DetailReportBand CreateScreeningInfoWithDonorsBand(ProjectV3 project, ApplicationConfiguration settings)
    {
        // Rows are 25 apart here instead of 35 so that six rows fit: the kit line on row 5 spans
        // 125 to 145, under the 165 band height.
        float height = 25;
        float caption = 390;
        float left = 100;
        float left2 = 50;

        // col2 = 390 + 100 = 490 holds the counts to the right of the 100-wide row names;
        // uninformativeCol = 540 begins where the 50-wide counts end; col3 = 150 is used only as a
        // width, for size4.
        float col2 = caption + left;
        float uninformativeCol = caption + left + left2;
        float col3 = left + left2;

        SizeF size1 = new SizeF(caption, 20);
        SizeF size2 = new SizeF(left, 20);
        SizeF size3 = new SizeF(left2, 20);
        SizeF size4 = new SizeF(col3, 20);

        DetailBand detail1 = new DetailBand();

        DetailReportBand detailReportBand = new DetailReportBand();

        var label1 = ReportCellFactory.CreateLabel("Screening information", ReportTheme.SegoeUi12Bold, size1, new DevExpress.Utils.PointFloat(0, 0), 0);

        var label2 = ReportCellFactory.CreateLabel("Screening Id", ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(0, 1 * height), 0);
        var label3 = ReportCellFactory.CreateLabel(project.Screening.DisplayID, ReportTheme.SegoeUi10Bold, size1, new DevExpress.Utils.PointFloat(0, 2 * height), 0);


        // The 150-wide caption spans 390 to 540, covering the name and count columns below it, and
        // meets the uninformative column at 540.
        var label4 = ReportCellFactory.CreateLabel("Informative markers", ReportTheme.SegoeUi10Regular, size4, new DevExpress.Utils.PointFloat(caption, 1 * height), 0);
        var label5 = ReportCellFactory.CreateLabel("Recipient", ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(caption, 2 * height), 0);
        var label6 = ReportCellFactory.CreateLabel(project.Screening.RecipientInformativeCount.ToString(), ReportTheme.SegoeUi10Bold, size3, new DevExpress.Utils.PointFloat(col2, 2 * height), 0);
        var label7 = ReportCellFactory.CreateLabel("Donor1", ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(caption, 3 * height), 0);
        var label8 = ReportCellFactory.CreateLabel(project.Screening.Donor1InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, size3, new DevExpress.Utils.PointFloat(col2, 3* height), 0);
        // The Donor2 row is added unconditionally and shows whatever Donor2InformativeCount holds.
        var label9 = ReportCellFactory.CreateLabel("Donor2", ReportTheme.SegoeUi10Bold, size2, new DevExpress.Utils.PointFloat(caption, 4 * height), 0);
        var label10 = ReportCellFactory.CreateLabel(project.Screening.Donor2InformativeCount.ToString(), ReportTheme.SegoeUi10Bold, size3, new DevExpress.Utils.PointFloat(col2, 4 * height), 0);


        var label11 = ReportCellFactory.CreateLabel("Uninformative markers", ReportTheme.SegoeUi10Regular, size4, new DevExpress.Utils.PointFloat(uninformativeCol, 1 * height), 0);
        var label12 = ReportCellFactory.CreateLabel(project.Screening.UninformativeCount.ToString(), ReportTheme.SegoeUi10Bold, size4, new DevExpress.Utils.PointFloat(uninformativeCol, 2 * height), 0);

        // The kit line joins a literal prefix with settings.UsedKit and sits on row 5, below the
        // Donor2 row.
        var label13 = ReportCellFactory.CreateLabel("Used kit: " + settings.UsedKit, ReportTheme.SegoeUi10Regular, size1, new DevExpress.Utils.PointFloat(0, 5 * height), 0);

        detail1.Name = "Detail";
        detailReportBand.Bands.AddRange(new Band[] { detail1 });
        detailReportBand.Name = "DetailReport";
        detail1.Controls.AddRange(new XRControl[] { label1, label2, label3, label4, label5, label6, label7, label8, label9, label10, label11, label12, label13 });
        detail1.HeightF = 165;
        detail1.Name = "Detail1";

        return detailReportBand;
    }
}
