/*
 * Builds DevExpress page footer bands in two layouts. Each layout has a gray rule across the top,
 * a page-info field, a picture box filled from an image string in the resources of
 * CoBrandedPageFooter, and left-aligned labels stacked in a column. CreatePageFooter adds a third
 * label for the log id and a taller band, and CreateSimplePageFooter omits it. Each call creates
 * new controls and shares no state, so the returned band can be attached to one report without
 * affecting other footers.
 */
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Reports.Mocks;

#pragma warning disable 1591
internal class PageFooterBuilder2
{
    /// <summary>
    /// Creates a co-branded pagefooter for ZALMERA ChIParser (the main window)
    /// </summary>
    /// <param name="applConfig">the current settings</param>
    /// <param name="userName">currently loged in user</param>
    /// <param name="logId">log id for logging module</param>
    public static PageFooterBand CreatePageFooter(ApplicationConfiguration applConfig, string userName, string logId)
    {
        // The resource manager is keyed to the CoBrandedPageFooter type, and the picture box reads
        // its image string from it under the key "xrPictureBox1.ImageSource".
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CoBrandedPageFooter));
        PageFooterBand pageFooter = new PageFooterBand();
        XRPictureBox xrPictureBox1 = new XRPictureBox();
        XRLine bottomLine = new XRLine();

        //
        // bottomLine
        //
        pageFooter.PrintOn = PrintOnPages.AllPages;
        bottomLine.ForeColor = System.Drawing.Color.Gray;
        bottomLine.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
        bottomLine.Name = "xrLine4";
        // The rule runs from x 0 to about 718.5, close to the right edge of the picture box at 475
        // + 245.8333 ≈ 720.8, so it spans the full width of the footer content.
        bottomLine.SizeF = new SizeF(718.5399f, 2.000061f);
        bottomLine.StylePriority.UseForeColor = false;
        // xrPageInfo1
        XRPageInfo xrPageInfo1 = ReportCellFactory.CreatePageInfo(new Font("AvenirNext LT Pro Regular", 8.25f, FontStyle.Regular), new PointFloat(300f, 30f), new SizeF(100f, 23f));
        // The page info spans x 300 to 400 at y 30, which keeps it between the label column (x
        // 0–300) and the picture (x 475 onward). It is gray to match the rule.
        xrPageInfo1.Name = "xrPageInfo1";
        xrPageInfo1.ForeColor = System.Drawing.Color.Gray;
        //
        // xrPictureBox1
        //
        xrPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox1.ImageSource"));
        // The picture runs from y 10 to 57.5, which fits inside the band height of 70 set below.
        xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(475F, 10.00001F);
        xrPictureBox1.Name = "xrPictureBox5";
        xrPictureBox1.SizeF = new SizeF(245.8333F, 47.5F);
        // ZoomImage scales the resource image proportionally to fit the 245.8 × 47.5 box.
        xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

        // applicationVersionLabel
        XRLabel applicationVersionLabel = ReportCellFactory.CreateLabel(applConfig.ApplicationVersion, new Font("AvenirNext LT Pro Regular", 8.25f, FontStyle.Regular), new SizeF(300f, 20f), new PointFloat(0, 5), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        // The three labels sit at y 5, 25 and 45 and are each 20 tall, so they touch without
        // overlapping. The last one ends at 65, inside the 70-unit band.
        applicationVersionLabel.Name = "xrLabel48";
        applicationVersionLabel.WordWrap = false;

        // userNameLabel
        XRLabel userNameLabel = ReportCellFactory.CreateLabel($"User name: {userName}", new Font("AvenirNext LT Pro Regular", 8.25f, FontStyle.Regular), new SizeF(300f, 20f), new PointFloat(0, 25), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        // With string interpolation, a null userName gives "User name: " with nothing after it.
        userNameLabel.Name = "xrLabel49";
        userNameLabel.WordWrap = false;

        // logIdLabel
        XRLabel logIdLabel = ReportCellFactory.CreateLabel($"Log Id: {logId}", new Font("AvenirNext LT Pro Regular", 8.25f, FontStyle.Regular), new SizeF(300f, 20f), new PointFloat(0, 45), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        // A null logId likewise gives "Log Id: " with nothing after it.
        logIdLabel.Name = "xrLabel50";
        logIdLabel.WordWrap = false;

        pageFooter.Controls.AddRange(new XRControl[] {
        bottomLine,
        xrPageInfo1,
        xrPictureBox1,
        applicationVersionLabel,
        userNameLabel,
        logIdLabel});
        pageFooter.Name = "PageFooter";
        // A height of 70 covers the lowest label, which ends at 65, and the picture, which ends at
        // 57.5.
        pageFooter.HeightF = 70;

        return pageFooter;
    }

    /// <summary>
    /// Creates a co-branded page footer for ZALMERA PF. Main method to create
    /// one for data management and validation explorer
    /// </summary>
    /// <param name="applConfig">the current settings</param>
    /// <param name="userName">currently loged in user</param>
    public static PageFooterBand CreateSimplePageFooter(ApplicationConfiguration applConfig, string userName)
    {
        // Same resource lookup as CreatePageFooter, so both footers show the same image.
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CoBrandedPageFooter));
        PageFooterBand pageFooter = new PageFooterBand();
        XRPictureBox xrPictureBox1 = new XRPictureBox();
        XRLine bottomLine = new XRLine();

        //
        // bottomLine
        //
        pageFooter.PrintOn = PrintOnPages.AllPages;
        bottomLine.ForeColor = System.Drawing.Color.Gray;
        bottomLine.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
        bottomLine.Name = "xrLine4";
        bottomLine.SizeF = new SizeF(718.5399f, 2.000061f);
        bottomLine.StylePriority.UseForeColor = false;
        // xrPageInfo1
        XRPageInfo xrPageInfo1 = ReportCellFactory.CreatePageInfo(new Font("AvenirNext LT Pro Regular", 8.25f, FontStyle.Regular), new PointFloat(300f, 25f), new SizeF(100f, 23f));
        // The page info moves up to y 25 here because the footer is shorter.
        xrPageInfo1.Name = "xrPageInfo1";
        xrPageInfo1.ForeColor = System.Drawing.Color.Gray;
        //
        // xrPictureBox1
        //
        xrPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox1.ImageSource"));
        xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(475F, 10.00001F);
        xrPictureBox1.Name = "xrPictureBox5";
        xrPictureBox1.SizeF = new SizeF(245.8333F, 47.5F);
        xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

        // applicationVersionLabel
        XRLabel applicationVersionLabel = ReportCellFactory.CreateLabel(applConfig.ApplicationVersion, new Font("AvenirNext LT Pro Regular", 8.25f, FontStyle.Regular), new SizeF(300f, 20f), new PointFloat(0, 5), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        applicationVersionLabel.Name = "xrLabel48";
        applicationVersionLabel.WordWrap = false;

        // userNameLabel
        XRLabel userNameLabel = ReportCellFactory.CreateLabel($"User name: {userName}", new Font("AvenirNext LT Pro Regular", 8.25f, FontStyle.Regular), new SizeF(300f, 20f), new PointFloat(0, 30), 0f, BorderSides.None, TextAlignment.MiddleLeft);
        // With only two labels, the user label moves to y 30. That leaves a 5-unit gap after the
        // version label (5–25), and the label ends at 50.
        userNameLabel.Name = "xrLabel49";
        userNameLabel.WordWrap = false;

        pageFooter.Controls.AddRange(new XRControl[] {
        bottomLine,
        xrPageInfo1,
        xrPictureBox1,
        applicationVersionLabel,
        userNameLabel});
        pageFooter.Name = "PageFooter";
        // A height of 60 still encloses the picture, which ends at 57.5, and the labels, which end
        // at 50.
        pageFooter.HeightF = 60;

        return pageFooter;
    }
}
