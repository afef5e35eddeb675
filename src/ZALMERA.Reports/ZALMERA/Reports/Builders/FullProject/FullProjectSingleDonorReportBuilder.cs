/*
 * Assembles a full project report for a project with a single donor, using the single-donor
 * information band and the plain screening detail report. GetReport calls InitializeReport first,
 * then builds every section from the stored project, settings, configuration and selected
 * individual, adds them to the inherited Report and sets the display name from the project id.
 */
using ZALMERA.Model;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.Builders.FullProject;

public class FullProjectSingleDonorReportBuilder(
    ProjectV3 projectV3,
    SelectedIndividual selectedIndividual,
    ApplicationSettingsV3 settings,
    ApplicationConfiguration appConfig)
    : ReportBuilderBase(settings, appConfig), IReportHelper
{
    private SelectedIndividual _selectedIndividual = selectedIndividual;
    private ProjectV3 _projectV3 = projectV3;

    public XtraReport GetReport()
    {
        InitializeReport();
        var detailBand = new DetailBand();
        var pageHeaderBand = PageHeaderBuilder2.CreatePageHeaderWithProject(_settings, _appConfig, "Project report", _projectV3);
        var singleProjectInfoBand = DonorReportBuilder.CreateSingleDonorBand(_projectV3, _settings);
        var singleProjectStatisticsBand = ScreeningDetailBuilder.CreateScreeningDetailReport(_projectV3, _appConfig);
        var projectCommentLabel = DetailReportFactory.BuildDetailReport("Project comment", _projectV3.ProjectDetails.Comment);
        var tableBand = MonitoringReport.BuildDetailReport(_projectV3, _settings, _selectedIndividual, TableSize);
        // The monitoring table, sized by the inherited TableSize, is forced to start on its own
        // page.
        tableBand.PageBreak = PageBreak.BeforeBand;
        var pageFooterBand = FooterBandBuilder.CreatePageFooter(_appConfig);
        var reportFooterBand = ReportFooterFactory3.CreateReportFooter(_appConfig);

        Report.Bands.AddRange([
            pageHeaderBand,
            detailBand,
            singleProjectInfoBand,
            singleProjectStatisticsBand,
            projectCommentLabel,
            pageFooterBand,
            tableBand,
            reportFooterBand]);
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Project report", _projectV3.GetProjectId());
        return Report;
    }
}
