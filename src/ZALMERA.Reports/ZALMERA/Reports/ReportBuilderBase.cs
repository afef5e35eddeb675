/*
 * Holds the XtraReport under construction along with one settings and configuration pair, chosen
 * by whichever constructor is used. Each constructor sets only its own pair and leaves the others
 * null. InitializeReport must run before TableSize is read, because TableSize depends on Report.
 */
using DevExpress.XtraReports.UI;

using ZALMERA.Model;

namespace ZALMERA.Reports;

public class ReportBuilderBase {

	internal XtraReport Report { get; set; }
	internal ApplicationConfiguration _appConfig { get; set; }
	internal ApplicationSettingsV3 _settings { get; set; }

	public ReportBuilderBase(ApplicationSettingsV3 settings, ApplicationConfiguration appConfig) { _settings = settings; _appConfig = appConfig; }
	internal ApplicationSettingsSO _settingsSO { get; set; }

	public ReportBuilderBase(ApplicationSettingsSO settings, ApplicationConfiguration appConfig) { _settingsSO = settings; _appConfig = appConfig; }

	internal ApplicationConfigurationHLALoss _appConfigHLALoss { get; set; }
	internal ApplicationSettingsHLALoss _settingsHLALoss { get; set; }

	public ReportBuilderBase(ApplicationSettingsHLALoss settings, ApplicationConfigurationHLALoss appConfig) { _settingsHLALoss = settings; _appConfigHLALoss = appConfig; }
	internal ApplicationSettingsChimPlus _settingsChimPlus { get; set; }

	public ReportBuilderBase(ApplicationSettingsChimPlus settings, ApplicationConfiguration appConfig) { _settingsChimPlus = settings; _appConfig = appConfig; }

	/// <summary>
	/// Replaces any earlier Report with a new one that uses the theme's page margins.
	/// </summary>
	internal void InitializeReport() { Report = new XtraReport() { Margins = ReportTheme.PageMargins }; }

	/// <summary>
	/// For example, a page width of 850 with margins of 50 and 50 gives 750.
	/// </summary>
	internal float TableSize { get { return Report.PageWidth - Report.Margins.Left - Report.Margins.Right; } }
}
