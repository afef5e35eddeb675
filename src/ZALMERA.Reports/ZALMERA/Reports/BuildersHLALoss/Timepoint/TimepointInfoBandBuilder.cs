/*
 * Builds the "Timepoint information" section of a timepoint report as a DevExpress detail report
 * band with one detail band. That band has a fixed layout: a bold heading, a row of captions, a
 * bold row of values read from the timepoint, a Code128 barcode of the timepoint name and a gray
 * separator line. All positions and sizes are hard-coded, so the band draws the same way for every
 * timepoint and only the text changes. The settings are read only for the date format, and the
 * caller adds the returned band to its report.
 */
using DevExpress.XtraReports.UI;
using System.Drawing;
using ZALMERA.Model;
using ZALMERA.Model.ModelHLALoss;

namespace ZALMERA.Reports.BuildersHLALoss.Timepoint
{
    public  class TimepointInfoBandBuilder
    {
        /// <summary>
        /// Each call creates new controls, so each report gets its own band instance. A null
        /// timepoint, or a null DNASource on it, makes the property reads below throw
        /// NullReferenceException.
        /// </summary>
        public static DetailReportBand GetTimepointInfoBand(TimepointHLALoss timepoint, ApplicationSettingsHLALoss settings)
        {
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
		    DevExpress.XtraReports.UI.DetailReportBand detailReportBand2 = new DevExpress.XtraReports.UI.DetailReportBand();
            DevExpress.XtraReports.UI.DetailBand detailBand2 = new DevExpress.XtraReports.UI.DetailBand();
            XRLabel xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            XRBarCode xrBarCode1 = new DevExpress.XtraReports.UI.XRBarCode();
            XRLabel xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            XRLabel xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            XRLabel xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            XRLabel xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            XRLabel xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            XRLabel xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            XRLine xrLine3 = new DevExpress.XtraReports.UI.XRLine();

            // detailReportBand2
            detailReportBand2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { detailBand2 });
            detailReportBand2.Level = 0;
            detailReportBand2.Name = "DetailReport";

            // detailBand2
            detailBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel23,
            xrBarCode1,
            xrLabel27,
            xrLabel28,
            xrLabel22,
            xrLabel26,
            xrLabel25,
            xrLabel24,
            xrLine3});
            // The height leaves room below the lowest control: the separator starts at y 138.13
            // and is 2 high, ending near 140.13, so about 7.3 units of blank space remain before
            // the next band.
            detailBand2.HeightF = 147.423F;
            detailBand2.Name = "Detail1";
            // xrLabel23
            xrLabel23.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            // The caption row sits at y 38.1, and each caption lines up with its value at y 72.5
            // by x position (1.46/5.58, 434.34/434.00, 542.15/542.15).
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(1.460012F, 38.10437F);
            xrLabel23.Multiline = true;
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(169.3854F, 19.87521F);
            // Turning these style priorities off makes the label use the font and alignment set
            // here instead of those from a style applied by the report.
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.StylePriority.UseTextAlignment = false;
            xrLabel23.Text = "Timepoint Id";
            xrLabel23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrBarCode1
            xrBarCode1.Font = new System.Drawing.Font("Arial", 8.25F);
            xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(1.460012F, 95.9404F);
            xrBarCode1.Module = 1F;
            xrBarCode1.Name = "xrBarCode1";
            xrBarCode1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            // The human-readable text under the bars is hidden because the same name already
            // appears as the bold value label above.
            xrBarCode1.ShowText = false;
            // A width of 638.54 starting at x 1.46 ends at 640.00, the same right edge as the DNA
            // source column (542.15 + 97.85), so the barcode and the text columns line up.
            xrBarCode1.SizeF = new System.Drawing.SizeF(638.54F, 29.8611F);
            xrBarCode1.StylePriority.UseFont = false;
            // CharsetAuto lets the generator choose the Code128 subset to fit the characters in
            // the name, so names that mix digits and letters encode without fixing a subset.
            code128Generator1.CharacterSet = DevExpress.XtraPrinting.BarCode.Code128Charset.CharsetAuto;
            xrBarCode1.Symbology = code128Generator1;
            xrBarCode1.Text = timepoint.Name; 
            // xrLabel27
            xrLabel27.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(542.1476F, 72.50957F);
            xrLabel27.Multiline = true;
            xrLabel27.Name = "xrLabel27";
            xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel27.SizeF = new System.Drawing.SizeF(97.85242F, 19.87515F);
            xrLabel27.StylePriority.UseFont = false;
            xrLabel27.StylePriority.UseTextAlignment = false;
            // The ID is read through DNASource, so DNASource must be set. The value column is
            // 97.85 wide, the same as the caption above it.
            xrLabel27.Text = timepoint.DNASource.ID;
            xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrLabel28
            xrLabel28.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            xrLabel28.LocationFloat = new DevExpress.Utils.PointFloat(542.1476F, 38.10441F);
            xrLabel28.Multiline = true;
            xrLabel28.Name = "xrLabel28";
            xrLabel28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel28.SizeF = new System.Drawing.SizeF(97.85242F, 19.87517F);
            xrLabel28.StylePriority.UseFont = false;
            xrLabel28.StylePriority.UseTextAlignment = false;
            xrLabel28.Text = "DNA source";
            xrLabel28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrLabel22
            xrLabel22.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(434.3416F, 38.10444F);
            xrLabel22.Multiline = true;
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(96.60968F, 19.87514F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Date";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrLabel26
            xrLabel26.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(5.577914F, 72.50951F);
            xrLabel26.Multiline = true;
            xrLabel26.Name = "xrLabel26";
            xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel26.SizeF = new System.Drawing.SizeF(369.0498F, 19.87523F);
            xrLabel26.StylePriority.UseFont = false;
            xrLabel26.StylePriority.UseTextAlignment = false;
            xrLabel26.Text = timepoint.Name;
            xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrLabel25
            xrLabel25.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(434.0027F, 72.50957F);
            xrLabel25.Multiline = true;
            xrLabel25.Name = "xrLabel25";
            xrLabel25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel25.SizeF = new System.Drawing.SizeF(96.9486F, 19.87515F);
            xrLabel25.StylePriority.UseFont = false;
            xrLabel25.StylePriority.UseTextAlignment = false;
            // The date text comes from the ToEvreraDate extension, using the format chosen in the
            // culture settings.
            xrLabel25.Text = timepoint.Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat);
            xrLabel25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrLabel24
            xrLabel24.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            // The heading is the only control at the band origin, and its 12pt bold font is larger
            // than the 11.25pt values and the 9.75pt captions.
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel24.Multiline = true;
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(216.7129F, 19.87518F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.StylePriority.UseTextAlignment = false;
            xrLabel24.Text = "Timepoint information";
            xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrLine3
            xrLine3.ForeColor = Color.Gray;
            xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 138.1313F);
            xrLine3.Name = "xrLine3";
            // The line is 718.54 wide, wider than the 640-unit content above, so it runs past the
            // barcode's right edge as a section divider.
            xrLine3.SizeF = new System.Drawing.SizeF(718.54F, 2.000061F);
            xrLine3.StylePriority.UseForeColor = false;
            // The band is returned without being attached to any report; the caller adds it to a
            // report's Bands.
            return detailReportBand2;

        }
    } 
}
