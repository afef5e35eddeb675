/*
 * Builds a fixed DevExpress report layout with no data binding: every caption and value is a
 * literal. A group header inside a nested detail report shows marker captions and sample values in
 * two side-by-side column sets, each with a row of three SVG icons. The constructor runs
 * InitializeComponent, which creates the controls, nests them into bands and tables, and then
 * closes initialization.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraPrinting;
using DevExpress.Drawing;
using DevExpress.XtraReports.UI;
namespace ZALMERA.Reports.Mocks {

public class ScreeningDetailsSingleBand : XtraReport
{
  private IContainer components;
  private TopMarginBand TopMargin;
  private BottomMarginBand BottomMargin;
  private DetailBand Detail;
  /// <summary>
  /// Holds Detail1 and GroupHeader1; Level 0 makes it the first nested report.
  /// </summary>
  private DetailReportBand DetailReport;
  private DetailBand Detail1;
  private GroupHeaderBand GroupHeader1;
  private XRLabel xrLabel1;
  private XRLabel xrLabel2;
  private XRLabel xrLabel4;
  private XRLabel xrLabel5;
  private XRLabel xrLabel6;
  private XRLabel xrLabel3;
  private XRLabel xrLabel9;
  private XRLabel xrLabel8;
  private XRLabel xrLabel7;
  private XRLabel xrLabel24;
  private XRLabel xrLabel25;
  private XRLabel xrLabel27;
  /// <summary>
  /// One row of three cells, each holding a 24x32 SVG picture. It sits at x=275 and is 165 wide,
  /// ending at 440 where the right-hand column set starts. xrTable2 repeats it at x=555.
  /// </summary>
  private XRTable xrTable1;
  private XRTableRow xrTableRow1;
  private XRTableCell xrTableCell1;
  private XRTableCell xrTableCell2;
  private XRTableCell xrTableCell3;
  private XRPictureBox xrPictureBox2;
  private XRPictureBox xrPictureBox3;
  private XRPictureBox xrPictureBox1;
  private XRLabel xrLabel10;
  private XRLabel xrLabel11;
  private XRLabel xrLabel12;
  private XRLabel xrLabel13;
  private XRLabel xrLabel14;
  private XRLabel xrLabel15;
  private XRLabel xrLabel16;
  private XRTable xrTable2;
  private XRTableRow xrTableRow2;
  private XRTableCell xrTableCell4;
  private XRPictureBox xrPictureBox4;
  private XRTableCell xrTableCell5;
  private XRPictureBox xrPictureBox5;
  private XRTableCell xrTableCell6;
  private XRPictureBox xrPictureBox6;
  public ScreeningDetailsSingleBand()
  {
  InitializeComponent();
    }
  protected override void Dispose(bool disposing) {
  if (disposing && (components != null)) {
  components.Dispose();
    }
  base.Dispose(disposing);
    }
  /// <summary>
  /// The left columns span x 0–440 and the right columns x 440–720. Captions sit at y≈74, 60 tall.
  /// Values sit at y≈134, 34 tall, ending near 168, inside the 221-high header.
  /// </summary>
  void InitializeComponent()
  {
  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreeningDetailsSingleBand));
  TopMargin = new TopMarginBand();
  BottomMargin = new BottomMarginBand();
  Detail = new DetailBand();
  DetailReport = new DetailReportBand();
  Detail1 = new DetailBand();
  GroupHeader1 = new GroupHeaderBand();
  xrLabel1 = new XRLabel();
  xrLabel2 = new XRLabel();
  xrLabel4 = new XRLabel();
  xrLabel5 = new XRLabel();
  xrLabel6 = new XRLabel();
  xrLabel3 = new XRLabel();
  xrLabel9 = new XRLabel();
  xrLabel8 = new XRLabel();
  xrLabel7 = new XRLabel();
  xrTable1 = new XRTable();
  xrTableRow1 = new XRTableRow();
  xrTableCell1 = new XRTableCell();
  xrPictureBox2 = new XRPictureBox();
  xrTableCell2 = new XRTableCell();
  xrPictureBox3 = new XRPictureBox();
  xrTableCell3 = new XRTableCell();
  xrPictureBox1 = new XRPictureBox();
  xrLabel24 = new XRLabel();
  xrLabel25 = new XRLabel();
  xrLabel27 = new XRLabel();
  xrLabel10 = new XRLabel();
  xrLabel11 = new XRLabel();
  xrLabel12 = new XRLabel();
  xrLabel13 = new XRLabel();
  xrLabel14 = new XRLabel();
  xrLabel15 = new XRLabel();
  xrLabel16 = new XRLabel();
  xrTable2 = new XRTable();
  xrTableRow2 = new XRTableRow();
  xrTableCell4 = new XRTableCell();
  xrPictureBox4 = new XRPictureBox();
  xrTableCell5 = new XRTableCell();
  xrPictureBox5 = new XRPictureBox();
  xrTableCell6 = new XRTableCell();
  xrPictureBox6 = new XRPictureBox();
  ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
  // 
    // TopMargin
    // 
    TopMargin.HeightF = 30F;
  TopMargin.Name = "TopMargin";
  // 
    // BottomMargin
    // 
    BottomMargin.HeightF = 30F;
  BottomMargin.Name = "BottomMargin";
  // 
    // Detail
    // 
    Detail.Name = "Detail";
  // 
    // DetailReport
    // 
    DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
              Detail1,
              GroupHeader1});
  DetailReport.Level = 0;
  DetailReport.Name = "DetailReport";
  // 
    // Detail1
    // 
    Detail1.Name = "Detail1";
  // 
    // GroupHeader1
    // 
    GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
              xrLabel10,
              xrLabel11,
              xrLabel12,
              xrLabel13,
              xrLabel14,
              xrLabel15,
              xrLabel16,
              xrTable2,
              xrLabel1,
              xrLabel2,
              xrLabel4,
              xrLabel5,
              xrLabel6,
              xrLabel3,
              xrLabel9,
              xrLabel8,
              xrLabel7,
              xrTable1,
              xrLabel24,
              xrLabel25,
              xrLabel27});
  GroupHeader1.HeightF = 221.2918F;
  GroupHeader1.Name = "GroupHeader1";
  // 
    // xrLabel1
    // 
    xrLabel1.BackColor = System.Drawing.Color.Transparent;
  xrLabel1.BorderColor = System.Drawing.Color.Black;
  xrLabel1.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel1.Borders = BorderSide.Bottom;
  xrLabel1.BorderWidth = 1F;
  xrLabel1.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel1.ForeColor = System.Drawing.Color.Black;
  xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 74.37499F);
  xrLabel1.Multiline = true;
  xrLabel1.Name = "xrLabel1";
  xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel1.SizeF = new System.Drawing.SizeF(160F, 60F);
  xrLabel1.StylePriority.UseBackColor = false;
  xrLabel1.StylePriority.UseBorderColor = false;
  xrLabel1.StylePriority.UseBorderDashStyle = false;
  xrLabel1.StylePriority.UseBorders = false;
  xrLabel1.StylePriority.UseBorderWidth = false;
  xrLabel1.StylePriority.UseFont = false;
  xrLabel1.StylePriority.UseForeColor = false;
  xrLabel1.StylePriority.UsePadding = false;
  xrLabel1.StylePriority.UseTextAlignment = false;
  xrLabel1.Text = "Marker Id";
  xrLabel1.TextAlignment = TextAlignment.BottomLeft;
  // 
    // xrLabel2
    // 
    xrLabel2.Angle = 45F;
  xrLabel2.BackColor = System.Drawing.Color.Transparent;
  xrLabel2.BorderColor = System.Drawing.Color.Black;
  xrLabel2.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel2.Borders = BorderSide.Bottom;
  xrLabel2.BorderWidth = 1F;
  xrLabel2.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel2.ForeColor = System.Drawing.Color.Black;
  xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(160.0001F, 74.37499F);
  xrLabel2.Multiline = true;
  xrLabel2.Name = "xrLabel2";
  xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel2.SizeF = new System.Drawing.SizeF(65F, 60F);
  xrLabel2.StylePriority.UseBackColor = false;
  xrLabel2.StylePriority.UseBorderColor = false;
  xrLabel2.StylePriority.UseBorderDashStyle = false;
  xrLabel2.StylePriority.UseBorders = false;
  xrLabel2.StylePriority.UseBorderWidth = false;
  xrLabel2.StylePriority.UseFont = false;
  xrLabel2.StylePriority.UseForeColor = false;
  xrLabel2.StylePriority.UsePadding = false;
  xrLabel2.StylePriority.UseTextAlignment = false;
  xrLabel2.Text = "Genotype";
  xrLabel2.TextAlignment = TextAlignment.BottomLeft;
  // 
    // xrLabel4
    // 
    xrLabel4.Angle = 45F;
  xrLabel4.BackColor = System.Drawing.Color.Transparent;
  xrLabel4.BorderColor = System.Drawing.Color.Black;
  xrLabel4.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel4.Borders = BorderSide.Bottom;
  xrLabel4.BorderWidth = 1F;
  xrLabel4.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel4.ForeColor = System.Drawing.Color.Black;
  xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(225.0001F, 74.37502F);
  xrLabel4.Multiline = true;
  xrLabel4.Name = "xrLabel4";
  xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel4.SizeF = new System.Drawing.SizeF(50F, 60F);
  xrLabel4.StylePriority.UseBackColor = false;
  xrLabel4.StylePriority.UseBorderColor = false;
  xrLabel4.StylePriority.UseBorderDashStyle = false;
  xrLabel4.StylePriority.UseBorders = false;
  xrLabel4.StylePriority.UseBorderWidth = false;
  xrLabel4.StylePriority.UseFont = false;
  xrLabel4.StylePriority.UseForeColor = false;
  xrLabel4.StylePriority.UsePadding = false;
  xrLabel4.StylePriority.UseTextAlignment = false;
  xrLabel4.Text = "VAF";
  xrLabel4.TextAlignment = (TextAlignment)8096;
  // 
    // xrLabel5
    // 
    xrLabel5.Angle = 45F;
  xrLabel5.BackColor = System.Drawing.Color.Transparent;
  xrLabel5.BorderColor = System.Drawing.Color.Black;
  xrLabel5.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel5.Borders = BorderSide.Bottom;
  xrLabel5.BorderWidth = 1F;
  xrLabel5.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel5.ForeColor = System.Drawing.Color.Black;
  xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(275.0001F, 74.37499F);
  xrLabel5.Multiline = true;
  xrLabel5.Name = "xrLabel5";
  xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel5.SizeF = new System.Drawing.SizeF(48.37494F, 60.00001F);
  xrLabel5.StylePriority.UseBackColor = false;
  xrLabel5.StylePriority.UseBorderColor = false;
  xrLabel5.StylePriority.UseBorderDashStyle = false;
  xrLabel5.StylePriority.UseBorders = false;
  xrLabel5.StylePriority.UseBorderWidth = false;
  xrLabel5.StylePriority.UseFont = false;
  xrLabel5.StylePriority.UseForeColor = false;
  xrLabel5.StylePriority.UsePadding = false;
  xrLabel5.StylePriority.UseTextAlignment = false;
  xrLabel5.Text = "UN";
  xrLabel5.TextAlignment = (TextAlignment)8096;
  // 
    // xrLabel6
    // 
    xrLabel6.Angle = 45F;
  xrLabel6.BackColor = System.Drawing.Color.Transparent;
  xrLabel6.BorderColor = System.Drawing.Color.Black;
  xrLabel6.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel6.Borders = BorderSide.Bottom;
  xrLabel6.BorderWidth = 1F;
  xrLabel6.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel6.ForeColor = System.Drawing.Color.Black;
  xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(373.3751F, 74.37499F);
  xrLabel6.Multiline = true;
  xrLabel6.Name = "xrLabel6";
  xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel6.SizeF = new System.Drawing.SizeF(64.99991F, 60.00001F);
  xrLabel6.StylePriority.UseBackColor = false;
  xrLabel6.StylePriority.UseBorderColor = false;
  xrLabel6.StylePriority.UseBorderDashStyle = false;
  xrLabel6.StylePriority.UseBorders = false;
  xrLabel6.StylePriority.UseBorderWidth = false;
  xrLabel6.StylePriority.UseFont = false;
  xrLabel6.StylePriority.UseForeColor = false;
  xrLabel6.StylePriority.UsePadding = false;
  xrLabel6.StylePriority.UseTextAlignment = false;
  xrLabel6.Text = "Coverage";
  xrLabel6.TextAlignment = TextAlignment.BottomLeft;
  // 
    // xrLabel3
    // 
    xrLabel3.Angle = 45F;
  xrLabel3.BackColor = System.Drawing.Color.Transparent;
  xrLabel3.BorderColor = System.Drawing.Color.Black;
  xrLabel3.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel3.Borders = BorderSide.Bottom;
  xrLabel3.BorderWidth = 1F;
  xrLabel3.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel3.ForeColor = System.Drawing.Color.Black;
  xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(323.3751F, 74.37502F);
  xrLabel3.Multiline = true;
  xrLabel3.Name = "xrLabel3";
  xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel3.SizeF = new System.Drawing.SizeF(50F, 60F);
  xrLabel3.StylePriority.UseBackColor = false;
  xrLabel3.StylePriority.UseBorderColor = false;
  xrLabel3.StylePriority.UseBorderDashStyle = false;
  xrLabel3.StylePriority.UseBorders = false;
  xrLabel3.StylePriority.UseBorderWidth = false;
  xrLabel3.StylePriority.UseFont = false;
  xrLabel3.StylePriority.UseForeColor = false;
  xrLabel3.StylePriority.UsePadding = false;
  xrLabel3.StylePriority.UseTextAlignment = false;
  xrLabel3.Text = "BN";
  xrLabel3.TextAlignment = TextAlignment.BottomLeft;
  // 
    // xrLabel9
    // 
    xrLabel9.BackColor = System.Drawing.Color.Transparent;
  xrLabel9.BorderColor = System.Drawing.Color.Black;
  xrLabel9.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel9.Borders = BorderSide.Bottom;
  xrLabel9.BorderWidth = 1F;
  xrLabel9.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel9.ForeColor = System.Drawing.Color.Black;
  xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(225.0001F, 134.375F);
  xrLabel9.Multiline = true;
  xrLabel9.Name = "xrLabel9";
  xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel9.SizeF = new System.Drawing.SizeF(50F, 34F);
  xrLabel9.StylePriority.UseBackColor = false;
  xrLabel9.StylePriority.UseBorderColor = false;
  xrLabel9.StylePriority.UseBorderDashStyle = false;
  xrLabel9.StylePriority.UseBorders = false;
  xrLabel9.StylePriority.UseBorderWidth = false;
  xrLabel9.StylePriority.UseFont = false;
  xrLabel9.StylePriority.UseForeColor = false;
  xrLabel9.StylePriority.UsePadding = false;
  xrLabel9.StylePriority.UseTextAlignment = false;
  xrLabel9.Text = "47.62";
  xrLabel9.TextAlignment = TextAlignment.MiddleCenter;
  // 
    // xrLabel8
    // 
    xrLabel8.BackColor = System.Drawing.Color.Transparent;
  xrLabel8.BorderColor = System.Drawing.Color.Black;
  xrLabel8.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel8.Borders = BorderSide.Bottom;
  xrLabel8.BorderWidth = 1F;
  xrLabel8.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel8.ForeColor = System.Drawing.Color.Black;
  xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(160.0001F, 134.3751F);
  xrLabel8.Multiline = true;
  xrLabel8.Name = "xrLabel8";
  xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel8.SizeF = new System.Drawing.SizeF(65F, 34F);
  xrLabel8.StylePriority.UseBackColor = false;
  xrLabel8.StylePriority.UseBorderColor = false;
  xrLabel8.StylePriority.UseBorderDashStyle = false;
  xrLabel8.StylePriority.UseBorders = false;
  xrLabel8.StylePriority.UseBorderWidth = false;
  xrLabel8.StylePriority.UseFont = false;
  xrLabel8.StylePriority.UseForeColor = false;
  xrLabel8.StylePriority.UsePadding = false;
  xrLabel8.StylePriority.UseTextAlignment = false;
  xrLabel8.Text = "+/+";
  xrLabel8.TextAlignment = TextAlignment.MiddleCenter;
  // 
    // xrLabel7
    // 
    xrLabel7.BackColor = System.Drawing.Color.Transparent;
  xrLabel7.BorderColor = System.Drawing.Color.Black;
  xrLabel7.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel7.Borders = BorderSide.Bottom;
  xrLabel7.BorderWidth = 1F;
  xrLabel7.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel7.ForeColor = System.Drawing.Color.Black;
  xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 134.375F);
  xrLabel7.Multiline = true;
  xrLabel7.Name = "xrLabel7";
  xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel7.SizeF = new System.Drawing.SizeF(160F, 34F);
  xrLabel7.StylePriority.UseBackColor = false;
  xrLabel7.StylePriority.UseBorderColor = false;
  xrLabel7.StylePriority.UseBorderDashStyle = false;
  xrLabel7.StylePriority.UseBorders = false;
  xrLabel7.StylePriority.UseBorderWidth = false;
  xrLabel7.StylePriority.UseFont = false;
  xrLabel7.StylePriority.UseForeColor = false;
  xrLabel7.StylePriority.UsePadding = false;
  xrLabel7.StylePriority.UseTextAlignment = false;
  xrLabel7.Text = "Marker24";
  xrLabel7.TextAlignment = (TextAlignment)4096;
  // 
    // xrTable1
    // 
    xrTable1.Borders = BorderSide.Bottom;
  xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(275.0001F, 134.375F);
  xrTable1.Name = "xrTable1";
  xrTable1.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
  xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
              xrTableRow1});
  xrTable1.SizeF = new System.Drawing.SizeF(165F, 34F);
  xrTable1.StylePriority.UseBorders = false;
  // 
    // xrTableRow1
    // 
    xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
              xrTableCell1,
              xrTableCell2,
              xrTableCell3});
  xrTableRow1.Name = "xrTableRow1";
  xrTableRow1.Weight = 1.8578429018613472D;
  // 
    // xrTableCell1
    // 
    xrTableCell1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
              xrPictureBox2});
  xrTableCell1.Multiline = true;
  xrTableCell1.Name = "xrTableCell1";
  xrTableCell1.Weight = 0.2638634083003526D;
  // 
    // xrPictureBox2
    // 
    xrPictureBox2.Borders = DevExpress.XtraPrinting.BorderSide.None;
  xrPictureBox2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox2.ImageSource"));
  xrPictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(12.13431F, 0F);
  xrPictureBox2.Name = "xrPictureBox2";
  xrPictureBox2.SizeF = new System.Drawing.SizeF(24F, 32F);
  xrPictureBox2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
  xrPictureBox2.StylePriority.UseBorders = false;
  // 
    // xrTableCell2
    // 
    xrTableCell2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
              xrPictureBox3});
  xrTableCell2.Multiline = true;
  xrTableCell2.Name = "xrTableCell2";
  xrTableCell2.Weight = 0.2727268875965415D;
  // 
    // xrPictureBox3
    // 
    xrPictureBox3.Borders = DevExpress.XtraPrinting.BorderSide.None;
  xrPictureBox3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox3.ImageSource"));
  xrPictureBox3.LocationFloat = new DevExpress.Utils.PointFloat(10.00012F, 0F);
  xrPictureBox3.Name = "xrPictureBox3";
  xrPictureBox3.SizeF = new System.Drawing.SizeF(24F, 32F);
  xrPictureBox3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
  xrPictureBox3.StylePriority.UseBorders = false;
  // 
    // xrTableCell3
    // 
    xrTableCell3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
              xrPictureBox1});
  xrTableCell3.Multiline = true;
  xrTableCell3.Name = "xrTableCell3";
  xrTableCell3.Weight = 0.363410657777301D;
  // 
    // xrPictureBox1
    // 
    xrPictureBox1.Borders = DevExpress.XtraPrinting.BorderSide.None;
  xrPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox1.ImageSource"));
  xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(26.35648F, 0F);
  xrPictureBox1.Name = "xrPictureBox1";
  xrPictureBox1.SizeF = new System.Drawing.SizeF(24F, 32F);
  xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
  xrPictureBox1.StylePriority.UseBorders = false;
  // 
    // xrLabel24
    // 
    xrLabel24.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
                      new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
  xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(265.7084F, 51.37501F);
  xrLabel24.Multiline = true;
  xrLabel24.Name = "xrLabel24";
  xrLabel24.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel24.SizeF = new System.Drawing.SizeF(100F, 23F);
  xrLabel24.StylePriority.UseFont = false;
  xrLabel24.StylePriority.UseTextAlignment = false;
  xrLabel24.Text = "Recipient";
  xrLabel24.TextAlignment = TextAlignment.MiddleCenter;
  // 
    // xrLabel25
    // 
    xrLabel25.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
                      new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
  xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(529.7684F, 51.37507F);
  xrLabel25.Multiline = true;
  xrLabel25.Name = "xrLabel25";
  xrLabel25.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel25.SizeF = new System.Drawing.SizeF(100F, 23F);
  xrLabel25.StylePriority.UseFont = false;
  xrLabel25.StylePriority.UseTextAlignment = false;
  xrLabel25.Text = "Donor1";
  xrLabel25.TextAlignment = TextAlignment.MiddleCenter;
  // 
    // xrLabel27
    // 
    xrLabel27.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
                      new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
  xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(0F, 14.58333F);
  xrLabel27.Multiline = true;
  xrLabel27.Name = "xrLabel27";
  xrLabel27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel27.SizeF = new System.Drawing.SizeF(286.4583F, 23F);
  xrLabel27.StylePriority.UseFont = false;
  xrLabel27.Text = "Screening details(Informative markers)";
  // 
    // xrLabel10
    // 
    xrLabel10.Angle = 45F;
  xrLabel10.BackColor = System.Drawing.Color.Transparent;
  xrLabel10.BorderColor = System.Drawing.Color.Black;
  xrLabel10.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel10.Borders = BorderSide.Bottom;
  xrLabel10.BorderWidth = 1F;
  xrLabel10.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel10.ForeColor = System.Drawing.Color.Black;
  xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(440.0002F, 74.37502F);
  xrLabel10.Multiline = true;
  xrLabel10.Name = "xrLabel10";
  xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel10.SizeF = new System.Drawing.SizeF(65F, 60F);
  xrLabel10.StylePriority.UseBackColor = false;
  xrLabel10.StylePriority.UseBorderColor = false;
  xrLabel10.StylePriority.UseBorderDashStyle = false;
  xrLabel10.StylePriority.UseBorders = false;
  xrLabel10.StylePriority.UseBorderWidth = false;
  xrLabel10.StylePriority.UseFont = false;
  xrLabel10.StylePriority.UseForeColor = false;
  xrLabel10.StylePriority.UsePadding = false;
  xrLabel10.StylePriority.UseTextAlignment = false;
  xrLabel10.Text = "Genotype";
  xrLabel10.TextAlignment = TextAlignment.BottomLeft;
  // 
    // xrLabel11
    // 
    xrLabel11.BackColor = System.Drawing.Color.Transparent;
  xrLabel11.BorderColor = System.Drawing.Color.Black;
  xrLabel11.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel11.Borders = BorderSide.Bottom;
  xrLabel11.BorderWidth = 1F;
  xrLabel11.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel11.ForeColor = System.Drawing.Color.Black;
  xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(440.0002F, 134.3752F);
  xrLabel11.Multiline = true;
  xrLabel11.Name = "xrLabel11";
  xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel11.SizeF = new System.Drawing.SizeF(65F, 34F);
  xrLabel11.StylePriority.UseBackColor = false;
  xrLabel11.StylePriority.UseBorderColor = false;
  xrLabel11.StylePriority.UseBorderDashStyle = false;
  xrLabel11.StylePriority.UseBorders = false;
  xrLabel11.StylePriority.UseBorderWidth = false;
  xrLabel11.StylePriority.UseFont = false;
  xrLabel11.StylePriority.UseForeColor = false;
  xrLabel11.StylePriority.UsePadding = false;
  xrLabel11.StylePriority.UseTextAlignment = false;
  xrLabel11.Text = "+/+";
  xrLabel11.TextAlignment = TextAlignment.MiddleCenter;
  // 
    // xrLabel12
    // 
    xrLabel12.BackColor = System.Drawing.Color.Transparent;
  xrLabel12.BorderColor = System.Drawing.Color.Black;
  xrLabel12.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel12.Borders = BorderSide.Bottom;
  xrLabel12.BorderWidth = 1F;
  xrLabel12.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel12.ForeColor = System.Drawing.Color.Black;
  xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(505.0002F, 134.3751F);
  xrLabel12.Multiline = true;
  xrLabel12.Name = "xrLabel12";
  xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel12.SizeF = new System.Drawing.SizeF(50F, 34F);
  xrLabel12.StylePriority.UseBackColor = false;
  xrLabel12.StylePriority.UseBorderColor = false;
  xrLabel12.StylePriority.UseBorderDashStyle = false;
  xrLabel12.StylePriority.UseBorders = false;
  xrLabel12.StylePriority.UseBorderWidth = false;
  xrLabel12.StylePriority.UseFont = false;
  xrLabel12.StylePriority.UseForeColor = false;
  xrLabel12.StylePriority.UsePadding = false;
  xrLabel12.StylePriority.UseTextAlignment = false;
  xrLabel12.Text = "47.62";
  xrLabel12.TextAlignment = TextAlignment.MiddleCenter;
  // 
    // xrLabel13
    // 
    xrLabel13.Angle = 45F;
  xrLabel13.BackColor = System.Drawing.Color.Transparent;
  xrLabel13.BorderColor = System.Drawing.Color.Black;
  xrLabel13.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel13.Borders = BorderSide.Bottom;
  xrLabel13.BorderWidth = 1F;
  xrLabel13.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel13.ForeColor = System.Drawing.Color.Black;
  xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(603.3751F, 74.37509F);
  xrLabel13.Multiline = true;
  xrLabel13.Name = "xrLabel13";
  xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel13.SizeF = new System.Drawing.SizeF(50F, 60F);
  xrLabel13.StylePriority.UseBackColor = false;
  xrLabel13.StylePriority.UseBorderColor = false;
  xrLabel13.StylePriority.UseBorderDashStyle = false;
  xrLabel13.StylePriority.UseBorders = false;
  xrLabel13.StylePriority.UseBorderWidth = false;
  xrLabel13.StylePriority.UseFont = false;
  xrLabel13.StylePriority.UseForeColor = false;
  xrLabel13.StylePriority.UsePadding = false;
  xrLabel13.StylePriority.UseTextAlignment = false;
  xrLabel13.Text = "605";
  xrLabel13.TextAlignment = TextAlignment.BottomLeft;
  // 
    // xrLabel14
    // 
    xrLabel14.Angle = 45F;
  xrLabel14.BackColor = System.Drawing.Color.Transparent;
  xrLabel14.BorderColor = System.Drawing.Color.Black;
  xrLabel14.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel14.Borders = BorderSide.Bottom;
  xrLabel14.BorderWidth = 1F;
  xrLabel14.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel14.ForeColor = System.Drawing.Color.Black;
  xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(653.3751F, 74.37502F);
  xrLabel14.Multiline = true;
  xrLabel14.Name = "xrLabel14";
  xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel14.SizeF = new System.Drawing.SizeF(64.99991F, 60.00001F);
  xrLabel14.StylePriority.UseBackColor = false;
  xrLabel14.StylePriority.UseBorderColor = false;
  xrLabel14.StylePriority.UseBorderDashStyle = false;
  xrLabel14.StylePriority.UseBorders = false;
  xrLabel14.StylePriority.UseBorderWidth = false;
  xrLabel14.StylePriority.UseFont = false;
  xrLabel14.StylePriority.UseForeColor = false;
  xrLabel14.StylePriority.UsePadding = false;
  xrLabel14.StylePriority.UseTextAlignment = false;
  xrLabel14.Text = "Coverage";
  xrLabel14.TextAlignment = TextAlignment.BottomLeft;
  // 
    // xrLabel15
    // 
    xrLabel15.Angle = 45F;
  xrLabel15.BackColor = System.Drawing.Color.Transparent;
  xrLabel15.BorderColor = System.Drawing.Color.Black;
  xrLabel15.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel15.Borders = BorderSide.Bottom;
  xrLabel15.BorderWidth = 1F;
  xrLabel15.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel15.ForeColor = System.Drawing.Color.Black;
  xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(555.0002F, 74.37502F);
  xrLabel15.Multiline = true;
  xrLabel15.Name = "xrLabel15";
  xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel15.SizeF = new System.Drawing.SizeF(48.37494F, 60.00001F);
  xrLabel15.StylePriority.UseBackColor = false;
  xrLabel15.StylePriority.UseBorderColor = false;
  xrLabel15.StylePriority.UseBorderDashStyle = false;
  xrLabel15.StylePriority.UseBorders = false;
  xrLabel15.StylePriority.UseBorderWidth = false;
  xrLabel15.StylePriority.UseFont = false;
  xrLabel15.StylePriority.UseForeColor = false;
  xrLabel15.StylePriority.UsePadding = false;
  xrLabel15.StylePriority.UseTextAlignment = false;
  xrLabel15.Text = "UN";
  xrLabel15.TextAlignment = (TextAlignment)8096;
  // 
    // xrLabel16
    // 
    xrLabel16.Angle = 45F;
  xrLabel16.BackColor = System.Drawing.Color.Transparent;
  xrLabel16.BorderColor = System.Drawing.Color.Black;
  xrLabel16.BorderDashStyle = BorderDashStyle.Solid;
  xrLabel16.Borders = BorderSide.Bottom;
  xrLabel16.BorderWidth = 1F;
  xrLabel16.Font = new("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular);
  xrLabel16.ForeColor = System.Drawing.Color.Black;
  xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(505.0002F, 74.37509F);
  xrLabel16.Multiline = true;
  xrLabel16.Name = "xrLabel16";
  xrLabel16.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
  xrLabel16.SizeF = new System.Drawing.SizeF(50F, 60F);
  xrLabel16.StylePriority.UseBackColor = false;
  xrLabel16.StylePriority.UseBorderColor = false;
  xrLabel16.StylePriority.UseBorderDashStyle = false;
  xrLabel16.StylePriority.UseBorders = false;
  xrLabel16.StylePriority.UseBorderWidth = false;
  xrLabel16.StylePriority.UseFont = false;
  xrLabel16.StylePriority.UseForeColor = false;
  xrLabel16.StylePriority.UsePadding = false;
  xrLabel16.StylePriority.UseTextAlignment = false;
  xrLabel16.Text = "VAF";
  xrLabel16.TextAlignment = (TextAlignment)8096;
  // 
    // xrTable2
    // 
    xrTable2.Borders = BorderSide.Bottom;
  xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(555.0002F, 134.3751F);
  xrTable2.Name = "xrTable2";
  xrTable2.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
  xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
              xrTableRow2});
  xrTable2.SizeF = new System.Drawing.SizeF(165F, 34F);
  xrTable2.StylePriority.UseBorders = false;
  // 
    // xrTableRow2
    // 
    xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
              xrTableCell4,
              xrTableCell5,
              xrTableCell6});
  xrTableRow2.Name = "xrTableRow2";
  xrTableRow2.Weight = 1.8578429018613472D;
  // 
    // xrTableCell4
    // 
    xrTableCell4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
              xrPictureBox4});
  xrTableCell4.Multiline = true;
  xrTableCell4.Name = "xrTableCell4";
  xrTableCell4.Weight = 0.2638634083003526D;
  // 
    // xrPictureBox4
    // 
    xrPictureBox4.Borders = DevExpress.XtraPrinting.BorderSide.None;
  xrPictureBox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox4.ImageSource"));
  xrPictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(12.13431F, 0F);
  xrPictureBox4.Name = "xrPictureBox4";
  xrPictureBox4.SizeF = new System.Drawing.SizeF(24F, 32F);
  xrPictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
  xrPictureBox4.StylePriority.UseBorders = false;
  // 
    // xrTableCell5
    // 
    xrTableCell5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
              xrPictureBox5});
  xrTableCell5.Multiline = true;
  xrTableCell5.Name = "xrTableCell5";
  xrTableCell5.Weight = 0.2727268875965415D;
  // 
    // xrPictureBox5
    // 
    xrPictureBox5.Borders = DevExpress.XtraPrinting.BorderSide.None;
  xrPictureBox5.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox5.ImageSource"));
  xrPictureBox5.LocationFloat = new DevExpress.Utils.PointFloat(10.00012F, 0F);
  xrPictureBox5.Name = "xrPictureBox5";
  xrPictureBox5.SizeF = new System.Drawing.SizeF(24F, 32F);
  xrPictureBox5.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
  xrPictureBox5.StylePriority.UseBorders = false;
  // 
    // xrTableCell6
    // 
    xrTableCell6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
              xrPictureBox6});
  xrTableCell6.Multiline = true;
  xrTableCell6.Name = "xrTableCell6";
  xrTableCell6.Weight = 0.363410657777301D;
  // 
    // xrPictureBox6
    // 
    xrPictureBox6.Borders = DevExpress.XtraPrinting.BorderSide.None;
  xrPictureBox6.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox6.ImageSource"));
  xrPictureBox6.LocationFloat = new DevExpress.Utils.PointFloat(26.35648F, 0F);
  xrPictureBox6.Name = "xrPictureBox6";
  xrPictureBox6.SizeF = new System.Drawing.SizeF(24F, 32F);
  xrPictureBox6.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
  xrPictureBox6.StylePriority.UseBorders = false;
  // 
    // ScreeningDetailsSingleBand
    // 
    Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
              TopMargin,
              BottomMargin,
              Detail,
              DetailReport});
  Font = new("Arial", 9.75F);
  Margins = new(60F, 60F, 30F, 30F);
  Version = "21.2";
  ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
  }
}
}
