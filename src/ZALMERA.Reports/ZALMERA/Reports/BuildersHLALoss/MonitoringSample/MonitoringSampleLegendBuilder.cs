/*
 * Builds the report footer for the monitoring sample report. It holds an "Approved by:" line, a
 * three-row legend that pairs pass, warning and error icons with coverage and noise ranges, a key
 * to abbreviations, and a bottom strip with the application version, page number and logo. Every
 * control gets an absolute position, and all of them go in through one AddRange. PrintAtBottom
 * pushes the band to the bottom of the page it prints on, and KeepTogether stops it from splitting
 * across pages. The logo image is read from the resources of the Mocks.EvreraBrandedPageFooter
 * type rather than from this class.
 */
using System.ComponentModel;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.MonitoringSample
{
    public class MonitoringSampleLegendBuilder
    {
        public static ReportFooterBand GetMonitoringSampleLegendBand(ApplicationConfigurationHLALoss appConfig)
        {
            // Only the "xrPictureBox1.ImageSource" string is read from this resource set, and it
            // is used for the logo.
            var resources = new ComponentResourceManager(typeof(Mocks.EvreraBrandedPageFooter));
            ReportFooterBand legendFooter = new()
            {
                PrintAtBottom = true,
                KeepTogether = true
            };

            // This caption sits at the top left. The space from y=20 down to the legend heading at
            // y=75 is left empty.
            XRLabel lblApproved = ReportCellFactory.CreateLabel("Approved by:", ReportTheme.SegoeUi10Regular, new SizeF(302, 20), new DevExpress.Utils.PointFloat(0, 0),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblWarnings = ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular, new SizeF(302, 20), new DevExpress.Utils.PointFloat(0, 75),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            // These are the column headings for the legend rows. Each row places its coverage
            // range at x=400 and its noise range at x=600, under these headings.
            XRLabel lblCoverage = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new DevExpress.Utils.PointFloat(400, 80),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblNoise = ReportCellFactory.CreateLabel("Noise", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new DevExpress.Utils.PointFloat(600, 80),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            // The first CreateLine argument runs 100, 130, 160, 190, 230. It follows the same
            // 30-unit step as the legend rows at y=105, 135 and 165.
            var hline1 = ReportCellFactory.CreateLine(100, 0, 720, 2);
            // In each row the icon sits at x=0 and its description at x=100. The icon's position
            // is set after creation because the factory call only takes a size.
            var imgGoodSample = Resources.CreatePassIcon(24, 24);
            imgGoodSample.LocationF = new System.Drawing.PointF(0, 105);

            XRLabel lblWarnings1 = ReportCellFactory.CreateLabel("Value is within the recommended threshold", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new DevExpress.Utils.PointFloat(100, 105),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            // Coverage ranges fall from row to row: above 10,000 X passes, 1,000-10,000 X warns,
            // and below 1,000 X is an error. Noise runs the other way: below 1% passes, 1-2%
            // warns, and above 2% is an error. These are fixed printed texts, and no value is
            // checked against them here.
            XRLabel lblAbove10000 = ReportCellFactory.CreateLabel("Above 10,000 X", ReportTheme.SegoeUi10Regular, new SizeF(150, 20), new DevExpress.Utils.PointFloat(400, 105),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblBelow1 = ReportCellFactory.CreateLabel("Below 1%", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new DevExpress.Utils.PointFloat(600, 105),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            var hline2 = ReportCellFactory.CreateLine(130, 0, 720, 2);
            var imgWarning = Resources.CreateWarningIcon(24, 24);
            imgWarning.LocationF = new System.Drawing.PointF(0, 135);
            XRLabel lblWarnings2 = ReportCellFactory.CreateLabel("Value is in the warning range", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new DevExpress.Utils.PointFloat(100, 135),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblAbove2 = ReportCellFactory.CreateLabel("1,000-10,000 X", ReportTheme.SegoeUi10Regular, new SizeF(150, 20), new DevExpress.Utils.PointFloat(400, 135),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblBelow21 = ReportCellFactory.CreateLabel("1-2%", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new DevExpress.Utils.PointFloat(600, 135),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            var hline3 = ReportCellFactory.CreateLine(160, 0, 720, 2);
            var imgBadSample = Resources.CreateErrorIcon(24, 24);
            imgBadSample.LocationF = new System.Drawing.PointF(0, 165);
            XRLabel lblWarnings3 = ReportCellFactory.CreateLabel("Value is below recommended threshold", ReportTheme.SegoeUi10Regular, new SizeF(300, 20), new DevExpress.Utils.PointFloat(100, 165),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblBelow = ReportCellFactory.CreateLabel("Below 1,000 X", ReportTheme.SegoeUi10Regular, new SizeF(150, 20), new DevExpress.Utils.PointFloat(400, 165),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            XRLabel lblAbove21 = ReportCellFactory.CreateLabel("Above 2%", ReportTheme.SegoeUi10Regular, new SizeF(75, 20), new DevExpress.Utils.PointFloat(600, 165),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            // hline5 is created before hline4 and sits above it, so the line names do not follow
            // their vertical order.
            var hline5 = ReportCellFactory.CreateLine(190, 0, 720, 2);
            XRLabel lblSMU_Legend = ReportCellFactory.CreateLabel("SMU = Sample mix up, Rec = Recipient, Don = Donor", ReportTheme.SegoeUi10Regular, new SizeF(350, 20), new DevExpress.Utils.PointFloat(0, 205),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            var hline4 = ReportCellFactory.CreateLine(230, 0, 720, 2);

            // The bottom strip, from about y=245 down, holds the version on the left, the page
            // info near the middle and the logo at the right.
            XRLabel lblAppVersion = ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, ReportTheme.AvenirNext12Regular, new SizeF(250, 20), new DevExpress.Utils.PointFloat(11, 260),
                0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

            // The page info box spans 260.4 to 283.4, inside the band height of 290 set below.
            XRPageInfo pageInfo = ReportCellFactory.CreatePageInfo(ReportTheme.AvenirNext10Regular, new DevExpress.Utils.PointFloat(296.971F, 260.4072F), new SizeF(100, 23));
            XRPictureBox Logo = new XRPictureBox
            {
                ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox1.ImageSource")),
                LocationFloat = new DevExpress.Utils.PointFloat(605F, 245.750031F),
                Name = "xrPictureBox4",
                SizeF = new System.Drawing.SizeF(116.620407F, 44.6570854F),
                Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage
            };

            // HeightF is set after the controls are added. 290 covers the lowest controls in the
            // bottom strip.
            legendFooter.Controls.AddRange(new XRControl[] { hline1, hline2, hline3, hline5, hline4, lblApproved, lblWarnings, lblCoverage, lblAppVersion, lblCoverage, lblNoise, lblWarnings1, lblAbove10000, lblBelow1, lblWarnings2, lblAbove2,
            lblBelow21, lblWarnings3, lblBelow, lblAbove21, lblSMU_Legend, pageInfo, Logo, imgGoodSample, imgWarning, imgBadSample});
            legendFooter.HeightF = 290;

            legendFooter.Name = "ReportFooter";
            return legendFooter;
        }
    }
}
