/*
 * Builds the report for one monitoring sample of a project. GetReport first initializes the
 * inherited Report. It then picks the transplant section from the project's MultiTransplant flag.
 * Next it builds the header, the sample information band, a multi table header and four sample
 * tables, one per InformativeForSO value. All bands are added in one AddRange call, and only then
 * is the display name set from the project id and the sample name. The stored user name and log id
 * feed both footers.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersSO.MonitoringSample;

public class MultiMonitoringSampleReportBuilder : ReportBuilderBase, IReportHelper
{
    private readonly ProjectSO _projectSO;
    private readonly MonitoringSampleSO _sample;
    private readonly SelectedIndividual _selectedIndividual;
    private readonly string _userName;
    private readonly string _latestLogId;

    public MultiMonitoringSampleReportBuilder(ProjectSO projectSO, MonitoringSampleSO sample,
        SelectedIndividual selectedIndividual, ApplicationSettingsSO settings, ApplicationConfiguration appConfig,
        string userName, string latestLogId)
        : base(settings, appConfig)
    {
        _projectSO = projectSO;
        _sample = sample;
        _selectedIndividual = selectedIndividual;
        _userName = userName;
        _latestLogId = latestLogId;
    }

    public XtraReport GetReport()
    {
        InitializeReport();

        // Declared without a value; exactly one of the two branches below assigns it.
        DetailReportBand? PreviouslyLabOrgan;

        // For example, a true flag selects the two-donor section and a false flag the one-donor
        // section. Both calls receive the same project and settings.
        if (_projectSO.Screening.MultiTransplant)
        {
            PreviouslyLabOrgan = TransplantReportBuilder.CreateTwoDonorReport(_projectSO, _settingsSO);
        }
        else
        {
            PreviouslyLabOrgan = TransplantReportBuilder.CreateOneDonorReport(_projectSO, _settingsSO);
        }

        var detail = new DetailBand();


        // The sample's name fills the header argument that the full project reports leave null.
        var reportHeaderBand = PageHeaderBuilder.BuildProjectPageHeader(_projectSO, _settingsSO, _appConfig,  "Monitoring sample report", _sample.Name);
        var donorInformationBand = SampleInfoReportBuilder.BuildSampleInfoBand(_projectSO, _sample, _settingsSO, _selectedIndividual);
        var organHeaderMultiBand = MonitoringSampleBandBuilder.GetTableHeaderMulti();
        // A page break before the table header puts it and the four tables after it on a fresh
        // page.
        organHeaderMultiBand.PageBreak = PageBreak.BeforeBand;
        // The four table calls differ only in the InformativeForSO value: Recipient, Donor1,
        // Donor2 and then Uninformative. They are added to the report in that same order.
        var headerKidneyBand = MonitoringSampleBandBuilder.GetMonitoringSampleMultiTableBand(_projectSO, _sample, _settingsSO, _selectedIndividual, TableSize,InformativeForSO.Recipient);
        var headerLiverBand = MonitoringSampleBandBuilder.GetMonitoringSampleMultiTableBand(_projectSO, _sample, _settingsSO, _selectedIndividual, TableSize,InformativeForSO.Donor1);
        var headerLungparsedBand = MonitoringSampleBandBuilder.GetMonitoringSampleMultiTableBand(_projectSO, _sample, _settingsSO, _selectedIndividual, TableSize, InformativeForSO.Donor2);
        var headerHeartBand = MonitoringSampleBandBuilder.GetMonitoringSampleMultiTableBand(_projectSO, _sample, _settingsSO, _selectedIndividual, TableSize,InformativeForSO.Uninformative);
        var pageFooterBand = PageFooterBuilder.CreatePageFooter(_appConfig, _userName, _latestLogId);
        // This builder uses ReportKind.Detailed; the single sample builder uses Summary.
        var reportFooterBand = ReportFooterBuilder.CreateReportFooter(_appConfig, _userName, _latestLogId, ReportKind.Detailed);

        Report.Bands.AddRange(new Band[] { detail
            , reportHeaderBand
            , PreviouslyLabOrgan
            , donorInformationBand
            , organHeaderMultiBand
            , headerKidneyBand
            , headerLiverBand
            , headerLungparsedBand
            , headerHeartBand
            , pageFooterBand
            , reportFooterBand });
        Report.DisplayName =
            ReportNameGenerator.GetReportFileName("Monitoring sample report", _projectSO.GetProjectId(), _sample.Name);
        return Report;
    }
}
