/*
 * Builds the full project report for a multi-transplant project as one XtraReport. The constructor
 * only stores its inputs. GetReport initializes the inherited Report, builds each band from static
 * builders and adds all of them in one AddRange call. The same user name and log id go to both the
 * page footer and the report footer.
 */
using ZALMERA.Model;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersSO.FullProject;

public class FullProjectMultiTransplantReportBuilder : ReportBuilderBase, IReportHelper
{
    private readonly SelectedIndividual _selectedIndividual;
    private readonly ProjectSO _projectSO;
    private readonly string _userName;
    private readonly string _latestLogId;

    public FullProjectMultiTransplantReportBuilder(ProjectSO projectSO, SelectedIndividual selectedIndividual,
        ApplicationSettingsSO settings, ApplicationConfiguration appConfig, string userName, string latestLogId)
        : base(settings, appConfig)
    {
        _selectedIndividual = selectedIndividual;
        _projectSO = projectSO;
        _userName = userName;
        _latestLogId = latestLogId;
    }

    public XtraReport GetReport()
    {
        InitializeReport();
        var detail = new DetailBand();
        // The last argument is null, where the monitoring sample builders pass the sample name.
        var reportHeaderBand = PageHeaderBuilder.BuildProjectPageHeader(_projectSO, _settingsSO, _appConfig, "Project report",
            null);
        // This builder always uses the two-donor transplant section, with no check of the
        // project's MultiTransplant flag.
        var previouslyLabOrgan = TransplantReportBuilder.CreateTwoDonorReport(_projectSO, _settingsSO);
        var ruleListBand = ScreeningReports.CreateScreeningBand(_projectSO, _appConfig);
        var projectCommentBand = TitleDetailReportBuilder.BuildTitleDetailBand("Project comment", _projectSO.ProjectDetails.Comment);
        var transplantedOrgansTableBand = MonitoringReportBuilder2.CreateMonitoringDetailReport(_projectSO, _settingsSO, _selectedIndividual, TableSize);
        // The monitoring table always starts on a new page, after the comment band.
        transplantedOrgansTableBand.PageBreak = PageBreak.BeforeBand;
        var pageFooterBand = PageFooterBuilder.CreatePageFooter(_appConfig, _userName, _latestLogId);
        var reportFooterBand = ReportFooterBuilder.CreateReportFooter(_appConfig, _userName, _latestLogId, ReportKind.Standard);

        // The file name combines the "Project report" title and the project id, with no sample
        // name.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Project report", _projectSO.GetProjectId());
        Report.Bands.AddRange(new Band[] { reportHeaderBand
            , detail
            , previouslyLabOrgan
            , ruleListBand
            , projectCommentBand
            , transplantedOrgansTableBand
            , pageFooterBand
            , reportFooterBand
        });
        return Report;
    }
}
