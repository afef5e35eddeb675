using ZALMERA.Model;

internal class TimepointReportFactory
{
    public static DevExpress.XtraReports.UI.DetailReportBand CreateTimepointDetailReport(
        ZALMERA.Model.ModelChimPlus.TimepointChimPlus _timePoint,
        ZALMERA.Model.ApplicationSettingsChimPlus _appSettings)
    {
        // Initialize XRBarCode with generator
        var code128Generator = new DevExpress.XtraPrinting.BarCode.Code128Generator();

        DevExpress.XtraReports.UI.DetailReportBand DetailReportBandTimepointChimPlusDetailed = new DevExpress.XtraReports.UI.DetailReportBand();
        DevExpress.XtraReports.UI.DetailBand DetailBand4 = new DevExpress.XtraReports.UI.DetailBand();
        DevExpress.XtraReports.UI.XRLabel title1 = new DevExpress.XtraReports.UI.XRLabel();
        DevExpress.XtraReports.UI.XRBarCode barcode1 = new DevExpress.XtraReports.UI.XRBarCode();
        DevExpress.XtraReports.UI.XRLabel LabelDNASourceValue = new DevExpress.XtraReports.UI.XRLabel();
        DevExpress.XtraReports.UI.XRLabel LabelDNASource = new DevExpress.XtraReports.UI.XRLabel();
        DevExpress.XtraReports.UI.XRLabel LabelDateTitle = new DevExpress.XtraReports.UI.XRLabel();
        DevExpress.XtraReports.UI.XRLabel LabelProbandCode = new DevExpress.XtraReports.UI.XRLabel();
        DevExpress.XtraReports.UI.XRLabel LabelDate = new DevExpress.XtraReports.UI.XRLabel();
        DevExpress.XtraReports.UI.XRLabel LabelTimepointTitle = new DevExpress.XtraReports.UI.XRLabel();
        DevExpress.XtraReports.UI.XRLine xrLine3 = new DevExpress.XtraReports.UI.XRLine();

        // 
        // DetailReportBandTimepointChimPlusDetailed
        // 
        DetailReportBandTimepointChimPlusDetailed.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
        DetailBand4});
        DetailReportBandTimepointChimPlusDetailed.Level = 0;
        DetailReportBandTimepointChimPlusDetailed.Name = "DetailReport";
        // 
        // DetailBand4
        // 
        DetailBand4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
        title1,
        barcode1,
        LabelDNASourceValue,
        LabelDNASource,
        LabelDateTitle,
        LabelProbandCode,
        LabelDate,
        LabelTimepointTitle,
        xrLine3}
            );
        DetailBand4.HeightF = 147.423f;
        DetailBand4.Name = "Detail1";

        float dateColumnX = 360f;
        float dnaSourceColumnX = 570f;
        // 
        // title1
        // 
        title1.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        title1.LocationFloat = new DevExpress.Utils.PointFloat(1.460012f, 38.10437f);
        title1.Multiline = true;
        title1.Name = "xrLabel23";
        title1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        title1.SizeF = new System.Drawing.SizeF(169.3854f, 19.87521f);
        title1.StylePriority.UseFont = false;
        title1.StylePriority.UseTextAlignment = false;
        title1.Text = "Timepoint Id";
        title1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // barcode1
        // 
        barcode1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        barcode1.LocationFloat = new DevExpress.Utils.PointFloat(1.460012f, 95.9404f);
        barcode1.Module = 1F;
        barcode1.Name = "xrBarCode1";
        barcode1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
        barcode1.ShowText = false;
        barcode1.SizeF = new System.Drawing.SizeF(638.54f, 29.8611f);
        barcode1.StylePriority.UseFont = false;
        code128Generator.CharacterSet = DevExpress.XtraPrinting.BarCode.Code128Charset.CharsetAuto;
        barcode1.Symbology = code128Generator;
        barcode1.Text = _timePoint.Name;
        // 
        // LabelDNASourceValue
        // 
        LabelDNASourceValue.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Bold);
        LabelDNASourceValue.LocationFloat = new DevExpress.Utils.PointFloat(dnaSourceColumnX, 72.50957f);
        LabelDNASourceValue.Multiline = true;
        LabelDNASourceValue.Name = "xrLabel27";
        LabelDNASourceValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        LabelDNASourceValue.SizeF = new System.Drawing.SizeF(97.85242f, 19.87515f);
        LabelDNASourceValue.StylePriority.UseFont = false;
        LabelDNASourceValue.StylePriority.UseTextAlignment = false;
        LabelDNASourceValue.Text = _timePoint.DNASource.ID;
        LabelDNASourceValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // LabelDNASource
        // 
        LabelDNASource.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        LabelDNASource.LocationFloat = new DevExpress.Utils.PointFloat(dnaSourceColumnX, 38.10441f);
        LabelDNASource.Multiline = true;
        LabelDNASource.Name = "xrLabel28";
        LabelDNASource.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        LabelDNASource.SizeF = new System.Drawing.SizeF(97.85242f, 19.87517f);
        LabelDNASource.StylePriority.UseFont = false;
        LabelDNASource.StylePriority.UseTextAlignment = false;
        LabelDNASource.Text = "DNA source";
        LabelDNASource.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // LabelDateTitle
        // 
        LabelDateTitle.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        LabelDateTitle.LocationFloat = new DevExpress.Utils.PointFloat(dateColumnX, 38.10444f);
        LabelDateTitle.Multiline = true;
        LabelDateTitle.Name = "xrLabel22";
        LabelDateTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        LabelDateTitle.SizeF = new System.Drawing.SizeF(96.60968f, 19.87514f);
        LabelDateTitle.StylePriority.UseFont = false;
        LabelDateTitle.StylePriority.UseTextAlignment = false;
        LabelDateTitle.Text = "Date";
        LabelDateTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // LabelProbandCode
        // 
        LabelProbandCode.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Bold);
        LabelProbandCode.LocationFloat = new DevExpress.Utils.PointFloat(5.577914f, 72.50951f);
        LabelProbandCode.Multiline = true;
        LabelProbandCode.Name = "xrLabel26";
        LabelProbandCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        LabelProbandCode.SizeF = new System.Drawing.SizeF(369.0498f, 19.87523f);
        LabelProbandCode.StylePriority.UseFont = false;
        LabelProbandCode.StylePriority.UseTextAlignment = false;
        LabelProbandCode.Text = _timePoint.Name;
        LabelProbandCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // LabelDate
        // 
        LabelDate.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Bold);
        LabelDate.LocationFloat = new DevExpress.Utils.PointFloat(dateColumnX, 72.50957f);
        LabelDate.Multiline = true;
        LabelDate.Name = "xrLabel25";
        LabelDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        LabelDate.SizeF = new System.Drawing.SizeF(96.9486f, 19.87515f);
        LabelDate.StylePriority.UseFont = false;
        LabelDate.StylePriority.UseTextAlignment = false;
        LabelDate.Text = _timePoint.Date.ToEvreraDate(_appSettings.CultureSettings.SelectedDateFormat, null);
        LabelDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // TimepointTitleLabel
        // 
        LabelTimepointTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        LabelTimepointTitle.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
        LabelTimepointTitle.Multiline = true;
        LabelTimepointTitle.Name = "xrLabel24";
        LabelTimepointTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
        LabelTimepointTitle.SizeF = new System.Drawing.SizeF(216.7129f, 19.87518f);
        LabelTimepointTitle.StylePriority.UseFont = false;
        LabelTimepointTitle.StylePriority.UseTextAlignment = false;
        LabelTimepointTitle.Text = "Timepoint information";
        LabelTimepointTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        // 
        // XRLine3
        // 
        xrLine3.ForeColor = System.Drawing.Color.Gray;
        xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0f, 138.1313f);
        xrLine3.Name = "xrLine3";
        xrLine3.SizeF = new System.Drawing.SizeF(718.54f, 2.000061f);
        xrLine3.StylePriority.UseForeColor = false;

        return DetailReportBandTimepointChimPlusDetailed;
    }

    public TimepointReportFactory()
    {
    }
}
