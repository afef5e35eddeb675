/*
 * Assembles a single-donor screening report by creating each band through shared builder classes
 * and adding them to the Report inherited from ReportBuilderBase. The constructor only stores the
 * project, the selected donor and the pre-shaped screening rows. All the work happens in
 * GetReport, which runs the base setup first and then names the report after the project id.
 */
using ZALMERA.Model;
using ZALMERA.Model.Enums;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;

namespace ZALMERA.Reports.Builders.ScreeningDetails;

/// <summary>
/// Implements IReportHelper through GetReport; settings and appConfig are handed to the base class
/// and read back as _settings and _appConfig.
/// </summary>
public class ScreeningDetailsSingleReportBuilder : ReportBuilderBase, IReportHelper
{
    private readonly SelectedIndividual _selectedDonor;
    private readonly ProjectV3 _projectData;
    /// <summary>
    /// Rows already reshaped for display; the same list feeds both table bands.
    /// </summary>
    private readonly List<ScreeningDetailReShaper> _reShapedScreeningDetailsList;

    public ScreeningDetailsSingleReportBuilder(ProjectV3 projectV3,SelectedIndividual selectedIndividual, List<ScreeningDetailReShaper> reshapedScreeningList, ApplicationSettingsV3 settings, ApplicationConfiguration appConfig) : base(settings, appConfig)
    {
        _selectedDonor = selectedIndividual;
        this._projectData = projectV3;
        this._reShapedScreeningDetailsList = reshapedScreeningList;
    }

    /// <summary>
    /// Each call runs InitializeReport, adds a full set of bands to Report and returns that same
    /// Report instance.
    /// </summary>
    public XtraReport GetReport()
    {
        InitializeReport();

        // An empty detail band is added alongside the detail-report bands; no controls are placed
        // in it.
        DetailBand detailBand1 = new DetailBand();
        // Create the header band
        PageHeaderBand pageReportHeaderBand1 =   PageHeaderBuilder2.CreatePageHeaderWithProject(_settings, _appConfig, "Screening report",_projectData);

        DetailReportBand projectDetailsBand = DonorReportBuilder.CreateSingleDonorBand(_projectData,_settings);
        DetailReportBand protocolBand = ScreeningReportBuilder2.CreateScreeningInfoBand(_projectData,_appConfig);

        // The comment text is read straight from ProjectDetails.Comment, so ProjectDetails must be
        // non-null here.
        DetailReportBand projectComment =
            DetailReportFactory.BuildDetailReport("Project comment", this._projectData.ProjectDetails.Comment);
        DetailReportBand screeningDetailsHeaderBand =
            SingleDonorScreeningDetailsBandBuilder.GetHeaderBand();
        
        // The table builder is called twice over the same data, differing only in the last flag
        // (true here, false below), so one list yields two table bands.
        DetailReportBand screeningDetailsTableBand =
            SingleDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_projectData, this._settings, _selectedDonor,
                TableSize,
                _reShapedScreeningDetailsList, true);

        DetailReportBand screeningDetailsTableBand2 =
            SingleDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_projectData, this._settings, _selectedDonor,
                TableSize,
                _reShapedScreeningDetailsList, false);
        
        PageFooterBand footerBand =
            FooterBandBuilder.CreatePageFooter(this._appConfig);

        // The legend is a report-footer band, so it prints once at the end of the report while
        // footerBand repeats on every page.
        ReportFooterBand screeningDetailsLegendBand = ScreeningDetailsLegendBand.GetScreeningDetailsLegendBand(_appConfig);
        // Add the bands to the report
        Report.Bands.AddRange(new Band[] { pageReportHeaderBand1, detailBand1, projectDetailsBand,protocolBand, projectComment, screeningDetailsHeaderBand,screeningDetailsTableBand,screeningDetailsTableBand2, footerBand, screeningDetailsLegendBand });
        // The file name is derived from the fixed "Screening report" title and the project id.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Screening report", _projectData.GetProjectId());
        return Report;
    }
}
