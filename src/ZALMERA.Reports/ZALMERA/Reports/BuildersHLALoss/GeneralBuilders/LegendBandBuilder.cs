/*
 * Builds the legend block that ends an HLA-loss report: an approval caption, a "Warnings and
 * thresholds" table, an abbreviation note, and a bottom strip with the application version, page
 * info and a logo. The table has three rows, each pairing a pass, warning or error icon with a
 * description and the coverage and noise ranges for that level. Both methods place every control
 * at fixed coordinates in one ReportFooterBand of height 290 and return it without attaching it to
 * a report. They differ only in the abbreviation text and the page-info height, so a layout change
 * made in one usually has to be repeated in the other.
 */
using System.ComponentModel;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Reports.Mocks;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.GeneralBuilders;

public class LegendBandBuilder
{
    /// <summary>
    /// Creates new controls and a new band on each call, so bands returned from separate calls
    /// share no state.
    /// </summary>
    public static ReportFooterBand GetLegendBand(ApplicationConfigurationHLALoss appConfig)
    {
        //recupero le risorse (immagini)
        ComponentResourceManager resources = new(typeof(EvreraBrandedPageFooter));

        // ReportFooter ---
        ReportFooterBand reportFooter = new() { PrintAtBottom = true };
        // PrintAtBottom pushes the footer to the bottom of the last page, and KeepTogether stops
        // its controls from being split across a page break, so the legend table stays next to its
        // icons.
        reportFooter.KeepTogether = true;
        // gutter is the height of every text row (20). The y positions below are plain absolute
        // offsets, because each 0 * gutter term adds nothing.
        const float gutter = 20f;
        const int indent = 0;
        // Column widths: 302 for the two left captions, 75 for the column headers and noise
        // values, 300 for the row descriptions (x 100 to 400, where the coverage column begins)
        // and 150 for the coverage values at x 400.
        const int sizeWidht1 = 302;
        const float sizeWidht2 = 75;
        const float sizeWidht3 = 300;
        const float sizeWidht4 = 150;

        var labelApprovedBy = ReportCellFactory.CreateLabel("Approved by:", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht1, gutter), new PointFloat(indent, 0 * gutter));
        // The heading sits at y 75, five units above the Coverage and Noise headers at y 80. Those
        // headers head the columns at x 400 and x 600.
        var labelWarningAndThreshold = ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular,
            new SizeF(sizeWidht1, gutter), new PointFloat(indent, 0 * gutter + 75));
        var labelCoverage = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(400, 0 * gutter + 80));
        var labelNoise = ReportCellFactory.CreateLabel("Noise", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(600, 0 * gutter + 80));
        // The first argument of the five separator lines runs 100, 130, 160, 190 and 230. The
        // first four step by 30 like the legend rows at y 105, 135 and 165, so each row sits just
        // below a line.
        var l1 = ReportCellFactory.CreateLine(100, 0, 720, 2);

        // Icons are 24 by 24 at x 0, slightly taller than the 20-unit text rows. Each icon shares
        // its row's y, so icon and text start on the same top edge.
        var pb1 = Resources.CreatePassIcon(24f, 24f);
        pb1.LocationF = new PointF(0, 0 * gutter + 105f);

        // Pass row, all at y 105: the description at x 100, the coverage range in the x 400 column
        // and the noise range in the x 600 column.
        var labelw1 = ReportCellFactory.CreateLabel("Value is within the recommended threshold", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht3, gutter), new PointFloat(indent + 100, 0 * gutter + 105));
        var labelw2 = ReportCellFactory.CreateLabel("Above 5,000 X", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht4, gutter), new PointFloat(400, 0 * gutter + 105));
        var labelw3 = ReportCellFactory.CreateLabel("Below 1%", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(600, 0 * gutter + 105));
        var l2 = ReportCellFactory.CreateLine(130, 0, 720, 2);

        // Warning row, 30 below the pass row. Its icon pb2 is created after the labels but placed
        // at the same y 135.
        var labeln1 = ReportCellFactory.CreateLabel("Value is in the warning range", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht3, gutter), new PointFloat(indent + 100, 0 * gutter + 135));
        var labeln2 = ReportCellFactory.CreateLabel("1,000-5,000 X", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht4, gutter), new PointFloat(400, 0 * gutter + 135));
        var labeln3 = ReportCellFactory.CreateLabel("1-2%", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(600, 0 * gutter + 135));

        var pb2 = Resources.CreateWarningIcon(24f, 24f);
        pb2.LocationF = new PointF(0, 0 * gutter + 135f);

        var l3 = ReportCellFactory.CreateLine(160, 0, 720, 2);

        // Error row at y 165, laid out like the two rows above. Its icon pb3 follows.
        var labeler1 = ReportCellFactory.CreateLabel("Value is below recommended threshold", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht3, gutter), new PointFloat(indent + 100, 0 * gutter + 165));
        var labeler2 = ReportCellFactory.CreateLabel("Below 1,000 X", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht4, gutter), new PointFloat(400, 0 * gutter + 165));
        var labeler3 = ReportCellFactory.CreateLabel("Above 2%", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(600, 0 * gutter + 165));

        var pb3 = Resources.CreateErrorIcon(24f, 24f);
        pb3.LocationF = new PointF(0, 0 * gutter + 165f);

        var l4 = ReportCellFactory.CreateLine(190, 0, 720, 2);

        // The y works out to 0 + 185 + 20 = 205, between the lines at 190 and 230. The 350 width
        // is wider than the other left labels to fit the longer abbreviation text.
        var labelsmu =
            ReportCellFactory.CreateLabel(
                "SMU = Sample mix up, Rec = Recipient, Don = Donor",
                ReportTheme.SegoeUi10Regular,
                new SizeF(350, gutter), new PointFloat(indent, 0 * gutter + 185 + 20));

        var l5 = ReportCellFactory.CreateLine(230, 0, 720, 2);

        // The version text comes from appConfig.ApplicationVersion and sits at y 230 + 30 = 260.
        // That is the same row as the page info at about (297, 260.4), with the logo further right
        // at x 605.
        var labelversion = ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, ReportTheme.AvenirNext12Regular,
            new SizeF(sizeWidht3, gutter), new PointFloat(0, 0 * gutter + 230 + 30));

        var pg = ReportCellFactory.CreatePageInfo(ReportTheme.AvenirNext10Regular,
            new PointFloat(296.971f, 260.4072f), new SizeF(100f, 23f));

        // The picture box is created empty and added to the band before its image and geometry are
        // set. This works because the band holds a reference to the same object, so the later
        // assignments still apply to the rendered control.
        var xrPictureBox4 = new XRPictureBox();

        // ReportFooter ---
        reportFooter.Controls.AddRange(
            [
                l1, l2, l3, l4, l5,
                labelApprovedBy, labelWarningAndThreshold, labelCoverage, labelversion,
                labelCoverage, labelNoise, labelw1, labelw2, labelw3,
                labeln1, labeln2, labeln3, labeler1, labeler2,
                labeler3, labelsmu, pg, xrPictureBox4,
                pb1, pb2, pb3,
            ]);
        // This is the band height. The lowest control, the logo, starts at y 245.75 and is about
        // 44.7 tall.
        reportFooter.HeightF = 290;
        reportFooter.Name = "ReportFooter";
        // xrPictureBox4
        xrPictureBox4.ImageSource = new ImageSource("img", resources.GetString("xrPictureBox1.ImageSource"));
        // The image data was read just above as a string resource from the resource set tied to
        // EvreraBrandedPageFooter, which was loaded at the start of the method.
        xrPictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(605F, 245.75F);
        xrPictureBox4.Name = "xrPictureBox4";
        xrPictureBox4.SizeF = new System.Drawing.SizeF(116.6204F, 44.65709F);
        // ZoomImage scales the image to fit the 116.6 by 44.7 box while keeping its aspect ratio.
        xrPictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

        return reportFooter;
    }

    /// <summary>
    /// Same layout and coordinates as GetLegendBand. The only differences are a shorter
    /// abbreviation note and a page-info height of gutter (20) instead of 23.
    /// </summary>
    public static ReportFooterBand GetProjectLegendBand(ApplicationConfigurationHLALoss appConfig)
    {
        //recupero le risorse (immagini)
        ComponentResourceManager resources = new(typeof(EvreraBrandedPageFooter));

        // ReportFooter ---
        ReportFooterBand reportFooter = new() { PrintAtBottom = true };
        reportFooter.KeepTogether = true;
        const float gutter = 20f;
        const int indent = 0;
        const int sizeWidht1 = 302;
        const float sizeWidht2 = 75;
        const float sizeWidht3 = 300;
        const float sizeWidht4 = 150;

        var labelApprovedBy = ReportCellFactory.CreateLabel("Approved by:", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht1, gutter), new PointFloat(indent, 0 * gutter));
        var labelWarningAndThreshold = ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular,
            new SizeF(sizeWidht1, gutter), new PointFloat(indent, 0 * gutter + 75));
        var labelCoverage = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(400, 0 * gutter + 80));
        var labelNoise = ReportCellFactory.CreateLabel("Noise", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(600, 0 * gutter + 80));
        var l1 = ReportCellFactory.CreateLine(100, 0, 720, 2);

        var pb1 = Resources.CreatePassIcon(24f, 24f);
        pb1.LocationF = new PointF(0, 0 * gutter + 105f);

        var labelw1 = ReportCellFactory.CreateLabel("Value is within the recommended threshold", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht3, gutter), new PointFloat(indent + 100, 0 * gutter + 105));
        var labelw2 = ReportCellFactory.CreateLabel("Above 5,000 X", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht4, gutter), new PointFloat(400, 0 * gutter + 105));
        var labelw3 = ReportCellFactory.CreateLabel("Below 1%", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(600, 0 * gutter + 105));
        var l2 = ReportCellFactory.CreateLine(130, 0, 720, 2);

        var labeln1 = ReportCellFactory.CreateLabel("Value is in the warning range", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht3, gutter), new PointFloat(indent + 100, 0 * gutter + 135));
        var labeln2 = ReportCellFactory.CreateLabel("1,000-5,000 X", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht4, gutter), new PointFloat(400, 0 * gutter + 135));
        var labeln3 = ReportCellFactory.CreateLabel("1-2%", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(600, 0 * gutter + 135));

        var pb2 = Resources.CreateWarningIcon(24f, 24f);
        pb2.LocationF = new PointF(0, 0 * gutter + 135f);

        var l3 = ReportCellFactory.CreateLine(160, 0, 720, 2);

        var labeler1 = ReportCellFactory.CreateLabel("Value is below recommended threshold", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht3, gutter), new PointFloat(indent + 100, 0 * gutter + 165));
        var labeler2 = ReportCellFactory.CreateLabel("Below 1,000 X", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht4, gutter), new PointFloat(400, 0 * gutter + 165));
        var labeler3 = ReportCellFactory.CreateLabel("Above 2%", ReportTheme.SegoeUi10Regular,
            new SizeF(sizeWidht2, gutter), new PointFloat(600, 0 * gutter + 165));

        var pb3 = Resources.CreateErrorIcon(24f, 24f);
        pb3.LocationF = new PointF(0, 0 * gutter + 165f);

        var l4 = ReportCellFactory.CreateLine(190, 0, 720, 2);

        // The project variant of the note lists only the SMU abbreviation. Its position and 350
        // width match the other method.
        var labelsmu =
            ReportCellFactory.CreateLabel(
                "SMU = Sample mix up",
                ReportTheme.SegoeUi10Regular,
                new SizeF(350, gutter), new PointFloat(indent, 0 * gutter + 185 + 20));

        var l5 = ReportCellFactory.CreateLine(230, 0, 720, 2);

        var labelversion = ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, ReportTheme.AvenirNext12Regular,
            new SizeF(sizeWidht3, gutter), new PointFloat(0, 0 * gutter + 230 + 30));

        var pg = ReportCellFactory.CreatePageInfo(ReportTheme.AvenirNext10Regular,
            new PointFloat(296.971f, 260.4072f), new SizeF(100f, gutter));

        var xrPictureBox4 = new XRPictureBox();

        // ReportFooter ---
        reportFooter.Controls.AddRange(
            [
                l1, l2, l3, l4, l5,
                labelApprovedBy, labelWarningAndThreshold, labelCoverage, labelversion,
                labelCoverage, labelNoise, labelw1, labelw2, labelw3,
                labeln1, labeln2, labeln3, labeler1, labeler2,
                labeler3, labelsmu, pg, xrPictureBox4,
                pb1, pb2, pb3,
            ]);
        reportFooter.HeightF = 290;
        reportFooter.Name = "ReportFooter";
        // xrPictureBox4
        xrPictureBox4.ImageSource = new ImageSource("img", resources.GetString("xrPictureBox1.ImageSource"));
        xrPictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(605F, 245.75F);
        xrPictureBox4.Name = "xrPictureBox4";
        xrPictureBox4.SizeF = new System.Drawing.SizeF(116.6204F, 44.65709F);
        xrPictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

        return reportFooter;
    }
}
