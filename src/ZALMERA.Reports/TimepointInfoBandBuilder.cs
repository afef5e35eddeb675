/*
 * Builds a DevExpress report section that shows one timepoint: a bold title, three caption/value
 * columns, a Code 128 barcode and a gray separator line. The single static method creates every
 * control, places them all in one DetailBand inside a new DetailReportBand, and then gives each
 * control a fixed position, size, font and text. Values are copied from the Timepoint and settings
 * as literal text when the band is built, so later changes to the timepoint do not appear in the
 * band. The caller receives the finished band and adds it to a report.
 */
using System.Drawing;
using ZALMERA.Model;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraReports.UI;

class TimepointInfoBandBuilder
{
    /// <summary>
    /// Each call builds a new, independent set of controls. The method reads timepoint.Name,
    /// timepoint.DNASource.ID, timepoint.Date and settings.CultureSettings directly, so a null
    /// timepoint, settings, DNASource or CultureSettings throws instead of producing an empty
    /// section.
    /// </summary>
    public static DetailReportBand BuildDetailReport(Timepoint timepoint, ApplicationSettingsV3 settings)
    {
        Code128Generator code128Generator;
        DetailReportBand detailReport;
        DetailBand detailBand;
        XRLabel timepointIdCaptionLabel;
        XRBarCode barCode;
        XRLabel dnaSourceValueLabel, dnaSourceCaptionLabel, dateCaptionLabel, timepointNameLabel, dateValueLabel, titleLabel;
        XRLine separatorLine;

        code128Generator = new Code128Generator();
        detailReport = new DetailReportBand();
        detailBand = new DetailBand();
        timepointIdCaptionLabel = new XRLabel();
        barCode = new XRBarCode();
        dnaSourceValueLabel = new XRLabel();
        dnaSourceCaptionLabel = new XRLabel();
        dateCaptionLabel = new XRLabel();
        timepointNameLabel = new XRLabel();
        dateValueLabel = new XRLabel();
        titleLabel = new XRLabel();
        separatorLine = new XRLine();
        // The detail band holds all of the content. Without this step the DetailReportBand would
        // render nothing.
        detailReport.Bands.AddRange(new Band[] { detailBand });
        detailReport.Level = 0;
        detailReport.Name = "DetailReport";
        detailBand.Controls.AddRange(new XRControl[] { timepointIdCaptionLabel, barCode, dnaSourceValueLabel, dnaSourceCaptionLabel, dateCaptionLabel, timepointNameLabel, dateValueLabel, titleLabel, separatorLine });
        // The height gives the separator room: it starts at y 138.13 and is about 2 high, so it
        // ends near 140.13, within 147.42.
        detailBand.HeightF = 147.423F;
        detailBand.Name = "Detail1";
        timepointIdCaptionLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        // The layout uses two rows. Captions sit at y about 38.10 and end near 57.98, and values
        // sit at y about 72.51. Columns start at x about 1.5 or 5.6 for the timepoint, about 434
        // for the date and about 542 for the DNA source.
        timepointIdCaptionLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.460012F, 38.10437F);
        timepointIdCaptionLabel.Multiline = true;
        timepointIdCaptionLabel.Name = "xrLabel23";
        timepointIdCaptionLabel.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
        timepointIdCaptionLabel.SizeF = new SizeF(169.3854F, 19.87521F);
        // Turning off UseFont and UseTextAlignment lets this control's own font and alignment
        // override any report style.
        timepointIdCaptionLabel.StylePriority.UseFont = false;
        timepointIdCaptionLabel.StylePriority.UseTextAlignment = false;
        timepointIdCaptionLabel.Text = "Timepoint Id";
        timepointIdCaptionLabel.TextAlignment = TextAlignment.MiddleLeft;
        barCode.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        // The barcode spans y 95.94 to about 125.80, which places it between the value row and the
        // separator line.
        barCode.LocationFloat = new DevExpress.Utils.PointFloat(1.460012F, 95.9404F);
        barCode.Module = 1F;
        barCode.Name = "xrBarCode1";
        barCode.Padding = new PaddingInfo(10F, 10F, 0F, 0F, 100F);
        // The human-readable text is hidden because the same name is already printed in the bold
        // label above.
        barCode.ShowText = false;
        // The width ends the barcode at x 640.0 (1.46 + 638.54). This matches the right edge of
        // the DNA source column (542.1476 + 97.85242 = 640.0).
        barCode.SizeF = new SizeF(638.54F, 29.8611F);
        barCode.StylePriority.UseFont = false;
        // With the automatic character set, the generator chooses the Code 128 subsets based on
        // the characters in the name.
        code128Generator.CharacterSet = Code128Charset.CharsetAuto;
        barCode.Symbology = code128Generator;
        // The barcode encodes the timepoint Name, the same string shown in timepointNameLabel.
        barCode.Text = timepoint.Name;
        dnaSourceValueLabel.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
        dnaSourceValueLabel.LocationFloat = new DevExpress.Utils.PointFloat(542.1476F, 72.50957F);
        dnaSourceValueLabel.Multiline = true;
        dnaSourceValueLabel.Name = "xrLabel27";
        dnaSourceValueLabel.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
        dnaSourceValueLabel.SizeF = new SizeF(97.85242F, 19.87515F);
        dnaSourceValueLabel.StylePriority.UseFont = false;
        dnaSourceValueLabel.StylePriority.UseTextAlignment = false;
        // The value shown under "DNA source" is the source's ID, not its name.
        dnaSourceValueLabel.Text = timepoint.DNASource.ID;
        dnaSourceValueLabel.TextAlignment = TextAlignment.MiddleLeft;
        dnaSourceCaptionLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        dnaSourceCaptionLabel.LocationFloat = new DevExpress.Utils.PointFloat(542.1476F, 38.10441F);
        dnaSourceCaptionLabel.Multiline = true;
        dnaSourceCaptionLabel.Name = "xrLabel28";
        dnaSourceCaptionLabel.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
        dnaSourceCaptionLabel.SizeF = new SizeF(97.85242F, 19.87517F);
        dnaSourceCaptionLabel.StylePriority.UseFont = false;
        dnaSourceCaptionLabel.StylePriority.UseTextAlignment = false;
        dnaSourceCaptionLabel.Text = "DNA source";
        dnaSourceCaptionLabel.TextAlignment = TextAlignment.MiddleLeft;
        dateCaptionLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        dateCaptionLabel.LocationFloat = new DevExpress.Utils.PointFloat(434.3416F, 38.10444F);
        dateCaptionLabel.Multiline = true;
        dateCaptionLabel.Name = "xrLabel22";
        dateCaptionLabel.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
        dateCaptionLabel.SizeF = new SizeF(96.60968F, 19.87514F);
        dateCaptionLabel.StylePriority.UseFont = false;
        dateCaptionLabel.StylePriority.UseTextAlignment = false;
        dateCaptionLabel.Text = "Date";
        dateCaptionLabel.TextAlignment = TextAlignment.MiddleLeft;
        timepointNameLabel.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
        timepointNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(5.577914F, 72.50951F);
        timepointNameLabel.Multiline = true;
        timepointNameLabel.Name = "xrLabel26";
        timepointNameLabel.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
        timepointNameLabel.SizeF = new SizeF(369.0498F, 19.87523F);
        timepointNameLabel.StylePriority.UseFont = false;
        timepointNameLabel.StylePriority.UseTextAlignment = false;
        timepointNameLabel.Text = timepoint.Name;
        timepointNameLabel.TextAlignment = TextAlignment.MiddleLeft;
        dateValueLabel.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
        dateValueLabel.LocationFloat = new DevExpress.Utils.PointFloat(434.0027F, 72.50957F);
        dateValueLabel.Multiline = true;
        dateValueLabel.Name = "xrLabel25";
        dateValueLabel.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
        dateValueLabel.SizeF = new SizeF(96.9486F, 19.87515F);
        dateValueLabel.StylePriority.UseFont = false;
        dateValueLabel.StylePriority.UseTextAlignment = false;
        // The date text is formatted once, using the date format selected in the culture settings
        // at build time.
        dateValueLabel.Text = timepoint.Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat);
        dateValueLabel.TextAlignment = TextAlignment.MiddleLeft;
        titleLabel.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        // The title is anchored at the band's top-left corner, above the caption row.
        titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        titleLabel.Multiline = true;
        titleLabel.Name = "xrLabel24";
        titleLabel.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
        titleLabel.SizeF = new SizeF(216.7129F, 19.87518F);
        titleLabel.StylePriority.UseFont = false;
        titleLabel.StylePriority.UseTextAlignment = false;
        titleLabel.Text = "Timepoint information";
        titleLabel.TextAlignment = TextAlignment.MiddleLeft;
        separatorLine.ForeColor = Color.Gray;
        separatorLine.LocationFloat = new DevExpress.Utils.PointFloat(0F, 138.1313F);
        separatorLine.Name = "xrLine3";
        // At 718.54 wide, the separator reaches past the 640 right edge of the barcode and
        // columns.
        separatorLine.SizeF = new SizeF(718.54F, 2.000061F);
        separatorLine.StylePriority.UseForeColor = false;
        // The returned band is unattached, so it takes effect only when the caller adds it to a
        // report's bands.
        return detailReport;
    }
}
