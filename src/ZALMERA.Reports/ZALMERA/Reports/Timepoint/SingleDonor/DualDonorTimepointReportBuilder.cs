/*
 * Builds a DevExpress XtraReport that summarizes one timepoint for a recipient with two donors.
 * The report has a page header with application, report and institute details, sections for the
 * timepoint, the project and the screening, a comment, a legend of warning thresholds, and a
 * section headed with average chimerism for the selected individual. The constructor runs the
 * summary mapper once and keeps its result in _TimepointSummaryReportSource. GetReport then
 * creates all bands and controls from scratch and copies strings from that source into label texts
 * and the barcode. Nothing is data-bound, so each report is a snapshot of the source as it stood
 * when GetReport was called, and each call returns a new, independent report.
 */
using ZALMERA.Model;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraReports.UI;
using System.Drawing;
using System.Drawing.Printing;

namespace ZALMERA.Reports.Timepoint.SingleDonor
{
    /// <summary>
    /// Report builder for the dual-donor timepoint layout. Construction prepares the data, and
    /// GetReport turns it into a report object. The base class receives the settings and
    /// configuration before the constructor body runs, so base state is already set when the mapper
    /// is called.
    /// </summary>
    public class DualDonorTimepointReportBuilder : ReportBuilderBase, IReportHelper
    {
        /// <summary>
        /// Holds the timepoint passed to the constructor, which may be null. GetReport takes all of
        /// its values from _TimepointSummaryReportSource and does not read this property.
        /// </summary>
        public ZALMERA.Model.Timepoint? _timepoint { get; set; }
        /// <summary>
        /// Mapped strings that GetReport prints. GetReport reads it at call time, so assigning a
        /// different source after construction changes what the next GetReport call shows.
        /// GetReport dereferences it without a null check, so it must be non-null, with non-null
        /// ScreeningInformation, TimepointInformation, ProjectInformation and GeneralReportInfo
        /// parts, before GetReport runs.
        /// </summary>
        public ZALMERA.Model.Reports.TimepointSummaryReportSource? _TimepointSummaryReportSource { get; set; }

        /// <summary>
        /// All mapping work happens here, once per builder, so later GetReport calls do no project
        /// lookups. selectedIndividual is dereferenced through ToString, so a null argument throws
        /// NullReferenceException before any mapping starts. A null timepoint is passed through to
        /// the mapper unchanged.
        /// </summary>
        public DualDonorTimepointReportBuilder(ProjectV3 projectV3, ZALMERA.Model.Timepoint? timepoint, SelectedIndividual selectedIndividual, ApplicationSettingsV3 settings, ApplicationConfiguration appConfig)
            : base(settings, appConfig)
        {
            // The mapper comes from the Summary namespace, so this report uses the same source
            // shape as the summary report.
            ZALMERA.Reports.Timepoint.Summary.MapProjectToReport mapProjectToReport = new ZALMERA.Reports.Timepoint.Summary.MapProjectToReport();
            // Converts the project, timepoint and settings into display strings in one call. The
            // selected individual is passed as its ToString text, and the report later prints that
            // text in the chimerism heading through GeneralReportInfo.SelectedIndividual.
            _TimepointSummaryReportSource = mapProjectToReport.MapToDataSource(projectV3, timepoint, selectedIndividual.ToString(), settings, appConfig);
            // Stored after the mapping, so the mapper's result does not depend on this property.
            _timepoint = timepoint;
        }

        /// <summary>
        /// Builds the full report in four steps: it creates every control, sets each control's
        /// font, position, size and text, places the controls in their bands, and adds the bands to
        /// the report. Each call allocates new controls, so returned reports share no control
        /// instances and can be changed or disposed independently. Any exception thrown by a
        /// property read on the source propagates out, and no partial report is returned.
        /// </summary>
        public DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            // Resources are looked up by the Timepoint_DualDonor type, so the image strings for
            // the picture boxes must exist in that type's resource set under keys such as
            // "xrPictureBox5.ImageSource". If a key is missing, GetString returns null and the
            // ImageSource for that picture has no data.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Timepoint_DualDonor));

            // Created before the barcode control and attached to it as its symbology further down,
            // once its character set is chosen.
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            #region XRControlDeclarations
            // Every band and control is a local variable, so nothing outlives the call except
            // through the returned report. The names carry no meaning of their own; the caption or
            // source property set on each control shows its role.
            TopMarginBand topMarginBand = new TopMarginBand();
            BottomMarginBand bottomMarginBand = new BottomMarginBand();
            DetailBand detailBand = new DetailBand();
            // These screening-section controls are added to two collections: detailBand's list and
            // detail1's list further down. Their coordinates fit detail1, whose height equals the
            // bottom of the lowest of them.
            XRLabel xrLabel47 = new XRLabel();
            XRLabel xrLabel48 = new XRLabel();
            XRLabel xrLabel41 = new XRLabel();
            XRLabel xrLabel43 = new XRLabel();
            XRLabel xrLabel40 = new XRLabel();
            XRLabel xrLabel32 = new XRLabel();
            XRLabel xrLabel33 = new XRLabel();
            XRLabel xrLabel36 = new XRLabel();
            XRLine xrLine4 = new XRLine();
            XRLine xrLine1 = new XRLine();
            XRLabel xrLabel42 = new XRLabel();
            XRLabel xrLabel38 = new XRLabel();
            XRLabel xrLabel37 = new XRLabel();
            XRLabel xrLabel39 = new XRLabel();
            XRLabel xrLabel45 = new XRLabel();
            XRLabel xrLabel46 = new XRLabel();
            XRLabel xrLabel44 = new XRLabel();
            XRLabel xrLabel31 = new XRLabel();
            XRLabel xrLabel29 = new XRLabel();
            XRLabel xrLabel30 = new XRLabel();
            XRLabel xrLabel18 = new XRLabel();
            XRBarCode xrBarCode1 = new XRBarCode();
            XRLabel xrLabel27 = new XRLabel();
            XRLabel xrLabel28 = new XRLabel();
            XRLabel xrLabel22 = new XRLabel();
            XRLabel xrLabel26 = new XRLabel();
            XRLabel xrLabel25 = new XRLabel();
            XRLabel xrLabel24 = new XRLabel();
            XRLine xrLine3 = new XRLine();
            XRLabel xrLabel17 = new XRLabel();
            XRLabel xrLabel21 = new XRLabel();
            XRLabel xrLabel23 = new XRLabel();
            XRLabel xrLabel19 = new XRLabel();
            XRLabel xrLabel16 = new XRLabel();
            XRLabel xrLabel20 = new XRLabel();
            XRLabel xrLabel14 = new XRLabel();
            XRLabel xrLabel15 = new XRLabel();
            XRLabel xrLabel12 = new XRLabel();
            XRLabel xrLabel13 = new XRLabel();
            XRLabel xrLabel10 = new XRLabel();
            XRLabel xrLabel11 = new XRLabel();
            XRLabel xrLabel7 = new XRLabel();
            XRLabel xrLabel9 = new XRLabel();
            XRLabel xrLabel8 = new XRLabel();
            XRLabel xrLabel35 = new XRLabel();
            XRLabel xrLabel34 = new XRLabel();
            // The page header holds six labels in two columns of three rows.
            PageHeaderBand pageHeaderBand = new PageHeaderBand();
            XRLabel xrLabel1 = new XRLabel();
            XRLabel xrLabel2 = new XRLabel();
            XRLabel xrLabel3 = new XRLabel();
            XRLabel xrLabel4 = new XRLabel();
            XRLabel xrLabel5 = new XRLabel();
            XRLabel xrLabel6 = new XRLabel();
            // The page footer and the report footer each get their own version label, page counter
            // and logo, because the page footer is suppressed on the page that carries the report
            // footer.
            PageFooterBand pageFooterBand = new PageFooterBand();
            XRLine xrLine2 = new XRLine();
            XRLabel xrLabel64 = new XRLabel();
            XRPageInfo xrPageInfo1 = new XRPageInfo();
            XRPictureBox xrPictureBox5 = new XRPictureBox();
            ReportFooterBand reportFooterBand1 = new ReportFooterBand();
            XRLabel xrLabel57 = new XRLabel();
            XRPageInfo xrPageInfo2 = new XRPageInfo();
            XRPictureBox xrPictureBox4 = new XRPictureBox();
            XRLine xrLine9 = new XRLine();
            XRLabel xrLabel50 = new XRLabel();
            XRLabel xrLabel49 = new XRLabel();
            XRLabel xrLabel51 = new XRLabel();
            XRLine xrLine6 = new XRLine();
            XRLine xrLine7 = new XRLine();
            XRLine xrLine8 = new XRLine();
            XRLabel xrLabel52 = new XRLabel();
            XRLabel xrLabel53 = new XRLabel();
            XRLabel xrLabel54 = new XRLabel();
            XRLabel xrLabel55 = new XRLabel();
            XRLabel xrLabel56 = new XRLabel();
            XRLine xrLine5 = new XRLine();
            XRLabel xrLabel58 = new XRLabel();
            XRLabel xrLabel59 = new XRLabel();
            XRLabel xrLabel60 = new XRLabel();
            XRLabel xrLabel61 = new XRLabel();
            XRLabel xrLabel62 = new XRLabel();
            XRLabel xrLabel63 = new XRLabel();
            XRPictureBox xrPictureBox1 = new XRPictureBox();
            XRPictureBox xrPictureBox2 = new XRPictureBox();
            XRPictureBox xrPictureBox3 = new XRPictureBox();
            // Two detail reports hang off the main report. Neither is given a DataSource or
            // DataMember here, and their order comes from the Level values set further down.
            DetailReportBand detailReportBand1 = new DetailReportBand();
            DetailBand detail1 = new DetailBand();
            DetailReportBand detailReportBand2 = new DetailReportBand();
            DetailBand detail2 = new DetailBand();
            GroupHeaderBand groupHeaderBand1 = new GroupHeaderBand();
            #endregion XrcontrolDeclarations

            // DXMargins takes left, right, top and bottom, so the page has 60 units of margin on
            // each side, 30 at the top and 0 at the bottom. The usable width is the page width
            // minus 120, and the widest controls end near x 721.46 (2.92 + 718.54).
            DevExpress.XtraReports.UI.XtraReport xtraReport1 = new DevExpress.XtraReports.UI.XtraReport
            {
                Margins = new DevExpress.Drawing.DXMargins(60, 60, 30, 0)
            };

            // topMarginBand 
            topMarginBand.HeightF = 30F;
            // A height of 30 matches the 30-unit top margin given to the report.
            topMarginBand.Name = "TopMargin";

            // bottomMarginBand
            bottomMarginBand.HeightF = 30F;
            // The bottom margin band is given 30 units of height, while the report's bottom margin
            // is 0.
            bottomMarginBand.Name = "BottomMargin";

            // detailBand
            detailBand.Controls.AddRange([
                xrLabel47,
                xrLabel48,
                xrLabel41,
                xrLabel43,
                xrLabel40,
                xrLabel32,
                xrLabel33,
                xrLabel36,
                xrLine4,
                xrLine1,
                xrLabel42,
                xrLabel38,
                xrLabel37,
                xrLabel39,
                xrLabel45,
                xrLabel46,
                xrLabel44,
                xrLabel31,
                xrLabel29,
                xrLabel30,
                xrLabel18,
                xrBarCode1,
                xrLabel27,
                xrLabel28,
                xrLabel22,
                xrLabel26,
                xrLabel25,
                xrLabel24,
                xrLine3,
                xrLabel17,
                xrLabel21,
                xrLabel23,
                xrLabel19,
                xrLabel16,
                xrLabel20,
                xrLabel14,
                xrLabel15,
                xrLabel12,
                xrLabel13,
                xrLabel10,
                xrLabel11,
                xrLabel7,
                xrLabel9,
                xrLabel8,
                xrLabel35,
                xrLabel34
            ]);
            // Fixed height that fits the lowest control, the comment body: 550 + 49.96 = 599.96,
            // leaving about 4.4 units of space at the bottom.
            detailBand.HeightF = 604.325928F;
            detailBand.Name = "Detail";

            // label informative marker

            // xrLabel47
            xrLabel47.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            // The informative-marker counts sit in a narrow column at x 501.32 that is 34.68 wide,
            // just right of the row captions at x 381.67, which end at 485.56. Rows are at y 86.22
            // for the recipient, 115.54 for Donor1 and 143.04 for Donor2.
            xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(501.3154F, 143.041641F);
            xrLabel47.Multiline = true;
            xrLabel47.Name = "xrLabel47";
            // PaddingInfo takes left, right, top and bottom, then a dpi of 100. At 100 dpi one
            // unit is a hundredth of an inch, so the text is inset by 2 units horizontally and has
            // no vertical inset.
            xrLabel47.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel47.SizeF = new System.Drawing.SizeF(34.67996F, 19.875183F);
            // With both style-priority flags cleared, the font and alignment set on this control
            // override any style applied to it. The same pair of flags is set on nearly every
            // label below.
            xrLabel47.StylePriority.UseFont = false;
            xrLabel47.StylePriority.UseTextAlignment = false;
            // The count string is copied into the label now. If the mapper's value changes later,
            // the built report keeps the old text.
            xrLabel47.Text = _TimepointSummaryReportSource.ScreeningInformation.NumberOfMarkersInformativeForDonor2;
            xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel48
            // 
            xrLabel48.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            // The row captions for the recipient and both donors share x 381.67 and a width of
            // 103.89, so they line up in a column.
            xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(381.6686F, 143.041641F);
            xrLabel48.Multiline = true;
            xrLabel48.Name = "xrLabel48";
            xrLabel48.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel48.SizeF = new System.Drawing.SizeF(103.893066F, 19.8751221F);
            xrLabel48.StylePriority.UseFont = false;
            xrLabel48.StylePriority.UseTextAlignment = false;
            xrLabel48.Text = "Donor2";
            xrLabel48.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel41
            // 
            xrLabel41.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(501.3154F, 115.541641F);
            xrLabel41.Multiline = true;
            xrLabel41.Name = "xrLabel41";
            xrLabel41.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel41.SizeF = new System.Drawing.SizeF(34.67996F, 19.875183F);
            xrLabel41.StylePriority.UseFont = false;
            xrLabel41.StylePriority.UseTextAlignment = false;
            // The Donor1 count sits 27.5 units above the Donor2 count, at y 115.54 against 143.04.
            xrLabel41.Text = _TimepointSummaryReportSource.ScreeningInformation.NumberOfMarkersInformativeForDonor1;
            xrLabel41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel43
            // 
            xrLabel43.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(381.6686F, 115.541641F);
            xrLabel43.Multiline = true;
            xrLabel43.Name = "xrLabel43";
            xrLabel43.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel43.SizeF = new System.Drawing.SizeF(103.893066F, 19.8751221F);
            xrLabel43.StylePriority.UseFont = false;
            xrLabel43.StylePriority.UseTextAlignment = false;
            xrLabel43.Text = "Donor1";
            xrLabel43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel40
            // 
            xrLabel40.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            // The Recipient row sits at y 86.22, level with the screening id value at the far
            // left.
            xrLabel40.LocationFloat = new DevExpress.Utils.PointFloat(381.6686F, 86.22328F);
            xrLabel40.Multiline = true;
            xrLabel40.Name = "xrLabel40";
            xrLabel40.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel40.SizeF = new System.Drawing.SizeF(103.893066F, 19.8751221F);
            xrLabel40.StylePriority.UseFont = false;
            xrLabel40.StylePriority.UseTextAlignment = false;
            xrLabel40.Text = "Recipient";
            xrLabel40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel32
            // 
            xrLabel32.Font = (DXFont)new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // This section heading uses 12 pt bold, while the fields use 9.75 pt captions and
            // 11.25 pt bold values.
            xrLabel32.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 20.1472F);
            xrLabel32.Multiline = true;
            xrLabel32.Name = "xrLabel32";
            xrLabel32.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel32.SizeF = new System.Drawing.SizeF(332.411438F, 19.87517F);
            xrLabel32.StylePriority.UseFont = false;
            xrLabel32.StylePriority.UseTextAlignment = false;
            xrLabel32.Text = "Screening information";
            xrLabel32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel33
            // 
            xrLabel33.Font = (DXFont)new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The comment heading at y 520 sits 10 units below the separator line at y 510.
            xrLabel33.LocationFloat = new DevExpress.Utils.PointFloat(2.92F, 520F);
            xrLabel33.Multiline = true;
            xrLabel33.Name = "xrLabel33";
            xrLabel33.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel33.SizeF = new System.Drawing.SizeF(499.8172F, 26.1251526F);
            xrLabel33.StylePriority.UseFont = false;
            xrLabel33.StylePriority.UseTextAlignment = false;
            xrLabel33.Text = "Comment";
            xrLabel33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel36
            // 
            xrLabel36.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel36.LocationFloat = new DevExpress.Utils.PointFloat(2.92F, 550F);
            xrLabel36.Multiline = true;
            xrLabel36.Name = "xrLabel36";
            xrLabel36.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            // The comment body spans the full 718.54 width. Because Multiline is true, line breaks
            // in the comment text are kept.
            xrLabel36.SizeF = new System.Drawing.SizeF(718.5399F, 49.96094F);
            xrLabel36.StylePriority.UseFont = false;
            xrLabel36.StylePriority.UseTextAlignment = false;
            xrLabel36.Text = _TimepointSummaryReportSource.TimepointInformation.Comment;
            // TopJustify starts the text at the top of the box and justifies its lines, so a long
            // comment flows downward from y 550.
            xrLabel36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // xrLine4
            // 
            xrLine4.ForeColor = System.Drawing.Color.Gray;
            // The top rule of the screening section, at y 3.17, spans the full width. Gray comes
            // from ForeColor together with UseForeColor = false.
            xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 3.17395496F);
            xrLine4.Name = "xrLine4";
            xrLine4.SizeF = new System.Drawing.SizeF(718.5399F, 2.00006104F);
            xrLine4.StylePriority.UseForeColor = false;
            // 
            // xrLine1
            // 
            xrLine1.ForeColor = System.Drawing.Color.Gray;
            // The separator between the donor rows, which end at 492, and the comment heading at
            // 520.
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(2.92F, 510F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(718.5399F, 2.00006104F);
            xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrLabel42
            // 
            xrLabel42.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption "Screening Id" at y 54.89 sits above its value at y 86.22.
            xrLabel42.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 54.88968F);
            xrLabel42.Multiline = true;
            xrLabel42.Name = "xrLabel42";
            xrLabel42.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel42.SizeF = new System.Drawing.SizeF(216.393051F, 19.87515F);
            xrLabel42.StylePriority.UseFont = false;
            xrLabel42.StylePriority.UseTextAlignment = false;
            xrLabel42.Text = "Screening Id";
            xrLabel42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel38
            // 
            xrLabel38.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel38.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 86.22328F);
            xrLabel38.Multiline = true;
            xrLabel38.Name = "xrLabel38";
            xrLabel38.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel38.SizeF = new System.Drawing.SizeF(216.393051F, 19.87515F);
            xrLabel38.StylePriority.UseFont = false;
            xrLabel38.StylePriority.UseTextAlignment = false;
            // The screening id, taken from the mapped ScreeningInformation.
            xrLabel38.Text = _TimepointSummaryReportSource.ScreeningInformation.Id;
            xrLabel38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel37
            // 
            xrLabel37.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel37.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 143.041641F);
            xrLabel37.Multiline = true;
            xrLabel37.Name = "xrLabel37";
            xrLabel37.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel37.SizeF = new System.Drawing.SizeF(302.177338F, 19.8751221F);
            xrLabel37.StylePriority.UseFont = false;
            xrLabel37.StylePriority.UseTextAlignment = false;
            // A fixed prefix joined with the kit string. In C#, joining with a null UsedKit yields
            // just the prefix.
            xrLabel37.Text = "Used kit: Evrera for " + _TimepointSummaryReportSource.ScreeningInformation.UsedKit;
            xrLabel37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel39
            // 
            xrLabel39.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel39.LocationFloat = new DevExpress.Utils.PointFloat(381.6686F, 54.88968F);
            xrLabel39.Multiline = true;
            xrLabel39.Name = "xrLabel39";
            xrLabel39.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel39.SizeF = new System.Drawing.SizeF(155.7868F, 19.87512F);
            xrLabel39.StylePriority.UseFont = false;
            xrLabel39.StylePriority.UseTextAlignment = false;
            xrLabel39.Text = "Informative markers";
            xrLabel39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel45
            // 
            xrLabel45.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(501.3154F, 86.22316F);
            xrLabel45.Multiline = true;
            xrLabel45.Name = "xrLabel45";
            xrLabel45.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel45.SizeF = new System.Drawing.SizeF(34.67996F, 19.875183F);
            xrLabel45.StylePriority.UseFont = false;
            xrLabel45.StylePriority.UseTextAlignment = false;
            // The informative count for the recipient, shown level with the Recipient caption.
            xrLabel45.Text = _TimepointSummaryReportSource.ScreeningInformation.NumberOfMarkersInformativeForRecipient;
            xrLabel45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel46
            // 
            xrLabel46.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            // A single uninformative count at x 598.93, printed on the recipient row only. The
            // donor rows have no matching value.
            xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(598.9349F, 86.22328F);
            xrLabel46.Multiline = true;
            xrLabel46.Name = "xrLabel46";
            xrLabel46.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel46.SizeF = new System.Drawing.SizeF(48.7307739F, 19.87512F);
            xrLabel46.StylePriority.UseFont = false;
            xrLabel46.StylePriority.UseTextAlignment = false;
            xrLabel46.Text = _TimepointSummaryReportSource.ScreeningInformation.UninformativeMarkers;
            xrLabel46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel44
            // 
            xrLabel44.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F);
            // This header is centered over the 177.92-wide area from x 540.62 to 718.54, above the
            // single uninformative count.
            xrLabel44.LocationFloat = new DevExpress.Utils.PointFloat(540.623047F, 54.88968F);
            xrLabel44.Multiline = true;
            xrLabel44.Name = "xrLabel44";
            xrLabel44.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel44.SizeF = new System.Drawing.SizeF(177.917F, 19.87512F);
            xrLabel44.StylePriority.UseFont = false;
            xrLabel44.StylePriority.UseTextAlignment = false;
            xrLabel44.Text = "Uninformative markers";
            xrLabel44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel31
            // 
            xrLabel31.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            // The second transplantation date, at x 460, is level with the Donor2 id at y 472.11,
            // pairing each donor with a date in the right column.
            xrLabel31.LocationFloat = new DevExpress.Utils.PointFloat(459.996F, 472.11F);
            xrLabel31.Multiline = true;
            xrLabel31.Name = "xrLabel31";
            xrLabel31.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel31.SizeF = new System.Drawing.SizeF(256.536346F, 19.875145F);
            xrLabel31.StylePriority.UseFont = false;
            xrLabel31.StylePriority.UseTextAlignment = false;
            // Filled from TransplantationDate2, while the first date label uses
            // TransplantationDate.
            xrLabel31.Text = _TimepointSummaryReportSource.ProjectInformation.TransplantationDate2;
            xrLabel31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel29
            // 
            xrLabel29.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The Donor2 caption and value at y 450.21 and 472.11 repeat the spacing of the Donor1
            // block, which uses y 384.78 and 408.36.
            xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(2.92005539F, 450.2083F);
            xrLabel29.Multiline = true;
            xrLabel29.Name = "xrLabel29";
            xrLabel29.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel29.SizeF = new System.Drawing.SizeF(434.00269F, 19.87512F);
            xrLabel29.StylePriority.UseFont = false;
            xrLabel29.StylePriority.UseTextAlignment = false;
            xrLabel29.Text = "Donor2 Id";
            xrLabel29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel30
            // 
            xrLabel30.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel30.LocationFloat = new DevExpress.Utils.PointFloat(2.92F, 472.11F);
            xrLabel30.Multiline = true;
            xrLabel30.Name = "xrLabel30";
            xrLabel30.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel30.SizeF = new System.Drawing.SizeF(434F, 19.88F);
            xrLabel30.StylePriority.UseFont = false;
            xrLabel30.StylePriority.UseTextAlignment = false;
            // The second donor's id, from ProjectInformation.Donor2Id.
            xrLabel30.Text = _TimepointSummaryReportSource.ProjectInformation.Donor2Id;
            xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel18
            // 
            xrLabel18.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            // The recipient id, on the same row at y 340.58 as the transplantation type on the
            // right.
            xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(1.46F, 340.58F);
            xrLabel18.Multiline = true;
            xrLabel18.Name = "xrLabel18";
            xrLabel18.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel18.SizeF = new System.Drawing.SizeF(434F, 19.88F);
            xrLabel18.StylePriority.UseFont = false;
            xrLabel18.StylePriority.UseTextAlignment = false;
            xrLabel18.Text = _TimepointSummaryReportSource.ProjectInformation.RecipientId;
            xrLabel18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrBarCode1
            // 
            xrBarCode1.Font = (DXFont)new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The barcode sits under the timepoint id label: the label ends near y 98.2 and the
            // barcode starts at 101.77 with a height of 29.86.
            xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 101.773697F);
            // Module is the width of the narrowest bar in report units. Longer ids produce wider
            // barcodes.
            xrBarCode1.Module = 1F;
            xrBarCode1.Name = "xrBarCode1";
            xrBarCode1.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
            // The human-readable text is hidden because the same id is already printed by the
            // label just above.
            xrBarCode1.ShowText = false;
            xrBarCode1.SizeF = new System.Drawing.SizeF(432.542785F, 29.8611031F);
            xrBarCode1.StylePriority.UseFont = false;
            // CharsetAuto lets the Code 128 generator choose and switch subsets to suit the
            // characters of the id.
            code128Generator1.CharacterSet = Code128Charset.CharsetAuto;
            // The configured generator is attached here. The cast matches the declared type of
            // Symbology.
            xrBarCode1.Symbology = (BarCodeGeneratorBase)code128Generator1;
            // The barcode encodes TimepointInformation.Id, the same value shown as text by
            // xrLabel26.
            xrBarCode1.Text = _TimepointSummaryReportSource.TimepointInformation.Id;
            // 
            // xrLabel27
            // 
            xrLabel27.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(590.395F, 111.759705F);
            xrLabel27.Multiline = true;
            xrLabel27.Name = "xrLabel27";
            xrLabel27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel27.SizeF = new System.Drawing.SizeF(97.85242F, 19.875145F);
            xrLabel27.StylePriority.UseFont = false;
            xrLabel27.StylePriority.UseTextAlignment = false;
            // The DNA source value at x 590.40 sits under its caption at y 78.34, to the right of
            // the date.
            xrLabel27.Text = _TimepointSummaryReportSource.TimepointInformation.DNASourceId;
            xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel28
            // 
            xrLabel28.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel28.LocationFloat = new DevExpress.Utils.PointFloat(590.395F, 78.34288F);
            xrLabel28.Multiline = true;
            xrLabel28.Name = "xrLabel28";
            xrLabel28.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel28.SizeF = new System.Drawing.SizeF(97.85242F, 19.87517F);
            xrLabel28.StylePriority.UseFont = false;
            xrLabel28.StylePriority.UseTextAlignment = false;
            xrLabel28.Text = "DNA source";
            xrLabel28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel22
            // 
            xrLabel22.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The Date caption at x 454.90 heads the column in which the timepoint date value
            // appears.
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(454.9008F, 78.3429538F);
            xrLabel22.Multiline = true;
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(96.60968F, 19.8751431F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Date";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel26
            // 
            xrLabel26.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(2.91996074F, 78.34288F);
            xrLabel26.Multiline = true;
            xrLabel26.Name = "xrLabel26";
            xrLabel26.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel26.SizeF = new System.Drawing.SizeF(428.424774F, 19.8752327F);
            xrLabel26.StylePriority.UseFont = false;
            xrLabel26.StylePriority.UseTextAlignment = false;
            // The timepoint id as text, 428.42 wide, directly above the barcode that encodes the
            // same value.
            xrLabel26.Text = _TimepointSummaryReportSource.TimepointInformation.Id;
            xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel25
            // 
            xrLabel25.CanGrow = false;
            xrLabel25.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(454.561993F, 111.759705F);
            xrLabel25.Name = "xrLabel25";
            xrLabel25.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel25.SizeF = new System.Drawing.SizeF(96.9486F, 19.875145F);
            xrLabel25.StylePriority.UseFont = false;
            xrLabel25.StylePriority.UseTextAlignment = false;
            // The timepoint date string, used as mapped without formatting here.
            xrLabel25.Text = _TimepointSummaryReportSource.TimepointInformation.Date;
            xrLabel25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel24
            // 
            xrLabel24.Font = (DXFont)new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The x of 1.59E-05 is effectively zero, so this heading aligns with the left edge.
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 10.0000105F);
            xrLabel24.Multiline = true;
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(216.7129F, 19.8751831F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.StylePriority.UseTextAlignment = false;
            xrLabel24.Text = "Timepoint information";
            xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine3
            // 
            xrLine3.ForeColor = System.Drawing.Color.Gray;
            // The rule at y 142.58 separates the timepoint block, which ends near 131.6 with the
            // barcode and date, from the project heading at 154.99.
            xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 142.575F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new System.Drawing.SizeF(718.54F, 2.00006104F);
            xrLine3.StylePriority.UseForeColor = false;
            // 
            // xrLabel17
            // 
            xrLabel17.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            // The project id, under its caption at y 251.25.
            xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(1.46F, 275F);
            xrLabel17.Multiline = true;
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel17.SizeF = new System.Drawing.SizeF(434.0027F, 19.87518F);
            xrLabel17.StylePriority.UseFont = false;
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.Text = _TimepointSummaryReportSource.ProjectInformation.ProjectId;
            xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel21
            // 
            xrLabel21.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The Donor1 block starts at y 384.78, about 24 units below the recipient row, which
            // ends at 360.46.
            xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(2.91996074F, 384.7761F);
            xrLabel21.Multiline = true;
            xrLabel21.Name = "xrLabel21";
            xrLabel21.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel21.SizeF = new System.Drawing.SizeF(434.0027F, 19.87512F);
            xrLabel21.StylePriority.UseFont = false;
            xrLabel21.StylePriority.UseTextAlignment = false;
            xrLabel21.Text = "Donor1 Id";
            xrLabel21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel23
            // 
            xrLabel23.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption for the timepoint id, placed between the heading at y 10 and the value
            // at y 78.34.
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45F);
            xrLabel23.Multiline = true;
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(169.38538F, 19.8752136F);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.StylePriority.UseTextAlignment = false;
            xrLabel23.Text = "Timepoint Id";
            xrLabel23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel19
            // 
            xrLabel19.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 316.84F);
            xrLabel19.Multiline = true;
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel19.SizeF = new System.Drawing.SizeF(434.0027F, 19.87512F);
            xrLabel19.StylePriority.UseFont = false;
            xrLabel19.StylePriority.UseTextAlignment = false;
            xrLabel19.Text = "Recipient Id";
            xrLabel19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel16
            // 
            xrLabel16.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 251.2541F);
            xrLabel16.Multiline = true;
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel16.SizeF = new System.Drawing.SizeF(434.0027F, 19.87512F);
            xrLabel16.StylePriority.UseFont = false;
            xrLabel16.StylePriority.UseTextAlignment = false;
            xrLabel16.Text = "Project Id";
            xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel20
            // 
            xrLabel20.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(1.46F, 408.36F);
            xrLabel20.Multiline = true;
            xrLabel20.Name = "xrLabel20";
            xrLabel20.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel20.SizeF = new System.Drawing.SizeF(434F, 19.88F);
            xrLabel20.StylePriority.UseFont = false;
            xrLabel20.StylePriority.UseTextAlignment = false;
            // This label, under the "Donor1 Id" caption, is filled from
            // ProjectInformation.DonorId, while the second donor uses Donor2Id.
            xrLabel20.Text = _TimepointSummaryReportSource.ProjectInformation.DonorId;
            xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel14
            // 
            xrLabel14.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(459.9962F, 251.2541F);
            xrLabel14.Multiline = true;
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel14.SizeF = new System.Drawing.SizeF(117.708092F, 19.87515F);
            xrLabel14.StylePriority.UseFont = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "Mode:";
            xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel15
            // 
            xrLabel15.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(460F, 275F);
            xrLabel15.Multiline = true;
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(117.708336F, 19.87515F);
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            // The mode is a fixed string, not read from the source, so this builder always prints
            // "Dual donor" whatever the project holds.
            xrLabel15.Text = "Dual donor";
            xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel12
            // 
            xrLabel12.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(460.480042F, 316.84F);
            xrLabel12.Multiline = true;
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(118.04712F, 19.8751221F);
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.Text = "Type:";
            xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel13
            // 
            xrLabel13.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(460.820038F, 340.58F);
            xrLabel13.Multiline = true;
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(117.708336F, 19.87515F);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            // The transplantation type string, shown under the "Type:" caption.
            xrLabel13.Text = _TimepointSummaryReportSource.ProjectInformation.TransplantationType;
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel10
            // 
            xrLabel10.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(459.9962F, 384.7761F);
            xrLabel10.Multiline = true;
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(256.5361F, 19.87512F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = "Transplantation date";
            xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel11
            // 
            xrLabel11.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(460F, 408.36F);
            xrLabel11.Multiline = true;
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(256.536255F, 19.8751526F);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.StylePriority.UseTextAlignment = false;
            // The first transplantation date, on the Donor1 row at y 408.36.
            xrLabel11.Text = _TimepointSummaryReportSource.ProjectInformation.TransplantationDate;
            xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel7
            // 
            xrLabel7.Font = (DXFont)new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The project section starts at y 154.99, just below the rule at 142.58.
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 154.991745F);
            xrLabel7.Multiline = true;
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(332.411438F, 19.87517F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "Project information";
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel9
            // 
            xrLabel9.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 187.17F);
            xrLabel9.Multiline = true;
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(332.411529F, 19.87515F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "Patient name";
            xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel8
            // 
            xrLabel8.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(1.46F, 209F);
            xrLabel8.Multiline = true;
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new System.Drawing.SizeF(332.411529F, 19.87515F);
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            // The patient name in bold at y 209, under its caption at 187.17.
            xrLabel8.Text = _TimepointSummaryReportSource.ProjectInformation.PatientName;
            xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel35
            // 
            xrLabel35.Font = (DXFont)new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(460F, 209F);
            xrLabel35.Multiline = true;
            xrLabel35.Name = "xrLabel35";
            xrLabel35.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel35.SizeF = new System.Drawing.SizeF(243.782928F, 19.87514F);
            xrLabel35.StylePriority.UseFont = false;
            xrLabel35.StylePriority.UseTextAlignment = false;
            // Disease information in the right column, on the same row as the patient name.
            xrLabel35.Text = _TimepointSummaryReportSource.ProjectInformation.DiseaseInfo;
            xrLabel35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel34
            // 
            xrLabel34.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel34.LocationFloat = new DevExpress.Utils.PointFloat(460F, 187.17F);
            xrLabel34.Multiline = true;
            xrLabel34.Name = "xrLabel34";
            xrLabel34.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel34.SizeF = new System.Drawing.SizeF(78.43652F, 19.87514F);
            xrLabel34.StylePriority.UseFont = false;
            xrLabel34.StylePriority.UseTextAlignment = false;
            xrLabel34.Text = "Disease info";
            xrLabel34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pageHeaderBand
            // 
            pageHeaderBand.Controls.AddRange([
                xrLabel1,
                xrLabel2,
                xrLabel3,
                xrLabel4,
                xrLabel5,
                xrLabel6
            ]);
            // The height fits the third row of labels: 49.75 + 19.88 = 69.63, plus about 2.9 units
            // of space.
            pageHeaderBand.HeightF = 72.50001F;
            pageHeaderBand.Name = "PageHeader";

            // xrLabel1
            // 
            xrLabel1.Font = (DXFont)new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.0000105F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(366.6666F, 19.875F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            // The application name, top left of each page header.
            xrLabel1.Text = _TimepointSummaryReportSource.GeneralReportInfo.ApplicationName;
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.Font = (DXFont)new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 29.8750439F);
            xrLabel2.Multiline = true;
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(366.6666F, 19.875F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = _TimepointSummaryReportSource.GeneralReportInfo.ReportName;
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.Font = (DXFont)new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 49.75004F);
            xrLabel3.Multiline = true;
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(366.6666F, 19.87502F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            // The report date string from GeneralReportInfo; the property name is spelled as
            // shown.
            xrLabel3.Text = _TimepointSummaryReportSource.GeneralReportInfo.ReoprtDate;
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel4
            // 
            xrLabel4.Font = (DXFont)new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The right column at x 380.25 holds the institute name, the department and more
            // information, on the same three rows as the left column.
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(380.246338F, 10.0000105F);
            xrLabel4.Multiline = true;
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = _TimepointSummaryReportSource.GeneralReportInfo.InstituteName;
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.Font = (DXFont)new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(380.246338F, 29.8750439F);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(333.3662F, 19.87501F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = _TimepointSummaryReportSource.GeneralReportInfo.DepartmentName;
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.Font = (DXFont)new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(380.246338F, 49.75004F);
            xrLabel6.Multiline = true;
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(333.3662F, 19.875F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = _TimepointSummaryReportSource.GeneralReportInfo.MoreInfo;
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // pageFooterBand
            pageFooterBand.Controls.AddRange([
                xrLine2,
                xrLabel64,
                xrPageInfo1,
                xrPictureBox5
            ]);
            // The height fits the logo: 10.28 + 44.66 = 54.94.
            pageFooterBand.HeightF = 58.90121F;
            pageFooterBand.Name = "PageFooter";
            // NotWithReportFooter hides this footer on the page that prints the report footer.
            // That footer carries its own version label, page counter and logo, so no page gets
            // two copies.
            pageFooterBand.PrintOn = PrintOnPages.NotWithReportFooter;

            // xrLine2
            // 
            xrLine2.ForeColor = System.Drawing.Color.Gray;
            // The gray rule at the top edge of the footer, y 0, spans the full width.
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(2.92003894F, 0F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(718.5399F, 2.00006104F);
            xrLine2.StylePriority.UseForeColor = false;
            // 
            // xrLabel64
            // 
            xrLabel64.Font = (DXFont)new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel64.LocationFloat = new DevExpress.Utils.PointFloat(5.57793F, 23.9381752F);
            xrLabel64.Multiline = true;
            xrLabel64.Name = "xrLabel64";
            xrLabel64.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel64.SizeF = new System.Drawing.SizeF(216.393051F, 19.87515F);
            xrLabel64.StylePriority.UseFont = false;
            xrLabel64.StylePriority.UseTextAlignment = false;
            // The application version at the bottom left. The report footer repeats it with its
            // own label.
            xrLabel64.Text = _TimepointSummaryReportSource.GeneralReportInfo.ApplicationVersion;
            xrLabel64.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // A page counter in the middle of the footer, 100 by 23 units.
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(296.970978F, 20.81331F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrPageInfo1.StylePriority.UseFont = false;
            // {0} is the current page and {1} the total, so the third page of five reads "Page 3
            // (5)".
            xrPageInfo1.TextFormatString = "Page {0} ({1})";
            // The logo comes from a resource string read through the resource manager, with format
            // tag "img".
            xrPictureBox5.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox5.ImageSource"));
            xrPictureBox5.LocationFloat = new DevExpress.Utils.PointFloat(588.6308F, 10.28398F);
            xrPictureBox5.Name = "xrPictureBox5";
            xrPictureBox5.SizeF = new System.Drawing.SizeF(116.620483F, 44.6569328F);
            // ZoomImage scales the image to fit the 116.62 by 44.66 box while keeping its aspect
            // ratio.
            xrPictureBox5.Sizing = ImageSizeMode.ZoomImage;

            // reportFooterBand1
            reportFooterBand1.Controls.AddRange([
                xrLabel57,
                xrPageInfo2,
                xrPictureBox4,
                xrLine9,
                xrLabel50,
                xrLabel49,
                xrLabel51,
                xrLine6,
                xrLine7,
                xrLine8,
                xrLabel52,
                xrLabel53,
                xrLabel54,
                xrLabel55,
                xrLabel56,
                xrLine5,
                xrLabel58,
                xrLabel59,
                xrLabel60,
                xrLabel61,
                xrLabel62,
                xrLabel63,
                xrPictureBox1,
                xrPictureBox2,
                xrPictureBox3
            ]);
            // The height equals the bottom of the logo: 231.52 + 44.66 = 276.17.
            reportFooterBand1.HeightF = 276.1744F;
            reportFooterBand1.Name = "ReportFooter";
            // PrintAtBottom pushes this footer to the bottom of the last page, so the approval
            // line, the legend and the footer row sit at the page foot.
            reportFooterBand1.PrintAtBottom = true;

            // xrLabel57
            // 
            xrLabel57.Font = (DXFont)new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The version label at y 246.30, placed like its page-footer counterpart but lower,
            // since this band is taller.
            xrLabel57.LocationFloat = new DevExpress.Utils.PointFloat(0F, 246.2992F);
            xrLabel57.Multiline = true;
            xrLabel57.Name = "xrLabel57";
            xrLabel57.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel57.SizeF = new System.Drawing.SizeF(216.393066F, 19.8751526F);
            xrLabel57.StylePriority.UseFont = false;
            xrLabel57.StylePriority.UseTextAlignment = false;
            xrLabel57.Text = _TimepointSummaryReportSource.GeneralReportInfo.ApplicationVersion;
            xrLabel57.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(291.0889F, 243.1744F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.SizeF = new System.Drawing.SizeF(100F, 23F);
            xrPageInfo2.StylePriority.UseFont = false;
            // The same counter format as the page footer, so the last page reads like the others.
            xrPageInfo2.TextFormatString = "Page {0} ({1})";
            // The same logo position on x, 588.63, as in the page footer, so the logo does not
            // shift on the last page.
            xrPictureBox4.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox4.ImageSource"));
            xrPictureBox4.LocationFloat = new DevExpress.Utils.PointFloat(588.6308F, 231.517334F);
            xrPictureBox4.Name = "xrPictureBox4";
            xrPictureBox4.SizeF = new System.Drawing.SizeF(116.6204F, 44.65709F);
            xrPictureBox4.Sizing = ImageSizeMode.ZoomImage;
            // 
            // xrLine9
            // 
            xrLine9.ForeColor = System.Drawing.Color.Gray;
            // The rule at y 219.52 separates the legend and the SMU note from the version, page
            // and logo row at about 231–276.
            xrLine9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 219.5174F);
            xrLine9.Name = "xrLine9";
            xrLine9.SizeF = new System.Drawing.SizeF(718.5399F, 2.00006104F);
            xrLine9.StylePriority.UseForeColor = false;
            // 
            // xrLabel50
            // 
            xrLabel50.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel50.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 187.2839F);
            xrLabel50.Multiline = true;
            xrLabel50.Name = "xrLabel50";
            xrLabel50.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel50.SizeF = new System.Drawing.SizeF(302.177338F, 19.8751221F);
            xrLabel50.StylePriority.UseFont = false;
            xrLabel50.StylePriority.UseTextAlignment = false;
            // A fixed note that expands the abbreviation SMU, below the legend.
            xrLabel50.Text = "SMU = Sample mix up";
            xrLabel50.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel49
            // 
            xrLabel49.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel49.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 10.00001F);
            xrLabel49.Multiline = true;
            xrLabel49.Name = "xrLabel49";
            xrLabel49.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel49.SizeF = new System.Drawing.SizeF(302.177338F, 19.8751221F);
            xrLabel49.StylePriority.UseFont = false;
            xrLabel49.StylePriority.UseTextAlignment = false;
            // A fixed caption at the top of the footer. No approver value is filled in by this
            // code.
            xrLabel49.Text = "Approved By:";
            xrLabel49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel51
            // 
            xrLabel51.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel51.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 55.4545441F);
            xrLabel51.Multiline = true;
            xrLabel51.Name = "xrLabel51";
            xrLabel51.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel51.SizeF = new System.Drawing.SizeF(302.177338F, 19.8751221F);
            xrLabel51.StylePriority.UseFont = false;
            xrLabel51.StylePriority.UseTextAlignment = false;
            // The legend heading at y 55.45. Its rows begin below the rule at 86.67.
            xrLabel51.Text = "Warnings and thresholds";
            xrLabel51.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine6
            // 
            xrLine6.ForeColor = System.Drawing.Color.Gray;
            // The legend rules at 86.67, 113.67, 140.67 and 167.67 are 27 units apart and divide
            // it into three rows.
            xrLine6.LocationFloat = new DevExpress.Utils.PointFloat(2.91996074F, 113.674187F);
            xrLine6.Name = "xrLine6";
            xrLine6.SizeF = new System.Drawing.SizeF(718.5399F, 2.00006104F);
            xrLine6.StylePriority.UseForeColor = false;
            // 
            // xrLine7
            // 
            xrLine7.ForeColor = System.Drawing.Color.Gray;
            xrLine7.LocationFloat = new DevExpress.Utils.PointFloat(2.91996074F, 140.674072F);
            xrLine7.Name = "xrLine7";
            xrLine7.SizeF = new System.Drawing.SizeF(718.5399F, 2.00006104F);
            xrLine7.StylePriority.UseForeColor = false;
            // 
            // xrLine8
            // 
            xrLine8.ForeColor = System.Drawing.Color.Gray;
            xrLine8.LocationFloat = new DevExpress.Utils.PointFloat(1.46001244F, 167.6742F);
            xrLine8.Name = "xrLine8";
            xrLine8.SizeF = new System.Drawing.SizeF(718.5399F, 2.00006104F);
            xrLine8.StylePriority.UseForeColor = false;
            // 
            // xrLabel52
            // 
            xrLabel52.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The first legend row of text sits at x about 100, to the right of the 24-unit icon
            // at x 21.67.
            xrLabel52.LocationFloat = new DevExpress.Utils.PointFloat(100.675682F, 92.9279633F);
            xrLabel52.Multiline = true;
            xrLabel52.Name = "xrLabel52";
            xrLabel52.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel52.SizeF = new System.Drawing.SizeF(302.177338F, 19.8751221F);
            xrLabel52.StylePriority.UseFont = false;
            xrLabel52.StylePriority.UseTextAlignment = false;
            xrLabel52.Text = "Value is within the recommended threshold";
            xrLabel52.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel53
            // 
            xrLabel53.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel53.LocationFloat = new DevExpress.Utils.PointFloat(102.140022F, 116.674187F);
            xrLabel53.Multiline = true;
            xrLabel53.Name = "xrLabel53";
            xrLabel53.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel53.SizeF = new System.Drawing.SizeF(302.177338F, 19.8751221F);
            xrLabel53.StylePriority.UseFont = false;
            xrLabel53.StylePriority.UseTextAlignment = false;
            xrLabel53.Text = "Value is in the warning range ";
            xrLabel53.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel54
            // 
            xrLabel54.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel54.LocationFloat = new DevExpress.Utils.PointFloat(100.680023F, 143.674072F);
            xrLabel54.Multiline = true;
            xrLabel54.Name = "xrLabel54";
            xrLabel54.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel54.SizeF = new System.Drawing.SizeF(302.177338F, 19.8751221F);
            xrLabel54.StylePriority.UseFont = false;
            xrLabel54.StylePriority.UseTextAlignment = false;
            xrLabel54.Text = "Value is below recommended threshold";
            xrLabel54.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel55
            // 
            xrLabel55.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel55.LocationFloat = new DevExpress.Utils.PointFloat(452.7979F, 117.549088F);
            xrLabel55.Multiline = true;
            xrLabel55.Name = "xrLabel55";
            xrLabel55.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel55.SizeF = new System.Drawing.SizeF(114.677429F, 19.8751221F);
            xrLabel55.StylePriority.UseFont = false;
            xrLabel55.StylePriority.UseTextAlignment = false;
            // The Coverage range for the middle, warning row. The rows pair the messages with
            // Above 10,000X, 1,000-10,000X and Below 1,000X for coverage.
            xrLabel55.Text = "1,000-10,000X";
            xrLabel55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel56
            // 
            xrLabel56.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel56.LocationFloat = new DevExpress.Utils.PointFloat(604.512756F, 66.4127731F);
            xrLabel56.Multiline = true;
            xrLabel56.Name = "xrLabel56";
            xrLabel56.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel56.SizeF = new System.Drawing.SizeF(114.677467F, 19.8751221F);
            xrLabel56.StylePriority.UseFont = false;
            xrLabel56.StylePriority.UseTextAlignment = false;
            xrLabel56.Text = "Noise";
            xrLabel56.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine5
            // 
            xrLine5.ForeColor = System.Drawing.Color.Gray;
            // The top rule of the legend, under the Coverage and Noise headings at y 66.41.
            xrLine5.LocationFloat = new DevExpress.Utils.PointFloat(2.91996074F, 86.67415F);
            xrLine5.Name = "xrLine5";
            xrLine5.SizeF = new System.Drawing.SizeF(718.5399F, 2.00006104F);
            xrLine5.StylePriority.UseForeColor = false;
            // 
            // xrLabel58
            // 
            xrLabel58.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel58.LocationFloat = new DevExpress.Utils.PointFloat(452.7979F, 143.674072F);
            xrLabel58.Multiline = true;
            xrLabel58.Name = "xrLabel58";
            xrLabel58.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel58.SizeF = new System.Drawing.SizeF(114.6774F, 19.8751221F);
            xrLabel58.StylePriority.UseFont = false;
            xrLabel58.StylePriority.UseTextAlignment = false;
            xrLabel58.Text = "Below 1,000X";
            xrLabel58.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel59
            // 
            xrLabel59.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel59.LocationFloat = new DevExpress.Utils.PointFloat(452.7979F, 90.28794F);
            xrLabel59.Multiline = true;
            xrLabel59.Name = "xrLabel59";
            xrLabel59.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel59.SizeF = new System.Drawing.SizeF(114.6774F, 19.8751221F);
            xrLabel59.StylePriority.UseFont = false;
            xrLabel59.StylePriority.UseTextAlignment = false;
            xrLabel59.Text = "Above 10,000X";
            xrLabel59.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel60
            // 
            xrLabel60.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel60.LocationFloat = new DevExpress.Utils.PointFloat(452.7979F, 66.4127731F);
            xrLabel60.Multiline = true;
            xrLabel60.Name = "xrLabel60";
            xrLabel60.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel60.SizeF = new System.Drawing.SizeF(114.6774F, 19.8751221F);
            xrLabel60.StylePriority.UseFont = false;
            xrLabel60.StylePriority.UseTextAlignment = false;
            // The Coverage column at x 452.80. The Noise column sits at x 604.51 with the same
            // 114.68 width.
            xrLabel60.Text = "Coverage";
            xrLabel60.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel61
            // 
            xrLabel61.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel61.LocationFloat = new DevExpress.Utils.PointFloat(604.5079F, 143.674072F);
            xrLabel61.Multiline = true;
            xrLabel61.Name = "xrLabel61";
            xrLabel61.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel61.SizeF = new System.Drawing.SizeF(114.6774F, 19.8751221F);
            xrLabel61.StylePriority.UseFont = false;
            xrLabel61.StylePriority.UseTextAlignment = false;
            // The Noise ranges run the other way from coverage: Below 1% on the first row, 1-2% on
            // the second and Above 2% on the third.
            xrLabel61.Text = "Above 2%";
            xrLabel61.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel62
            // 
            xrLabel62.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel62.LocationFloat = new DevExpress.Utils.PointFloat(604.512939F, 90.28794F);
            xrLabel62.Multiline = true;
            xrLabel62.Name = "xrLabel62";
            xrLabel62.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel62.SizeF = new System.Drawing.SizeF(114.6774F, 19.8751221F);
            xrLabel62.StylePriority.UseFont = false;
            xrLabel62.StylePriority.UseTextAlignment = false;
            xrLabel62.Text = "Below 1%";
            xrLabel62.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel63
            // 
            xrLabel63.Font = (DXFont)new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            xrLabel63.LocationFloat = new DevExpress.Utils.PointFloat(604.512939F, 117.549088F);
            xrLabel63.Multiline = true;
            xrLabel63.Name = "xrLabel63";
            xrLabel63.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel63.SizeF = new System.Drawing.SizeF(114.6774F, 19.8751221F);
            xrLabel63.StylePriority.UseFont = false;
            xrLabel63.StylePriority.UseTextAlignment = false;
            xrLabel63.Text = "1-2%";
            xrLabel63.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // Legend icons are loaded as "svg" resource strings, one for each row.
            xrPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox1.ImageSource"));
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(21.670181F, 88.803009F);
            xrPictureBox1.Name = "xrPictureBox1";
            // Each icon is 24 by 24 and starts about 2 units below its row's rule, so it fits
            // inside the 27-unit row.
            xrPictureBox1.SizeF = new System.Drawing.SizeF(24F, 24F);
            xrPictureBox1.Sizing = ImageSizeMode.ZoomImage;
            xrPictureBox2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox2.ImageSource"));
            xrPictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(21.66996F, 116.674187F);
            xrPictureBox2.Name = "xrPictureBox2";
            xrPictureBox2.SizeF = new System.Drawing.SizeF(24F, 24F);
            xrPictureBox2.Sizing = ImageSizeMode.ZoomImage;
            xrPictureBox3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox3.ImageSource"));
            xrPictureBox3.LocationFloat = new DevExpress.Utils.PointFloat(21.66996F, 143.674072F);
            xrPictureBox3.Name = "xrPictureBox3";
            xrPictureBox3.SizeF = new System.Drawing.SizeF(24F, 24F);
            xrPictureBox3.Sizing = ImageSizeMode.ZoomImage;
            // The first detail report wraps detail1, the band that holds the screening block.
            detailReportBand1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            detail1});
            // Level 0 prints this detail report before the chimerism one at Level 1.
            detailReportBand1.Level = 0;
            detailReportBand1.Name = "DetailReport";
            // The screening controls are listed again here so that they belong to detail1.
            detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel47,
            xrLabel48,
            xrLabel41,
            xrLabel43,
            xrLabel40,
            xrLabel37,
            xrLine4,
            xrLabel42,
            xrLabel38,
            xrLabel44,
            xrLabel39,
            xrLabel45,
            xrLabel46,
            xrLabel32});
            // The height equals the bottom of the Donor2 row: 143.04 + 19.88 = 162.92.
            detail1.HeightF = 162.9168F;
            // KeepTogether keeps the screening block on one page when it fits, instead of
            // splitting it at a page break.
            detail1.KeepTogether = true;
            detail1.Name = "Detail1";

            // The second detail report holds an empty detail band and a group header that carries
            // the chimerism heading.
            detailReportBand2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            detail2,
            groupHeaderBand1});
            // Level 1 places this detail report after the screening block.
            detailReportBand2.Level = 1;
            detailReportBand2.Name = "DetailReport1";
            // BeforeBand starts the chimerism section on a new page.
            detailReportBand2.PageBreak = PageBreak.BeforeBand;
            // detail2 gets no controls or height in this code.
            detail2.Name = "Detail2";
            // The header is 25 units tall and has no group fields set here. Its only control is
            // the heading label added below.
            groupHeaderBand1.HeightF = 25.0001335F;
            groupHeaderBand1.Name = "GroupHeader2";

            // xrLabel
            DevExpress.XtraReports.UI.XRLabel xRLabelInformativeTabel = new DevExpress.XtraReports.UI.XRLabel
            {
                Text = "Average chimerism in % for " + _TimepointSummaryReportSource.GeneralReportInfo.SelectedIndividual,
                Font = (DXFont)new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F),
                Multiline = true,
                WidthF = 400f,
                Name = "xRLabelInformativeTabel",
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft
            };
            // The heading joins fixed text with SelectedIndividual, which comes from the
            // selectedIndividual text passed to the mapper. The label is 400 wide at the origin
            // and takes its height from the control's default.
            xRLabelInformativeTabel.StylePriority.UseFont = false;
            xRLabelInformativeTabel.StylePriority.UseTextAlignment = false;
            // The heading goes into the group header, not into a detail band, so it sits at the
            // top of the chimerism section.
            groupHeaderBand1.Controls.Add(xRLabelInformativeTabel);


            #region SetControlsAndBands

            // Every band must be added to the report to print. Where each band prints is set by
            // its kind, such as margin, header, detail or footer, and by Level for detail reports,
            // not by its place in this array.
            xtraReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            topMarginBand,
            bottomMarginBand,
            detailBand,
            pageHeaderBand,
            pageFooterBand,
            reportFooterBand1,
            detailReportBand1,
            detailReportBand2});
            #endregion setControlAndBands

            // The report is returned without being created as a document, so the caller decides
            // when to preview, print or export it.
            return xtraReport1;
        }
    }
}
