/*
 * Builds the band printed once at the end of a report. It holds an Approved By caption and a
 * legend table that explains the warning and error markers, with their Coverage and Noise
 * thresholds. Below that come an abbreviation line whose text depends on the ReportKind, then the
 * same version, user name, log id, page number and image block that the page footers carry. Every
 * control has a fixed position in a 300-unit band. The band is kept together and printed at the
 * bottom of the page. Each call builds fresh controls, and the only thing calls share is the
 * static footer font.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Reports;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Text;

class ReportFooterBuilder
{
  /// <summary>
  /// A single Font instance is created on first use of the class and reused by the version, user
  /// name, log id and page-number fields of every footer this class builds.
  /// </summary>
  static readonly System.Drawing.Font FooterFont = new System.Drawing.Font("AvenirNext LT Pro Regular", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);

  public static ReportFooterBand CreateReportFooter(ApplicationConfiguration applicationConfiguration, string userName, string logId, ReportKind reportKind)
  {

    var ReportFooter = new ReportFooterBand();
    var ReportFooterResources = new System.ComponentModel.ComponentResourceManager(typeof(global::ZALMERA.Reports.Mocks.CoBrandedPageFooter));
    // KeepTogether stops the 300-unit block from being split across pages, and PrintAtBottom
    // pushes it to the foot of the page rather than placing it right after the last content.
    ReportFooter.KeepTogether = true;
    ReportFooter.PrintAtBottom = true;

    #region XRLabel
    // In the legend, column headers sit at y 80, with Coverage at x 400 and Noise at x 600. Three
    // rows follow at y 105, 135 and 165, each with a marker in x 0–100, a meaning from x 100, and
    // two threshold texts under their headers.
    var xrLabel9 = ReportCellFactory.CreateLabel("Approved By:", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(302f, 20f), new PointFloat(0f, 0f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel10 = ReportCellFactory.CreateLabel("Warnings and thresholds", ReportTheme.AvenirNext10Regular, new System.Drawing.SizeF(302f, 20f), new PointFloat(0f, 75f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel15 = ReportCellFactory.CreateLabel("Coverage", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(75f, 20f), new PointFloat(400f, 80f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel13 = ReportCellFactory.CreateLabel("Noise", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(75f, 20f), new PointFloat(600f, 80f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    // The first argument of each separator call (100, 130, 160, 190 and later 240) steps between
    // the label rows at 80, 105, 135, 165 and 220.
    var line3 = ReportCellFactory.CreateLine(100f, 0f, 720f, 2f);

    // The first row has no icon, so this text fills the marker column instead.
    var xrLabel4_2 = ReportCellFactory.CreateLabel("No symbol", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(80f, 20f), new PointFloat(0f, 105f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel20 = ReportCellFactory.CreateLabel("Value is within the recommended threshold", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(300f, 20f), new PointFloat(100f, 105f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel12 = ReportCellFactory.CreateLabel("≥ 5,000 X", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(150f, 20f), new PointFloat(400f, 105f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel11 = ReportCellFactory.CreateLabel("≤ 1%", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(75f, 20f), new PointFloat(600f, 105f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var line1 = ReportCellFactory.CreateLine(130f, 0f, 720f, 2f);

    var xrLabel4 = ReportCellFactory.CreateLabel("Value is in the warning range", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(300f, 20f), new PointFloat(100f, 135f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel16 = ReportCellFactory.CreateLabel("≥ 1,000 X and < 5,000 X", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(170f, 20f), new PointFloat(400f, 135f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel14 = ReportCellFactory.CreateLabel("> 1 and ≤ 2%", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(100f, 20f), new PointFloat(600f, 135f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

    // The 24-unit warning icon goes in the marker column at y 135, beside the warning-range row it
    // explains.
    var warningIcon = Resources.CreateWarningIcon(24f, 24f);
    warningIcon.LocationF = new System.Drawing.PointF(0f, 135f);

    var line2 = ReportCellFactory.CreateLine(160f, 0f, 720f, 2f);

    var xrLabel6 = ReportCellFactory.CreateLabel($"Value is outside recommended threshold", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(300f, 20f), new PointFloat(100f, 165f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel19 = ReportCellFactory.CreateLabel($"< 1,000 X", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(150f, 20f), new PointFloat(400f, 165f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    var xrLabel18 = ReportCellFactory.CreateLabel($"> 2%", ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(75f, 20f), new PointFloat(600f, 165f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

    // The error icon goes at y 165, beside the outside-threshold row.
    var errorIcon = Resources.CreateErrorIcon(24f, 24f);
    errorIcon.LocationF = new System.Drawing.PointF(0f, 165f);

    var line4 = ReportCellFactory.CreateLine(190f, 0f, 720f, 2f);

    var abbreviationText = "SMU = Sample mix up";

    // Detailed appends Rec, Don1 and Don2, Summary appends Rec and Don, and any other kind keeps
    // only the SMU entry; for example, Summary gives "SMU = Sample mix up, Rec = Recipient, Don =
    // Donor".
    switch (reportKind)
    {
      case ReportKind.Detailed:
        abbreviationText += ", Rec = Recipient, Don1 = Donor1, Don2 = Donor2";
        break;
      case ReportKind.Summary:
        abbreviationText += ", Rec = Recipient, Don = Donor";
        break;
      default:
        break;
    }

    // This label is 718 wide so the abbreviation line gets almost the full band width.
    var xrLabel8 = ReportCellFactory.CreateLabel(abbreviationText, ReportTheme.SegoeUi10Regular, new System.Drawing.SizeF(718f, 20f), new PointFloat(0f, 220f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    #endregion

    var line5 = ReportCellFactory.CreateLine(240f, 0f, 720f, 2f);

    #region xrLabel_
    // The bottom block repeats the page footer content: the version at y 245, then the user name
    // and log id in 16-high rows at 265 and 281, ending at 297 inside the 300-unit band.
    var xrLabel1 = ReportCellFactory.CreateLabel(applicationConfiguration.ApplicationVersion, FooterFont, new System.Drawing.SizeF(250f, 20f), new PointFloat(0f, 245f), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    // Interpolation joins the prefix and the value; a null userName or logId prints only its
    // prefix.
    var xrLabel2 = ReportCellFactory.CreateLabel($"{"User name: "}{userName}", FooterFont, new System.Drawing.SizeF(300f, 16f), new DevExpress.Utils.PointFloat(1f, 265f), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    xrLabel2.WordWrap = false;
    var xrLabel3 = ReportCellFactory.CreateLabel($"{"Log Id: "}{logId}", FooterFont, new System.Drawing.SizeF(300f, 16f), new DevExpress.Utils.PointFloat(1f, 281f), 0f, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    xrLabel3.WordWrap = false;
    #endregion
    
    #region xrPageInfo_
    // The page number sits in the middle of the bottom block at y 268, between the left labels and
    // the image.
    var pageNumberLabel = ReportCellFactory.CreatePageInfo(FooterFont, new PointFloat(296.971F, 268F), new System.Drawing.SizeF(100F, 23F));
    pageNumberLabel.ForeColor = System.Drawing.Color.Gray;
    #endregion

    #region xrPictureBox
    // The picture box is created empty here, added to the band below, and given its image and
    // placement afterwards through the same reference.
    var xrPictureBox4 = new XRPictureBox();
    #endregion

    ReportFooter.Controls.AddRange(
      new DevExpress.XtraReports.UI.XRControl[]
      {
        line3,
        line1,
        line2,
        line4,
        line5,
        xrLabel9,
        xrLabel10,
        xrLabel15,
        xrLabel1,
        xrLabel2,
        xrLabel3,
        xrLabel13,
        xrLabel20,
        xrLabel12,
        xrLabel11,
        xrLabel4,
        xrLabel16,
        xrLabel14,
        xrLabel6,
        xrLabel19,
        xrLabel18,
        xrLabel8,
        pageNumberLabel,
        xrPictureBox4,
        xrLabel4_2,
        warningIcon,
        errorIcon
      });
    ReportFooter.HeightF = 300f;
    ReportFooter.Name = "ReportFooter";

    // xrPictureBox4
    xrPictureBox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", ReportFooterResources.GetString("xrPictureBox1.ImageSource"));
    xrPictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(475f, 245.75f);
    xrPictureBox4.Name = "xrPictureBox4";
    xrPictureBox4.SizeF = new System.Drawing.SizeF(245.8333F, 47.5F);
    xrPictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

    return ReportFooter;
  }
}
