/*
 * Builds a printable DevExpress monitoring report for one sample. The report has a summary page
 * laid out at fixed coordinates, followed by two tables of the sample's markers. The instance
 * keeps a single project, and the recipient and donor IDs are copied from it into labels while the
 * report is built. GetMonitoringSampleReport2 creates every band and control on each call and
 * places the summary controls in one detail band. It then asks GetHeaderTable for a nine-column
 * header and GetTableBoundToData for two marker tables, informative first and uninformative
 * second. Both helpers get the same usable page width and split it into nine equal columns, which
 * is what keeps header and data cells aligned.
 */
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Linq;
using ZALMERA.Model;
using DevExpress.XtraPrinting.BarCode;
using System.Drawing.Printing;
using System;
using System.Reflection;

namespace ZALMERA.Reports.Sample
{
    /// <summary>
    /// Holds one project and turns a monitoring sample into a new report on each call. Nothing from
    /// one report is cached for the next, so the same instance can build reports for several
    /// samples against the same project.
    /// </summary>
    public class MSampleReport1
    {
        /// <summary>
        /// Backing field, read only through the _projectV3 property. Report building walks from it
        /// to Screening, Recipient and Donor1.
        /// </summary>
        private ProjectV3 _project;
        /// <summary>
        /// Plain get and set with no validation or change notification. Assigning another project
        /// between calls changes which IDs the next built report shows.
        /// </summary>
        public ProjectV3 _projectV3
        {
            get
            {
                return _project;
            }
            set
            {
                _project = value;
            }
        }

        /// <summary>
        /// The project is stored without a null check. A null project only fails later, when the
        /// report reads the donor ID.
        /// </summary>
        public MSampleReport1(ProjectV3 projectV3)
        {
            // Stores through the property setter rather than the field; both paths end in the same
            // _project field.
            _projectV3 = projectV3;

        }

        /// <summary>
        /// Builds a new report object on every call. The marker tables come from the sample passed
        /// in. The recipient and donor IDs come from the project held by this instance, and the
        /// remaining summary text is fixed in the labels.
        /// </summary>
        public XtraReport GetMonitoringSampleReport2(MonitoringSampleV3 sample)
        {
            // Resource manager keyed on the SampleReport1 type. The three svg icons and the footer
            // image are read from it by resource name further down, so those names must exist in
            // that type's resource set for the pictures to load.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SampleReport1));

            // All controls are created first and only placed into bands afterwards. A control that
            // is constructed and configured but never added to a band's Controls collection does
            // not print, so each new control needs both steps.
            XRBarCode xrBarCode1 = new XRBarCode();
            Code128Generator code128Generator1 = new Code128Generator();
            TopMarginBand topMarginBand1 = new TopMarginBand();
            BottomMarginBand bottomMarginBand1 = new BottomMarginBand();
            DetailBand detailBand1 = new DetailBand();
            XRLabel xrLabel20 = new XRLabel();
            XRLabel xrLabel9 = new XRLabel();
            XRLabel xrLabel8 = new XRLabel();
            XRLabel xrLabel11 = new XRLabel();
            XRLabel xrLabel10 = new XRLabel();
            XRLabel xrLabel13 = new XRLabel();
            XRLabel xrLabel12 = new XRLabel();
            XRLabel xrLabel15 = new XRLabel();
            XRLabel xrLabel14 = new XRLabel();
            XRLabel xrLabel17 = new XRLabel();
            XRLabel xrLabel16 = new XRLabel();
            XRLabel xrLabel19 = new XRLabel();
            XRLabel xrLabel18 = new XRLabel();
            XRLabel xrLabel21 = new XRLabel();
            XRLabel xrLabel7 = new XRLabel();
            XRLabel xrLabel26 = new XRLabel();
            XRLabel xrLabel25 = new XRLabel();
            XRLabel xrLabel24 = new XRLabel();
            XRLabel xrLabel23 = new XRLabel();
            XRLabel xrLabel22 = new XRLabel();
            XRLabel xrLabel35 = new XRLabel();
            XRLabel xrLabel34 = new XRLabel();
            XRLabel xrLabel33 = new XRLabel();
            XRLabel xrLabel32 = new XRLabel();
            XRLabel xrLabel31 = new XRLabel();
            XRLabel xrLabel30 = new XRLabel();
            XRLabel xrLabel29 = new XRLabel();
            XRLine xrLine3 = new XRLine();
            XRLine xrLine1 = new XRLine();
            XRLine xrLine2 = new XRLine();
            XRLabel xrLabel36 = new XRLabel();
            XRLabel xrLabel37 = new XRLabel();
            XRPictureBox xrPictureBox1 = new XRPictureBox();
            XRLabel xrLabel28 = new XRLabel();
            XRLabel xrLabel27 = new XRLabel();
            XRLabel xrLabel46 = new XRLabel();
            XRLabel xrLabel45 = new XRLabel();
            XRLabel xrLabel44 = new XRLabel();
            XRLabel xrLabel43 = new XRLabel();
            XRLabel xrLabel42 = new XRLabel();
            XRLabel xrLabel41 = new XRLabel();
            XRLabel xrLabel40 = new XRLabel();
            XRLabel xrLabel39 = new XRLabel();
            XRLabel xrLabel38 = new XRLabel();
            XRLabel xrLabel47 = new XRLabel();
            XRPictureBox xrPictureBox2 = new XRPictureBox();
            XRPictureBox xrPictureBox3 = new XRPictureBox();
            PageHeaderBand pageHeaderBand1 = new PageHeaderBand();
            XRLabel xrLabel1 = new XRLabel();
            XRLabel xrLabel2 = new XRLabel();
            XRLabel xrLabel3 = new XRLabel();
            XRLabel xrLabel4 = new XRLabel();
            XRLabel xrLabel5 = new XRLabel();
            XRLabel xrLabel6 = new XRLabel();
            PageFooterBand pageFooterBand1 = new PageFooterBand();
            XRLabel xrLabel48 = new XRLabel();
            XRPageInfo xrPageInfo1 = new XRPageInfo();
            XRPictureBox xrPictureBox5 = new XRPictureBox();
            // These three bands hold the marker tables. Unlike the summary controls, their
            // contents are not set up in the property blocks below; the tables are built from the
            // sample and added near the end of the method.
            var detailReportBand1 = new DetailReportBand();
            var detailBand2 = new DetailBand();
            var groupHeaderBand1 = new GroupHeaderBand();
            var xrLabel49 = new XRLabel();
            XRLine xrLine4 = new XRLine();


            // topMarginBand1
            //
            topMarginBand1.HeightF = 40F;
            // Band names set here and below are the names the report designer and code lookups by
            // name would see; they do not affect layout.
            topMarginBand1.Name = "TopMargin";
            //
            // bottomMarginBand1
            //
            bottomMarginBand1.HeightF = 40F;
            bottomMarginBand1.Name = "BottomMargin";
            //
            // detailBand1
            //
            detailBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLine4,
            xrLabel49,
            xrLabel20,
            xrLabel9,
            xrLabel8,
            xrLabel11,
            xrLabel10,
            xrLabel13,
            xrLabel12,
            xrLabel15,
            xrLabel14,
            xrLabel17,
            xrLabel16,
            xrLabel19,
            xrLabel18,
            xrLabel21,
            xrLabel7,
            xrLabel26,
            xrLabel25,
            xrLabel24,
            xrLabel23,
            xrLabel22,
            xrLabel35,
            xrLabel34,
            xrLabel33,
            xrLabel32,
            xrLabel31,
            xrLabel30,
            xrLabel29,
            xrLine3,
            xrLine1,
            xrLine2,
            xrLabel36,
            xrLabel37,
            xrPictureBox1,
            xrLabel28,
            xrLabel27,
            xrBarCode1,
            xrLabel46,
            xrLabel45,
            xrLabel44,
            xrLabel43,
            xrLabel42,
            xrLabel41,
            xrLabel40,
            xrLabel39,
            xrLabel38,
            xrLabel47,
            xrPictureBox2,
            xrPictureBox3});
            // The band height covers every control inside it. The lowest one, xrLine4, starts at
            // 831.3912 and is 2 units tall, ending at about 833.39, which leaves roughly 8 units
            // of space before the band's bottom at 841.3912.
            detailBand1.HeightF = 841.3912F;
            detailBand1.Name = "Detail";
            // Breaks the page after the summary band, so the DetailReport with the header row and
            // marker tables starts on a new page instead of directly under the summary.
            detailBand1.PageBreak = PageBreak.AfterBand;
            // 
            // xrLabel20
            // 
            xrLabel20.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Each label sets StylePriority.UseFont and UseTextAlignment to false, so its own font
            // and alignment win over any report style. If the named font family is not installed,
            // System.Drawing substitutes a default family, which changes text widths and can clip
            // text in these fixed-size labels.
            xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(6.944593F, 567.2573F);
            xrLabel20.Name = "xrLabel20";
            // PaddingInfo(2, 2, 0, 0, 100F) gives 2 units on the left and right and none on top
            // and bottom, at 100 units per inch. All labels in this method use the same padding,
            // so their text starts 2 units inside the x given by LocationFloat.
            xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel20.SizeF = new System.Drawing.SizeF(284.5644F, 25.08347F);
            xrLabel20.StylePriority.UseFont = false;
            xrLabel20.StylePriority.UseTextAlignment = false;
            // The project, its Screening and its Donor1 are dereferenced while the report is
            // built. A null at any step throws a NullReferenceException here. The value is copied
            // into the label now, so later changes to the project do not show in this report.
            xrLabel20.Text = _projectV3.Screening.Donor1.ID;
            xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // With wrapping off, a long ID stays on one line and is clipped at the 284.56-unit
            // width. It cannot wrap into a second line that the 25.08-unit height has no room for.
            xrLabel20.WordWrap = false;
            // 
            // xrLabel9
            // 
            xrLabel9.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            // Positions are absolute inside the detail band and use the same report units as the
            // sizes. This label and the one after it form the left column of the project section,
            // at y 334.55 and 372.13.
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(10.41676F, 334.5488F);
            xrLabel9.Multiline = true;
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(150F, 19.87515F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "Patient name";
            xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel8
            // 
            xrLabel8.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 372.1321F);
            xrLabel8.Multiline = true;
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new System.Drawing.SizeF(168.9394F, 19.87515F);
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            // The recipient ID, read at build time with the same null requirements as xrLabel20.
            xrLabel8.Text = _projectV3.Screening.Recipient.ID;
            xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel11
            // 
            xrLabel11.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Bold value in the right-hand column at x 539.88, on the same y as the donor ID in
            // xrLabel20 (567.2572 against 567.2573). It sits under its caption xrLabel10, whose
            // top at 547.3821 plus a height of 19.87515 gives that y.
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(539.8846F, 567.2572F);
            xrLabel11.Multiline = true;
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(168.9394F, 19.87515F);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.StylePriority.UseTextAlignment = false;
            xrLabel11.Text = "06/08/2019";
            xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel10
            // 
            xrLabel10.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(539.8846F, 547.3821F);
            xrLabel10.Multiline = true;
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(168.9393F, 19.87515F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = "Transplantation date";
            xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel13
            // 
            xrLabel13.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Middle block of the project section. Captions at x 329.77 with width 56.25 end at
            // about 386.02, and the bold values begin at 388.11, leaving a gap of about 2 units.
            // Caption and value rows share the y values 334.55 and 372.13 with the left column.
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(388.1077F, 334.5488F);
            xrLabel13.Multiline = true;
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(117.7083F, 19.87515F);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "BM";
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel12
            // 
            xrLabel12.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(329.7746F, 334.5488F);
            xrLabel12.Multiline = true;
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(56.24982F, 19.87515F);
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.Text = "Type";
            xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel15
            // 
            xrLabel15.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(388.1075F, 372.1321F);
            xrLabel15.Multiline = true;
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(117.7083F, 19.87515F);
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "Single donor";
            xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel14
            // 
            xrLabel14.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(329.7745F, 372.1321F);
            xrLabel14.Multiline = true;
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel14.SizeF = new System.Drawing.SizeF(56.24994F, 19.87515F);
            xrLabel14.StylePriority.UseFont = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "Mode";
            xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel17
            // 
            xrLabel17.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Value under the Project ID caption. xrLabel16 starts at 426.2155 and is 19.87512
            // tall, ending at 446.0906, which is the 446.0904 used here. Wrapping is off, as for
            // the recipient and donor ID labels.
            xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(10.41673F, 446.0904F);
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel17.SizeF = new System.Drawing.SizeF(284.5644F, 19.87518F);
            xrLabel17.StylePriority.UseFont = false;
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.Text = "CODICE+COGNOME-ES. B16483 PINCO";
            xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrLabel17.WordWrap = false;
            // 
            // xrLabel16
            // 
            xrLabel16.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(10.41673F, 426.2155F);
            xrLabel16.Multiline = true;
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel16.SizeF = new System.Drawing.SizeF(150F, 19.87512F);
            xrLabel16.StylePriority.UseFont = false;
            xrLabel16.StylePriority.UseTextAlignment = false;
            xrLabel16.Text = "Project  ID";
            xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel19
            // 
            xrLabel19.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(6.944593F, 483.8405F);
            xrLabel19.Multiline = true;
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel19.SizeF = new System.Drawing.SizeF(150F, 19.87512F);
            xrLabel19.StylePriority.UseFont = false;
            xrLabel19.StylePriority.UseTextAlignment = false;
            xrLabel19.Text = "Recipient ID";
            xrLabel19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel18
            // 
            xrLabel18.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Value under the Recipient ID caption: 483.8405 plus 19.87512 gives 503.7156. At
            // 26.13 units it is taller than the 19.88-unit labels around it, and wrapping is off,
            // so long text is clipped instead of moving down.
            xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(10.41673F, 503.7156F);
            xrLabel18.Name = "xrLabel18";
            xrLabel18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel18.SizeF = new System.Drawing.SizeF(284.5644F, 26.12515F);
            xrLabel18.StylePriority.UseFont = false;
            xrLabel18.StylePriority.UseTextAlignment = false;
            xrLabel18.Text = "CODICE+COGB16483 PINCO PALLO";
            xrLabel18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrLabel18.WordWrap = false;
            // 
            // xrLabel21
            // 
            xrLabel21.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            // Donor1 caption. Its top at 547.3821 plus its height of 19.87515 gives 567.2573, the
            // y of xrLabel20, so the donor ID prints directly beneath it.
            xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(6.944593F, 547.3821F);
            xrLabel21.Multiline = true;
            xrLabel21.Name = "xrLabel21";
            xrLabel21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel21.SizeF = new System.Drawing.SizeF(150F, 19.87515F);
            xrLabel21.StylePriority.UseFont = false;
            xrLabel21.StylePriority.UseTextAlignment = false;
            xrLabel21.Text = "Donor1 ID";
            xrLabel21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel7
            // 
            xrLabel7.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Heading of the project section at y 299.24. The divider xrLine1 above it ends at
            // 274.4078 plus 2, about 276.41, which leaves about 23 units of space.
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(10.41676F, 299.2428F);
            xrLabel7.Multiline = true;
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(168.9394F, 19.87518F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "Project information";
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel26
            // 
            xrLabel26.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Value row of the sample section: 214.8661 plus 19.87515 gives 234.7413, matching the
            // 234.741 used for every value in this row. Caption and value pairs share x positions,
            // for example 10.42 here and in xrLabel23.
            xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(10.41676F, 234.741F);
            xrLabel26.Multiline = true;
            xrLabel26.Name = "xrLabel26";
            xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel26.SizeF = new System.Drawing.SizeF(225.6524F, 19.87515F);
            xrLabel26.StylePriority.UseFont = false;
            xrLabel26.StylePriority.UseTextAlignment = false;
            xrLabel26.Text = "TP88";
            xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel25
            // 
            xrLabel25.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(236.069F, 234.741F);
            xrLabel25.Multiline = true;
            xrLabel25.Name = "xrLabel25";
            xrLabel25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel25.SizeF = new System.Drawing.SizeF(115.6986F, 19.87515F);
            xrLabel25.StylePriority.UseFont = false;
            xrLabel25.StylePriority.UseTextAlignment = false;
            xrLabel25.Text = "06/08/2019";
            xrLabel25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel24
            // 
            xrLabel24.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Heading of the sample section at y 179.56. The divider xrLine3 above it ends near
            // 166.26, which leaves about 13 units of space.
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(10.41676F, 179.56F);
            xrLabel24.Multiline = true;
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(168.9394F, 19.87518F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.StylePriority.UseTextAlignment = false;
            xrLabel24.Text = "Sample information";
            xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel23
            // 
            xrLabel23.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(10.41676F, 214.8661F);
            xrLabel23.Multiline = true;
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(225.6524F, 19.87514F);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.StylePriority.UseTextAlignment = false;
            xrLabel23.Text = "Timepoint ID";
            xrLabel23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel22
            // 
            xrLabel22.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(236.069F, 214.8661F);
            xrLabel22.Multiline = true;
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(115.6986F, 19.87514F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Date";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel35
            // 
            xrLabel35.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            // Caption row of the chimerism block at y 109.89, with columns at x 6.94, 253.59,
            // 478.59, 578.70 and 668.98. The matching value row starts at 109.8894 plus 19.87515,
            // about 129.76. In that row the Coverage, Noise and SMU columns hold the picture boxes
            // rather than text.
            xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(478.5883F, 109.8894F);
            xrLabel35.Multiline = true;
            xrLabel35.Name = "xrLabel35";
            xrLabel35.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel35.SizeF = new System.Drawing.SizeF(79.39795F, 19.87515F);
            xrLabel35.StylePriority.UseFont = false;
            xrLabel35.StylePriority.UseTextAlignment = false;
            xrLabel35.Text = "Coverage";
            xrLabel35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel34
            // 
            xrLabel34.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel34.LocationFloat = new DevExpress.Utils.PointFloat(578.7037F, 109.8894F);
            xrLabel34.Multiline = true;
            xrLabel34.Name = "xrLabel34";
            xrLabel34.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel34.SizeF = new System.Drawing.SizeF(56.24994F, 19.87515F);
            xrLabel34.StylePriority.UseFont = false;
            xrLabel34.StylePriority.UseTextAlignment = false;
            xrLabel34.Text = "Noise";
            xrLabel34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel33
            // 
            xrLabel33.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Value under the Cell type caption, at the 129.76 row. Multiline is on, so the line
            // break at the end of the text is rendered as a break rather than printed.
            xrLabel33.LocationFloat = new DevExpress.Utils.PointFloat(6.944561F, 129.7644F);
            xrLabel33.Multiline = true;
            xrLabel33.Name = "xrLabel33";
            xrLabel33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel33.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
            xrLabel33.StylePriority.UseFont = false;
            xrLabel33.StylePriority.UseTextAlignment = false;
            xrLabel33.Text = "Cell type 111\r\n";
            xrLabel33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel32
            // 
            xrLabel32.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel32.LocationFloat = new DevExpress.Utils.PointFloat(253.5881F, 129.7644F);
            xrLabel32.Multiline = true;
            xrLabel32.Name = "xrLabel32";
            xrLabel32.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel32.SizeF = new System.Drawing.SizeF(168.9394F, 19.87515F);
            xrLabel32.StylePriority.UseFont = false;
            xrLabel32.StylePriority.UseTextAlignment = false;
            xrLabel32.Text = "9.32";
            xrLabel32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel31
            // 
            xrLabel31.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // The heading line at y 74.58 is split over two labels. This one spans x 6.944561 to
            // 6.944561 plus 229.1246, about 236.069, and xrLabel36 starts at 236.0693, so the two
            // print as one continuous line.
            xrLabel31.LocationFloat = new DevExpress.Utils.PointFloat(6.944561F, 74.58331F);
            xrLabel31.Multiline = true;
            xrLabel31.Name = "xrLabel31";
            xrLabel31.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel31.SizeF = new System.Drawing.SizeF(229.1246F, 19.87518F);
            xrLabel31.StylePriority.UseFont = false;
            xrLabel31.StylePriority.UseTextAlignment = false;
            xrLabel31.Text = "Average chimerism in % for";
            xrLabel31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel30
            // 
            xrLabel30.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel30.LocationFloat = new DevExpress.Utils.PointFloat(6.944561F, 109.8894F);
            xrLabel30.Multiline = true;
            xrLabel30.Name = "xrLabel30";
            xrLabel30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel30.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
            xrLabel30.StylePriority.UseFont = false;
            xrLabel30.StylePriority.UseTextAlignment = false;
            xrLabel30.Text = "Cell type";
            xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel29
            // 
            xrLabel29.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(253.5881F, 109.8894F);
            xrLabel29.Multiline = true;
            xrLabel29.Name = "xrLabel29";
            xrLabel29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel29.SizeF = new System.Drawing.SizeF(168.9393F, 19.87515F);
            xrLabel29.StylePriority.UseFont = false;
            xrLabel29.StylePriority.UseTextAlignment = false;
            xrLabel29.Text = "Recipient";
            xrLabel29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine3
            // 
            xrLine3.ForeColor = System.Drawing.Color.Gray;
            // The four gray lines are full-width dividers, each 758.54 long and 2 tall. xrLine3 is
            // at 164.26, xrLine1 at 274.41, xrLine2 at 623.12 and xrLine4 at 831.39. The left
            // offset of about 0.00006 here prints the same as 0.
            xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(6.357829E-05F, 164.2628F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new System.Drawing.SizeF(758.54F, 2.000061F);
            // Turning off UseForeColor keeps the gray set on the line even if a style with its own
            // color is applied.
            xrLine3.StylePriority.UseForeColor = false;
            // 
            // xrLine1
            // 
            xrLine1.ForeColor = System.Drawing.Color.Gray;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 274.4078F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(758.54F, 2.000061F);
            xrLine1.StylePriority.UseForeColor = false;
            //
            // xrLine2
            // 
            xrLine2.ForeColor = System.Drawing.Color.Gray;
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 623.1219F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(758.54F, 2.000061F);
            xrLine2.StylePriority.UseForeColor = false;
            // 
            // xrLabel36
            // 
            xrLabel36.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel36.LocationFloat = new DevExpress.Utils.PointFloat(236.0693F, 74.58331F);
            xrLabel36.Multiline = true;
            xrLabel36.Name = "xrLabel36";
            xrLabel36.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel36.SizeF = new System.Drawing.SizeF(82.13382F, 19.87518F);
            xrLabel36.StylePriority.UseFont = false;
            xrLabel36.StylePriority.UseTextAlignment = false;
            xrLabel36.Text = "Recipient";
            xrLabel36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel37
            // 
            xrLabel37.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel37.LocationFloat = new DevExpress.Utils.PointFloat(668.9817F, 109.8894F);
            xrLabel37.Multiline = true;
            xrLabel37.Name = "xrLabel37";
            xrLabel37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel37.SizeF = new System.Drawing.SizeF(56.24994F, 19.87515F);
            xrLabel37.StylePriority.UseFont = false;
            xrLabel37.StylePriority.UseTextAlignment = false;
            xrLabel37.Text = "SMU";
            xrLabel37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPictureBox1
            // 
            xrPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox1.ImageSource"));
            // Icon in the Coverage value column at x 499.65, on the 129.76 value row. The image
            // comes from an svg string in the resources. With Squeeze, an image larger than the
            // 25.19 by 19.87 box is shrunk with its proportions kept, and a smaller one is shown
            // at its own size.
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(499.653F, 129.7646F);
            xrPictureBox1.Name = "xrPictureBox1";
            xrPictureBox1.SizeF = new System.Drawing.SizeF(25.18521F, 19.87498F);
            xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            // 
            // xrLabel28
            // 
            xrLabel28.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel28.LocationFloat = new DevExpress.Utils.PointFloat(358.9541F, 214.8661F);
            xrLabel28.Multiline = true;
            xrLabel28.Name = "xrLabel28";
            xrLabel28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel28.SizeF = new System.Drawing.SizeF(131.9024F, 19.87517F);
            xrLabel28.StylePriority.UseFont = false;
            xrLabel28.StylePriority.UseTextAlignment = false;
            xrLabel28.Text = "Sample ID";
            xrLabel28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel27
            // 
            xrLabel27.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(358.9541F, 234.741F);
            xrLabel27.Multiline = true;
            xrLabel27.Name = "xrLabel27";
            xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel27.SizeF = new System.Drawing.SizeF(131.9023F, 19.87515F);
            xrLabel27.StylePriority.UseFont = false;
            xrLabel27.StylePriority.UseTextAlignment = false;
            xrLabel27.Text = "Celt type 111";
            xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrBarCode1
            // 
            xrBarCode1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            // Barcode in the sample value area, right of the Sample ID column. It spans x 512.963
            // to 512.963 plus 225.0001, about 737.96, starting at the caption row's y of 214.87
            // and 29.86 tall. Module 1F sets the width of the narrowest bar in report units.
            xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(512.963F, 214.8661F);
            xrBarCode1.Module = 1F;
            xrBarCode1.Name = "xrBarCode1";
            xrBarCode1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            xrBarCode1.SizeF = new System.Drawing.SizeF(225.0001F, 29.8611F);
            xrBarCode1.StylePriority.UseFont = false;
            // CharsetAuto lets the Code 128 generator choose character subsets from the text
            // itself, so letters, digits and spaces can be mixed. The generator is attached as the
            // barcode's Symbology on the next line.
            code128Generator1.CharacterSet = Code128Charset.CharsetAuto;
            xrBarCode1.Symbology = code128Generator1;
            xrBarCode1.Text = "cell type 111";
            // 
            // xrLabel46
            // 
            xrLabel46.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Value row of the screening section at y 735.51; its captions sit at 694.80. Each
            // value's x falls inside its caption's span. For example, 452.70 lies between 387.1531
            // and 387.1531 plus 155.7868, about 542.94, the span of the caption in xrLabel39.
            xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(611.2692F, 735.5114F);
            xrLabel46.Multiline = true;
            xrLabel46.Name = "xrLabel46";
            xrLabel46.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel46.SizeF = new System.Drawing.SizeF(48.73077F, 19.87512F);
            xrLabel46.StylePriority.UseFont = false;
            xrLabel46.StylePriority.UseTextAlignment = false;
            xrLabel46.Text = "18";
            xrLabel46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel45
            // 
            xrLabel45.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(452.7043F, 735.5118F);
            xrLabel45.Multiline = true;
            xrLabel45.Name = "xrLabel45";
            xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel45.SizeF = new System.Drawing.SizeF(34.67996F, 19.87518F);
            xrLabel45.StylePriority.UseFont = false;
            xrLabel45.StylePriority.UseTextAlignment = false;
            xrLabel45.Text = "6";
            xrLabel45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel44
            // 
            xrLabel44.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel44.LocationFloat = new DevExpress.Utils.PointFloat(559.028F, 694.8031F);
            xrLabel44.Multiline = true;
            xrLabel44.Name = "xrLabel44";
            xrLabel44.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel44.SizeF = new System.Drawing.SizeF(177.7777F, 19.87512F);
            xrLabel44.StylePriority.UseFont = false;
            xrLabel44.StylePriority.UseTextAlignment = false;
            xrLabel44.Text = "Uninformative markers";
            xrLabel44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel43
            // 
            xrLabel43.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(253.5881F, 694.8031F);
            xrLabel43.Multiline = true;
            xrLabel43.Name = "xrLabel43";
            xrLabel43.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel43.SizeF = new System.Drawing.SizeF(99.49484F, 19.87512F);
            xrLabel43.StylePriority.UseFont = false;
            xrLabel43.StylePriority.UseTextAlignment = false;
            xrLabel43.Text = "DNA source";
            xrLabel43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel42
            // 
            xrLabel42.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel42.LocationFloat = new DevExpress.Utils.PointFloat(6.944593F, 694.8031F);
            xrLabel42.Multiline = true;
            xrLabel42.Name = "xrLabel42";
            xrLabel42.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel42.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
            xrLabel42.StylePriority.UseFont = false;
            xrLabel42.StylePriority.UseTextAlignment = false;
            xrLabel42.Text = "Screening ID";
            xrLabel42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel41
            // 
            xrLabel41.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            // Heading of the screening section at y 659.50. The divider xrLine2 above it ends at
            // about 625.12, which leaves about 34 units of space.
            xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(6.944593F, 659.4971F);
            xrLabel41.Multiline = true;
            xrLabel41.Name = "xrLabel41";
            xrLabel41.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel41.SizeF = new System.Drawing.SizeF(229.1246F, 19.87518F);
            xrLabel41.StylePriority.UseFont = false;
            xrLabel41.StylePriority.UseTextAlignment = false;
            xrLabel41.Text = "Screening information";
            xrLabel41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel40
            // 
            xrLabel40.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel40.LocationFloat = new DevExpress.Utils.PointFloat(282.3654F, 735.5114F);
            xrLabel40.Multiline = true;
            xrLabel40.Name = "xrLabel40";
            xrLabel40.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel40.SizeF = new System.Drawing.SizeF(49.72632F, 19.87518F);
            xrLabel40.StylePriority.UseFont = false;
            xrLabel40.StylePriority.UseTextAlignment = false;
            xrLabel40.Text = "BL\r\n";
            xrLabel40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel39
            // 
            xrLabel39.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel39.LocationFloat = new DevExpress.Utils.PointFloat(387.1531F, 694.8031F);
            xrLabel39.Multiline = true;
            xrLabel39.Name = "xrLabel39";
            xrLabel39.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel39.SizeF = new System.Drawing.SizeF(155.7868F, 19.87512F);
            xrLabel39.StylePriority.UseFont = false;
            xrLabel39.StylePriority.UseTextAlignment = false;
            xrLabel39.Text = "Informative markers";
            xrLabel39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel38
            // 
            xrLabel38.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel38.LocationFloat = new DevExpress.Utils.PointFloat(6.944529F, 735.5114F);
            xrLabel38.Multiline = true;
            xrLabel38.Name = "xrLabel38";
            xrLabel38.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel38.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
            xrLabel38.StylePriority.UseFont = false;
            xrLabel38.StylePriority.UseTextAlignment = false;
            xrLabel38.Text = "5911Aef";
            xrLabel38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel47

            // 
            xrLabel47.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            // Legend line near the bottom of the band. Its top at 811.5161 plus its height of
            // 19.87515 gives 831.3913, which is where xrLine4 begins, so the legend ends exactly
            // on that divider.
            xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(6.944529F, 811.5161F);
            xrLabel47.Multiline = true;
            xrLabel47.Name = "xrLabel47";
            xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel47.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
            xrLabel47.StylePriority.UseFont = false;
            xrLabel47.StylePriority.UseTextAlignment = false;
            xrLabel47.Text = "SMU=Sample mix up";
            xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPictureBox2
            // 
            xrPictureBox2.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox2.ImageSource"));
            xrPictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(683.6388F, 129.7644F);
            xrPictureBox2.Name = "xrPictureBox2";
            xrPictureBox2.SizeF = new System.Drawing.SizeF(25.18521F, 19.87498F);
            xrPictureBox2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            // 
            // xrPictureBox3
            // 
            xrPictureBox3.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("svg", resources.GetString("xrPictureBox3.ImageSource"));
            xrPictureBox3.LocationFloat = new DevExpress.Utils.PointFloat(592.2037F, 129.7644F);
            xrPictureBox3.Name = "xrPictureBox3";
            xrPictureBox3.SizeF = new System.Drawing.SizeF(25.18521F, 19.87498F);
            xrPictureBox3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            // 
            // pageHeaderBand1
            // 
            pageHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel1,
            xrLabel2,
            xrLabel3,
            xrLabel4,
            xrLabel5,
            xrLabel6});
            // Two columns of three labels, at x 10 and x 360, with rows at y 0, 19.875 and 39.75.
            // The last row ends at 39.75003 plus 19.87502, about 59.63, inside this 64.17-unit
            // band. A page header band repeats on every page, including the pages that hold the
            // marker tables.
            pageHeaderBand1.HeightF = 64.16667F;
            pageHeaderBand1.Name = "PageHeader";
            // 
            // xrLabel1
            // 
            xrLabel1.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 0F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(150F, 19.875F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "HSCT";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 19.87502F);
            xrLabel2.Multiline = true;
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(150F, 19.875F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "Monitoring Report";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new System.Drawing.Font("AvenirNext LT Pro Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 39.75003F);
            xrLabel3.Multiline = true;
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(150F, 19.87502F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "21/10/2021";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel4
            // 
            xrLabel4.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(360F, 0F);
            xrLabel4.Multiline = true;
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(300F, 19.875F);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = "Name of institution";
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(360F, 19.87502F);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(300F, 19.87501F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "Dep. of transplantation";
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(360F, 39.75003F);
            xrLabel6.Multiline = true;
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(300F, 19.875F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = "Reporter: Jane Public";
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pageFooterBand1
            // 
            pageFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel48,
            xrPageInfo1,
            xrPictureBox5});
            // The footer is as tall as the image it holds: xrPictureBox5 starts at y 0 with height
            // 54.65686. The label and page counter sit lower, at about 24.78 and 21.66. Like the
            // header, the footer prints on every page.
            pageFooterBand1.HeightF = 54.65686F;
            pageFooterBand1.Name = "PageFooter";
            // 
            // xrLabel48
            // 
            xrLabel48.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(19.67608F, 24.78174F);
            xrLabel48.Multiline = true;
            xrLabel48.Name = "xrLabel48";
            xrLabel48.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel48.SizeF = new System.Drawing.SizeF(216.3931F, 19.87515F);
            xrLabel48.StylePriority.UseFont = false;
            xrLabel48.StylePriority.UseTextAlignment = false;
            xrLabel48.Text = "Zalmera V3.1";
            xrLabel48.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(311.0692F, 21.65686F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(100F, 23F);
            // The two placeholders receive the page number and page count that the control
            // supplies when the document is built, so the counter covers the marker table pages
            // too.
            xrPageInfo1.TextFormatString = "Page {0} of {1}";
            // 
            // xrPictureBox5
            // 
            xrPictureBox5.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox5.ImageSource"));
            // Unlike the icons, this image is loaded as the "img" kind. ZoomImage scales it
            // proportionally to fit the 116.62 by 54.66 box.
            xrPictureBox5.LocationFloat = new DevExpress.Utils.PointFloat(608.6111F, 0F);
            xrPictureBox5.Name = "xrPictureBox5";
            xrPictureBox5.SizeF = new System.Drawing.SizeF(116.6204F, 54.65686F);
            xrPictureBox5.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;

            // The DetailReport holds the group header with the column titles and the detail band
            // with the marker tables. Its rows come from the XRTable rows built by the helpers,
            // not from a data source bound to the band.
            detailReportBand1.Bands.AddRange(new Band[]
        {
            detailBand2,
            groupHeaderBand1
        });
            // Level orders detail reports that share the same parent; with a single DetailReport,
            // 0 puts it first.
            detailReportBand1.Level = 0;
            detailReportBand1.Name = "DetailReport";
            // Starting heights for the nested bands; the tables placed inside them are built later
            // and sized from their rows.
            detailBand2.HeightF = 39.85875F;
            detailBand2.Name = "Detail1";
            groupHeaderBand1.HeightF = 36.73375F;
            groupHeaderBand1.Name = "GroupHeader1";
            //
            // xrLabel49
            //
            xrLabel49.Font = new System.Drawing.Font("AvenirNext LT Pro Regular", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            // Note set just below the sample value row, which ends at 234.741 plus 19.87515, about
            // 254.62. Its right edge at 503.0512 plus 255.4887 gives 758.5399, the same as the
            // dividers' 758.54 width, so it lines up with their right ends.
            xrLabel49.LocationFloat = new DevExpress.Utils.PointFloat(503.0512F, 254.5326F);
            xrLabel49.Multiline = true;
            xrLabel49.Name = "xrLabel49";
            xrLabel49.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel49.SizeF = new System.Drawing.SizeF(255.4887F, 19.87518F);
            xrLabel49.StylePriority.UseFont = false;
            xrLabel49.StylePriority.UseTextAlignment = false;
            xrLabel49.Text = "Created with FastQ Converter v1.1";
            xrLabel49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine4
            // 
            xrLine4.ForeColor = System.Drawing.Color.Gray;
            // Last divider, 10 units above the band's bottom: 831.3912 plus 10 gives the band
            // height of 841.3912.
            xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 831.3912F);
            xrLine4.Name = "xrLine4";
            xrLine4.SizeF = new System.Drawing.SizeF(758.54F, 2.000061F);
            xrLine4.StylePriority.UseForeColor = false;
            // 
            // SampleReport1
            // 
            XtraReport xtraReport1 = new XtraReport()
            {
                Margins = new System.Drawing.Printing.Margins(20, 20, 10, 10)
            };

            // Counts markers whose IsInformative equals true, the same test GetTableBoundToData
            // uses for the informative table, so the number in parentheses equals that table's row
            // count. Six such markers give "Informative markers (6)". A null sample throws a
            // NullReferenceException here, and a null Markers collection makes Enumerable.Count
            // throw an ArgumentNullException, in both cases before any table is built.
            var informativeMarkersLabel = new XRLabel
            {
                Text = "Informative markers (" + sample.Markers.Count(x => x.IsInformative == true) + ")",
                WidthF = 200,
                LocationF = new DevExpress.Utils.PointFloat(0, 30)
            };

            // The usable width is the page width minus the left and right margins. Margins takes
            // left, right, top and bottom, so 20 and 20 are removed. For example, a page width of
            // 850 gives 850 - 20 - 20 = 810, and 810 / 9 = 90 per column. This is why the report
            // object is created before the tables.
            XRTable tableHeader = GetHeaderTable(sample, xtraReport1.PageWidth - xtraReport1.Margins.Left - xtraReport1.Margins.Right);
            // The two calls use opposite flags, and each walks the whole Markers collection. A
            // marker goes into the table whose flag equals its IsInformative value.
            XRTable informativeTable = GetTableBoundToData(sample, xtraReport1.PageWidth - xtraReport1.Margins.Left - xtraReport1.Margins.Right, true);
            XRTable uninformativeTable = GetTableBoundToData(sample, xtraReport1.PageWidth - xtraReport1.Margins.Left - xtraReport1.Margins.Right, false);

            // The header table and the count label go into the group header, above the tables.
            // Both data tables go into the same detail band, so they print together under a single
            // header row.
            groupHeaderBand1.Controls.Add(tableHeader);
            groupHeaderBand1.Controls.Add(informativeMarkersLabel);
            detailBand2.Controls.Add(informativeTable);
            detailBand2.Controls.Add(uninformativeTable);
            // Stacks the uninformative table directly below the informative one, at the
            // informative table's Y of 0 plus its height. This must come after GetTableBoundToData
            // has returned, because AdjustSize inside it sets that height from the rows. Placing
            // it earlier would use a height that does not match the finished table.
            uninformativeTable.LocationF = new DevExpress.Utils.PointFloat(0, informativeTable.LocationF.Y + informativeTable.HeightF);

            // Each band built above must appear in this list, or it and all of its controls are
            // left out of the printed report. The margin bands are included too, although no
            // controls were added to them.
            xtraReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            topMarginBand1,
            bottomMarginBand1,
            detailBand1,
            pageHeaderBand1,
            pageFooterBand1,
            detailReportBand1});

            // Returns a fresh, unbound report. The method neither creates the document nor
            // previews or exports it, so those steps happen wherever the result is used.
            return xtraReport1;
        }

        /// <summary>
        /// Builds a one-row table of nine column titles, in the same left-to-right order as the
        /// cells GetTableBoundToData writes. Each cell gets tableSize divided by the number of
        /// titles. Adding or removing a title changes that width while the data rows keep their
        /// fixed count of 9, and then the columns no longer line up.
        /// </summary>
        public XRTable GetHeaderTable(MonitoringSampleV3 sampleV3, float tableSize)
        {
            // The order here must match the cell order in GetTableBoundToData: marker ID,
            // chimerism, the three hit counts, then the four flag columns.
            List<string> headerTitles = new List<string>()
            {
                "Marker ID",
                "% Recipient",
                "Total",
                "Ref",
                "Alt",
                "Coverage",
                "Noise",
                "SMU",
                "Used"
            };

            // A new table is built on each call, so the header placed in the report never shares
            // controls with another report.
            XRTable table = new XRTable();
            // BeginInit and EndInit bracket every change, so the table lays itself out once at
            // EndInit rather than after each added cell or row.
            table.BeginInit();
            table.LocationF = new DevExpress.Utils.PointFloat(0, 0);
            // Only the bottom edge of the table gets a border, which draws a single line under the
            // title row.
            table.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;

            XRTableRow row = new XRTableRow();
            // With tableSize 810 and nine titles, each cell is 90 wide. Float division does not
            // throw, so a tableSize of 0 simply gives zero-width cells.
            var cellWidth = tableSize / headerTitles.Count;
            // One cell per title, each with the same width, so the row's total width equals
            // tableSize apart from float rounding.
            foreach (var headerTitle in headerTitles)
            {
                XRTableCell headerTitleCell = new XRTableCell
                {
                    Text = headerTitle,
                    WidthF = cellWidth
                };
                row.Cells.Add(headerTitleCell);
            }
            // AdjustSize runs after the row is added so the table's size is taken from that row
            // and its cells.
            table.Rows.Add(row);
            table.AdjustSize();
            table.EndInit();
            return table;
        }


        /// <summary>
        /// Builds one table holding a row for each marker whose IsInformative equals the
        /// isInformative argument. Each row has nine cells of equal width, and cellsCount is fixed
        /// at 9 so the cells line up under the nine titles from GetHeaderTable. The sampleV3
        /// argument must not be null, and neither may its Markers collection.
        /// </summary>
        public XRTable GetTableBoundToData(MonitoringSampleV3 sampleV3, float tableSize, bool isInformative)
        {
            //required cells
            int cellsCount = 9;

            // The table is created at y 0; GetMonitoringSampleReport2 moves the second table below
            // the first after this method returns.
            XRTable table = new XRTable();
            table.BeginInit();
            table.LocationF = new DevExpress.Utils.PointFloat(0, 0);
            // Left, right and bottom borders frame the whole table. Each cell also draws its own
            // bottom border, so every marker row is underlined.
            table.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;

            // Markers keep the order of the Markers collection, because nothing here sorts them.
            // With no matching marker the loop body never runs.
            foreach (var marker in sampleV3.Markers.Where(x => x.IsInformative == isInformative))
            {
                XRTableRow row = new XRTableRow();
                // The width is recomputed on every pass but is always tableSize divided by 9. With
                // tableSize 810, each cell is 90 wide.
                var cellWidth = tableSize / cellsCount;

                // SNPID is used as the text of the marker ID cell as it stands.
                XRTableCell markerIdCell = new XRTableCell { Text = marker.SNPID, WidthF = cellWidth, Borders = DevExpress.XtraPrinting.BorderSide.Bottom };
                // Chimerism is printed with a plain ToString and no format string, so its
                // precision and separators follow whatever that type's ToString produces.
                XRTableCell percentRecCell = new XRTableCell { Text = marker.Chimerism.ToString(), WidthF = cellWidth, Borders = DevExpress.XtraPrinting.BorderSide.Bottom };
                // The hit counts are assigned straight to Text, with no conversion or formatting
                // in this method.
                XRTableCell totalCell = new XRTableCell { Text = marker.TOT_HITS, WidthF = cellWidth, Borders = DevExpress.XtraPrinting.BorderSide.Bottom };
                XRTableCell refCell = new XRTableCell { Text = marker.REF_HITS, WidthF = cellWidth, Borders = DevExpress.XtraPrinting.BorderSide.Bottom };
                XRTableCell altCell = new XRTableCell { Text = marker.ALT_HITS, WidthF = cellWidth, Borders = DevExpress.XtraPrinting.BorderSide.Bottom };
                // The Coverage column shows the HasLowCoverage flag and the Noise column shows the
                // HasUnexpectedVaf flag. Both print as ToString text rather than as a measured
                // value.
                XRTableCell coverageCell = new XRTableCell { Text = marker.HasLowCoverage.ToString(), WidthF = cellWidth, Borders = DevExpress.XtraPrinting.BorderSide.Bottom };
                XRTableCell noiseCell = new XRTableCell { Text = marker.HasUnexpectedVaf.ToString(), WidthF = cellWidth, Borders = DevExpress.XtraPrinting.BorderSide.Bottom };
                // The SMU cell prints PossibleSampleMixup through ToString, like the other flags.
                XRTableCell smuCell = new XRTableCell { Text = marker.PossibleSampleMixup.ToString(), WidthF = cellWidth, Borders = DevExpress.XtraPrinting.BorderSide.Bottom };
                XRTableCell usedCell = new XRTableCell { Text = marker.IsUsed.ToString(), WidthF = cellWidth, Borders = DevExpress.XtraPrinting.BorderSide.Bottom };

                // The order of these Add calls fixes the column order. It must stay the same as
                // headerTitles in GetHeaderTable, or values print under the wrong titles.
                row.Cells.Add(markerIdCell);
                row.Cells.Add(percentRecCell);
                row.Cells.Add(totalCell);
                row.Cells.Add(refCell);
                row.Cells.Add(altCell);
                row.Cells.Add(coverageCell);
                row.Cells.Add(noiseCell);
                row.Cells.Add(smuCell);
                row.Cells.Add(usedCell);
                table.Rows.Add(row);
            }
            // AdjustSize sizes the table from the rows just added, and GetMonitoringSampleReport2
            // relies on that height to place the second table. When no rows were added, an empty
            // table is still returned rather than null.
            table.AdjustSize();
            table.EndInit();
            return table;
        }
    }
}
