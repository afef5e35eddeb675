/*
 * Builds a single-donor screening report by collecting ready-made bands from several band builders
 * and adding them to the inherited Report. InitializeReport is called first, before any band is
 * built or Report.Bands is touched. The same project, settings and reshaped screening list feed
 * both screening tables. The boolean passed to GetScreeningDetailsTableBand decides whether a
 * table holds the informative or the uninformative markers.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelChimPlus;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Reports.BuildersChimPlus.GeneralBuilders;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersChimPlus.ScreeningDetails;

public class ScreeningDetailsSingleReportBuilder : ReportBuilderBase, IReportHelper
{
    private readonly string _userName;
    private readonly string _latestLogId;
    private readonly SelectedIndividual _selectedIndividual;
    private readonly ProjectChimPlus _project;
    /// <summary>
    /// One unfiltered list for both screening tables; each table keeps only the entries whose
    /// IsInformative matches its own flag.
    /// </summary>
    private readonly List<ScreeningDetailReShaperChimPlus> _reshapedScreeningList;

    public ScreeningDetailsSingleReportBuilder(
        ProjectChimPlus project,
        SelectedIndividual selectedIndividual,
        List<ScreeningDetailReShaperChimPlus> reshapedScreeningList,
        ApplicationSettingsChimPlus settings,
        ApplicationConfiguration appConfig,
        string userName,
        string latestLogId)
        : base(settings, appConfig)
    {
        _selectedIndividual = selectedIndividual;
        _project = project;
        _reshapedScreeningList = reshapedScreeningList;
        _userName = userName;
        _latestLogId = latestLogId;
    }

    public XtraReport GetReport()
    {
        InitializeReport();

        var detail = new DetailBand();

        var pageHeader =
            ReportHeaderBuilder.CreatePageHeaderWithProject(_settingsChimPlus, _appConfig, "Screening report", _project);
        var pageFooter =
            PageFooterBuilder2.CreatePageFooter(_appConfig, _userName, _latestLogId);
        var projectHeader = TransplantReportBands.CreateSingleDonorDetailBand(_project, _settingsChimPlus);
        var marker_Donors = DetailBandBuilder.CreateProjectScreeningBand(_project, _appConfig);
        var pr_comment = DetailReportFactory.BuildDetailReport("Project comment", _project.ProjectDetails.Comment);
        var screeningTable_Header =
            SingleDonorScreeningDetailsBandBuilder.GetHeaderBand();
        // Passing true builds the informative table and false the uninformative one, so every
        // entry in the list lands in exactly one of the two tables.
        var Screening_Table_1 =
            SingleDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_project, _settingsChimPlus,
                _selectedIndividual, TableSize, _reshapedScreeningList, true);
        var Screening_Table_2 =
            SingleDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_project, _settingsChimPlus,
                _selectedIndividual, TableSize, _reshapedScreeningList, false);
        var legend = LegendBandBuilder.GetScreeningDetailsLegendBand(_appConfig, _userName, _latestLogId);

        // The bands are listed in the order the sections are meant to follow: project details,
        // donor markers, comment, the screening column header, then the informative and
        // uninformative tables.
        Report.Bands.AddRange(new Band[]
        {
            pageHeader,
            detail,
            projectHeader,
            marker_Donors,
            pr_comment,
            screeningTable_Header,
            Screening_Table_1,
            Screening_Table_2,
            pageFooter,
            legend
        });

        // The display name is derived from the same title text used in the page header plus the
        // project id.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Screening report", _project.GetProjectId());
        return Report;
    }
}
