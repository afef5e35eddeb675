/*
 * Builds a fixed-layout DevExpress report footer band in a single static call. The footer holds an
 * approval heading, a three-row warnings and thresholds legend with icons, an abbreviation key,
 * and a bottom block with the application version, user name, log id, page counter and an image.
 * The method first creates every control and adds them all to the band, then sets each control's
 * font, absolute position and size, and returns the band. Images are read by key from the
 * resources tied to CoBrandedPageFooter. Nothing is cached or shared between calls, so each call
 * yields a new band and new controls.
 */
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using DevExpress.XtraPrinting;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Reports.Mocks;

/// <summary>
/// Builds the report footer band with the approval line, the warnings and thresholds legend,
/// the application version, the user name, the log id and the page number.
/// </summary>
internal class ReportFooterFactory
{
    #region CreateReportFooter

    /// <summary>
    /// Creates the report footer band for the given configuration, user name and log id.
    /// </summary>
    public static ReportFooterBand CreateReportFooter(ApplicationConfiguration applicationConfig, string userName, string logId)
    {
        // The resources are looked up through the CoBrandedPageFooter type, not this class, and
        // each picture box below pulls its image string from them by key.
        var resources = new ComponentResourceManager(typeof(CoBrandedPageFooter));
        // Every object created here is new per call, so a caller can change the returned band
        // without touching a band built by an earlier call.
        var ReportFooter = new ReportFooterBand();
        // All 27 controls are created before any is configured so they can be attached in one
        // AddRange call; the numbered variable names do not follow their position on the page.
        var xrLabel36 = new XRLabel();
        var xrPageInfo2 = new XRPageInfo();
        var xrPictureBox4 = new XRPictureBox();
        var xrLine9 = new XRLine();
        var xrLabel50 = new XRLabel();
        var xrLabel57 = new XRLabel();
        var xrLabel37 = new XRLabel();
        var xrLine6 = new XRLine();
        var xrLine7 = new XRLine();
        var xrLine8 = new XRLine();
        var xrLabel40 = new XRLabel();
        var xrLabel41 = new XRLabel();
        var xrLabel43 = new XRLabel();
        var xrLabel47 = new XRLabel();
        var xrLabel49 = new XRLabel();
        var xrLine5 = new XRLine();
        var xrLabel51 = new XRLabel();
        var xrLabel53 = new XRLabel();
        var xrLabel52 = new XRLabel();
        var xrLabel56 = new XRLabel();
        var xrLabel55 = new XRLabel();
        var xrLabel54 = new XRLabel();
        var xrPictureBox3 = new XRPictureBox();
        var xrPictureBox2 = new XRPictureBox();
        var xrPictureBox5 = new XRPictureBox();
        // Unlike the other controls, lblLogId and lblUserName never get a Name assigned below.
        var lblLogId = new XRLabel();
        var lblUserName = new XRLabel();

        //
        // ReportFooter
        //
        ReportFooter.PrintAtBottom = true;
        // Keep the footer together on one page
        ReportFooter.KeepTogether = true;
        // Every control created above appears in this list exactly once, so each one ends up
        // inside the band; because positions are absolute, setting properties after the add does
        // not change the layout.
        ReportFooter.Controls.AddRange(new XRControl[] {
            xrLabel36,
            xrPageInfo2,
            xrPictureBox4,
            xrLine9, // Separator
            xrLabel50,
            xrLabel57,
            xrLabel37,
            xrLine6, // Separator
            xrLine7, // Separator
            xrLine8, // Separator
            xrLabel40,
            xrLabel41,
            xrLabel43,
            xrLabel47,
            xrLabel49,
            xrLine5, // Separator
            xrLabel51,
            xrLabel53,
            xrLabel52,
            xrLabel56,
            xrLabel55,
            xrLabel54,
            xrPictureBox3,
            xrPictureBox2,
            xrPictureBox5,
            lblLogId,
            lblUserName
        });
        // The height is chosen to fit the lowest control: the bottom image ends at 245.75 + 47.5 =
        // 293.25, the log id label at 274 + 16 = 290 and the page counter at 260.4 + 23 ≈ 283.4,
        // all inside 300.
        ReportFooter.HeightF = 300F;
        ReportFooter.Name = "ReportFooter";

        // The approval heading sits at the top-left origin of the band.
        xrLabel36.Font = new DXFont("Segoe UI", 9.75F);
        xrLabel36.LocationFloat = new PointFloat(0F, 0F);
        xrLabel36.Multiline = true;
        xrLabel36.Name = "xrLabel36";
        // PaddingInfo takes left, right, top and bottom, here 2, 2, 0, 0, measured at 100 dpi, the
        // same scale as the positions and sizes.
        xrLabel36.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel36.SizeF = new SizeF(302.1773F, 19.87512F);
        // With UseFont false the control's own Font wins over any style font; the same pattern
        // with UseTextAlignment and UseForeColor recurs throughout.
        xrLabel36.StylePriority.UseFont = false;
        xrLabel36.StylePriority.UseTextAlignment = false;
        // No other control lies between this label's bottom near y 19.9 and the legend heading at
        // y 75.
        xrLabel36.Text = "Approved by:";
        xrLabel36.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrPageInfo2
        //
        xrPageInfo2.Font = new DXFont("AvenirNext LT Pro Regular", 8.25F);
        // The page counter sits in the bottom block, to the right of the text column and left of
        // the image at x 475.
        xrPageInfo2.LocationFloat = new PointFloat(296.971F, 260.4072F);
        xrPageInfo2.Name = "xrPageInfo2";
        xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrPageInfo2.SizeF = new SizeF(100F, 23F);
        xrPageInfo2.StylePriority.UseFont = false;
        // The two placeholders in this format are filled in by the page info control when the
        // report is rendered.
        xrPageInfo2.TextFormatString = "Page {0} ({1})";
        xrPageInfo2.ForeColor = Color.Gray;
        //
        // xrPictureBox4
        //
        xrPictureBox4.ImageSource = new ImageSource("img", resources.GetString("xrPictureBox2.ImageSource"));
        // The image above reads the resource key xrPictureBox2.ImageSource in "img" form, while
        // xrPictureBox2 reads the xrPictureBox4 key; any change to resource names must keep these
        // pairings.
        xrPictureBox4.LocationFloat = new PointFloat(475F, 245.75F);
        xrPictureBox4.Name = "xrPictureBox4";
        xrPictureBox4.SizeF = new SizeF(235.8333F, 47.5F);
        // ZoomImage scales the picture proportionally to fit the 235.8 by 47.5 box, so the image
        // is not distorted.
        xrPictureBox4.Sizing = ImageSizeMode.ZoomImage;
        //
        // xrLine9
        //
        xrLine9.ForeColor = Color.Gray;
        // This separator at y 235 divides the abbreviation key (y 210 to 230) from the bottom
        // block starting at y 242.
        xrLine9.LocationFloat = new PointFloat(0F, 235F);
        xrLine9.Name = "xrLine9";
        // All full-width separators and the abbreviation key share the width 718.5399, so their
        // right edges line up.
        xrLine9.SizeF = new SizeF(718.5399F, 2.000061F);
        // Turning off UseForeColor lets the gray set above take effect instead of a style color.
        xrLine9.StylePriority.UseForeColor = false;
        //
        // xrLabel50
        //
        xrLabel50.Font = ReportTheme.SegoeUi10Regular;
        // Unlike the other legend labels, this one takes its font from the shared
        // ReportTheme.SegoeUi10Regular rather than a new DXFont, and it sits below the last row
        // separator at y 190.
        xrLabel50.LocationFloat = new PointFloat(0F, 210F);
        xrLabel50.Multiline = true;
        xrLabel50.Name = "xrLabel50";
        xrLabel50.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel50.SizeF = new SizeF(718.5399F, 20F);
        xrLabel50.StylePriority.UseFont = false;
        xrLabel50.StylePriority.UseTextAlignment = false;
        // The key is fixed text; no value in this footer is computed from report data.
        xrLabel50.Text = "SMU = Sample mix up, Rec = Recipient, Don = Donor, U = User-excluded, S = System-excluded";
        xrLabel50.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel57
        //
        xrLabel57.Font = new DXFont("AvenirNext LT Pro Regular", 8.25F);
        xrLabel57.LocationFloat = new PointFloat(0F, 242F);
        xrLabel57.SizeF = new SizeF(300F, 16F);
        xrLabel57.TextAlignment = TextAlignment.MiddleLeft;
        xrLabel57.Multiline = true;
        xrLabel57.Name = "xrLabel57";
        // Only this label gets a bottom padding of 5 and no right padding.
        xrLabel57.Padding = new PaddingInfo(2, 0, 0, 5, 100F);
        xrLabel57.StylePriority.UseFont = false;
        xrLabel57.StylePriority.UseTextAlignment = false;
        // applicationConfig is dereferenced here, so a null configuration throws
        // NullReferenceException and no band is returned.
        xrLabel57.Text = applicationConfig.ApplicationVersion;
        xrLabel57.TextAlignment = TextAlignment.MiddleLeft;

        // Label for username
        lblUserName.Font = new DXFont("AvenirNext LT Pro Regular", 8.25F);
        lblUserName.Padding = new PaddingInfo(2, 5, 0, 5, 100F);
        // The version, user name and log id labels start at y 242, 258 and 274, each 16 tall, so
        // they stack flush with no gap.
        lblUserName.LocationFloat = new PointFloat(0F, 258F);
        lblUserName.SizeF = new SizeF(300F, 16F);
        lblUserName.TextAlignment = TextAlignment.MiddleLeft;
        // String concatenation turns a null userName into an empty string, giving just "User name:
        // ".
        lblUserName.Text = "User name: " + userName;
        // With WordWrap off, a long name stays on one line and is clipped at the 300 width instead
        // of wrapping into the log id label below.
        lblUserName.WordWrap = false;

        // Label for log ID
        lblLogId.Font = new DXFont("AvenirNext LT Pro Regular", 8.25F);
        lblLogId.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
        lblLogId.LocationFloat = new PointFloat(0F, 274F);
        lblLogId.SizeF = new SizeF(300F, 16F);
        lblLogId.TextAlignment = TextAlignment.MiddleLeft;
        // As with the user name, a null logId prints as "Log Id: " with nothing after it.
        lblLogId.Text = "Log Id: " + logId;
        // Word wrap is off so a long id cannot grow the label toward the band's bottom edge at
        // 300.
        lblLogId.WordWrap = false;

        //
        // xrLabel37
        //
        xrLabel37.Font = new DXFont("Segoe UI", 9.75F);
        // The legend heading at y 75 shares its row with the Coverage and Noise column headers at
        // y 80.
        xrLabel37.LocationFloat = new PointFloat(0F, 75F);
        xrLabel37.Multiline = true;
        xrLabel37.Name = "xrLabel37";
        xrLabel37.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel37.SizeF = new SizeF(302.1773F, 19.87512F);
        xrLabel37.StylePriority.UseFont = false;
        xrLabel37.StylePriority.UseTextAlignment = false;
        xrLabel37.Text = "Warnings and thresholds";
        xrLabel37.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLine6
        //
        xrLine6.ForeColor = Color.Gray;
        // The separators at 130, 160 and 190 split the three legend rows, which start at y 105,
        // 135 and 165, 30 units apart, so each row's 24-tall icon and 19.9-tall labels fit between
        // two lines.
        xrLine6.LocationFloat = new PointFloat(0F, 130F);
        xrLine6.Name = "xrLine6";
        xrLine6.SizeF = new SizeF(718.5399F, 2.000061F);
        xrLine6.StylePriority.UseForeColor = false;
        //
        // xrLine7
        //
        xrLine7.ForeColor = Color.Gray;
        xrLine7.LocationFloat = new PointFloat(0F, 160F);
        xrLine7.Name = "xrLine7";
        xrLine7.SizeF = new SizeF(718.5399F, 2.000061F);
        xrLine7.StylePriority.UseForeColor = false;
        //
        // xrLine8
        //
        xrLine8.ForeColor = Color.Gray;
        xrLine8.LocationFloat = new PointFloat(0F, 190F);
        xrLine8.Name = "xrLine8";
        xrLine8.SizeF = new SizeF(718.5399F, 2.000061F);
        xrLine8.StylePriority.UseForeColor = false;
        //
        // xrLabel40
        //
        xrLabel40.Font = new DXFont("Segoe UI", 9.75F);
        // The description column starts at x 100, leaving room for the icons at x 0.
        xrLabel40.LocationFloat = new PointFloat(100F, 105F);
        xrLabel40.Multiline = true;
        xrLabel40.Name = "xrLabel40";
        xrLabel40.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel40.SizeF = new SizeF(302.1773F, 19.87512F);
        xrLabel40.StylePriority.UseFont = false;
        xrLabel40.StylePriority.UseTextAlignment = false;
        // The first legend row pairs this description with coverage "≥ 10,000 X" and noise "≤ 1%".
        xrLabel40.Text = "Value is within the recommended threshold";
        xrLabel40.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel41
        //
        xrLabel41.Font = new DXFont("Segoe UI", 9.75F);
        xrLabel41.LocationFloat = new PointFloat(100F, 135F);
        xrLabel41.Multiline = true;
        xrLabel41.Name = "xrLabel41";
        xrLabel41.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel41.SizeF = new SizeF(302.1773F, 19.87512F);
        xrLabel41.StylePriority.UseFont = false;
        xrLabel41.StylePriority.UseTextAlignment = false;
        // The middle legend row pairs this description with the ranges at x 400 and x 600 on the
        // same y 135.
        xrLabel41.Text = "Value is in the warning range ";
        xrLabel41.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel43
        //
        xrLabel43.Font = new DXFont("Segoe UI", 9.75F);
        xrLabel43.LocationFloat = new PointFloat(100F, 165F);
        xrLabel43.Multiline = true;
        xrLabel43.Name = "xrLabel43";
        xrLabel43.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel43.SizeF = new SizeF(302.1773F, 19.87512F);
        xrLabel43.StylePriority.UseFont = false;
        xrLabel43.StylePriority.UseTextAlignment = false;
        // The last legend row pairs this description with coverage "< 1,000 X" and noise "> 2%".
        xrLabel43.Text = "Value is outside recommended threshold";
        xrLabel43.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel47
        //
        xrLabel47.Font = new DXFont("Segoe UI", 9.75F);
        // The coverage column starts at x 400, narrower at 170 so the noise column can start at x
        // 600.
        xrLabel47.LocationFloat = new PointFloat(400F, 135F);
        xrLabel47.Multiline = true;
        xrLabel47.Name = "xrLabel47";
        xrLabel47.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel47.SizeF = new SizeF(170F, 19.87512F);
        xrLabel47.StylePriority.UseFont = false;
        xrLabel47.StylePriority.UseTextAlignment = false;
        // For example, a coverage of 5,000 X falls into this middle-row range, between 1,000 X and
        // 10,000 X.
        xrLabel47.Text = "≥ 1,000 X and < 10,000 X";
        xrLabel47.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel49
        //
        xrLabel49.Font = new DXFont("Segoe UI", 9.75F);
        // The Noise header heads the rightmost column, which runs to about x 714.7.
        xrLabel49.LocationFloat = new PointFloat(600F, 80F);
        xrLabel49.Multiline = true;
        xrLabel49.Name = "xrLabel49";
        xrLabel49.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel49.SizeF = new SizeF(114.6775F, 19.87512F);
        xrLabel49.StylePriority.UseFont = false;
        xrLabel49.StylePriority.UseTextAlignment = false;
        xrLabel49.Text = "Noise";
        xrLabel49.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLine5
        //
        xrLine5.ForeColor = Color.Gray;
        // This line at y 100 separates the column headers from the first legend row at y 105.
        xrLine5.LocationFloat = new PointFloat(0F, 100F);
        xrLine5.Name = "xrLine5";
        xrLine5.SizeF = new SizeF(718.5399F, 2.000061F);
        xrLine5.StylePriority.UseForeColor = false;
        //
        // xrLabel51
        //
        xrLabel51.Font = new DXFont("Segoe UI", 9.75F);
        xrLabel51.LocationFloat = new PointFloat(400F, 165F);
        xrLabel51.Multiline = true;
        xrLabel51.Name = "xrLabel51";
        xrLabel51.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel51.SizeF = new SizeF(170F, 19.87512F);
        xrLabel51.StylePriority.UseFont = false;
        xrLabel51.StylePriority.UseTextAlignment = false;
        // A coverage of exactly 1,000 X is not in this row; it falls in the middle row's "≥ 1,000
        // X" range.
        xrLabel51.Text = "< 1,000 X";
        xrLabel51.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel53
        //
        xrLabel53.Font = new DXFont("Segoe UI", 9.75F);
        xrLabel53.LocationFloat = new PointFloat(400F, 105F);
        xrLabel53.Multiline = true;
        xrLabel53.Name = "xrLabel53";
        xrLabel53.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel53.SizeF = new SizeF(170F, 19.87512F);
        xrLabel53.StylePriority.UseFont = false;
        xrLabel53.StylePriority.UseTextAlignment = false;
        // A coverage of exactly 10,000 X lands in this first row, since the middle row stops below
        // 10,000 X.
        xrLabel53.Text = "≥ 10,000 X";
        xrLabel53.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel52
        //
        xrLabel52.Font = new DXFont("Segoe UI", 9.75F);
        xrLabel52.LocationFloat = new PointFloat(400F, 80F);
        xrLabel52.Multiline = true;
        xrLabel52.Name = "xrLabel52";
        xrLabel52.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel52.SizeF = new SizeF(114.6774F, 19.87512F);
        xrLabel52.StylePriority.UseFont = false;
        xrLabel52.StylePriority.UseTextAlignment = false;
        xrLabel52.Text = "Coverage";
        xrLabel52.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel56
        //
        xrLabel56.Font = new DXFont("Segoe UI", 9.75F);
        xrLabel56.LocationFloat = new PointFloat(600F, 165F);
        xrLabel56.Multiline = true;
        xrLabel56.Name = "xrLabel56";
        xrLabel56.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel56.SizeF = new SizeF(114.6774F, 19.87512F);
        xrLabel56.StylePriority.UseFont = false;
        xrLabel56.StylePriority.UseTextAlignment = false;
        // Noise of exactly 2% stays in the middle row; only values above 2% land here.
        xrLabel56.Text = "> 2%";
        xrLabel56.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel55
        //
        xrLabel55.Font = new DXFont("Segoe UI", 9.75F);
        xrLabel55.LocationFloat = new PointFloat(600F, 105F);
        xrLabel55.Multiline = true;
        xrLabel55.Name = "xrLabel55";
        xrLabel55.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel55.SizeF = new SizeF(114.6774F, 19.87512F);
        xrLabel55.StylePriority.UseFont = false;
        xrLabel55.StylePriority.UseTextAlignment = false;
        // Noise of exactly 1% belongs to this first row, because the middle row begins above 1%.
        xrLabel55.Text = "≤ 1%";
        xrLabel55.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrLabel54
        //
        xrLabel54.Font = new DXFont("Segoe UI", 9.75F);
        xrLabel54.LocationFloat = new PointFloat(600F, 135F);
        xrLabel54.Multiline = true;
        xrLabel54.Name = "xrLabel54";
        xrLabel54.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel54.SizeF = new SizeF(114.6774F, 19.87512F);
        xrLabel54.StylePriority.UseFont = false;
        xrLabel54.StylePriority.UseTextAlignment = false;
        // For example, noise of 1.5% falls in this middle row, between the 1% and 2% bounds.
        xrLabel54.Text = "> 1 and ≤ 2%";
        xrLabel54.TextAlignment = TextAlignment.MiddleLeft;
        //
        // xrPictureBox3
        //
        xrPictureBox3.ImageSource = new ImageSource("svg", resources.GetString("xrPictureBox3.ImageSource"));
        // Each icon sits at x 0 on the same y as its legend row: 105, 135 and 165.
        xrPictureBox3.LocationFloat = new PointFloat(0F, 105F);
        // The control name given to the report is xrPictureBox1, not the variable name.
        xrPictureBox3.Name = "xrPictureBox1";
        xrPictureBox3.SizeF = new SizeF(24F, 24F);
        xrPictureBox3.Sizing = ImageSizeMode.ZoomImage;
        //
        // xrPictureBox2
        //
        xrPictureBox2.ImageSource = new ImageSource("svg", resources.GetString("xrPictureBox4.ImageSource"));
        // This icon reads the resource key xrPictureBox4.ImageSource in svg form, even though the
        // variable is xrPictureBox2.
        xrPictureBox2.LocationFloat = new PointFloat(0F, 135F);
        xrPictureBox2.Name = "xrPictureBox2";
        xrPictureBox2.SizeF = new SizeF(24F, 24F);
        xrPictureBox2.Sizing = ImageSizeMode.ZoomImage;
        //
        // xrPictureBox5
        //
        xrPictureBox5.ImageSource = new ImageSource("svg", resources.GetString("xrPictureBox5.ImageSource"));
        xrPictureBox5.LocationFloat = new PointFloat(0F, 165F);
        // The control name given to the report is xrPictureBox3, not the variable name.
        xrPictureBox5.Name = "xrPictureBox3";
        xrPictureBox5.SizeF = new SizeF(24F, 24F);
        xrPictureBox5.Sizing = ImageSizeMode.ZoomImage;
        // The returned band already holds all 27 configured controls and needs no further setup
        // calls.
        return ReportFooter;
    }
    #endregion
}
