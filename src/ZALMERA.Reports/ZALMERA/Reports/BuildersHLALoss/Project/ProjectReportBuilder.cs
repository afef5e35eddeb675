/*
 * Assembles the full project report. It does this from the project, the selected individual
 * (recipient or donor), application settings and configuration. GetReport runs the base
 * initialisation, then builds each section with its own builder and adds them to the base Report.
 * The monitoring overview is set to start on a new page. The report's display name is taken from
 * the project ID.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Reports.BuildersHLALoss.GeneralBuilders;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.Project;

public class ProjectReportBuilder : ReportBuilderBase, IReportHelper
{
    private SelectedIndividual _selectedIndividual;
    private ProjectHLALoss _project;
    /// <summary>
    /// Pass-through property over _selectedIndividual. GetReport reads the individual through it,
    /// while it reads the project through the _project field directly.
    /// </summary>
    private SelectedIndividual _SelectedIndividual
    {
        get
        {
            return _selectedIndividual;
        }
        set
        {
            _selectedIndividual = value;
        }
    }

    private ProjectHLALoss _Project
    {
        get
        {
            return _project;
        }
        set
        {
            _project = value;
        }
    }

    /// <summary>
    /// Settings and configuration go to the base class. GetReport reads them there as
    /// _settingsHLALoss and _appConfigHLALoss.
    /// </summary>
    public ProjectReportBuilder(
        ProjectHLALoss project,
        SelectedIndividual selectedIndividual,
        ApplicationSettingsHLALoss settings,
        ApplicationConfigurationHLALoss appConfig
        ): base(settings,
               appConfig)
    {
        _SelectedIndividual = selectedIndividual;
        _Project = project;
    }

    public XtraReport GetReport()
    {
        // Runs the base setup before any band is built or added to Report.
        base.InitializeReport();
        var detailband = new DetailBand();
        var reportheader = ReportHeaders.CreateProjectPageHeader(_settingsHLALoss, _appConfigHLALoss, "Project report", _project);
        var projectInformation = ProjectInfoBandBuilder.GetProjectInfoBand(_project, _settingsHLALoss);
        var projectinformationDetails = ScreeningInformationBandBuilder.GetScreeningInfoBand(_project, _appConfigHLALoss);
        var comment = DetailReportFactory.BuildDetailReport("Project comment", _project.ProjectDetails.Comment);
        var monitorintTimePointsTableBand = ProjectMonitoringOverviewBandBuilder.GetMonitoringOverviewTableBand(_project, _settingsHLALoss, _SelectedIndividual, TableSize);
        // Forces the monitoring overview onto a new page, after the project information, screening
        // information and comment.
        monitorintTimePointsTableBand.PageBreak = PageBreak.BeforeBand;
        var pageFooter = PageFooterBandBuilder.GetPageFooterBand(_appConfigHLALoss);
        var projectLegend = LegendBandBuilder.GetProjectLegendBand(_appConfigHLALoss);
        // An empty DetailBand is added with the other sections.
        Report.Bands.AddRange([reportheader, detailband, projectInformation, projectinformationDetails, comment, pageFooter, monitorintTimePointsTableBand, projectLegend]);
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Project report", _project.GetProjectId());
        return Report;
    }
}
