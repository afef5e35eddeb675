/*
 * Builds the footer that closes the screening report. It holds an approval caption, a legend table
 * of warning icons with the UV, BN and coverage thresholds, and a bottom strip with the
 * application version, page number and an image. A single static method creates every control
 * through ReportCellFactory at a fixed position and adds them all to a new ReportFooterBand. It
 * then sets up the two picture boxes from resource strings. The band holds the control objects
 * themselves, so settings made on the picture boxes after AddRange still show in the output.
 */
using System.ComponentModel;
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Reports.Mocks;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.ScreeningDetails;

public class ScreeningDetailsLegendBand
{
    /// <summary>
    /// Needs a non-null appConfig, since ApplicationVersion is read from it. Nothing else varies
    /// between calls, so every call returns an equal, fresh band with its own controls.
    /// </summary>
    public static ReportFooterBand GetScreeningDetailsLegendBand(ApplicationConfigurationHLALoss appConfig)
    {
        // Image data is read from the resources of EvreraBrandedPageFooter, not from this class,
        // so the resource keys used below must exist there.
        var resources = new ComponentResourceManager(typeof(EvreraBrandedPageFooter));

        // PrintAtBottom pushes the legend to the bottom of the last page instead of right after
        // the tables, and KeepTogether keeps the whole band on one page rather than splitting it.
        var reportFooterBand = new ReportFooterBand
        {
            PrintAtBottom = true
        };
        reportFooterBand.KeepTogether = true;

        var lineBottom1 = ReportCellFactory.CreateLine(94f, 0f, 720f, 2f);
        var lineBottom2 = ReportCellFactory.CreateLine(213f, 0f, 720f, 2f);

        var approvedByCaption = ReportCellFactory.CreateLabel("Approved by:",
                                                              ReportTheme.SegoeUi10Regular,
                                                              new System.Drawing.SizeF(302, 20),
                                                              new DevExpress.Utils.PointFloat(0, 0),
                                                              0f,
                                                              BorderSides.None,
                                                              DevExpress.XtraPrinting.TextAlignment.MiddleLeft);


        var warningLegendLabel = ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular, new System.Drawing.SizeF(302, 20), new DevExpress.Utils.PointFloat(0, 65), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        // Legend columns start at x 11 (warning), 141 (UV), 340 (BN) and 564 (coverage), and every
        // label below reuses these x values, so shifting a column means editing each label in it.
        var warningTableHeader = ReportCellFactory.CreateLabel("Warning", ReportTheme.SegoeUi10Bold, new System.Drawing.SizeF(75, 20), new DevExpress.Utils.PointFloat(11, 94), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var threshold1TableHeader = ReportCellFactory.CreateLabel("UV(Unexpected VAF)", ReportTheme.SegoeUi10Bold, new System.Drawing.SizeF(150, 20), new DevExpress.Utils.PointFloat(141, 94), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var threshold2TableHeader = ReportCellFactory.CreateLabel("BN(Background noise)", ReportTheme.SegoeUi10Bold, new System.Drawing.SizeF(160, 20), new DevExpress.Utils.PointFloat(340, 94), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var coverageTableHeader = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Bold, new System.Drawing.SizeF(87, 20), new DevExpress.Utils.PointFloat(564, 94), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);


        // Rows sit at y 128 for the captions, 153 for the first range, 173 for the "or" line and
        // 196 for the second range; the coverage limit is placed at 173, level with the "or"
        // labels rather than with a range row.
        var warningTableThreshold1 = ReportCellFactory.CreateLabel("VAF Between", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(117, 20), new DevExpress.Utils.PointFloat(141, 128), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var warningTableThreshold2 = ReportCellFactory.CreateLabel("VAF Between", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(110, 20), new DevExpress.Utils.PointFloat(341, 128), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var warningTableCoverage = ReportCellFactory.CreateLabel("PE reads", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(117, 20), new DevExpress.Utils.PointFloat(564, 128), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        // The threshold ranges are fixed text and are not read from settings or appConfig, so
        // changing a warning limit elsewhere does not change what this legend prints.
        var warningTableThreshold1Value = ReportCellFactory.CreateLabel("1-30 %", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(117, 20), new DevExpress.Utils.PointFloat(141, 153), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var warningTableThreshold2Value = ReportCellFactory.CreateLabel("0.1-1 %", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(117, 20), new DevExpress.Utils.PointFloat(341, 153), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var or1 = ReportCellFactory.CreateLabel("or", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(117, 20), new DevExpress.Utils.PointFloat(141, 173), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var or2 = ReportCellFactory.CreateLabel("or", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(117, 20), new DevExpress.Utils.PointFloat(341, 173), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var warningTableCoverageValue = ReportCellFactory.CreateLabel("<100X", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(117, 20), new DevExpress.Utils.PointFloat(564, 173), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var warningTableThreshold1Value2 = ReportCellFactory.CreateLabel("70-99 %", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(117, 20), new DevExpress.Utils.PointFloat(141, 196), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
        var warningTableThreshold2Value2 = ReportCellFactory.CreateLabel("99-99.9 %", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(117, 20), new DevExpress.Utils.PointFloat(341, 196), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        // The version label and the page number share the bottom row at about y 260, with the
        // version at the left edge and the page number starting near x 297.
        var versionLabel = ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, ReportTheme.AvenirNext12Regular, new System.Drawing.SizeF(300, 20), new DevExpress.Utils.PointFloat(0, 260), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        var pageInfo = ReportCellFactory.CreatePageInfo(ReportTheme.AvenirNext10Regular, new DevExpress.Utils.PointFloat(296.971F, 260.4072F), new System.Drawing.SizeF(100, 23));
        var xrPictureBox3 = new XRPictureBox();
        var xrPictureBox4 = new XRPictureBox();

        reportFooterBand.Controls.AddRange(
        [
            lineBottom1,
            lineBottom2,
            approvedByCaption,
            warningLegendLabel,
            warningTableHeader,
            threshold1TableHeader,
            threshold2TableHeader,
            coverageTableHeader,
            warningTableThreshold1,
            warningTableThreshold2,
            warningTableCoverage,
            warningTableThreshold1Value,
            warningTableThreshold2Value,
            or1,
            or2,
            warningTableCoverageValue,
            warningTableThreshold1Value2,
            warningTableThreshold2Value2,
            versionLabel,
            pageInfo,
            xrPictureBox4,
            xrPictureBox3
        ]);

        // 290 covers the lowest control: the right-hand picture starts at y 245.75 and is 44.66
        // high, ending at about 290.4.
        reportFooterBand.HeightF = 290;
        reportFooterBand.Name = "ReportFooter";

        // 
        // xrPictureBox3
        // 
        xrPictureBox3.ImageSource = new ImageSource("svg", resources.GetString("xrPictureBox5.ImageSource")!);
        // At x 10, y 153.5 and 24 by 24, this icon sits in the Warning column on the first
        // threshold row, beside the 1-30 % and 0.1-1 % ranges.
        xrPictureBox3.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 153.5417F);
        xrPictureBox3.Name = "xrPictureBox3";
        xrPictureBox3.SizeF = new System.Drawing.SizeF(24, 24);
        // ZoomImage scales the image to fit the box while keeping its aspect ratio.
        xrPictureBox3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        // 
        // xrPictureBox4
        // 
        xrPictureBox4.ImageSource = new ImageSource("img", resources.GetString("xrPictureBox1.ImageSource")!);
        // Spans x 605 to about 721.6 and y 245.75 to about 290.4, filling the bottom-right corner
        // of the band and overlapping the version row at y 260.
        xrPictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(605F, 245.75F);
        xrPictureBox4.Name = "xrPictureBox4";
        xrPictureBox4.SizeF = new System.Drawing.SizeF(116.6204F, 44.65709F);
        xrPictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

        // The band is returned unattached; the caller adds it to a report's bands.
        return reportFooterBand;
    }
}
