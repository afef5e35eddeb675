/*
 * Builds a printable, fixed-layout report for one timepoint and one selected individual, using
 * DevExpress reporting. The constructor runs MapProjectToReport once and keeps the resulting
 * TimepointSummaryReportSource in a property. GetReport later creates every band and control as
 * locals, lays them out, and copies each value from that source into a control's static Text.
 * There is no data binding, so a returned report shows the source only as it stood when GetReport
 * ran. Each call returns a new XtraReport whose images are read from the resources tied to the
 * Timepoint_DualDonor type.
 */
using System;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraReports.UI;
using ZALMERA.Model;
using ZALMERA.Model.Reports;
using ZALMERA.Reports.Timepoint.Summary;

namespace ZALMERA.Reports.Timepoint.SingleDonor;

/// <summary>
/// The report source is kept between construction and GetReport. Both public properties can be
/// reassigned in between, and GetReport uses whatever the source property holds at the moment it
/// runs.
/// </summary>
public class SingleDonorTimepointReportBuilder : ReportBuilderBase, IReportHelper
{
    private Model.Timepoint _m_timepoint;
    public Model.Timepoint _timepoint { get => _m_timepoint; set => _m_timepoint = value; }
    /// <summary>
    /// Backing field for the source that every data-driven label, the barcode and the header and
    /// footer texts read from. The constructor fills it, and the property below can replace it.
    /// </summary>
    private TimepointSummaryReportSource _m_TimepointSummaryReportSource;

    /// <summary>
    /// Replacing the value before calling GetReport changes what the next report shows. If it is
    /// null, GetReport throws NullReferenceException at the first member it reads, because none of
    /// the reads check for null.
    /// </summary>
    public TimepointSummaryReportSource _TimepointSummaryReportSource
    {
        get => _m_TimepointSummaryReportSource;
        set => _m_TimepointSummaryReportSource = value;
    }

    /// <summary>
    /// Mapping happens here rather than in GetReport, so its cost and any exception it raises come
    /// at construction. A builder that constructs successfully therefore already holds a mapped
    /// source. settings and appConfig go both to the base class and to the mapper.
    /// </summary>
    public SingleDonorTimepointReportBuilder(ProjectV3 projectV3, Model.Timepoint timepoint, string selectedIndividual,
        ApplicationSettingsV3 settings, ApplicationConfiguration appConfig) : base(settings, appConfig)
    {
        var map = new MapProjectToReport();
        // This mapped result is the only input GetReport draws text from. The project, the
        // timepoint and the selected individual are not consulted again once it is stored.
        _TimepointSummaryReportSource = map.MapToDataSource(projectV3, timepoint, selectedIndividual, settings, appConfig);
        _timepoint = timepoint;
    }

    /// <summary>
    /// Creates all bands and controls, sets each control's position, size, font and text, adds the
    /// controls to bands, and wraps the bands in a new XtraReport. LocationFloat is measured from
    /// the top-left corner of the band that holds the control, in the report's measurement units.
    /// Text values are copied now, so changing the source after this returns does not reach a
    /// report already built. Every call builds an independent report object.
    /// </summary>
    public XtraReport GetReport()
    {
        // Resource lookups for the four picture boxes go through this manager, which is keyed to
        // the Timepoint_DualDonor type. The key strings passed to GetString below are what tie
        // each picture box to its image data.
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(Timepoint_DualDonor));
        // A single Code 128 generator. It is configured and assigned as the symbology of
        // xrBarCode1, and no other control uses it.
        var barCodeGenerator = new Code128Generator();
        var topMarginBand = new TopMarginBand();
        var bottomMarginBand = new BottomMarginBand();
        var detailBand = new DetailBand();
        // The controls from here through xrLabel23 are split between the main Detail band and
        // Detail1 inside the nested detail report. The AddRange calls further down decide which
        // band each control belongs to, not the order of creation here. Each control's Name, set
        // below, matches its variable name.
        var xrLabel34 = new XRLabel();
        var xrLabel35 = new XRLabel();
        var xrLabel32 = new XRLabel();
        var xrLabel31 = new XRLabel();
        var xrLine4 = new XRLine();
        var xrLabel38 = new XRLabel();
        var xrLabel45 = new XRLabel();
        var xrLabel44 = new XRLabel();
        var xrLabel42 = new XRLabel();
        var xrLabel39 = new XRLabel();
        var xrLabel46 = new XRLabel();
        var xrLabel29 = new XRLabel();
        var xrLabel30 = new XRLabel();
        var xrLine1 = new XRLine();
        var xrLabel8 = new XRLabel();
        var xrLabel9 = new XRLabel();
        var xrLabel7 = new XRLabel();
        var xrLabel11 = new XRLabel();
        var xrLabel10 = new XRLabel();
        var xrLabel13 = new XRLabel();
        var xrLabel12 = new XRLabel();
        var xrLabel15 = new XRLabel();
        var xrLabel14 = new XRLabel();
        var xrLabel20 = new XRLabel();
        var xrLabel16 = new XRLabel();
        var xrLabel19 = new XRLabel();
        var xrLabel18 = new XRLabel();
        var xrLabel21 = new XRLabel();
        var xrLabel17 = new XRLabel();
        var xrLine3 = new XRLine();
        var xrLabel24 = new XRLabel();
        var xrLabel25 = new XRLabel();
        var xrLabel26 = new XRLabel();
        var xrLabel22 = new XRLabel();
        var xrLabel28 = new XRLabel();
        var xrLabel27 = new XRLabel();
        var xrBarCode1 = new XRBarCode();
        var xrLabel23 = new XRLabel();
        // Page header band and its six labels. The left column holds the application name, report
        // name and report date; the right column holds the institute, department and more-info
        // texts.
        var pageHeader = new PageHeaderBand();
        var xrLabel6 = new XRLabel();
        var xrLabel5 = new XRLabel();
        var xrLabel4 = new XRLabel();
        var xrLabel3 = new XRLabel();
        var xrLabel2 = new XRLabel();
        var xrLabel1 = new XRLabel();
        // First nested detail report. It holds Detail1, the screening-information block.
        var detailReport = new DetailReportBand();
        var detail1 = new DetailBand();
        // Page footer with a divider, the application version, a page counter and an image.
        var pageFooter = new PageFooterBand();
        var xrLine2 = new XRLine();
        var xrLabel48 = new XRLabel();
        var xrPageInfo1 = new XRPageInfo();
        var xrPictureBox5 = new XRPictureBox();
        // Report footer holding the approval line, the warnings-and-thresholds legend, and a
        // closing row that repeats the page footer's version, page counter and image.
        var reportFooter = new ReportFooterBand();
        var xrLabel54 = new XRLabel();
        var xrLabel55 = new XRLabel();
        var xrLabel56 = new XRLabel();
        var xrLabel52 = new XRLabel();
        var xrLabel53 = new XRLabel();
        var xrLabel51 = new XRLabel();
        var xrLine5 = new XRLine();
        var xrLabel49 = new XRLabel();
        var xrLabel47 = new XRLabel();
        var xrLabel43 = new XRLabel();
        var xrLabel41 = new XRLabel();
        var xrLabel40 = new XRLabel();
        var xrLine8 = new XRLine();
        var xrLine7 = new XRLine();
        var xrLine6 = new XRLine();
        var xrLabel37 = new XRLabel();
        var xrLabel36 = new XRLabel();
        var xrLabel50 = new XRLabel();
        var xrLine9 = new XRLine();
        var xrPictureBox4 = new XRPictureBox();
        var xrPageInfo2 = new XRPageInfo();
        var xrLabel57 = new XRLabel();
        var xrPictureBox1 = new XRPictureBox();
        var xrPictureBox2 = new XRPictureBox();
        var xrPictureBox3 = new XRPictureBox();
        // Second nested detail report, made of Detail2 and GroupHeader2.
        var detailReport1 = new DetailReportBand();
        var detail2 = new DetailBand();
        var groupHeader2 = new GroupHeaderBand();
        // 
        // TopMargin
        // 
        topMarginBand.HeightF = 30F;
        // This height equals the 30-unit top margin given to the report when it is assembled at
        // the end.
        topMarginBand.Name = "TopMargin";
        // 
        // BottomMargin
        // 
        bottomMarginBand.HeightF = 5.374316F;
        bottomMarginBand.Name = "BottomMargin";
        // 
        // Detail
        // 
        detailBand.Controls.AddRange(new XRControl[]
        {
            xrLabel34,
            xrLabel35,
            xrLabel29,
            xrLabel30,
            xrLine1,
            xrLabel8,
            xrLabel9,
            xrLabel7,
            xrLabel11,
            xrLabel10,
            xrLabel13,
            xrLabel12,
            xrLabel15,
            xrLabel14,
            xrLabel20,
            xrLabel16,
            xrLabel19,
            xrLabel18,
            xrLabel21,
            xrLabel17,
            xrLine3,
            xrLabel24,
            xrLabel25,
            xrLabel26,
            xrLabel22,
            xrLabel28,
            xrLabel27,
            xrBarCode1,
            xrLabel23
        });
        // The height of 670.66 leaves space below the lowest control. The comment body starts at y
        // 558.83 and is 88.50 tall, so it ends at 647.33, about 23 units above the band's bottom
        // edge. Moving or enlarging controls past 670.66 would put them outside the band.
        detailBand.HeightF = 670.6649F;
        detailBand.Name = "Detail";
        // 
        // xrLabel34
        // 
        xrLabel34.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The Detail band uses two columns, one at x 0 and one near x 457.56. Each field is a
        // regular 9.75 pt caption with a bold 11.25 pt value about 25 to 35 units below it, and
        // section headings are bold 12 pt. This label is the caption for the disease value
        // directly below it.
        xrLabel34.LocationFloat = new DevExpress.Utils.PointFloat(457.559F, 211.5476F);
        // Multiline lets a value that contains line breaks print on several lines inside the
        // label's box instead of on one line.
        xrLabel34.Multiline = true;
        xrLabel34.Name = "xrLabel34";
        // PaddingInfo takes left, right, top and bottom, then DPI. Here that is 2 units on each
        // side horizontally and none vertically, at 100 DPI. Every label and page-info control in
        // this report uses these same values; only the barcode differs, with 10 on each side.
        xrLabel34.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel34.SizeF = new System.Drawing.SizeF(78.43652F, 19.87514F);
        // Clearing these StylePriority flags makes the control use its own Font and TextAlignment
        // rather than taking them from a style. Every label here clears both flags, so the fonts
        // and alignments set directly on each control are what print.
        xrLabel34.StylePriority.UseFont = false;
        xrLabel34.StylePriority.UseTextAlignment = false;
        xrLabel34.Text = "Disease info";
        xrLabel34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel35
        // 
        xrLabel35.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(457.559F, 246.1285F);
        xrLabel35.Multiline = true;
        xrLabel35.Name = "xrLabel35";
        xrLabel35.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel35.SizeF = new System.Drawing.SizeF(243.7829F, 19.87514F);
        xrLabel35.StylePriority.UseFont = false;
        xrLabel35.StylePriority.UseTextAlignment = false;
        // DiseaseInfo is copied into Text once. The box starts at x 457.56 and is 243.78 wide, so
        // its right edge is at 701.34, inside the 718.54-unit gray dividers that separate the
        // sections.
        xrLabel35.Text = _TimepointSummaryReportSource.ProjectInformation.DiseaseInfo;
        xrLabel35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel32
        // 
        xrLabel32.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel32.LocationFloat = new DevExpress.Utils.PointFloat(0F, 15F);
        xrLabel32.Multiline = true;
        xrLabel32.Name = "xrLabel32";
        xrLabel32.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel32.SizeF = new System.Drawing.SizeF(332.4114F, 19.87517F);
        xrLabel32.StylePriority.UseFont = false;
        xrLabel32.StylePriority.UseTextAlignment = false;
        xrLabel32.Text = "Screening information";
        xrLabel32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel31
        // 
        xrLabel31.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The kit line sits under the screening Id value row in Detail1, starting at the same x of
        // 1.46 as the other left-column controls there.
        xrLabel31.LocationFloat = new DevExpress.Utils.PointFloat(1.459996F, 110.2352F);
        xrLabel31.Multiline = true;
        xrLabel31.Name = "xrLabel31";
        xrLabel31.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel31.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel31.StylePriority.UseFont = false;
        xrLabel31.StylePriority.UseTextAlignment = false;
        // The fixed prefix is concatenated with UsedKit. If UsedKit is null, C# string
        // concatenation treats it as empty, so the label prints the prefix alone. If UsedKit is
        // "X", the label prints the prefix followed directly by X.
        xrLabel31.Text = "Used kit: Evrera for " + _TimepointSummaryReportSource.ScreeningInformation.UsedKit;
        xrLabel31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLine4
        // 
        xrLine4.ForeColor = System.Drawing.Color.Gray;
        xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(1.459996F, 0F);
        xrLine4.Name = "xrLine4";
        xrLine4.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine4.StylePriority.UseForeColor = false;
        // 
        // xrLabel38
        // 
        xrLabel38.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        // The screening Id value sits under its caption xrLabel42, with the same x of 1.46 and the
        // same width of 216.39, so the two stay vertically aligned.
        xrLabel38.LocationFloat = new DevExpress.Utils.PointFloat(1.459996F, 80.91689F);
        xrLabel38.Multiline = true;
        xrLabel38.Name = "xrLabel38";
        xrLabel38.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel38.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
        xrLabel38.StylePriority.UseFont = false;
        xrLabel38.StylePriority.UseTextAlignment = false;
        xrLabel38.Text = _TimepointSummaryReportSource.ScreeningInformation.Id;
        xrLabel38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel45
        // 
        xrLabel45.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(447.2199F, 80.91689F);
        xrLabel45.Multiline = true;
        xrLabel45.Name = "xrLabel45";
        xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel45.SizeF = new System.Drawing.SizeF(34.67996F, 19.87518F);
        xrLabel45.StylePriority.UseFont = false;
        xrLabel45.StylePriority.UseTextAlignment = false;
        // The value is assigned straight to Text, so it must already be a string for this line to
        // compile. The box is only 34.68 units wide and centered, so it suits a short count; wider
        // text would wrap inside it.
        xrLabel45.Text = _TimepointSummaryReportSource.ScreeningInformation.NumberOfMarkersInformativeForRecipient;
        xrLabel45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        // 
        // xrLabel44
        // 
        xrLabel44.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The Detail1 column captions share y 49.58, and their values share y 80.92, so each
        // caption row and value row are about 31.3 units apart. This caption spans x 553.54 to
        // 715.56.
        xrLabel44.LocationFloat = new DevExpress.Utils.PointFloat(553.5431F, 49.58334F);
        xrLabel44.Multiline = true;
        xrLabel44.Name = "xrLabel44";
        xrLabel44.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel44.SizeF = new System.Drawing.SizeF(162.0121F, 19.87512F);
        xrLabel44.StylePriority.UseFont = false;
        xrLabel44.StylePriority.UseTextAlignment = false;
        xrLabel44.Text = "Uninformative markers";
        xrLabel44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        // 
        // xrLabel42
        // 
        xrLabel42.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel42.LocationFloat = new DevExpress.Utils.PointFloat(1.459996F, 49.58334F);
        xrLabel42.Multiline = true;
        xrLabel42.Name = "xrLabel42";
        xrLabel42.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel42.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
        xrLabel42.StylePriority.UseFont = false;
        xrLabel42.StylePriority.UseTextAlignment = false;
        xrLabel42.Text = "Screening Id";
        xrLabel42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel39
        // 
        xrLabel39.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The informative-markers caption spans x 381.67 to 537.46, and its count value sits
        // beneath it at x 447.22.
        xrLabel39.LocationFloat = new DevExpress.Utils.PointFloat(381.6686F, 49.58334F);
        xrLabel39.Multiline = true;
        xrLabel39.Name = "xrLabel39";
        xrLabel39.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel39.SizeF = new System.Drawing.SizeF(155.7868F, 19.87512F);
        xrLabel39.StylePriority.UseFont = false;
        xrLabel39.StylePriority.UseTextAlignment = false;
        xrLabel39.Text = "Informative markers";
        xrLabel39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        // 
        // xrLabel46
        // 
        xrLabel46.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(598.9349F, 80.91689F);
        xrLabel46.Multiline = true;
        xrLabel46.Name = "xrLabel46";
        xrLabel46.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel46.SizeF = new System.Drawing.SizeF(48.73077F, 19.87512F);
        xrLabel46.StylePriority.UseFont = false;
        xrLabel46.StylePriority.UseTextAlignment = false;
        // The uninformative count spans x 598.93 to 647.67. That lies within its caption's span of
        // 553.54 to 715.56, and both are centered.
        xrLabel46.Text = _TimepointSummaryReportSource.ScreeningInformation.UninformativeMarkers;
        xrLabel46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
        // 
        // xrLabel29
        // 
        xrLabel29.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The comment body is the largest label in Detail, 718.54 wide and 88.50 tall. TopJustify
        // starts the text at the top of the box and justifies each line across the full width.
        xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(0F, 558.8277F);
        xrLabel29.Multiline = true;
        xrLabel29.Name = "xrLabel29";
        xrLabel29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel29.SizeF = new System.Drawing.SizeF(718.5399F, 88.50256F);
        xrLabel29.StylePriority.UseFont = false;
        xrLabel29.StylePriority.UseTextAlignment = false;
        // Comment is copied as-is, so any line breaks it contains print as separate lines because
        // Multiline is on.
        xrLabel29.Text = _TimepointSummaryReportSource.TimepointInformation.Comment;
        xrLabel29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
        // 
        // xrLabel30
        // 
        xrLabel30.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold);
        // The Comment heading at y 518.96 sits about 20 units below divider xrLine1 at 498.55, and
        // the body begins about 40 units below the heading, at 558.83.
        xrLabel30.LocationFloat = new DevExpress.Utils.PointFloat(0F, 518.9553F);
        xrLabel30.Multiline = true;
        xrLabel30.Name = "xrLabel30";
        xrLabel30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel30.SizeF = new System.Drawing.SizeF(499.8172F, 26.12515F);
        xrLabel30.StylePriority.UseFont = false;
        xrLabel30.StylePriority.UseTextAlignment = false;
        xrLabel30.Text = "Comment";
        xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLine1
        // 
        xrLine1.ForeColor = System.Drawing.Color.Gray;
        // xrLine1 separates the project-information block, whose lowest value ends at 454.93 +
        // 19.88 = 474.80, from the comment section below it.
        xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 498.5456F);
        xrLine1.Name = "xrLine1";
        xrLine1.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine1.StylePriority.UseForeColor = false;
        // 
        // xrLabel8
        // 
        xrLabel8.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        // Left-column value rows of the project block, from top to bottom: patient name at 246.13,
        // project Id at 320.50, recipient Id at 385.19, donor Id at 449.72. Each sits under its
        // caption.
        xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 246.1285F);
        xrLabel8.Multiline = true;
        xrLabel8.Name = "xrLabel8";
        xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel8.SizeF = new System.Drawing.SizeF(332.4115F, 19.87515F);
        xrLabel8.StylePriority.UseFont = false;
        xrLabel8.StylePriority.UseTextAlignment = false;
        xrLabel8.Text = _TimepointSummaryReportSource.ProjectInformation.PatientName;
        xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel9
        // 
        xrLabel9.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 211.5476F);
        xrLabel9.Multiline = true;
        xrLabel9.Name = "xrLabel9";
        xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel9.SizeF = new System.Drawing.SizeF(332.4115F, 19.87515F);
        xrLabel9.StylePriority.UseFont = false;
        xrLabel9.StylePriority.UseTextAlignment = false;
        xrLabel9.Text = "Patient name";
        xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel7
        // 
        xrLabel7.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold);
        // The Project information heading at 176.24 sits about 27 units below divider xrLine3 at
        // 149.59 and begins the second section of the Detail band.
        xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 176.2417F);
        xrLabel7.Multiline = true;
        xrLabel7.Name = "xrLabel7";
        xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel7.SizeF = new System.Drawing.SizeF(332.4114F, 19.87517F);
        xrLabel7.StylePriority.UseFont = false;
        xrLabel7.StylePriority.UseTextAlignment = false;
        xrLabel7.Text = "Project information";
        xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel11
        // 
        xrLabel11.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        // The right column of the project block holds disease info, mode, type and transplantation
        // date. Each value is at x ≈ 457.56, matching the caption above it.
        xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(457.5592F, 454.9281F);
        xrLabel11.Multiline = true;
        xrLabel11.Name = "xrLabel11";
        xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel11.SizeF = new System.Drawing.SizeF(256.5363F, 19.87515F);
        xrLabel11.StylePriority.UseFont = false;
        xrLabel11.StylePriority.UseTextAlignment = false;
        xrLabel11.Text = _TimepointSummaryReportSource.ProjectInformation.TransplantationDate;
        xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel10
        // 
        xrLabel10.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(457.5592F, 424.0236F);
        xrLabel10.Multiline = true;
        xrLabel10.Name = "xrLabel10";
        xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel10.SizeF = new System.Drawing.SizeF(256.5361F, 19.87512F);
        xrLabel10.StylePriority.UseFont = false;
        xrLabel10.StylePriority.UseTextAlignment = false;
        xrLabel10.Text = "Transplantation date";
        xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel13
        // 
        xrLabel13.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(457.5592F, 385.1928F);
        xrLabel13.Multiline = true;
        xrLabel13.Name = "xrLabel13";
        xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel13.SizeF = new System.Drawing.SizeF(117.7083F, 19.87515F);
        xrLabel13.StylePriority.UseFont = false;
        xrLabel13.StylePriority.UseTextAlignment = false;
        xrLabel13.Text = _TimepointSummaryReportSource.ProjectInformation.TransplantationType;
        xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel12
        // 
        xrLabel12.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The captions for type and recipient Id share y 353.25, so those two fields sit on the
        // same row across both columns.
        xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(457.22F, 353.2467F);
        xrLabel12.Multiline = true;
        xrLabel12.Name = "xrLabel12";
        xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel12.SizeF = new System.Drawing.SizeF(118.0471F, 19.87512F);
        xrLabel12.StylePriority.UseFont = false;
        xrLabel12.StylePriority.UseTextAlignment = false;
        xrLabel12.Text = "Type:";
        xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel15
        // 
        xrLabel15.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(457.5588F, 320.5042F);
        xrLabel15.Multiline = true;
        xrLabel15.Name = "xrLabel15";
        xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel15.SizeF = new System.Drawing.SizeF(117.7083F, 19.87515F);
        xrLabel15.StylePriority.UseFont = false;
        xrLabel15.StylePriority.UseTextAlignment = false;
        xrLabel15.Text = _TimepointSummaryReportSource.ProjectInformation.TransplantaionMode;
        xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel14
        // 
        xrLabel14.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(457.559F, 290.2124F);
        xrLabel14.Multiline = true;
        xrLabel14.Name = "xrLabel14";
        xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel14.SizeF = new System.Drawing.SizeF(117.7081F, 19.87515F);
        xrLabel14.StylePriority.UseFont = false;
        xrLabel14.StylePriority.UseTextAlignment = false;
        xrLabel14.Text = "Mode:";
        xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel20
        // 
        xrLabel20.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        // The donor Id value is 25.08 tall, taller than most values, and sits under the Donor Id
        // caption at y 424.02.
        xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(0F, 449.7199F);
        xrLabel20.Multiline = true;
        xrLabel20.Name = "xrLabel20";
        xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel20.SizeF = new System.Drawing.SizeF(434.0027F, 25.08347F);
        xrLabel20.StylePriority.UseFont = false;
        xrLabel20.StylePriority.UseTextAlignment = false;
        xrLabel20.Text = _TimepointSummaryReportSource.ProjectInformation.DonorId;
        xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel16
        // 
        xrLabel16.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(0F, 290.2124F);
        xrLabel16.Multiline = true;
        xrLabel16.Name = "xrLabel16";
        xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel16.SizeF = new System.Drawing.SizeF(434.0027F, 19.87512F);
        xrLabel16.StylePriority.UseFont = false;
        xrLabel16.StylePriority.UseTextAlignment = false;
        xrLabel16.Text = "Project Id";
        xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel19
        // 
        xrLabel19.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(0F, 353.2467F);
        xrLabel19.Multiline = true;
        xrLabel19.Name = "xrLabel19";
        xrLabel19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel19.SizeF = new System.Drawing.SizeF(434.0027F, 19.87512F);
        xrLabel19.StylePriority.UseFont = false;
        xrLabel19.StylePriority.UseTextAlignment = false;
        xrLabel19.Text = "Recipient Id";
        xrLabel19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel18
        // 
        xrLabel18.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(0F, 385.1928F);
        xrLabel18.Multiline = true;
        xrLabel18.Name = "xrLabel18";
        xrLabel18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        // The recipient Id value is 26.12 tall, taller than the usual 19.88. It still ends at
        // 411.32, before the next captions at 424.02.
        xrLabel18.SizeF = new System.Drawing.SizeF(434.0027F, 26.12515F);
        xrLabel18.StylePriority.UseFont = false;
        xrLabel18.StylePriority.UseTextAlignment = false;
        xrLabel18.Text = _TimepointSummaryReportSource.ProjectInformation.RecipientId;
        xrLabel18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel21
        // 
        xrLabel21.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(0F, 424.0236F);
        xrLabel21.Multiline = true;
        xrLabel21.Name = "xrLabel21";
        xrLabel21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel21.SizeF = new System.Drawing.SizeF(434.0027F, 19.87512F);
        xrLabel21.StylePriority.UseFont = false;
        xrLabel21.StylePriority.UseTextAlignment = false;
        xrLabel21.Text = "Donor Id";
        xrLabel21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel17
        // 
        xrLabel17.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(0F, 320.5041F);
        xrLabel17.Multiline = true;
        xrLabel17.Name = "xrLabel17";
        xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel17.SizeF = new System.Drawing.SizeF(434.0027F, 19.87518F);
        xrLabel17.StylePriority.UseFont = false;
        xrLabel17.StylePriority.UseTextAlignment = false;
        xrLabel17.Text = _TimepointSummaryReportSource.ProjectInformation.ProjectId;
        xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLine3
        // 
        xrLine3.ForeColor = System.Drawing.Color.Gray;
        // xrLine3 closes the timepoint block. The lowest control above it is the barcode, which
        // ends at 95.94 + 29.86 = 125.80, leaving about 24 units before this divider.
        xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 149.5896F);
        xrLine3.Name = "xrLine3";
        xrLine3.SizeF = new System.Drawing.SizeF(718.54F, 2.000061F);
        xrLine3.StylePriority.UseForeColor = false;
        // 
        // xrLabel24
        // 
        xrLabel24.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold);
        // The Timepoint information heading sits at the band's origin (0, 0), so every Detail band
        // printout begins directly with this heading.
        xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        xrLabel24.Multiline = true;
        xrLabel24.Name = "xrLabel24";
        xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel24.SizeF = new System.Drawing.SizeF(216.7129F, 19.87518F);
        xrLabel24.StylePriority.UseFont = false;
        xrLabel24.StylePriority.UseTextAlignment = false;
        xrLabel24.Text = "Timepoint information";
        xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel25
        // 
        xrLabel25.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        // The date and DNA source values share y 105.93, about 33 units below their captions at
        // 72.51, and form the right part of the timepoint block.
        xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(457.22F, 105.9264F);
        xrLabel25.Multiline = true;
        xrLabel25.Name = "xrLabel25";
        xrLabel25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel25.SizeF = new System.Drawing.SizeF(96.9486F, 19.87515F);
        xrLabel25.StylePriority.UseFont = false;
        xrLabel25.StylePriority.UseTextAlignment = false;
        xrLabel25.Text = _TimepointSummaryReportSource.TimepointInformation.Date;
        xrLabel25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel26
        // 
        xrLabel26.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(5.577904F, 72.50952F);
        xrLabel26.Multiline = true;
        xrLabel26.Name = "xrLabel26";
        xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel26.SizeF = new System.Drawing.SizeF(428.4248F, 19.87523F);
        xrLabel26.StylePriority.UseFont = false;
        xrLabel26.StylePriority.UseTextAlignment = false;
        // The timepoint Id is printed here as text and encoded again in xrBarCode1 from the same
        // property. The human-readable text and the barcode therefore always carry the same value.
        xrLabel26.Text = _TimepointSummaryReportSource.TimepointInformation.Id;
        xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel22
        // 
        xrLabel22.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(457.5588F, 72.50961F);
        xrLabel22.Multiline = true;
        xrLabel22.Name = "xrLabel22";
        xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel22.SizeF = new System.Drawing.SizeF(96.60968F, 19.87514F);
        xrLabel22.StylePriority.UseFont = false;
        xrLabel22.StylePriority.UseTextAlignment = false;
        xrLabel22.Text = "Date";
        xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel28
        // 
        xrLabel28.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel28.LocationFloat = new DevExpress.Utils.PointFloat(593.0529F, 72.50952F);
        xrLabel28.Multiline = true;
        xrLabel28.Name = "xrLabel28";
        xrLabel28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel28.SizeF = new System.Drawing.SizeF(97.85242F, 19.87517F);
        xrLabel28.StylePriority.UseFont = false;
        xrLabel28.StylePriority.UseTextAlignment = false;
        xrLabel28.Text = "DNA source";
        xrLabel28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel27
        // 
        xrLabel27.Font = new DevExpress.Drawing.DXFont("Segoe UI", 11.25F, DevExpress.Drawing.DXFontStyle.Bold);
        xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(593.0529F, 105.9264F);
        xrLabel27.Multiline = true;
        xrLabel27.Name = "xrLabel27";
        xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel27.SizeF = new System.Drawing.SizeF(97.85242F, 19.87515F);
        xrLabel27.StylePriority.UseFont = false;
        xrLabel27.StylePriority.UseTextAlignment = false;
        xrLabel27.Text = _TimepointSummaryReportSource.TimepointInformation.DNASourceId;
        xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrBarCode1
        // 
        xrBarCode1.Font = new DevExpress.Drawing.DXFont("Arial", 8.25F);
        // The barcode is placed at y 95.94, just below the Id text, which ends at 72.51 + 19.88 =
        // 92.38. It spans 432.54 units, roughly the width of the Id label above it.
        xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(1.459991F, 95.94041F);
        // Module is the width of the narrowest bar in report units. At 1 unit, a longer Id
        // produces a wider symbol, which must share the box's 412.54 usable width (432.54 minus 10
        // units of padding on each side).
        xrBarCode1.Module = 1F;
        xrBarCode1.Name = "xrBarCode1";
        xrBarCode1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
        // Turning off the built-in text under the bars avoids printing the Id twice, because
        // xrLabel26 already shows it just above.
        xrBarCode1.ShowText = false;
        xrBarCode1.SizeF = new System.Drawing.SizeF(432.5428F, 29.8611F);
        xrBarCode1.StylePriority.UseFont = false;
        // CharsetAuto lets the generator choose the Code 128 character sets itself. The generator
        // is configured here, before it is assigned as the symbology on the next line.
        barCodeGenerator.CharacterSet = Code128Charset.CharsetAuto;
        xrBarCode1.Symbology = barCodeGenerator;
        // The barcode reads the same TimepointInformation.Id as xrLabel26, so changing one source
        // property changes both.
        xrBarCode1.Text = _TimepointSummaryReportSource.TimepointInformation.Id;
        // 
        // xrLabel23
        // 
        xrLabel23.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(1.459996F, 38.10438F);
        xrLabel23.Multiline = true;
        xrLabel23.Name = "xrLabel23";
        xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel23.SizeF = new System.Drawing.SizeF(169.3854F, 19.87521F);
        xrLabel23.StylePriority.UseFont = false;
        xrLabel23.StylePriority.UseTextAlignment = false;
        xrLabel23.Text = "Timepoint Id";
        xrLabel23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // PageHeader
        // 
        pageHeader.Controls.AddRange(new XRControl[]
        {
            xrLabel6,
            xrLabel5,
            xrLabel4,
            xrLabel3,
            xrLabel2,
            xrLabel1
        });
        // The header is 111.65 tall. Its labels form three rows, each 19.875 tall, starting at y
        // 10: 9.99999 + 19.875 = 29.875, and 29.875 + 19.875 = 49.75. The last row ends at 69.625,
        // leaving about 42 units of space before the page body.
        pageHeader.HeightF = 111.6513F;
        pageHeader.Name = "PageHeader";
        // 
        // xrLabel6
        // 
        xrLabel6.Font = new DevExpress.Drawing.DXFont("AvenirNext LT Pro Regular", 12F);
        // The right header column starts at x 390.25 and is 333.37 wide, ending at 723.61. The
        // left column is 366.67 wide from x 0, leaving a gap of about 23.6 units between the two
        // columns.
        xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(390.2463F, 49.75004F);
        xrLabel6.Multiline = true;
        xrLabel6.Name = "xrLabel6";
        xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel6.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
        xrLabel6.StylePriority.UseFont = false;
        xrLabel6.StylePriority.UseTextAlignment = false;
        // MoreInfo, DepartmentName and InstituteName fill the right column from the bottom row
        // upward. Like the other header texts, they are copied once when the report is built.
        xrLabel6.Text = _TimepointSummaryReportSource.GeneralReportInfo.MoreInfo;
        xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel5
        // 
        xrLabel5.Font = new DevExpress.Drawing.DXFont("AvenirNext LT Pro Regular", 12F);
        xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(390.2463F, 29.87502F);
        xrLabel5.Multiline = true;
        xrLabel5.Name = "xrLabel5";
        xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel5.SizeF = new System.Drawing.SizeF(333.3662F, 19.87501F);
        xrLabel5.StylePriority.UseFont = false;
        xrLabel5.StylePriority.UseTextAlignment = false;
        xrLabel5.Text = _TimepointSummaryReportSource.GeneralReportInfo.DepartmentName;
        xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel4
        // 
        xrLabel4.Font = new DevExpress.Drawing.DXFont("AvenirNext LT Pro Regular", 12F);
        xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(390.2463F, 9.99999F);
        xrLabel4.Multiline = true;
        xrLabel4.Name = "xrLabel4";
        xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel4.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
        xrLabel4.StylePriority.UseFont = false;
        xrLabel4.StylePriority.UseTextAlignment = false;
        xrLabel4.Text = _TimepointSummaryReportSource.GeneralReportInfo.InstituteName;
        xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel3
        // 
        xrLabel3.Font = new DevExpress.Drawing.DXFont("AvenirNext LT Pro Medium", 12F, DevExpress.Drawing.DXFontStyle.Bold);
        // The report date is the only bold text in the header and uses a different font face from
        // the five regular header labels.
        xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 49.75003F);
        xrLabel3.Multiline = true;
        xrLabel3.Name = "xrLabel3";
        xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel3.SizeF = new System.Drawing.SizeF(366.6666F, 19.87502F);
        xrLabel3.StylePriority.UseFont = false;
        xrLabel3.StylePriority.UseTextAlignment = false;
        xrLabel3.Text = _TimepointSummaryReportSource.GeneralReportInfo.ReoprtDate;
        xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel2
        // 
        xrLabel2.Font = new DevExpress.Drawing.DXFont("AvenirNext LT Pro Regular", 12F);
        xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 29.87501F);
        xrLabel2.Multiline = true;
        xrLabel2.Name = "xrLabel2";
        xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel2.SizeF = new System.Drawing.SizeF(366.6666F, 19.875F);
        xrLabel2.StylePriority.UseFont = false;
        xrLabel2.StylePriority.UseTextAlignment = false;
        xrLabel2.Text = _TimepointSummaryReportSource.GeneralReportInfo.ReportName;
        xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel1
        // 
        xrLabel1.Font = new DevExpress.Drawing.DXFont("AvenirNext LT Pro Regular", 12F);
        xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.99999F);
        xrLabel1.Multiline = true;
        xrLabel1.Name = "xrLabel1";
        xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel1.SizeF = new System.Drawing.SizeF(366.6666F, 19.875F);
        xrLabel1.StylePriority.UseFont = false;
        xrLabel1.StylePriority.UseTextAlignment = false;
        xrLabel1.Text = _TimepointSummaryReportSource.GeneralReportInfo.ApplicationName;
        xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // DetailReport
        // 
        detailReport.Bands.AddRange(new Band[] { detail1 });
        // Level 0 makes this the first nested detail report. DetailReport1, at Level 1, comes
        // after it.
        detailReport.Level = 0;
        detailReport.Name = "DetailReport";
        // 
        // Detail1
        // 
        detail1.Controls.AddRange(new XRControl[]
        {
            xrLine4,
            xrLabel32,
            xrLabel31,
            xrLabel38,
            xrLabel45,
            xrLabel44,
            xrLabel46,
            xrLabel39,
            xrLabel42
        });
        // Detail1 is 136.64 tall, which covers its lowest control, the kit line ending at 110.24 +
        // 19.88 = 130.11.
        detail1.HeightF = 136.6422F;
        // KeepTogether asks the layout engine to print the whole screening block on one page
        // rather than splitting it at a page break.
        detail1.KeepTogether = true;
        detail1.Name = "Detail1";
        // 
        // PageFooter
        // 
        pageFooter.Controls.AddRange(new XRControl[]
        {
            xrLine2,
            xrLabel48,
            xrPageInfo1,
            xrPictureBox5
        });
        // The footer height of 61.81 equals the image's bottom edge: 17.16 + 44.66 = 61.81. A
        // taller image or a lower position would extend past the band.
        pageFooter.HeightF = 61.81391F;
        pageFooter.Name = "PageFooter";
        // NotWithReportFooter suppresses this footer on the page that carries the report footer.
        // The report footer repeats the version, the page counter and the same-sized image itself,
        // so that page still shows them.
        pageFooter.PrintOn = PrintOnPages.NotWithReportFooter;
        // 
        // xrLine2
        // 
        xrLine2.ForeColor = System.Drawing.Color.Gray;
        xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(4.117922F, 4.029418F);
        xrLine2.Name = "xrLine2";
        xrLine2.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine2.StylePriority.UseForeColor = false;
        // 
        // xrLabel48
        // 
        xrLabel48.Font = new DevExpress.Drawing.DXFont("AvenirNext LT Pro Regular", 12F);
        xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(10F, 30.81124F);
        xrLabel48.Multiline = true;
        xrLabel48.Name = "xrLabel48";
        xrLabel48.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel48.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
        xrLabel48.StylePriority.UseFont = false;
        xrLabel48.StylePriority.UseTextAlignment = false;
        // ApplicationVersion is also copied into xrLabel57 in the report footer, so both places
        // print the same version text.
        xrLabel48.Text = _TimepointSummaryReportSource.GeneralReportInfo.ApplicationVersion;
        xrLabel48.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrPageInfo1
        // 
        xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(301.3931F, 27.68633F);
        xrPageInfo1.Name = "xrPageInfo1";
        xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrPageInfo1.SizeF = new System.Drawing.SizeF(100F, 23F);
        xrPageInfo1.StylePriority.UseFont = false;
        // In the format string, {0} is the current page and {1} the total page count. Page 2 of 5
        // therefore prints as "Page 2 (5)".
        xrPageInfo1.TextFormatString = "Page {0} ({1})";
        // 
        // xrPictureBox5
        // 
        xrPictureBox5.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox5.ImageSource"));
        // The image data is read from the resource string stored under this key. "img" is the
        // format name handed to ImageSource, while the three legend icons use "svg".
        xrPictureBox5.LocationFloat = new DevExpress.Utils.PointFloat(593.0529F, 17.15698F);
        xrPictureBox5.Name = "xrPictureBox5";
        xrPictureBox5.SizeF = new System.Drawing.SizeF(116.6205F, 44.65693F);
        // ZoomImage scales the image to fit the 116.62 × 44.66 box while keeping its proportions.
        xrPictureBox5.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        // 
        // ReportFooter
        // 
        reportFooter.Controls.AddRange(new XRControl[]
        {
            xrPictureBox3,
            xrPictureBox2,
            xrPictureBox1,
            xrLabel54,
            xrLabel55,
            xrLabel56,
            xrLabel52,
            xrLabel53,
            xrLabel51,
            xrLine5,
            xrLabel49,
            xrLabel47,
            xrLabel43,
            xrLabel41,
            xrLabel40,
            xrLine8,
            xrLine7,
            xrLine6,
            xrLabel37,
            xrLabel36,
            xrLabel50,
            xrLine9,
            xrPictureBox4,
            xrPageInfo2,
            xrLabel57
        });
        // The report footer height of 282.50 matches its lowest control, xrPictureBox4, which ends
        // at 237.84 + 44.66 = 282.50.
        reportFooter.HeightF = 282.5003F;
        reportFooter.Name = "ReportFooter";
        // PrintAtBottom places the report footer at the bottom of the last page instead of
        // directly after the last body content.
        reportFooter.PrintAtBottom = true;
        // 
        // xrLabel54
        // 
        xrLabel54.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // This range is the middle Noise row at y 123.88. It sits beside 1,000-10,000X, the second
        // icon and the warning-range sentence at the same height.
        xrLabel54.LocationFloat = new DevExpress.Utils.PointFloat(608.935F, 123.875F);
        xrLabel54.Multiline = true;
        xrLabel54.Name = "xrLabel54";
        xrLabel54.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel54.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel54.StylePriority.UseFont = false;
        xrLabel54.StylePriority.UseTextAlignment = false;
        xrLabel54.Text = "1-2%";
        xrLabel54.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel55
        // 
        xrLabel55.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // Below 1% is the first Noise row. It pairs with Above 10,000X, the first icon and the
        // within-threshold sentence.
        xrLabel55.LocationFloat = new DevExpress.Utils.PointFloat(608.935F, 96.61379F);
        xrLabel55.Multiline = true;
        xrLabel55.Name = "xrLabel55";
        xrLabel55.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel55.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel55.StylePriority.UseFont = false;
        xrLabel55.StylePriority.UseTextAlignment = false;
        xrLabel55.Text = "Below 1%";
        xrLabel55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel56
        // 
        xrLabel56.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel56.LocationFloat = new DevExpress.Utils.PointFloat(608.93F, 150F);
        xrLabel56.Multiline = true;
        xrLabel56.Name = "xrLabel56";
        xrLabel56.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel56.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel56.StylePriority.UseFont = false;
        xrLabel56.StylePriority.UseTextAlignment = false;
        xrLabel56.Text = "Above 2%";
        xrLabel56.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel52
        // 
        xrLabel52.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The legend table has a Coverage column at x 457.22 and a Noise column at x 608.93, with
        // headings at y 72.74. Three rows follow at about 96.6, 123.9 and 150, separated by gray
        // lines at 93, 120, 147 and 174. Each range pairs with the icon and the sentence at the
        // same height on the left.
        xrLabel52.LocationFloat = new DevExpress.Utils.PointFloat(457.22F, 72.73864F);
        xrLabel52.Multiline = true;
        xrLabel52.Name = "xrLabel52";
        xrLabel52.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel52.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel52.StylePriority.UseFont = false;
        xrLabel52.StylePriority.UseTextAlignment = false;
        xrLabel52.Text = "Coverage";
        xrLabel52.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel53
        // 
        xrLabel53.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel53.LocationFloat = new DevExpress.Utils.PointFloat(457.22F, 96.61379F);
        xrLabel53.Multiline = true;
        xrLabel53.Name = "xrLabel53";
        xrLabel53.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel53.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel53.StylePriority.UseFont = false;
        xrLabel53.StylePriority.UseTextAlignment = false;
        xrLabel53.Text = "Above 10,000X";
        xrLabel53.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel51
        // 
        xrLabel51.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // Below 1,000X is the third Coverage row at y 150. It shares that row with Above 2%,
        // xrPictureBox3 and the below-threshold sentence.
        xrLabel51.LocationFloat = new DevExpress.Utils.PointFloat(457.22F, 150F);
        xrLabel51.Multiline = true;
        xrLabel51.Name = "xrLabel51";
        xrLabel51.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel51.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel51.StylePriority.UseFont = false;
        xrLabel51.StylePriority.UseTextAlignment = false;
        xrLabel51.Text = "Below 1,000X";
        xrLabel51.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLine5
        // 
        xrLine5.ForeColor = System.Drawing.Color.Gray;
        // xrLine5 starts at x 11.46 and spans 718.54, so it ends at 730.00; xrLine6 and xrLine7
        // end there too. xrLine8 starts at 10 and ends at 728.54.
        xrLine5.LocationFloat = new DevExpress.Utils.PointFloat(11.46F, 93F);
        xrLine5.Name = "xrLine5";
        xrLine5.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine5.StylePriority.UseForeColor = false;
        // 
        // xrLabel49
        // 
        xrLabel49.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel49.LocationFloat = new DevExpress.Utils.PointFloat(608.9349F, 72.73865F);
        xrLabel49.Multiline = true;
        xrLabel49.Name = "xrLabel49";
        xrLabel49.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel49.SizeF = new System.Drawing.SizeF(114.6775F, 19.87512F);
        xrLabel49.StylePriority.UseFont = false;
        xrLabel49.StylePriority.UseTextAlignment = false;
        xrLabel49.Text = "Noise";
        xrLabel49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel47
        // 
        xrLabel47.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(457.22F, 123.875F);
        xrLabel47.Multiline = true;
        xrLabel47.Name = "xrLabel47";
        xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel47.SizeF = new System.Drawing.SizeF(114.6774F, 19.87512F);
        xrLabel47.StylePriority.UseFont = false;
        xrLabel47.StylePriority.UseTextAlignment = false;
        xrLabel47.Text = "1,000-10,000X";
        xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel43
        // 
        xrLabel43.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The legend sentences sit at x ≈ 109 to 111, to the right of the 24 × 24 icons at x
        // 30.21. This third sentence is on the y 150 row with xrPictureBox3.
        xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(109.22F, 150F);
        xrLabel43.Multiline = true;
        xrLabel43.Name = "xrLabel43";
        xrLabel43.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel43.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel43.StylePriority.UseFont = false;
        xrLabel43.StylePriority.UseTextAlignment = false;
        xrLabel43.Text = "Value is below recommended threshold";
        xrLabel43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel41
        // 
        xrLabel41.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(110.68F, 123F);
        xrLabel41.Multiline = true;
        xrLabel41.Name = "xrLabel41";
        xrLabel41.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel41.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel41.StylePriority.UseFont = false;
        xrLabel41.StylePriority.UseTextAlignment = false;
        xrLabel41.Text = "Value is in the warning range ";
        xrLabel41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel40
        // 
        xrLabel40.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        xrLabel40.LocationFloat = new DevExpress.Utils.PointFloat(109.2158F, 99.25379F);
        xrLabel40.Multiline = true;
        xrLabel40.Name = "xrLabel40";
        xrLabel40.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel40.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel40.StylePriority.UseFont = false;
        xrLabel40.StylePriority.UseTextAlignment = false;
        xrLabel40.Text = "Value is within the recommended threshold";
        xrLabel40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLine8
        // 
        xrLine8.ForeColor = System.Drawing.Color.Gray;
        xrLine8.LocationFloat = new DevExpress.Utils.PointFloat(10F, 174F);
        xrLine8.Name = "xrLine8";
        xrLine8.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine8.StylePriority.UseForeColor = false;
        // 
        // xrLine7
        // 
        xrLine7.ForeColor = System.Drawing.Color.Gray;
        xrLine7.LocationFloat = new DevExpress.Utils.PointFloat(11.46F, 147F);
        xrLine7.Name = "xrLine7";
        xrLine7.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine7.StylePriority.UseForeColor = false;
        // 
        // xrLine6
        // 
        xrLine6.ForeColor = System.Drawing.Color.Gray;
        xrLine6.LocationFloat = new DevExpress.Utils.PointFloat(11.46F, 120F);
        xrLine6.Name = "xrLine6";
        xrLine6.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine6.StylePriority.UseForeColor = false;
        // 
        // xrLabel37
        // 
        xrLabel37.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The Warnings and thresholds caption at y 61.78 sits above the legend table, whose column
        // headings start at 72.74.
        xrLabel37.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 61.78041F);
        xrLabel37.Multiline = true;
        xrLabel37.Name = "xrLabel37";
        xrLabel37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel37.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel37.StylePriority.UseFont = false;
        xrLabel37.StylePriority.UseTextAlignment = false;
        xrLabel37.Text = "Warnings and thresholds";
        xrLabel37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel36
        // 
        xrLabel36.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The approval caption at y 16.33 is the first line of the report footer and has no value
        // or signature control next to it.
        xrLabel36.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 16.32586F);
        xrLabel36.Multiline = true;
        xrLabel36.Name = "xrLabel36";
        xrLabel36.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel36.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel36.StylePriority.UseFont = false;
        xrLabel36.StylePriority.UseTextAlignment = false;
        xrLabel36.Text = "Approved by:";
        xrLabel36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLabel50
        // 
        xrLabel50.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // The abbreviation note at y 193.61 sits below the last legend divider at 174 and above
        // xrLine9 at 225.84.
        xrLabel50.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 193.6097F);
        xrLabel50.Multiline = true;
        xrLabel50.Name = "xrLabel50";
        xrLabel50.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel50.SizeF = new System.Drawing.SizeF(302.1773F, 19.87512F);
        xrLabel50.StylePriority.UseFont = false;
        xrLabel50.StylePriority.UseTextAlignment = false;
        xrLabel50.Text = "SMU = Sample mix up";
        xrLabel50.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrLine9
        // 
        xrLine9.ForeColor = System.Drawing.Color.Gray;
        // xrLine9 separates the legend from the closing row. The closing row's controls start at y
        // 237.84, 12 units below this line.
        xrLine9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 225.8432F);
        xrLine9.Name = "xrLine9";
        xrLine9.SizeF = new System.Drawing.SizeF(718.5399F, 2.000061F);
        xrLine9.StylePriority.UseForeColor = false;
        // 
        // xrPictureBox4
        // 
        xrPictureBox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox4.ImageSource"));
        // The closing-row image uses the same x of 593.05 and the same size of 116.62 × 44.66 as
        // the page-footer image, so the last page keeps the footer's look even though the page
        // footer is suppressed there.
        xrPictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(593.0529F, 237.8432F);
        xrPictureBox4.Name = "xrPictureBox4";
        xrPictureBox4.SizeF = new System.Drawing.SizeF(116.6204F, 44.65709F);
        xrPictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        // 
        // xrPageInfo2
        // 
        xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
        // Same "Page {0} ({1})" format as the page footer, so the counter on the last page reads
        // the same way as on other pages.
        xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(295.511F, 249.5003F);
        xrPageInfo2.Name = "xrPageInfo2";
        xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrPageInfo2.SizeF = new System.Drawing.SizeF(100F, 23F);
        xrPageInfo2.StylePriority.UseFont = false;
        xrPageInfo2.TextFormatString = "Page {0} ({1})";
        // 
        // xrLabel57
        // 
        xrLabel57.Font = new DevExpress.Drawing.DXFont("AvenirNext LT Pro Regular", 12F);
        xrLabel57.LocationFloat = new DevExpress.Utils.PointFloat(4.117922F, 252.6251F);
        xrLabel57.Multiline = true;
        xrLabel57.Name = "xrLabel57";
        xrLabel57.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        xrLabel57.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
        xrLabel57.StylePriority.UseFont = false;
        xrLabel57.StylePriority.UseTextAlignment = false;
        // The version is copied again from the same source property as xrLabel48, to stand in for
        // the page footer on the page where that footer is suppressed.
        xrLabel57.Text = _TimepointSummaryReportSource.GeneralReportInfo.ApplicationVersion;
        xrLabel57.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // xrPictureBox1
        // 
        xrPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox1.ImageSource"));
        // The first legend icon at y 95.13 sits just below divider xrLine5 at 93. The other two
        // icons follow at 123 and 150, matching the three legend rows.
        xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(30.21021F, 95.12882F);
        xrPictureBox1.Name = "xrPictureBox1";
        xrPictureBox1.SizeF = new System.Drawing.SizeF(24F, 24F);
        xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        // 
        // xrPictureBox2
        // 
        xrPictureBox2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox2.ImageSource"));
        xrPictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(30.21F, 123F);
        xrPictureBox2.Name = "xrPictureBox2";
        xrPictureBox2.SizeF = new System.Drawing.SizeF(24F, 24F);
        xrPictureBox2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        // 
        // xrPictureBox3
        // 
        xrPictureBox3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox3.ImageSource"));
        xrPictureBox3.LocationFloat = new DevExpress.Utils.PointFloat(30.21F, 150F);
        xrPictureBox3.Name = "xrPictureBox3";
        xrPictureBox3.SizeF = new System.Drawing.SizeF(24F, 24F);
        xrPictureBox3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
        // 
        // DetailReport1
        // 
        detailReport1.Bands.AddRange(new Band[] { detail2, groupHeader2 });
        // Level 1 makes this nested detail report print after DetailReport, which is at Level 0.
        detailReport1.Level = 1;
        detailReport1.Name = "DetailReport1";
        // PageBreak.BeforeBand starts this detail report on a new page, after the screening block.
        detailReport1.PageBreak = PageBreak.BeforeBand;
        // 
        // Detail2
        // 
        detail2.Name = "Detail2";
        // 
        // GroupHeader2
        // 
        groupHeader2.HeightF = 25.59115F;
        groupHeader2.Name = "GroupHeader2";
        // 
        // xtraReport
        // 
        var report = new XtraReport { Margins = new DevExpress.Drawing.DXMargins(
            left: 60, right: 60, top: 30, bottom: 30) };
        // Band kinds, not their order in this array, decide where each band prints. The two nested
        // detail reports run in Level order. The margins set just above are 60 units on the left
        // and right and 30 at the top and bottom.
        report.Bands.AddRange(new Band[] { topMarginBand, bottomMarginBand, detailBand, pageHeader, pageFooter, reportFooter, detailReport, detailReport1 });
        // A new report object is returned on every call. XtraReport is a component, so the caller
        // owns it and should dispose it when finished.
        return report;
    }
}
