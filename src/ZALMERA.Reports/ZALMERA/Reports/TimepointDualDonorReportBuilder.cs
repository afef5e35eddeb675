/*
 * Builds a timepoint report with dual donor figures. The constructor stores the project, timepoint
 * and selected individual, and GetReport calls InitializeReport on the base before building each
 * band from those fields and the inherited settings and configuration. It then adds every band to
 * Report in one call and names it.
 */
using ZALMERA.Model;
using ZALMERA.Reports.Builders;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports;

/// <summary>
/// Generates a timepoint report with dual donor summary figures.
/// </summary>
public class TimepointDualDonorReportBuilder : ReportBuilderBase, IReportHelper
{
    /// <summary>
    /// Set only by the constructor and read by GetReport to feed the band builders.
    /// </summary>
    private SelectedIndividual _selectedIndividual;
    private Model.Timepoint _timepoint;
    private ProjectV3 _projectV3;

    /// <summary>
    /// Constructor for the <see cref="TimepointDualDonorReportBuilder"/> class.
    /// </summary>
    public TimepointDualDonorReportBuilder(ProjectV3 projectV3, Model.Timepoint timepoint, SelectedIndividual selectedIndividual, ApplicationSettingsV3 settings, ApplicationConfiguration appConfig)
        : base(settings, appConfig)
    {
        _selectedIndividual = selectedIndividual;
        _timepoint = timepoint;
        _projectV3 = projectV3;
    }

    /// <summary>
    /// Gets the document report for a timepoint report.
    /// </summary>
    /// <returns>
    /// The <see cref="XtraReport"/>.
    /// </returns>
    public XtraReport GetReport()
    {
        // Initialize the report
        base.InitializeReport();
        // Added to the report with no controls of its own.
        var detailBand = new DetailBand();

        // 1. Create dynamic controls
        var pageHeaderBand = PageHeaderBuilder2.CreatePageHeaderWithProject(_settings, _appConfig, "Timepoint report", _projectV3);
        var detailsBand = TimepointInfoBandBuilder.BuildDetailReport(_timepoint, _settings);
        var timepointInfoBand = DonorReportBuilder.CreateDualDonorBand(_projectV3, _settings);
        var sampleOverviewBand = ScreeningReportBuilder3.BuildDonorDetail(_timepoint, _appConfig);
        var timepointCommentBand = DetailReportFactory.BuildDetailReport("Timepoint comment", _timepoint.Comments);
        // TableSize comes from the base class and is shared with the summary band below, so both
        // tables get the same size.
        var sampleTableBand = TimepointSummaryBandBuilder.GetTimepointSummaryTableBand(_timepoint, _settings, _selectedIndividual, TableSize);
        // Starts the sample table on a new page, apart from the overview bands above it.
        sampleTableBand.PageBreak = PageBreak.BeforeBand;
        var summaryTableBand = TimepointReportBuilder.CreateDetailReportBand(_timepoint, _settings, _selectedIndividual, TableSize);
        var pageFooterBand = FooterBandBuilder.CreatePageFooter(_appConfig);
        var reportFooterBand = ReportFooterFactory3.CreateReportFooter(_appConfig);

        Report.Bands.AddRange([pageHeaderBand, detailBand, detailsBand, timepointInfoBand, sampleOverviewBand, timepointCommentBand, pageFooterBand, sampleTableBand, summaryTableBand, reportFooterBand]);
        // The file name combines the report title, the project id and the timepoint name.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Timepoint report", _projectV3.GetProjectId(), _timepoint.Name);

        return Report;
    }
}
