/*
 * Builds the DevExpress report footer that ends a report. It holds an "Approved by" line, a legend
 * of warning thresholds, the application version, the user name and log id, a page number field
 * and a logo image. Each of the three static methods builds one complete ReportFooterBand from
 * scratch: a general legend, a project variant, and a screening details variant. The screening
 * variant shows VAF, noise and coverage ranges in columns instead of icon rows. Nothing is cached
 * or shared between calls, so the methods can be called in any order. All positions are absolute
 * offsets inside the band, so moving a row means moving its icon, labels and separator together.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Reports.Mocks;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Drawing;


namespace ZALMERA.Reports.BuildersChimPlus.GeneralBuilders;

/// <summary>
/// Has no fields and no instance members, and each method creates its own icons, labels, lines and
/// picture boxes. The returned bands therefore never share a control object, and a caller may add
/// one to a report and build another freely.
/// </summary>
public class LegendBandBuilder
{
    /// <summary>
    /// Create legend band
    /// </summary>
    public static ReportFooterBand GetLegendBand(ApplicationConfiguration appConfig, string userName, string? latestLogId)
    {
        // Resources are read from the resource set of CoBrandedPageFooter, not from this class, so
        // the logo key used below must exist there. The `!` after GetObject only silences the
        // nullability warning and does no check at run time, so a missing key passes null on to
        // the ImageSource constructor.
        var resourceFile = new ComponentResourceManager(typeof(CoBrandedPageFooter));

        // The three status icons each mark one legend row. Each is 24 by 24 and sits at x 0 on the
        // same y as its row's description label.
        var withinRangeIcon = Resources.CreatePassIcon(24, 24);
        // y 105 is the row for values within the recommended threshold. The rows are 30 units
        // apart, so a 24-high icon leaves 6 units before the next row at 135.
        withinRangeIcon.LocationF = new PointF(0, 105);
        var warningRangeIcon = Resources.CreateWarningIcon(24, 24);
        // y 135 matches the "warning range" labels. The icon is added to Controls after those
        // labels, but its position, not the list order, places it on the page.
        warningRangeIcon.LocationF = new PointF(0, 135);
        var outsideRangeIcon = Resources.CreateErrorIcon(24, 24);
        // y 165 matches the "outside recommended threshold" row, which the separator created with
        // 190 closes.
        outsideRangeIcon.LocationF = new PointF(0, 165);

        // The page number field uses the theme's 10 point AvenirNext font. At y 260.4 with a
        // height of 23 it ends at about 283.4, inside the 290-high band.
        var pageInfo = ReportCellFactory.CreatePageInfo(ReportTheme.AvenirNext10Regular, new PointFloat(296.971F, 260.4072F), new SizeF(100, 23));
        // Gray text sets the page number apart from the black legend text above it.
        pageInfo.ForeColor = Color.Gray;

        // KeepTogether keeps the footer's controls on one page. PrintAtBottom places the report
        // footer at the bottom of the page instead of straight after the last detail row. The
        // legend is a three-column table. Descriptions start at x 100, coverage thresholds at x
        // 400 and noise thresholds at x 600, under the Coverage and Noise headers at y 80. A null
        // latestLogId or userName makes the concatenation give only "Log Id: " or "User name: ".
        // Here the logo sits at the top right, (475, 10).
        return new ReportFooterBand
        {
            KeepTogether = true,
            PrintAtBottom = true,
            Controls =
                {
                    ReportCellFactory.CreateLabel("Approved by:", ReportTheme.SegoeUi10Regular, new SizeF(302, 20), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular, new SizeF(302, 20), new PointFloat(0, 75), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new PointFloat(400, 80), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Noise", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new PointFloat(600, 80), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLine(100, 0, 720, 2),

                    withinRangeIcon,
                    ReportCellFactory.CreateLabel("Value is within the recommended threshold", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new PointFloat(100, 105), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("≥ 10,000 X", ReportTheme.SegoeUi10Regular, new SizeF(150, 20), new PointFloat(400, 105), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("≤ 1%", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new PointFloat(600, 105), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLine(130, 0, 720, 2),

                    ReportCellFactory.CreateLabel("Value is in the warning range", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new PointFloat(100, 135), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("≥ 1,000 X and < 10,000 X", ReportTheme.SegoeUi10Regular, new SizeF(150, 20), new PointFloat(400, 135), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("> 1 and ≤ 2%", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new PointFloat(600, 135), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    warningRangeIcon,
                    ReportCellFactory.CreateLine(160, 0, 720, 2),

                    ReportCellFactory.CreateLabel("Value is outside recommended threshold", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new PointFloat(100, 165), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("< 1,000 X", ReportTheme.SegoeUi10Regular, new SizeF(150, 20), new PointFloat(400, 165), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("> 2%", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new PointFloat(600, 165), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    outsideRangeIcon,
                    ReportCellFactory.CreateLine(190, 0, 720, 2),

                    ReportCellFactory.CreateLabel("SMU = Sample mix up, Rec = Recipient, Don = Donor", ReportTheme.SegoeUi10Regular, new SizeF(350, 20), new PointFloat(0, 205), 0, BorderSides.None, TextAlignment.MiddleLeft),

                    ReportCellFactory.CreateLine(230, 0, 720, 2),
                    ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new SizeF(300, 16), new PointFloat(0, 254), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("User name: " + userName, new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new SizeF(300, 16), new PointFloat(0, 275), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Log Id: " + latestLogId, new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new SizeF(300, 16), new PointFloat(0, 295), 0, BorderSides.None, TextAlignment.MiddleLeft),

                    pageInfo,
                    new XRPictureBox
                    {
                        ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", (string)resourceFile.GetObject("xrPictureBox1.ImageSource")!),
                        LocationFloat = new PointFloat(475F, 10.00001F),
                        Name = "xrPictureBox4",
                        Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage,
                        SizeF = new SizeF(245.8333F, 47.5F)
                    }
                },
            HeightF = 290,
            Name = "ReportFooter"
        };
    }

    /// <summary>
    /// Create legend band for Project report
    /// </summary>
    public static ReportFooterBand GetProjectLegendBand(ApplicationConfiguration appConfig, string userName, string? latestLogId)
    {
        // Uses the same resource source, the same null-forgiving lookup and the same logo key as
        // the general band, so both bands show the same image.
        var resourceFile = new ComponentResourceManager(typeof(CoBrandedPageFooter));

        // The icon rows keep the general band's positions because the row labels below still sit
        // at y 105, 135 and 165. What changes in this variant is the value column widths: 170 and
        // 100 instead of 150 and 75, so longer threshold text fits without clipping.
        var withinRangeIcon = Resources.CreatePassIcon(24, 24);
        withinRangeIcon.LocationF = new PointF(0, 105);
        // Warning icon for the middle row, at y 135.
        var warningRangeIcon = Resources.CreateWarningIcon(24, 24);
        warningRangeIcon.LocationF = new PointF(0, 135);
        // Error icon for the last row, at y 165, above the separator created with 190.
        var outsideRangeIcon = Resources.CreateErrorIcon(24, 24);
        outsideRangeIcon.LocationF = new PointF(0, 165);

        // Unlike the general band, the page number gets an explicit 8.25 point font, the same one
        // as the version, user and log labels. It sits lower, at y 275.4, level with the user name
        // line.
        var pageInfo = ReportCellFactory.CreatePageInfo(new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new PointFloat(296.971F, 275.4072F), new SizeF(100, 23));
        // Only this variant sets the page info name. The other two keep whatever name
        // CreatePageInfo gives it.
        pageInfo.Name = "xrPageInfo1";
        // Same gray as the other variants, so all three footers show the page number the same way.
        pageInfo.ForeColor = Color.Gray;

        // The height is 300 rather than 290 to fit the lower layout. The abbreviation line moves
        // down to y 230 and lists only SMU, and the closing separator moves from 230 to 250. The
        // logo moves from the top right, (475, 10), down to (475, 260) beside the page number and
        // is narrowed to 235.83 wide. The version, user and log labels shift to x 1 and take a
        // height of 20 instead of 16.
        return new ReportFooterBand
        {
            KeepTogether = true,
            PrintAtBottom = true,
            Controls =
                {
                    ReportCellFactory.CreateLabel("Approved by:", ReportTheme.SegoeUi10Regular, new SizeF(302, 20), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular, new SizeF(302, 20), new PointFloat(0, 75), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new PointFloat(400, 80), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Noise", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new PointFloat(600, 80), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLine(100, 0, 720, 2),

                    withinRangeIcon,
                    ReportCellFactory.CreateLabel("Value is within the recommended threshold", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new PointFloat(100, 105), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("≥ 10,000 X", ReportTheme.SegoeUi10Regular, new SizeF(170, 20), new PointFloat(400, 105), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("≤ 1%", ReportTheme.SegoeUi10Regular, new SizeF(100, 20), new PointFloat(600, 105), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLine(130, 0, 720, 2),

                    ReportCellFactory.CreateLabel("Value is in the warning range", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new PointFloat(100, 135), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("≥ 1,000 X and < 10,000 X", ReportTheme.SegoeUi10Regular, new SizeF(170, 20), new PointFloat(400, 135), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("> 1 and ≤ 2%", ReportTheme.SegoeUi10Regular, new SizeF(100, 20), new PointFloat(600, 135), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    warningRangeIcon,
                    ReportCellFactory.CreateLine(160, 0, 720, 2),

                    ReportCellFactory.CreateLabel("Value is outside recommended threshold", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new PointFloat(100, 165), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("< 1,000 X", ReportTheme.SegoeUi10Regular, new SizeF(170, 20), new PointFloat(400, 165), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("> 2%", ReportTheme.SegoeUi10Regular, new SizeF(100, 20), new PointFloat(600, 165), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    outsideRangeIcon,
                    ReportCellFactory.CreateLine(190, 0, 720, 2),

                    ReportCellFactory.CreateLabel("SMU = Sample mix up", ReportTheme.SegoeUi10Regular, new SizeF(350, 20), new PointFloat(0, 230), 0, BorderSides.None, TextAlignment.MiddleLeft),

                    ReportCellFactory.CreateLine(250, 0, 720, 2),
                    ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new SizeF(300, 20), new PointFloat(1, 254), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("User name: " + userName, new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new SizeF(300, 20), new PointFloat(1, 275), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Log Id: " + latestLogId, new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new SizeF(300, 20), new PointFloat(1, 295), 0, BorderSides.None, TextAlignment.MiddleLeft),

                    pageInfo,
                    new XRPictureBox
                    {
                        ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", (string)resourceFile.GetObject("xrPictureBox1.ImageSource")!),
                        LocationFloat = new PointFloat(475F, 260F),
                        Name = "xrPictureBox4",
                        Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage,
                        SizeF = new SizeF(235.8333F, 47.5F)
                    }
                },
            HeightF = 300,
            Name = "ReportFooter"
        };
    }

    /// <summary>
    /// Create legend band for screening details report
    /// </summary>
    public static ReportFooterBand GetScreeningDetailsLegendBand(ApplicationConfiguration appConfig, string userName, string? latestLogId)
    {
        // This variant reads two resource keys. xrPictureBox5 supplies a small icon passed with
        // the "svg" type, and xrPictureBox2 supplies the logo passed with "img". The other two
        // methods read xrPictureBox1 for their logo, so the image here can differ from theirs.
        var resourceFile = new ComponentResourceManager(typeof(CoBrandedPageFooter));

        // No status icons are built here. The only icon in this legend is the 24 by 24 SVG picture
        // box at (10, 190), under the bold Warning header in the column that starts at x 5. The
        // page number sits at y 280, a little below the other variants.
        var pageInfo = ReportCellFactory.CreatePageInfo(new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new PointFloat(296.971F, 280), new SizeF(100, 23));
        // Gray like the page numbers of the other two bands.
        pageInfo.ForeColor = Color.Gray;

        // The legend reads as columns rather than rows. The UV column at x 141 stacks "VAF
        // Between", "1-40 %", "or" and "60-99 %" from y 160 to 220. The BN column at x 341 stacks
        // "VAF Between", "0.1-1 %", "or" and "99-99.9 %" the same way. The Coverage column at x
        // 564 shows "PE reads" at 160 and "<100X" at 200, leaving 180 and 220 empty. The two
        // separators at y 150 and 250 frame this block, and the headers at y 120 use the bold
        // font. The logo sits at (475, 260) as in the project variant, with the full 245.83 width,
        // and the band keeps a height of 290.
        return new ReportFooterBand
        {
            KeepTogether = true,
            PrintAtBottom = true,
            Controls =
                {
                    ReportCellFactory.CreateLine(150, 0, 720, 2),
                    ReportCellFactory.CreateLine(250, 0, 720, 2),

                    ReportCellFactory.CreateLabel("Approved by:", ReportTheme.SegoeUi10Regular, new SizeF(302, 20), new PointFloat(0, 0), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.SegoeUi10Regular, new SizeF(302, 20), new PointFloat(0, 90), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Warning", ReportTheme.SegoeUi10Bold, new SizeF(75, 20), new PointFloat(5, 120), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("UV(Unexpected VAF)", ReportTheme.SegoeUi10Bold, new SizeF(150, 20), new PointFloat(141, 120), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("BN(Background noise)", ReportTheme.SegoeUi10Bold, new SizeF(160, 20), new PointFloat(340, 120), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Bold, new SizeF(87, 20), new PointFloat(564, 120), 0, BorderSides.None, TextAlignment.MiddleLeft),

                    ReportCellFactory.CreateLabel("VAF Between", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(141, 160), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("VAF Between", ReportTheme.SegoeUi10Regular, new SizeF(110, 20), new PointFloat(341, 160), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("PE reads", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(564, 160), 0, BorderSides.None, TextAlignment.MiddleLeft),

                    ReportCellFactory.CreateLabel("1-40 %", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(141, 180), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("0.1-1 %", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(341, 180), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("or", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(141, 200), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("or", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(341, 200), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("<100X", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(564, 200), 0, BorderSides.None, TextAlignment.MiddleLeft),


                    ReportCellFactory.CreateLabel("60-99 %", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(141, 220), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("99-99.9 %", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(341, 220), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new SizeF(300, 20), new PointFloat(1, 254), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("User name: " + userName, new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new SizeF(300, 20), new PointFloat(1, 275), 0, BorderSides.None, TextAlignment.MiddleLeft),
                    ReportCellFactory.CreateLabel("Log Id: " + latestLogId, new Font("AvenirNext LT Pro Regular", 8.25F, FontStyle.Regular), new SizeF(300, 20), new PointFloat(1, 295), 0, BorderSides.None, TextAlignment.MiddleLeft),

                    pageInfo,
                    new XRPictureBox
                    {
                        ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", (string)resourceFile.GetObject("xrPictureBox5.ImageSource")!),
                        LocationFloat = new PointFloat(10.00001F, 190F),
                        Name = "xrPictureBox3",
                        Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage,
                        SizeF = new SizeF(24, 24)
                    },
                    new XRPictureBox
                    {
                        ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", (string)resourceFile.GetObject("xrPictureBox2.ImageSource")!),
                        LocationFloat = new PointFloat(475F, 260F),
                        Name = "xrPictureBox4",
                        Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage,
                        SizeF = new SizeF(245.8333F, 47.5F)
                    }
                },
            HeightF = 290,
            Name = "ReportFooter"
        };
    }

}
