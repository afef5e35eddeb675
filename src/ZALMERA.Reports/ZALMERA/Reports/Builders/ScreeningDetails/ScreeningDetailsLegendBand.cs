/*
 * Builds the report-footer band that closes a screening report. It has an "Approved by:" line at
 * the top, then a "Warnings and thresholds" legend laid out as a grid of absolutely positioned
 * labels with an icon under the Warning heading, then a bottom strip with the application version,
 * a page-info field and an image. Both images come from the resource file tied to
 * CoBrandedPageFooter, so the layout depends on the keys stored there.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Reports.Mocks;
using DevExpress.Drawing.Internal;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Drawing;
namespace ZALMERA.Reports.Builders.ScreeningDetails
{
    /// <summary>
    /// Stateless holder for one static factory; each call builds a new, independent band with its
    /// own controls.
    /// </summary>
    public class ScreeningDetailsLegendBand
    {
        /// <summary>
        /// Returns a fresh ReportFooterBand 290 units high; appConfig must be non-null because its
        /// ApplicationVersion is read for the version label.
        /// </summary>
        public static ReportFooterBand GetScreeningDetailsLegendBand(ApplicationConfiguration appConfig)
        {
            // Images are read from the resources of CoBrandedPageFooter, not from this class, so
            // the two keys used below must exist in that type's resource file.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CoBrandedPageFooter));
            // PrintAtBottom pushes the footer to the bottom of the last page instead of placing it
            // directly under the last detail content.
            ReportFooterBand bottomMarginBand1 = new ReportFooterBand() { PrintAtBottom = true };
            // KeepTogether stops the legend from being split across a page break, so the grid and
            // its labels always print on one page.
            bottomMarginBand1.KeepTogether = true;
            XRLine xrLine1 = ReportCellFactory.CreateLine(94.0f, 0.0f, 720.0f, 2.0f);
            XRLine xrLine2 = ReportCellFactory.CreateLine(213.0f, 0.0f, 720.0f, 2.0f);

            // Create label controls
            XRLabel legendTitleLbl = ReportCellFactory.CreateLabel("Approved by:", ReportTheme.SegoeUi10Regular, new SizeF(302, 20), new PointFloat(0, 0), 0F, BorderSides.None, TextAlignment.MiddleLeft);

            // Legend heading at y 65; the grid below uses x 141, 340/341 and 564 as the left edges
            // of the UV, BN and Coverage columns, and every value label reuses those x positions
            // so the columns stay aligned.
            XRLabel thresHoldLbl = ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular, new SizeF(302F, 20), new PointFloat(0, 65), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            // Column-header row at y 94; the Warning column gets no text values, only the icon
            // placed further down.
            XRLabel col2Lbl = ReportCellFactory.CreateLabel("Warning", ReportTheme.SegoeUi10Bold, new SizeF(75F, 20F), new PointFloat(11, 94), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            XRLabel col3lbl = ReportCellFactory.CreateLabel("UV(Unexpected VAF)", ReportTheme.SegoeUi10Bold, new SizeF(150F, 20), new PointFloat(141, 94), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            XRLabel col4lbl = ReportCellFactory.CreateLabel("BN(Background noise)", ReportTheme.SegoeUi10Bold, new SizeF(160F, 20), new PointFloat(340, 94), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            XRLabel col5lbl = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Bold, new SizeF(87F, 20), new PointFloat(564, 94), 0F, BorderSides.None, TextAlignment.MiddleLeft);

            // Value rows are stacked at y 128, 153, 173 and 196, so each column reads top to
            // bottom, e.g. UV: VAF Between, 1-40 %, or, 60-99 %.
            XRLabel row1Col2Lbl = ReportCellFactory.CreateLabel("VAF Between", ReportTheme.SegoeUi10Regular, new SizeF(117F, 20), new PointFloat(141, 128), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            XRLabel row1Col3Lbl = ReportCellFactory.CreateLabel("VAF Between", ReportTheme.SegoeUi10Regular, new SizeF(110F, 20), new PointFloat(341, 128), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            XRLabel row1Col4lbl = ReportCellFactory.CreateLabel("PE reads", ReportTheme.SegoeUi10Regular, new SizeF(117F, 20), new PointFloat(564, 128), 0F, BorderSides.None, TextAlignment.MiddleLeft);

            XRLabel row2Col2Lbl = ReportCellFactory.CreateLabel("1-40 %", ReportTheme.SegoeUi10Regular, new SizeF(117F, 20), new PointFloat(141, 153), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            XRLabel row2Col3Lbl = ReportCellFactory.CreateLabel("0.1-1 %", ReportTheme.SegoeUi10Regular, new SizeF(117F, 20), new PointFloat(341, 153), 0F, BorderSides.None, TextAlignment.MiddleLeft);

            XRLabel row3Col2Lbl = ReportCellFactory.CreateLabel("or", ReportTheme.SegoeUi10Regular, new SizeF(117F, 20), new PointFloat(141, 173), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            XRLabel row3Col3Lbl = ReportCellFactory.CreateLabel("or", ReportTheme.SegoeUi10Regular, new SizeF(117F, 20), new PointFloat(341, 173), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            // Coverage has only two entries, so it leaves the 153 and 196 rows empty and puts
            // <100X on the same row as the "or" labels.
            XRLabel row3Col4lbl = ReportCellFactory.CreateLabel("<100X", ReportTheme.SegoeUi10Regular, new SizeF(117F, 20), new PointFloat(564, 173), 0F, BorderSides.None, TextAlignment.MiddleLeft);

            XRLabel row4Col2Lbl = ReportCellFactory.CreateLabel("60-99 %", ReportTheme.SegoeUi10Regular, new SizeF(117F, 20), new PointFloat(141, 196), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            XRLabel row4Col3Lbl = ReportCellFactory.CreateLabel("99-99.9 %", ReportTheme.SegoeUi10Regular, new SizeF(117F, 20), new PointFloat(341, 196), 0F, BorderSides.None, TextAlignment.MiddleLeft);

            // Create XRPictureBox for the image
            XRPictureBox pictureBox = new XRPictureBox();
            // Decoded as SVG from the string stored under xrPictureBox5.ImageSource; its 24×24 box
            // at y about 153.5 sits in the Warning column level with the first range row.
            pictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox5.ImageSource"));
            pictureBox.LocationFloat = new DevExpress.Utils.PointFloat(10.00001f, 153.541672f);
            pictureBox.Name = "xrPictureBox3";
            pictureBox.SizeF = new System.Drawing.SizeF(24f, 24f);
            pictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

            // Bottom strip starts at y 260: the version text on the left and the page info at x
            // about 297, both well below the last legend row.
            XRLabel versionLbl = ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, ReportTheme.AvenirNext10RegularAlt, new SizeF(250, 20), new PointFloat(0, 260), 0F, BorderSides.None, TextAlignment.MiddleLeft);
            XRPageInfo pageInfo1 = ReportCellFactory.CreatePageInfo(ReportTheme.AvenirNext10Regular, new PointFloat(296.971008f, 260.407166f), new SizeF(100f, 23f));
            XRPictureBox pictureBox1 = new XRPictureBox();

            // The image is stored under a different key (xrPictureBox2) and loaded with the img
            // format instead of svg; ZoomImage scales it proportionally to fit the 245.8×47.5 box.
            pictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox2.ImageSource"));
            pictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(475.0f, 245.75F);
            pictureBox1.Name = "xrPictureBox4";
            pictureBox1.SizeF = new System.Drawing.SizeF(245.8333F, 47.5F);
            pictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

            // Add controls to the report footer band
            bottomMarginBand1.Controls.AddRange(new XRControl[] { xrLine1, xrLine2, legendTitleLbl, thresHoldLbl, col2Lbl, col3lbl, col4lbl, col5lbl, row1Col2Lbl, row1Col3Lbl, row1Col4lbl, row2Col2Lbl, row2Col3Lbl, row3Col2Lbl, row3Col3Lbl, row3Col4lbl, row4Col2Lbl, row4Col3Lbl, versionLbl, pageInfo1, pictureBox1, pictureBox });

            // Set the height and name for the report footer band
            bottomMarginBand1.HeightF = 290f;
            bottomMarginBand1.Name = "ReportFooter";

            // Return the configured ReportFooterBand
            return bottomMarginBand1;
        }
    }
}
