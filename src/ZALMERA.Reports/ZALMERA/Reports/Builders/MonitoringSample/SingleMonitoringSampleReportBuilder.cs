/*
 * Builds a report for one monitoring sample of a project. After InitializeReport, GetReport
 * creates a header carrying both the project and the sample, the sample summary band from
 * MonitoringSampleSampleInformationBandBuilder, a table header, two table bands, and the page and
 * report footers, then adds them all to the inherited Report. The display name combines the fixed
 * title, the project id and the sample's name.
 */
using ZALMERA.Model;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.Builders.MonitoringSample;

public class SingleMonitoringSampleReportBuilder(
    ProjectV3 projectV3,
    MonitoringSampleV3 sample,
    SelectedIndividual selectedIndividual,
    ApplicationSettingsV3 settings,
    ApplicationConfiguration appConfig)
    : ReportBuilderBase(settings, appConfig), IReportHelper
{
    private readonly ProjectV3 _projectV3 = projectV3;
    private readonly SelectedIndividual _selectedIndividual = selectedIndividual;
    private readonly MonitoringSampleV3 _monitoringSample = sample;

    public XtraReport GetReport()
    {
        InitializeReport();
        var detailBand = new DetailBand();
        var pageHeaderBand = PageHeaderBuilder2.CreatePageHeaderWithSample(_settings, _appConfig, "Monitoring sample report", this._projectV3, this._monitoringSample);
        var monitoringSampleInfoBand = MonitoringSampleSampleInformationBandBuilder.GetMonitoringSampleInfoBand(this._projectV3, this._monitoringSample, _settings, _selectedIndividual);
        var monitoringSampleHeaderBand = MonitoringSampleBandBuilder.GetSingleHeaderBand();
        // The two table bands are built from identical arguments except the final boolean, which
        // is true for the first and false for the second, so each produces its own variant of the
        // sample table.
        var monitoringSampleTableBand =
            MonitoringSampleBandBuilder.GetMonitoringSampleSingleTableBand(this._projectV3, this._monitoringSample, _settings, _selectedIndividual, TableSize, true);
        var monitoringSampleTableBand2 =
            MonitoringSampleBandBuilder.GetMonitoringSampleSingleTableBand(this._projectV3, this._monitoringSample, _settings, _selectedIndividual, TableSize, false);
        var pageFooterBand = FooterBandBuilder.CreatePageFooter(_appConfig);
        var reportFooterBand = FooterReportBuilder.BuildReportFooter(_appConfig);

        Report.Bands.AddRange([
            detailBand,
            pageHeaderBand,
            monitoringSampleInfoBand,
            monitoringSampleHeaderBand,
            monitoringSampleTableBand,
            monitoringSampleTableBand2,
            pageFooterBand,
            reportFooterBand]);
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Monitoring sample report", _projectV3.GetProjectId(), this._monitoringSample.Name);
        return Report;
    }
}
