/*
 * Builds the project-level report. After the base report is prepared, Screening.DualDonor chooses
 * both the analysis band (informative or screening) and the donor band (dual or single). Next come
 * a title header, an empty detail band, the project comment, a page footer, the monitoring
 * overview table and a legend used as the report footer. The report is then named from its title
 * and the project id.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelChimPlus;
using ZALMERA.Reports.BuildersChimPlus.GeneralBuilders;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersChimPlus.Project;

public class ProjectReportBuilder(ProjectChimPlus project, SelectedIndividual selectedIndividual,
        ApplicationSettingsChimPlus settings,
        ApplicationConfiguration appConfig, string userName, string latestLogId)
    : ReportBuilderBase(settings, appConfig), IReportHelper
{
    private SelectedIndividual _selectedIndividual = selectedIndividual;
    private ProjectChimPlus _project = project;
    private string _userName = userName;
    private string _latestLogId = latestLogId;

    public XtraReport GetReport()
    {
        InitializeReport();

        // Both this choice and the donor band below read the same DualDonor flag, so they always
        // switch together.
        DetailReportBand projectAnalysisInformationBand = _project.Screening.DualDonor
            ? DetailBandBuilder.CreateProjectInformativeBand(_project, _appConfig)
            : DetailBandBuilder.CreateProjectScreeningBand(_project, _appConfig);

        DetailReportBand projectDonorInfoBand =
            (_project.Screening.DualDonor)
                ? TransplantReportBands.CreateDualDonorDetailBand(_project, _settingsChimPlus)
                : TransplantReportBands.CreateSingleDonorDetailBand(_project, _settingsChimPlus);

        // This is an empty detail band with no controls added here.
        DetailBand detailBand = new DetailBand();

        PageHeaderBand titleBand = ReportHeaderBuilder.CreatePageHeaderWithProject(_settingsChimPlus, _appConfig, "Project report", _project);

        DetailReportBand projectComment = DetailReportFactory.BuildDetailReport("Project comment",
            _project.ProjectDetails.Comment);

        DetailReportBand monitoringOverviewReport = ProjectMonitoringOverviewBandBuilder.GetMonitoringOverviewTableBand(_project,
            _settingsChimPlus, _selectedIndividual, TableSize);

        // The monitoring overview always begins on a new page, after the comment section.
        monitoringOverviewReport.PageBreak = PageBreak.BeforeBand;

        PageFooterBand pageFooterBand = PageFooterBuilder2.CreatePageFooter(_appConfig, _userName, _latestLogId);
        ReportFooterBand legendBand =
            LegendBandBuilder.GetProjectLegendBand(_appConfig, _userName, _latestLogId);
        Report.Bands.AddRange(new Band[] { titleBand, detailBand, projectDonorInfoBand,
            projectAnalysisInformationBand, projectComment, pageFooterBand, monitoringOverviewReport, legendBand    });
        // Unlike the sample report, the file name has only the title and project id.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Project report", _project.GetProjectId());
        return Report;
    }
}
