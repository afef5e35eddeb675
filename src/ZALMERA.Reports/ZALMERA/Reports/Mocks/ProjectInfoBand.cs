/*
 * Defines a report whose single detail band lays out a fixed project-information block. Captions
 * in regular 9.75pt Segoe UI sit above bold 11.25pt placeholder values, and a gray rule closes the
 * block. The constructor builds every band and control through InitializeComponent. The labels are
 * public fields, so callers can reach them directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.Mocks
{
    public class ProjectInfoBand : XtraReport
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        /// <summary>
        /// Labels form two columns, the left at x=0 and the right near x=412.8, with each caption
        /// above its value label; for example "Patient name" sits at y≈45.3 over "Max Muster" at
        /// y≈79.9.
        /// </summary>
        public XRLabel xrLabel7;
        public XRLabel xrLabel21;
        public XRLabel xrLabel18;
        public XRLabel xrLabel19;
        public XRLabel xrLabel16;
        public XRLabel xrLabel20;
        public XRLabel xrLabel14;
        public XRLabel xrLabel15;
        public XRLabel xrLabel12;
        public XRLabel xrLabel13;
        public XRLabel xrLabel10;
        public XRLabel xrLabel11;
        public XRLabel xrLabel17;
        public XRLabel xrLabel9;
        public XRLabel xrLabel8;
        /// <summary>
        /// A gray separator 2 units high at y≈332.3, near the bottom of the 339.9-high Detail band.
        /// </summary>
        public XRLine xrLine1;
        public XRLabel xrLabel35;
        public XRLabel xrLabel34;

        public ProjectInfoBand()
        {
            // Creates the bands and controls and registers them between BeginInit and EndInit, so
            // every field is non-null once construction returns.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            Detail = new DetailBand();
            xrLabel7 = new XRLabel();
            xrLabel21 = new XRLabel();
            xrLabel18 = new XRLabel();
            xrLabel19 = new XRLabel();
            xrLabel16 = new XRLabel();
            xrLabel20 = new XRLabel();
            xrLabel14 = new XRLabel();
            xrLabel15 = new XRLabel();
            xrLabel12 = new XRLabel();
            xrLabel13 = new XRLabel();
            xrLabel10 = new XRLabel();
            xrLabel11 = new XRLabel();
            xrLabel17 = new XRLabel();
            xrLabel9 = new XRLabel();
            xrLabel8 = new XRLabel();
            xrLine1 = new XRLine();
            xrLabel35 = new XRLabel();
            xrLabel34 = new XRLabel();
            ((ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { xrLabel7, xrLabel21, xrLabel18, xrLabel19, xrLabel16, xrLabel20, xrLabel14, xrLabel15, xrLabel12, xrLabel13, xrLabel10, xrLabel11, xrLabel17, xrLabel9, xrLabel8, xrLine1, xrLabel35, xrLabel34 });
            Detail.HeightF = 339.929F;
            Detail.Name = "Detail";
            // 
            // xrLabel7
            // 
            xrLabel7.Font = new DXFont("Segoe UI", 12F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty("GdiCharSet", (byte)0));
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.00001F);
            xrLabel7.Multiline = true;
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new SizeF(332.4114F, 19.87517F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "Project information";
            xrLabel7.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel21
            // 
            xrLabel21.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty("GdiCharSet", (byte)0));
            xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(0F, 257.781891F);
            xrLabel21.Multiline = true;
            xrLabel21.Name = "xrLabel21";
            xrLabel21.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel21.SizeF = new SizeF(387.1277F, 19.87512F);
            xrLabel21.StylePriority.UseFont = false;
            xrLabel21.StylePriority.UseTextAlignment = false;
            xrLabel21.Text = "Donor Id";
            xrLabel21.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel18
            // 
            xrLabel18.Font = new DXFont("Segoe UI", 11.25F, DXFontStyle.Bold);
            xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(0F, 218.9511F);
            xrLabel18.Multiline = true;
            xrLabel18.Name = "xrLabel18";
            xrLabel18.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel18.SizeF = new SizeF(387.1277F, 26.12515F);
            xrLabel18.StylePriority.UseFont = false;
            xrLabel18.StylePriority.UseTextAlignment = false;
            xrLabel18.Text = "CODICE+COGB16483 PINCO PALLO sample text";
            xrLabel18.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel19
            // 
            xrLabel19.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty("GdiCharSet", (byte)0));
            xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(0F, 187.005F);
            xrLabel19.Multiline = true;
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel19.SizeF = new SizeF(387.1277F, 19.87512F);
            xrLabel19.StylePriority.UseFont = false;
            xrLabel19.StylePriority.UseTextAlignment = false;
            xrLabel19.Text = "Recipient Id";
            xrLabel19.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel16
            // 
            xrLabel16.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty("GdiCharSet", (byte)0));
            xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(0F, 123.9707F);
            xrLabel16.Multiline = true;
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel16.SizeF = new SizeF(387.1277F, 19.87512F);
            xrLabel16.StylePriority.UseFont = false;
            xrLabel16.StylePriority.UseTextAlignment = false;
            xrLabel16.Text = "Project Id";
            xrLabel16.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel20
            // 
            xrLabel20.Font = new DXFont("Segoe UI", 11.25F, DXFontStyle.Bold);
            xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(0F, 283.4781F);
            xrLabel20.Multiline = true;
            xrLabel20.Name = "xrLabel20";
            xrLabel20.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel20.SizeF = new SizeF(387.1277F, 25.08347F);
            xrLabel20.StylePriority.UseFont = false;
            xrLabel20.StylePriority.UseTextAlignment = false;
            xrLabel20.Text = "CODICE+COGNOME NOME/SIGLA MU sample text";
            xrLabel20.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel14
            // 
            xrLabel14.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty("GdiCharSet", (byte)0));
            xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(412.7673F, 123.9707F);
            xrLabel14.Multiline = true;
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel14.SizeF = new SizeF(96.87479F, 19.87515F);
            xrLabel14.StylePriority.UseFont = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "Mode:";
            xrLabel14.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel15
            // 
            xrLabel15.Font = new DXFont("Segoe UI", 11.25F, DXFontStyle.Bold);
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(412.7672F, 154.2625F);
            xrLabel15.Multiline = true;
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new SizeF(96.87497F, 19.87515F);
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "Single donor";
            xrLabel15.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel12
            // 
            xrLabel12.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty("GdiCharSet", (byte)0));
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(412.4283F, 187.005F);
            xrLabel12.Multiline = true;
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new SizeF(97.21378F, 19.87512F);
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.Text = "Type:";
            xrLabel12.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel13
            // 
            xrLabel13.Font = new DXFont("Segoe UI", 11.25F, DXFontStyle.Bold);
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(412.7675F, 218.9511F);
            xrLabel13.Multiline = true;
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new SizeF(96.87497F, 19.87515F);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "BM";
            xrLabel13.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel10
            // 
            xrLabel10.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty("GdiCharSet", (byte)0));
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(412.7675F, 257.781891F);
            xrLabel10.Multiline = true;
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new SizeF(235.7028F, 19.87512F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = "Transplantation date";
            xrLabel10.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel11
            // 
            xrLabel11.Font = new DXFont("Segoe UI", 11.25F, DXFontStyle.Bold);
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(412.7675F, 288.6864F);
            xrLabel11.Multiline = true;
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new SizeF(235.703F, 19.87515F);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.StylePriority.UseTextAlignment = false;
            xrLabel11.Text = "06/08/2019";
            xrLabel11.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel17
            // 
            xrLabel17.Font = new DXFont("Segoe UI", 11.25F, DXFontStyle.Bold);
            xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(0F, 154.262405F);
            xrLabel17.Multiline = true;
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel17.SizeF = new SizeF(387.1277F, 19.87518F);
            xrLabel17.StylePriority.UseFont = false;
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.Text = "do_eiusmodtemporincididuneiusmodtempord";
            xrLabel17.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel9
            // 
            xrLabel9.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty("GdiCharSet", (byte)0));
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45.30592F);
            xrLabel9.Multiline = true;
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new SizeF(332.4115F, 19.87515F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "Patient name";
            xrLabel9.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel8
            // 
            xrLabel8.Font = new DXFont("Segoe UI", 11.25F, DXFontStyle.Bold);
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 79.88679F);
            xrLabel8.Multiline = true;
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new SizeF(332.4115F, 19.87515F);
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.Text = "Max Muster";
            xrLabel8.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLine1
            // 
            xrLine1.ForeColor = Color.Gray;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 332.3039F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new SizeF(718.539917F, 2.000061F);
            xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrLabel35
            // 
            xrLabel35.Font = new DXFont("Segoe UI", 11.25F, DXFontStyle.Bold);
            xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(412.7673F, 79.88679F);
            xrLabel35.Multiline = true;
            xrLabel35.Name = "xrLabel35";
            xrLabel35.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel35.SizeF = new SizeF(222.9495F, 19.875139F);
            xrLabel35.StylePriority.UseFont = false;
            xrLabel35.StylePriority.UseTextAlignment = false;
            xrLabel35.Text = "Max Muster";
            xrLabel35.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel34
            // 
            xrLabel34.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty("GdiCharSet", (byte)0));
            xrLabel34.LocationFloat = new DevExpress.Utils.PointFloat(412.7673F, 45.30592F);
            xrLabel34.Multiline = true;
            xrLabel34.Name = "xrLabel34";
            xrLabel34.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel34.SizeF = new SizeF(96.87524F, 19.87514F);
            xrLabel34.StylePriority.UseFont = false;
            xrLabel34.StylePriority.UseTextAlignment = false;
            xrLabel34.Text = "Disease info";
            xrLabel34.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // ProjectInfoBand
            // 
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, Detail });
            Font = new DXFont("Arial", 9.75F);
            Version = "21.2";
            ((ISupportInitialize)this).EndInit();

        }

        #endregion
    }
}
