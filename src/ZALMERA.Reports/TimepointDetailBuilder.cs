/*
 * Builds one DevExpress detail report band showing a single timepoint: a bold heading, three
 * caption labels over three bold value labels (name, date, DNA source ID), a Code 128 barcode of
 * the timepoint name, and a gray rule along the bottom. The static method reads values from the
 * timepoint and the settings, creates the controls, fixes their positions and styles, and returns
 * the band for the caller to attach to a report. Nothing is kept between calls, and each call
 * builds new controls.
 */
using System.Drawing;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Model;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraReports.UI;

internal class TimepointDetailBuilder
{
	/// <summary>
	/// Dereferences timepoint, timepoint.DNASource, settings and settings.CultureSettings, so a
	/// null among them throws NullReferenceException before the band is returned.
	/// </summary>
	public static DetailReportBand BuildTimepointReport(TimepointSO timepoint, ApplicationSettingsSO settings)
	{
		Code128Generator code128Generator = new Code128Generator();
		DetailReportBand detailReportBand = new DetailReportBand();
		DetailBand detailBand = new DetailBand();
		XRLabel xrLabel = new XRLabel();
		XRBarCode xrbarCode = new XRBarCode();
		XRLabel xrLabel2 = new XRLabel();
		XRLabel xrLabel3 = new XRLabel();
		XRLabel xrLabel4 = new XRLabel();
		XRLabel xrLabel5 = new XRLabel();
		XRLabel xrLabel6 = new XRLabel();
		XRLabel xrLabel7 = new XRLabel();
		XRLine xrline = new XRLine();
		detailReportBand.Bands.AddRange(new Band[]
		{
			detailBand
		});
		detailReportBand.Level = 0;
		detailReportBand.Name = "DetailReport";
		// Controls are placed by absolute LocationFloat values, not by flow layout. Captions sit
		// at y≈38 and values at y≈72.5, forming three columns: name near x 1.5 to 5.6, date at x
		// 390, DNA source at x 542. Moving one control means adjusting its column partner too.
		detailBand.Controls.AddRange(new XRControl[]
		{
			xrLabel,
			xrbarCode,
			xrLabel2,
			xrLabel3,
			xrLabel4,
			xrLabel5,
			xrLabel6,
			xrLabel7,
			xrline
		});
		// The height leaves a margin below the rule, which starts at y 138.1313 and is 2.000061
		// high, so it ends near 140.13, under 147.423.
		detailBand.HeightF = 147.423f;
		detailBand.Name = "Detail1";
		xrLabel.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		xrLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.460012f, 38.10437f);
		xrLabel.Multiline = true;
		xrLabel.Name = "xrLabel23";
		xrLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
		xrLabel.SizeF = new SizeF(169.3854f, 19.87521f);
		// UseFont and UseTextAlignment set to false let this control's own Font and TextAlignment
		// override any report style. Every label repeats this pattern.
		xrLabel.StylePriority.UseFont = false;
		xrLabel.StylePriority.UseTextAlignment = false;
		xrLabel.Text = "Timepoint Id";
		xrLabel.TextAlignment = TextAlignment.MiddleLeft;
		xrbarCode.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		xrbarCode.LocationFloat = new DevExpress.Utils.PointFloat(1.460012f, 95.9404f);
		// Module 1 sets the narrowest bar width. With ShowText false only bars print, so the
		// readable name comes from xrLabel5, which holds the same timepoint.Name.
		xrbarCode.Module = 1f;
		xrbarCode.Name = "xrBarCode1";
		xrbarCode.Padding = new PaddingInfo(10, 10, 0, 0, 100f);
		xrbarCode.ShowText = false;
		xrbarCode.SizeF = new SizeF(638.54f, 29.8611f);
		xrbarCode.StylePriority.UseFont = false;
		// CharsetAuto lets the generator pick Code 128 subsets to suit the text, so names mixing
		// letters and digits encode without a fixed subset.
		code128Generator.CharacterSet = Code128Charset.CharsetAuto;
		xrbarCode.Symbology = code128Generator;
		xrbarCode.Text = timepoint.Name;
		xrLabel2.Font = new Font("Segoe UI", 11.25f, FontStyle.Bold);
		xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(542.1476f, 72.50957f);
		xrLabel2.Multiline = true;
		xrLabel2.Name = "xrLabel27";
		xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
		xrLabel2.SizeF = new SizeF(97.85242f, 19.87515f);
		xrLabel2.StylePriority.UseFont = false;
		xrLabel2.StylePriority.UseTextAlignment = false;
		xrLabel2.Text = timepoint.DNASource.ID;
		xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
		xrLabel3.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(542.1476f, 38.10441f);
		xrLabel3.Multiline = true;
		xrLabel3.Name = "xrLabel28";
		xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
		xrLabel3.SizeF = new SizeF(97.85242f, 19.87517f);
		xrLabel3.StylePriority.UseFont = false;
		xrLabel3.StylePriority.UseTextAlignment = false;
		xrLabel3.Text = "DNA source";
		xrLabel3.TextAlignment = TextAlignment.MiddleLeft;
		xrLabel4.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(390f, 38.10444f);
		xrLabel4.Multiline = true;
		xrLabel4.Name = "xrLabel22";
		xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
		xrLabel4.SizeF = new SizeF(96.60968f, 19.87514f);
		xrLabel4.StylePriority.UseFont = false;
		xrLabel4.StylePriority.UseTextAlignment = false;
		xrLabel4.Text = "Date";
		xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
		xrLabel5.Font = new Font("Segoe UI", 11.25f, FontStyle.Bold);
		xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(5.577914f, 72.50951f);
		xrLabel5.Multiline = true;
		xrLabel5.Name = "xrLabel26";
		xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
		xrLabel5.SizeF = new SizeF(369.0498f, 19.87523f);
		xrLabel5.StylePriority.UseFont = false;
		xrLabel5.StylePriority.UseTextAlignment = false;
		xrLabel5.Text = timepoint.Name;
		xrLabel5.TextAlignment = TextAlignment.MiddleLeft;
		xrLabel6.Font = new Font("Segoe UI", 11.25f, FontStyle.Bold);
		xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(390f, 72.50957f);
		xrLabel6.Multiline = true;
		xrLabel6.Name = "xrLabel25";
		xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
		xrLabel6.SizeF = new SizeF(96.9486f, 19.87515f);
		xrLabel6.StylePriority.UseFont = false;
		xrLabel6.StylePriority.UseTextAlignment = false;
		// The date is formatted with the format selected in the culture settings, so the report
		// follows the user's date preference rather than the machine culture.
		xrLabel6.Text = timepoint.Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat, null);
		xrLabel6.TextAlignment = TextAlignment.MiddleLeft;
		xrLabel7.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
		xrLabel7.Multiline = true;
		xrLabel7.Name = "xrLabel24";
		xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
		xrLabel7.SizeF = new SizeF(216.7129f, 19.87518f);
		xrLabel7.StylePriority.UseFont = false;
		xrLabel7.StylePriority.UseTextAlignment = false;
		xrLabel7.Text = "Timepoint information";
		xrLabel7.TextAlignment = TextAlignment.MiddleLeft;
		// UseForeColor false keeps the gray colour over any style. The rule is 718.54 wide, wider
		// than the 638.54 barcode, so it spans the band under all columns.
		xrline.ForeColor = Color.Gray;
		xrline.LocationFloat = new DevExpress.Utils.PointFloat(0f, 138.1313f);
		xrline.Name = "xrLine3";
		xrline.SizeF = new SizeF(718.54f, 2.000061f);
		xrline.StylePriority.UseForeColor = false;
		return detailReportBand;
	}
}
