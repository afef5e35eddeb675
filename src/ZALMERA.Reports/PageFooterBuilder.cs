/*
 * Builds DevExpress page footer bands that repeat on every printed page. Each band has a gray rule
 * along the top, the application version and user name stacked on the left, a page-number field in
 * the middle and an image from the resources of the CoBrandedPageFooter type on the right.
 * CreatePageFooter also adds a log id label and makes the band 70 units tall.
 * CreateCompactPageFooter leaves out the log id, tightens the spacing and makes the band 60 units
 * tall. Each call builds a new band and new controls, so the two methods share no state and can be
 * called in any order.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Reports;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

class PageFooterBuilder
{
  /// <summary>
  /// The left labels sit at y 5, 25 and 45, each 20 high, so the log id ends at 65, inside the
  /// 70-unit band; the page number spans x 300–400 and the image starts at x 475, so neither
  /// touches the 300-wide labels.
  /// </summary>
  public static PageFooterBand CreatePageFooter(ApplicationConfiguration applicationConfiguration, string userName, string logId)
  {
    var PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
    // This resource manager is tied to the CoBrandedPageFooter type and is read only once, when
    // the image string is looked up under the key xrPictureBox1.ImageSource.
    var CoBrandedPageFooterResources = new System.ComponentModel.ComponentResourceManager(typeof(global::ZALMERA.Reports.Mocks.CoBrandedPageFooter));

    #region xrLine
    var xrLine4 = new XRLine();
    xrLine4.ForeColor = System.Drawing.Color.Gray;
    xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
    xrLine4.Name = "xrLine4";
    // The rule spans about 718.5 units, close to the 720.8 reached by the image's right edge (475
    // + 245.83).
    xrLine4.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
    xrLine4.StylePriority.UseForeColor = false;
    #endregion

    #region xrPageInfo
    var pageNumberLabel = ReportCellFactory.CreatePageInfo(new System.Drawing.Font("AvenirNext LT Pro Regular", 8.25f, System.Drawing.FontStyle.Regular), new PointFloat(300F, 30F), new System.Drawing.SizeF(100F, 23F));
    pageNumberLabel.Name = "xrPageInfo1";
    pageNumberLabel.ForeColor = System.Drawing.Color.Gray;
    #endregion

    #region xrPictureBox
    // The picture box is created empty so it can go into the band's control list; its image,
    // position and size are set after the band is configured, and this works because the band
    // holds a reference to this same object.
    var xrPictureBox5 = new XRPictureBox();
    #endregion

    #region xrLabel
    var xrLabel48 = ReportCellFactory.CreateLabel(applicationConfiguration.ApplicationVersion, new System.Drawing.Font("AvenirNext LT Pro Regular", 8.25f, System.Drawing.FontStyle.Regular), new System.Drawing.SizeF(300F, 20F), new PointFloat(0F, 5F), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    xrLabel48.Name = "xrLabel48";
    // With WordWrap off, each value stays on a single line in its 20-high box instead of wrapping
    // onto lines the box has no room for.
    xrLabel48.WordWrap = false;
    // Interpolation joins the prefix and the name; a null userName prints only the prefix.
    var xrLabel49 = ReportCellFactory.CreateLabel($"{"User name: "}{userName}", new System.Drawing.Font("AvenirNext LT Pro Regular", 8.25f, System.Drawing.FontStyle.Regular), new System.Drawing.SizeF(300F, 20F), new PointFloat(0F, 25F), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    xrLabel49.Name = "xrLabel49";
    xrLabel49.WordWrap = false;
    var xrLabel50 = ReportCellFactory.CreateLabel($"{"Log Id: "}{logId}", new System.Drawing.Font("AvenirNext LT Pro Regular", 8.25f, System.Drawing.FontStyle.Regular), new System.Drawing.SizeF(300F, 20F), new PointFloat(0F, 45F), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    xrLabel50.Name = "xrLabel50";
    xrLabel50.WordWrap = false;
    #endregion

    // PageFooter
    PageFooter.Controls.AddRange(
      new DevExpress.XtraReports.UI.XRControl[]
      {
        xrLine4,
        pageNumberLabel,
        xrPictureBox5,
        xrLabel48,
        xrLabel49,
        xrLabel50
      });
    // AllPages repeats this footer on every page, the first and last pages included.
    PageFooter.PrintOn = DevExpress.XtraReports.UI.PrintOnPages.AllPages;
    PageFooter.Name = "PageFooter";
    PageFooter.HeightF = 70F;

    // xrPictureBox5
    xrPictureBox5.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", CoBrandedPageFooterResources.GetString("xrPictureBox1.ImageSource"));
    xrPictureBox5.LocationFloat = new DevExpress.Utils.PointFloat(475F, 10.00001F);
    xrPictureBox5.Name = "xrPictureBox5";
    xrPictureBox5.SizeF = new System.Drawing.SizeF(245.8333F, 47.5F);
    // ZoomImage scales the image to fit the 245.83 × 47.5 box while keeping its proportions;
    // placed at y 10, the image ends at 57.5.
    xrPictureBox5.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

    return PageFooter;
  }

  /// <summary>
  /// This is the same layout without the log id. Labels sit at y 5 and 30 and the page number moves
  /// up to y 25, so the lowest element is the image, ending at 57.5 inside the 60-unit band.
  /// </summary>
  public static PageFooterBand CreateCompactPageFooter(ApplicationConfiguration applicationConfiguration, string userName)
  {
    var PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
    var CoBrandedPageFooterResources = new System.ComponentModel.ComponentResourceManager(typeof(global::ZALMERA.Reports.Mocks.CoBrandedPageFooter));

    #region xrLine
    var xrLine4 = new XRLine();
    xrLine4.ForeColor = System.Drawing.Color.Gray;
    xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
    xrLine4.Name = "xrLine4";
    xrLine4.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
    xrLine4.StylePriority.UseForeColor = false;
    #endregion

    #region xrPageInfo
    var pageNumberLabel = ReportCellFactory.CreatePageInfo(new System.Drawing.Font("AvenirNext LT Pro Regular", 8.25f, System.Drawing.FontStyle.Regular), new PointFloat(300F, 25F), new System.Drawing.SizeF(100F, 23F));
    pageNumberLabel.Name = "xrPageInfo1";
    pageNumberLabel.ForeColor = System.Drawing.Color.Gray;
    #endregion

    #region xrPictureBox
    var xrPictureBox5 = new XRPictureBox();
    #endregion

    #region xrLabel
    var xrLabel48 = ReportCellFactory.CreateLabel(applicationConfiguration.ApplicationVersion, new System.Drawing.Font("AvenirNext LT Pro Regular", 8.25f, System.Drawing.FontStyle.Regular), new System.Drawing.SizeF(300F, 20F), new PointFloat(0F, 5F), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    xrLabel48.Name = "xrLabel48";
    xrLabel48.WordWrap = false;
    var xrLabel49 = ReportCellFactory.CreateLabel($"{"User name: "}{userName}", new System.Drawing.Font("AvenirNext LT Pro Regular", 8.25f, System.Drawing.FontStyle.Regular), new System.Drawing.SizeF(300F, 20F), new PointFloat(0F, 30F), 0, BorderSides.None, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
    xrLabel49.Name = "xrLabel49";
    xrLabel49.WordWrap = false;
    #endregion

    // PageFooter
    PageFooter.Controls.AddRange(
      new DevExpress.XtraReports.UI.XRControl[]
      {
        xrLine4,
        pageNumberLabel,
        xrPictureBox5,
        xrLabel48,
        xrLabel49
      });
    PageFooter.PrintOn = DevExpress.XtraReports.UI.PrintOnPages.AllPages;
    PageFooter.Name = "PageFooter";
    PageFooter.HeightF = 60F;

    // xrPictureBox5
    xrPictureBox5.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", CoBrandedPageFooterResources.GetString("xrPictureBox1.ImageSource"));
    xrPictureBox5.LocationFloat = new DevExpress.Utils.PointFloat(475F, 10.00001F);
    xrPictureBox5.Name = "xrPictureBox5";
    xrPictureBox5.SizeF = new System.Drawing.SizeF(245.8333F, 47.5F);
    xrPictureBox5.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

    return PageFooter;
  }
}
