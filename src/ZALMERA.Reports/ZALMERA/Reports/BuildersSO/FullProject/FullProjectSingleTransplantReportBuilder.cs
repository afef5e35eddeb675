/*
 * Builds the full project report for a single-transplant project as one XtraReport. It differs
 * from the multi-transplant builder in two bands: it uses the one-donor transplant section and the
 * compact screening band. The constructor stores its inputs through two private wrapper
 * properties. GetReport initializes the inherited Report, builds every band, and adds them in one
 * call.
 */
using ZALMERA.Model;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersSO.FullProject;

public class FullProjectSingleTransplantReportBuilder : ReportBuilderBase, IReportHelper
{
    private SelectedIndividual _individual;
    private ProjectSO _project;
    private readonly string _userName;
    private readonly string _latestLogId;

    /// <summary>
    /// Pass-through property: it only reads and writes _individual. The constructor and GetReport
    /// use it instead of the field.
    /// </summary>
    private SelectedIndividual _selectedIndividual
    {
        get => _individual;
        set => _individual = value;
    }

    /// <summary>
    /// Same pass-through wrapper, over _project.
    /// </summary>
    private ProjectSO _projectSO
    {
        get => _project;
        set => _project = value;
    }

    public FullProjectSingleTransplantReportBuilder(ProjectSO projectSO, SelectedIndividual selectedIndividual,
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
        var reportHeaderBand = PageHeaderBuilder.BuildProjectPageHeader(_projectSO, _settingsSO, _appConfig, "Project report",
            null);
        // Always the one-donor section here, with no check of the MultiTransplant flag.
        var previouslyLabOrgan = TransplantReportBuilder.CreateOneDonorReport(_projectSO, _settingsSO);
        var ruleListBand = ScreeningReports.CreateScreeningBandCompact(_projectSO, _appConfig);
        var projectCommentBand = TitleDetailReportBuilder.BuildTitleDetailBand("Project comment", _projectSO.ProjectDetails.Comment);
        var transplantedOrgansTableBand = MonitoringReportBuilder2.CreateMonitoringDetailReport(_projectSO, _settingsSO, _selectedIndividual, TableSize);
        // The monitoring table begins on a fresh page.
        transplantedOrgansTableBand.PageBreak = PageBreak.BeforeBand;
        var pageFooterBand = PageFooterBuilder.CreatePageFooter(_appConfig, _userName, _latestLogId);
        var reportFooterBand = ReportFooterBuilder.CreateReportFooter(_appConfig, _userName, _latestLogId, ReportKind.Standard);

        // The display name is built from the "Project report" title and the project id only.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Project report", _projectSO.GetProjectId());
        Report.Bands.AddRange(new Band[] { reportHeaderBand, 
            detail, 
            previouslyLabOrgan, 
            ruleListBand, 
            projectCommentBand,
            pageFooterBand, 
            transplantedOrgansTableBand, 
            reportFooterBand
        });
        return Report;
    }
}
