/*
 * Builds the fixed legend footer shared by the screening reports. It is a report footer band
 * pushed to the bottom of the page and kept together, holding an "Approved By:" label with a line,
 * a "Warnings and thresholds" title, a small grid of labels describing the UV, BN and coverage
 * thresholds, and an SVG icon. Every position and size is a hard-coded coordinate. The grid lines
 * up only because labels share x offsets (about 141, 340 and 564) and y rows (92, 128, 153, 173
 * and 196), so moving one label means adjusting its neighbours by hand.
 */
using ZALMERA.Model.Enums;
using ZALMERA.Reports.Mocks;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Drawing;

namespace ZALMERA.Reports.BuildersSO.ScreeningDetails
{
    public class ScreeningDetailsLegendBand
    {
        public static ReportFooterBand GetScreeningDetailsLegendBand(ZALMERA.Model.ApplicationConfiguration appConfig)
        {
            // The icon's SVG markup is read from the resources of CoBrandedPageFooter under the
            // key "xrPictureBox5.ImageSource", so renaming that type or resource breaks the image
            // lookup.
            var resources = new ComponentResourceManager(typeof(CoBrandedPageFooter));
            var reportFooter = new ReportFooterBand { PrintAtBottom = true };
            reportFooter.KeepTogether = true;
            var line = ReportCellFactory.CreateLine(120, 0, 600 + 120, 2);

            var approvedBy = ReportCellFactory.CreateLabel("Approved By:", ReportTheme.SegoeUi10Regular, new SizeF(302, 20), new PointFloat(0f, 0f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            // The title sits at y 60, three 20-point rows below "Approved By:", which leaves a
            // blank gap between the two.
            var warningsAndThresholds = ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular, new SizeF(302, 20), new PointFloat(0f, 20 * 3), 0f, BorderSides.None, TextAlignment.MiddleLeft);

            // This is the header row at y 92, with one column per warning kind. The "Warning"
            // column holds nothing below its header except the icon.
            var warning = ReportCellFactory.CreateLabel("Warning", ReportTheme.SegoeUi10Bold, new SizeF(75, 20), new PointFloat(11, 92), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var unexpectedVaf = ReportCellFactory.CreateLabel("UV(Unexpected VAF)", ReportTheme.SegoeUi10Bold, new SizeF(150, 20), new PointFloat(140 + 1, 92), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var backgroundNoise = ReportCellFactory.CreateLabel("BN(Background noise)", ReportTheme.SegoeUi10Bold, new SizeF(160, 20), new PointFloat(340, 92), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var coverage = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Bold, new SizeF(87, 20), new PointFloat(563 + 1, 92), 0f, BorderSides.None, TextAlignment.MiddleLeft);

            // The labels from y 128 down to 196 read top to bottom within each column. Under UV
            // they read "VAF Between", "1-40 %", "or", "60-99 %". Under BN they read "VAF
            // Between", "0.1-1 %", "or", "99-99.9 %". Under Coverage they read "PE reads",
            // "<100X".
            var vafBetween1 = ReportCellFactory.CreateLabel("VAF Between", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(140 + 1, 128), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var vafBetween2 = ReportCellFactory.CreateLabel("VAF Between", ReportTheme.SegoeUi10Regular, new SizeF(110, 20), new PointFloat(340 + 1, 128), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var peReads = ReportCellFactory.CreateLabel("PE reads", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(563 + 1, 128), 0f, BorderSides.None, TextAlignment.MiddleLeft);

            var percentages1 = ReportCellFactory.CreateLabel("1-40 %", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(140 + 1, 153), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var percentages2 = ReportCellFactory.CreateLabel("0.1-1 %", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(340 + 1, 153), 0f, BorderSides.None, TextAlignment.MiddleLeft);

            var or1 = ReportCellFactory.CreateLabel("or", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(140 + 1, 173), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var or2 = ReportCellFactory.CreateLabel("or", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(340 + 1, 173), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var less100x = ReportCellFactory.CreateLabel("<100X", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(563 + 1, 173), 0f, BorderSides.None, TextAlignment.MiddleLeft);

            var percentages3 = ReportCellFactory.CreateLabel("60-99 %", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(140 + 1, 196), 0f, BorderSides.None, TextAlignment.MiddleLeft);
            var percentages4 = ReportCellFactory.CreateLabel("99-99.9 %", ReportTheme.SegoeUi10Regular, new SizeF(117, 20), new PointFloat(340 + 1, 196), 0f, BorderSides.None, TextAlignment.MiddleLeft);

            // The picture box is added to the footer empty, and its image, position and size are
            // filled in further down.
            var picturebox4 = new DevExpress.XtraReports.UI.XRPictureBox();

            reportFooter.Controls.AddRange(new XRControl[] {
                line,
                approvedBy,
                warningsAndThresholds,
                warning,
                unexpectedVaf,
                backgroundNoise,
                coverage,
                vafBetween1,
                vafBetween2,
                peReads,
                percentages1,
                percentages2,
                or1,
                or2,
                less100x,
                percentages3,
                percentages4,
                picturebox4
            });
            // The height is fixed. The lowest label row starts at y 196, so moving any label
            // further down also requires raising this value.
            reportFooter.HeightF = 215;
            reportFooter.Name = "ReportFooter";

            picturebox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox5.ImageSource"));
            // At about (10, 153.5) with a 24x24 box, the icon sits in the Warning column level
            // with the "1-40 %" row. ZoomImage scales the SVG into that box while keeping its
            // proportions.
            picturebox4.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 153.5417F);
            picturebox4.Name = "xrPictureBox3";
            picturebox4.SizeF = new System.Drawing.SizeF(24F, 24F);
            picturebox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;


            return reportFooter;
        }
    }
}
