/*
 * Assembles the screening report for one project and selected individual. It sets up the base
 * report, builds each band through its own builder, adds the bands to Report and names the report
 * from the project id. The constructor only stores its inputs, and all the work happens in
 * GetReport.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Reports.BuildersHLALoss.GeneralBuilders;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;

namespace ZALMERA.Reports.BuildersHLALoss.ScreeningDetails;

public class ScreeningDetailsReportBuilder : ReportBuilderBase, IReportHelper
{
    /// <summary>
    /// Stored as given with no null check and read on each GetReport call.
    /// </summary>
    private readonly SelectedIndividual _selectedIndividual;
    private readonly ProjectHLALoss _projectHlaLoss;
    private readonly List<ScreeningDetailReShaperHLALoss> _reshapedScreeningList;

    public ScreeningDetailsReportBuilder(ProjectHLALoss project, SelectedIndividual selectedIndividual, List<ScreeningDetailReShaperHLALoss> reshapedScreeningList, ApplicationSettingsHLALoss settings, ApplicationConfigurationHLALoss appConfig) : base(settings, appConfig)
    {
        this._selectedIndividual = selectedIndividual;
        this._projectHlaLoss = project;
        this._reshapedScreeningList = reshapedScreeningList;
    }

    public XtraReport GetReport()
    {
        // InitializeReport runs before any band is built or added, and each call to GetReport
        // creates new band objects.
        InitializeReport();
        // The detail band is left empty; the report content comes from the bands listed after it.
        var detail = new DetailBand();
        var reportHeader = ReportHeaders.CreateProjectPageHeader(_settingsHLALoss, _appConfigHLALoss, "Screening report", _projectHlaLoss);
        var projectInfo = ProjectInfoBandBuilder.GetProjectInfoBand(_projectHlaLoss, _settingsHLALoss);
        var screeningInfo = ScreeningInformationBandBuilder.GetScreeningInfoBand(_projectHlaLoss, _appConfigHLALoss);
        var comment = DetailReportFactory.BuildDetailReport("Project comment", _projectHlaLoss.ProjectDetails.Comment);
        var header = ScreeningDetailsBandBuilder.GetHeaderBand();
        // The three marker tables share all inputs and differ only in MarkerType, so one builder
        // serves the informative, identity and uninformative markers.
        var screeningTableRefAllele = ScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_projectHlaLoss, _settingsHLALoss, _selectedIndividual, TableSize, _reshapedScreeningList, MarkerType.Informative);
        var screeningTableRIndexAllele = ScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_projectHlaLoss, _settingsHLALoss, _selectedIndividual, TableSize, _reshapedScreeningList, MarkerType.Identity);
        var screeningTableTestAllele = ScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_projectHlaLoss, _settingsHLALoss, _selectedIndividual, TableSize, _reshapedScreeningList, MarkerType.Uninformative);
        var footer = PageFooterBandBuilder.GetPageFooterBand(_appConfigHLALoss);
        // The legend band prints once at the bottom of the last page (see its PrintAtBottom),
        // while footer is built separately from the same appConfig.
        var legend = ScreeningDetailsLegendBand.GetScreeningDetailsLegendBand(_appConfigHLALoss);

        Report.Bands.AddRange([
            reportHeader,
            detail,
            projectInfo,
            screeningInfo,
            comment,
            header,
            screeningTableRefAllele,
            screeningTableRIndexAllele,
            screeningTableTestAllele,
            footer,
            legend
        ]);

        // The "Screening report" title is written out again here and in the header call, so
        // renaming one does not rename the other.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Screening report", _projectHlaLoss.GetProjectId());
        return base.Report;
    }
}
