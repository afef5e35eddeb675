/*
 * Builds a fixed report layout that shows sample screening text. A nested detail report band holds
 * eight labels: a bold heading, captions for the ID and the informative and uninformative marker
 * columns, bold values, and a kit line. Every text is a hard-coded literal, not a data binding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace ZALMERA.Reports.Mocks;

#nullable enable
public class ScreeningInfoBand : DevExpress.XtraReports.UI.XtraReport
{
  private IContainer? components;
  private DevExpress.XtraReports.UI.TopMarginBand topMarginBand;
  private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand;
  private DevExpress.XtraReports.UI.DetailBand detailBand;
  private DevExpress.XtraReports.UI.DetailReportBand detailReportBand;
  private DevExpress.XtraReports.UI.DetailBand detailReportDetailBand;
  /// <summary>
  /// The labels are public, so code holding the report can replace their text after construction.
  /// </summary>
  public DevExpress.XtraReports.UI.XRLabel xrLabel32;
  public DevExpress.XtraReports.UI.XRLabel xrLabel39;
  public DevExpress.XtraReports.UI.XRLabel xrLabel46;
  public DevExpress.XtraReports.UI.XRLabel xrLabel44;
  public DevExpress.XtraReports.UI.XRLabel xrLabel45;
  public DevExpress.XtraReports.UI.XRLabel xrLabel38;
  public DevExpress.XtraReports.UI.XRLabel xrLabel31;
  public DevExpress.XtraReports.UI.XRLabel xrLabel42;

  public ScreeningInfoBand()
  {
    this.InitializeComponent();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing)
      this.components?.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// The properties are set between BeginInit and EndInit, so the report applies them as one batch.
  /// </summary>
  private void InitializeComponent()
  {
    this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
    this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
    this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
    this.detailReportBand = new DevExpress.XtraReports.UI.DetailReportBand();
    this.detailReportDetailBand = new DevExpress.XtraReports.UI.DetailBand();
    this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
    this.xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
    this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
    this.xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
    this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
    this.xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
    this.xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
    this.xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
    ((ISupportInitialize) this).BeginInit();
    this.topMarginBand.Name = "TopMargin";
    this.bottomMarginBand.Name = "BottomMargin";
    this.detailBand.Name = "Detail";
    this.detailReportBand.Bands.AddRange(new DevExpress.XtraReports.UI.Band[1]
    {
      this.detailReportDetailBand
    });
    this.detailReportBand.Level = 0;
    this.detailReportBand.Name = "DetailReport";
    this.detailReportDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[8]
    {
      (DevExpress.XtraReports.UI.XRControl) this.xrLabel32,
      (DevExpress.XtraReports.UI.XRControl) this.xrLabel39,
      (DevExpress.XtraReports.UI.XRControl) this.xrLabel46,
      (DevExpress.XtraReports.UI.XRControl) this.xrLabel44,
      (DevExpress.XtraReports.UI.XRControl) this.xrLabel45,
      (DevExpress.XtraReports.UI.XRControl) this.xrLabel38,
      (DevExpress.XtraReports.UI.XRControl) this.xrLabel31,
      (DevExpress.XtraReports.UI.XRControl) this.xrLabel42
    });
    this.detailReportDetailBand.HeightF = 169.277F;
    this.detailReportDetailBand.Name = "Detail1";
    this.xrLabel32.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12f, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
    {
      new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (object) Convert.ToByte((object) 0))
    });
    this.xrLabel32.LocationFloat = new PointFloat(0.0F, 0.0F);
    this.xrLabel32.Multiline = true;
    this.xrLabel32.Name = "xrLabel32";
    this.xrLabel32.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
    this.xrLabel32.SizeF = new SizeF(332.4114F, 19.87517F);
    this.xrLabel32.StylePriority.UseFont = false;
    this.xrLabel32.StylePriority.UseTextAlignment = false;
    this.xrLabel32.Text = "Screening information";
    this.xrLabel32.TextAlignment = TextAlignment.MiddleLeft;
    this.xrLabel39.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
    {
      new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (object) Convert.ToByte((object) 0))
    });
    this.xrLabel39.LocationFloat = new PointFloat(381.6686F, 34.58335F);
    this.xrLabel39.Multiline = true;
    this.xrLabel39.Name = "xrLabel39";
    this.xrLabel39.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
    this.xrLabel39.SizeF = new SizeF(155.7868F, 19.87512F);
    this.xrLabel39.StylePriority.UseFont = false;
    this.xrLabel39.StylePriority.UseTextAlignment = false;
    this.xrLabel39.Text = "Informative markers";
    this.xrLabel39.TextAlignment = TextAlignment.MiddleCenter;
    this.xrLabel46.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25f, DevExpress.Drawing.DXFontStyle.Bold);
    this.xrLabel46.LocationFloat = new PointFloat(598.9349F, 65.91689F);
    this.xrLabel46.Multiline = true;
    this.xrLabel46.Name = "xrLabel46";
    this.xrLabel46.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
    this.xrLabel46.SizeF = new SizeF(48.73077F, 19.87512F);
    this.xrLabel46.StylePriority.UseFont = false;
    this.xrLabel46.StylePriority.UseTextAlignment = false;
    this.xrLabel46.Text = "18";
    this.xrLabel46.TextAlignment = TextAlignment.MiddleCenter;
    this.xrLabel44.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
    {
      new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (object) Convert.ToByte((object) 0))
    });
    this.xrLabel44.LocationFloat = new PointFloat(553.5431F, 34.58335F);
    this.xrLabel44.Multiline = true;
    this.xrLabel44.Name = "xrLabel44";
    this.xrLabel44.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
    this.xrLabel44.SizeF = new SizeF(162.0121F, 19.87512F);
    this.xrLabel44.StylePriority.UseFont = false;
    this.xrLabel44.StylePriority.UseTextAlignment = false;
    this.xrLabel44.Text = "Uninformative markers";
    this.xrLabel44.TextAlignment = TextAlignment.MiddleCenter;
    this.xrLabel45.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25f, DevExpress.Drawing.DXFontStyle.Bold);
    this.xrLabel45.LocationFloat = new PointFloat(447.2199F, 65.91689F);
    this.xrLabel45.Multiline = true;
    this.xrLabel45.Name = "xrLabel45";
    this.xrLabel45.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
    this.xrLabel45.SizeF = new SizeF(34.67996F, 19.87518F);
    this.xrLabel45.StylePriority.UseFont = false;
    this.xrLabel45.StylePriority.UseTextAlignment = false;
    this.xrLabel45.Text = "6";
    this.xrLabel45.TextAlignment = TextAlignment.MiddleCenter;
    this.xrLabel38.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25f, DevExpress.Drawing.DXFontStyle.Bold);
    this.xrLabel38.LocationFloat = new PointFloat(1.459996F, 65.91689F);
    this.xrLabel38.Multiline = true;
    this.xrLabel38.Name = "xrLabel38";
    this.xrLabel38.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
    this.xrLabel38.SizeF = new SizeF(216.3931F, 19.87515F);
    this.xrLabel38.StylePriority.UseFont = false;
    this.xrLabel38.StylePriority.UseTextAlignment = false;
    this.xrLabel38.Text = "5911Aef";
    this.xrLabel38.TextAlignment = TextAlignment.MiddleLeft;
    this.xrLabel31.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
    {
      new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (object) Convert.ToByte((object) 0))
    });
    this.xrLabel31.LocationFloat = new PointFloat(1.459996F, 95.23519F);
    this.xrLabel31.Multiline = true;
    this.xrLabel31.Name = "xrLabel31";
    this.xrLabel31.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
    this.xrLabel31.SizeF = new SizeF(302.1773F, 19.87512F);
    this.xrLabel31.StylePriority.UseFont = false;
    this.xrLabel31.StylePriority.UseTextAlignment = false;
    this.xrLabel31.Text = "Used kit: Evrera for Chimerism";
    this.xrLabel31.TextAlignment = TextAlignment.MiddleLeft;
    this.xrLabel42.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75f, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[1]
    {
      new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (object) Convert.ToByte((object) 0))
    });
    this.xrLabel42.LocationFloat = new PointFloat(1.459996F, 34.58335F);
    this.xrLabel42.Multiline = true;
    this.xrLabel42.Name = "xrLabel42";
    this.xrLabel42.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
    this.xrLabel42.SizeF = new SizeF(216.3931F, 19.87515F);
    this.xrLabel42.StylePriority.UseFont = false;
    this.xrLabel42.StylePriority.UseTextAlignment = false;
    this.xrLabel42.Text = "Screening Id";
    this.xrLabel42.TextAlignment = TextAlignment.MiddleLeft;
    this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[4]
    {
      this.topMarginBand,
      this.bottomMarginBand,
      this.detailBand,
      this.detailReportBand
    });
    this.Font = new DevExpress.Drawing.DXFont("Arial", 9.75f);
    this.Version = "21.2";
    ((ISupportInitialize) this).EndInit();
  }
}
