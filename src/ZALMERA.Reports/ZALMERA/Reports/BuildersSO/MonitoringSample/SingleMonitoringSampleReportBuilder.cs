/*
 * Builds the report for one monitoring sample. It uses a single table header and two sample
 * tables, where the multi sample builder has a four-table layout. GetReport initializes the
 * inherited Report and picks the transplant section from the project's MultiTransplant flag. It
 * then builds the remaining bands, adds them in one AddRange call, and finally sets the display
 * name from the project id and the sample name.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersSO.MonitoringSample;

public class SingleMonitoringSampleReportBuilder : ReportBuilderBase, IReportHelper
{
    private readonly ProjectSO _projectSO;
    private readonly MonitoringSampleSO _sampleSO;
    private readonly SelectedIndividual _selectedIndividual;
    private readonly string _userName;
    private readonly string _latestLogId;

    public SingleMonitoringSampleReportBuilder(ProjectSO projectSO, MonitoringSampleSO sampleSO,
        SelectedIndividual selectedIndividual, ApplicationSettingsSO settings, ApplicationConfiguration appConfig,
        string userName, string latestLogId)
        : base(settings, appConfig)
    {
        _projectSO = projectSO;
        _sampleSO = sampleSO;
        _selectedIndividual = selectedIndividual;
        _userName = userName;
        _latestLogId = latestLogId;
    }

    public XtraReport GetReport()
    {
        InitializeReport();

        DetailReportBand? PreviouslyLabOrgan;

        // A true flag selects the two-donor section and a false flag the one-donor section, the
        // same choice the multi sample builder makes.
        if (_projectSO.Screening.MultiTransplant)
        {
            PreviouslyLabOrgan = TransplantReportBuilder.CreateTwoDonorReport(_projectSO, _settingsSO);
        }
        else
        {
            PreviouslyLabOrgan = TransplantReportBuilder.CreateOneDonorReport(_projectSO, _settingsSO);
        }

        var detail = new DetailBand();


        var reportHeaderBand = PageHeaderBuilder.BuildProjectPageHeader(_projectSO, _settingsSO, _appConfig,  "Monitoring sample report", _sampleSO.Name);
        var donorInformationBand = SampleInfoReportBuilder.BuildSampleInfoBand(_projectSO, _sampleSO, _settingsSO, _selectedIndividual);
        var organHeaderSingleBand = MonitoringSampleBandBuilder.GetSingleHeaderBand();
        // A page break before the table header makes the header and the two tables after it start
        // on a fresh page.
        organHeaderSingleBand.PageBreak = PageBreak.BeforeBand;
        // Both tables come from the same builder. They differ only in the final boolean: true for
        // the first table, false for the second.
        var tableKidneyBand = MonitoringSampleBandBuilder.GetMonitoringSampleSingleTableBand(_projectSO, _sampleSO, _settingsSO, _selectedIndividual, TableSize, true);
        var tableHeartBand = MonitoringSampleBandBuilder.GetMonitoringSampleSingleTableBand(_projectSO, _sampleSO, _settingsSO, _selectedIndividual, TableSize, false);
        var pageFooterBand = PageFooterBuilder.CreatePageFooter(_appConfig, _userName, _latestLogId);
        // The footer kind here is Summary, where the multi sample builder passes Detailed.
        var reportFooterBand = ReportFooterBuilder.CreateReportFooter(_appConfig, _userName, _latestLogId, ReportKind.Summary);

        Report.Bands.AddRange(new Band[] { detail
            , reportHeaderBand
            , PreviouslyLabOrgan
            , donorInformationBand
            , organHeaderSingleBand
            , tableKidneyBand
            , tableHeartBand
            , pageFooterBand
            , reportFooterBand });
        // Set after the bands are added; the name combines "Monitoring sample report", the project
        // id and the sample name.
        Report.DisplayName =
            ReportNameGenerator.GetReportFileName("Monitoring sample report", _projectSO.GetProjectId(), _sampleSO.Name);
        return Report;
    }
}
