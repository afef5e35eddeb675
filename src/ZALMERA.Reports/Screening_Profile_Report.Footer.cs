/*
 * Builds the report footer band printed at the bottom of the page: an approval caption, a
 * threshold legend, an abbreviation key, the application version, page info and a logo image. The
 * legend is a fixed grid whose rows of icon, description, coverage range and noise range step down
 * by 30 units from y 105, with separator lines between them. All text is fixed except the version,
 * which comes from the ApplicationConfiguration argument, and the logo, which is read from the
 * resources bound to the CoBrandedPageFooter type.
 */
using ZALMERA.Model;
using ZALMERA.Reports;
using ZALMERA.Reports.Mocks;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using BorderSides = ZALMERA.Model.Enums.BorderSides;

/// <summary>
/// Holds only a static builder; each call returns a new band with new controls.
/// </summary>
internal class FooterReportBuilder
{
	public static ReportFooterBand BuildReportFooter(ApplicationConfiguration appConfig)
	{
		// The resource manager reads the resource set bound to CoBrandedPageFooter, which supplies
		// the logo image string used below.
		ComponentResourceManager resources = new(typeof(CoBrandedPageFooter));
		//
		// ReportFooter
		//
		var reportFooterBand1 = new ReportFooterBand() { PrintAtBottom = true };
		// KeepTogether stops the footer's controls from splitting across pages, so the legend
		// prints as one block.
		reportFooterBand1.KeepTogether = true;

		// Column x positions used below: icons at 0, descriptions at 100, coverage at 400 and
		// noise at 600; lineMaxX 720 is passed to every separator line.
		var labelSizeF = new System.Drawing.SizeF(302f, 20f);
		var descriptionSizeF = new System.Drawing.SizeF(300f, 20f);
		var coverageSizeF = new System.Drawing.SizeF(150f, 20f);
		var noiseSizeF = new System.Drawing.SizeF(75f, 20f);
		var lineMaxX = 720f;

		var labelApprovedBy = ReportCellFactory.CreateLabel("Approved by:", ReportTheme.SegoeUi10Regular, labelSizeF, new(0f, 0f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelWarnigsThresholds = ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular, labelSizeF, new(0f, 75f), 0f, BorderSides.None, TextAlignment.MiddleLeft);

		// Column headers are placed at labelSizeF.Height * 4 = 80, so moving them means changing
		// the label height or the multiplier.
		var labelCoverage = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, noiseSizeF, new(400f, labelSizeF.Height * 4), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelNoise = ReportCellFactory.CreateLabel("Noise", ReportTheme.SegoeUi10Regular, noiseSizeF, new(600f, labelSizeF.Height * 4), 0f, BorderSides.None, TextAlignment.MiddleLeft);

		// The first argument steps 100, 130, 160, 190 and 230, matching the 30-unit legend rows
		// that start at y 105.
		var line1 = ReportCellFactory.CreateLine(100f, 0f, lineMaxX, 2);
		// Each row pairs a 24 by 24 status icon at x 0 with its description and ranges at the same
		// y: pass at 105, warning at 135, error at 165.
		var pictureBox1 = Resources.CreatePassIcon(24f, 24f);
		pictureBox1.LocationF = new(0f, 105f);

		var labelValueWithinRecommendedLimits = ReportCellFactory.CreateLabel("Value is within the recommended threshold", ReportTheme.SegoeUi10Regular, descriptionSizeF, new(100f, 105f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelAbove10000x = ReportCellFactory.CreateLabel("Above 10,000 X", ReportTheme.SegoeUi10Regular, coverageSizeF, new(400f, 105f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelBelow1 = ReportCellFactory.CreateLabel("Below 1%", ReportTheme.SegoeUi10Regular, noiseSizeF, new(600f, 105f), 0f, BorderSides.None, TextAlignment.MiddleLeft);


		var line2 = ReportCellFactory.CreateLine(130f, 0f, lineMaxX, 2);
		var valueWithinWarningLimits = ReportCellFactory.CreateLabel("Value is in the warning range", ReportTheme.SegoeUi10Regular, descriptionSizeF, new(100f, 135f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelBetween1000And10000X = ReportCellFactory.CreateLabel("1,000-10,000 X", ReportTheme.SegoeUi10Regular, coverageSizeF, new(400f, 135f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelBetween1and2 = ReportCellFactory.CreateLabel("1-2%", ReportTheme.SegoeUi10Regular, noiseSizeF, new(600f, 135f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var pictureBox2 = Resources.CreateWarningIcon(24f, 24f);
		pictureBox2.LocationF = new(0f, 135f);

		var line3 = ReportCellFactory.CreateLine(160f, 0f, lineMaxX, 2);
		var labelValueOutOfLimits = ReportCellFactory.CreateLabel("Value is below recommended threshold", ReportTheme.SegoeUi10Regular, descriptionSizeF, new(100f, 165f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelBelow1000x = ReportCellFactory.CreateLabel("Below 1,000 X", ReportTheme.SegoeUi10Regular, coverageSizeF, new(400f, 165f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var labelAbove2 = ReportCellFactory.CreateLabel("Above 2%", ReportTheme.SegoeUi10Regular, noiseSizeF, new(600f, 165f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var pictureBox3 = Resources.CreateErrorIcon(24f, 24f);
		pictureBox3.LocationF = new(0f, 165f);
		var line4 = ReportCellFactory.CreateLine(190f, 0f, lineMaxX, 2);
		var labelExplaination = ReportCellFactory.CreateLabel("SMU = Sample mix up, Rec = Recipient, Don = Donor", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(350f, 20f), new(0f, 205f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		var line5 = ReportCellFactory.CreateLine(230f, 0f, lineMaxX, 2);
		
		// The version text is shown exactly as configuration supplies it.
		var labelSoftwareVersion = ReportCellFactory.CreateLabel(appConfig.ApplicationVersion, ReportTheme.AvenirNext10RegularAlt, new System.Drawing.SizeF(250f, 20f), new(0f, 260f), 0f, BorderSides.None, TextAlignment.MiddleLeft);
		// Page info sits on about the same line as the version label, between it and the logo.
		var pageInfo = ReportCellFactory.CreatePageInfo(ReportTheme.AvenirNext10Regular, new(296.971f, 260.4072f), new System.Drawing.SizeF(100f, 23f));

		// The logo box starts at x 475 and is 245.8 wide, so its right edge ends near x 720, in
		// line with the separators; ZoomImage fits the image into the box while keeping its aspect
		// ratio.
		var xrPictureBox4 = new XRPictureBox();

		// 
		// xrPictureBox4
		// 
		xrPictureBox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox2.ImageSource"));
		xrPictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(475F, 245.75F);
		xrPictureBox4.Name = "xrPictureBox4";
		xrPictureBox4.SizeF = new System.Drawing.SizeF(245.8333F, 47.5F);
		xrPictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
		// 
		// ReportFooter
		// 
		reportFooterBand1.Controls.AddRange(new XRControl[] { line1, line2, line3, line4, line5, labelApprovedBy, labelWarnigsThresholds, labelCoverage, labelSoftwareVersion, labelCoverage, labelNoise, labelValueWithinRecommendedLimits, labelAbove10000x, labelBelow1, valueWithinWarningLimits, labelBetween1000And10000X, labelBetween1and2, labelValueOutOfLimits, labelBelow1000x, labelAbove2, labelExplaination, pageInfo, xrPictureBox4, pictureBox1, pictureBox2, pictureBox3 });
		// 290 reserves height down to the page info row, whose top is near 260 and which is 23
		// high.
		reportFooterBand1.HeightF = 290f;
		reportFooterBand1.Name = "ReportFooter";
		return reportFooterBand1;
	}
}
