/*
 * Assembles a full project report for a project with two donors. GetReport first calls
 * InitializeReport, then builds each section band from the stored project, settings, application
 * configuration and selected individual, adds them to the inherited Report and names the report
 * after the project id. The donor information and screening statistics sections use the dual-donor
 * variants, and the monitoring table starts on a new page.
 */
using ZALMERA.Model;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.Builders.FullProject;

public class FullProjectDualDonorReportBuilder(
    ProjectV3 projectV3,
    SelectedIndividual selectedIndividual,
    ApplicationSettingsV3 settings,
    ApplicationConfiguration appConfig) : ReportBuilderBase(settings, appConfig), IReportHelper
{
    private readonly ProjectV3 _projectV3 = projectV3;
    private readonly SelectedIndividual _selectedIndividual = selectedIndividual;

    public XtraReport GetReport()
    {
        InitializeReport();
        var detailBand = new DetailBand();
        // The header title "Project report" is the same text passed to the file-name generator
        // below, so the header and the display name share one label.
        var pageHeaderBand = PageHeaderBuilder2.CreatePageHeaderWithProject(_settings, _appConfig, "Project report", this._projectV3);
        var dualProjectInfoBand = DonorReportBuilder.CreateDualDonorBand(this._projectV3, _settings);
        var dualProjectStatisticsBand = ScreeningDetailBuilder.CreateDetailReportWithDonors(this._projectV3, _appConfig);
        var projectCommentLabel = DetailReportFactory.BuildDetailReport("Project comment", this._projectV3.ProjectDetails.Comment);
        var tableBand = MonitoringReport.BuildDetailReport(this._projectV3, _settings, _selectedIndividual, TableSize);
        // The monitoring table always begins on a fresh page rather than continuing under the
        // comment section.
        tableBand.PageBreak = PageBreak.BeforeBand;
        var pageFooterBand = FooterBandBuilder.CreatePageFooter(_appConfig);
        var reportFooterBand = ReportFooterFactory3.CreateReportFooter(_appConfig);

        Report.Bands.AddRange([
            pageHeaderBand,
            detailBand,
            dualProjectInfoBand,
            dualProjectStatisticsBand,
            projectCommentLabel,
            pageFooterBand,
            tableBand,
            reportFooterBand]);
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Project report", this._projectV3.GetProjectId());
        return Report;
    }
}
