/*
 * Assembles a single-donor timepoint report from a project, a timepoint and a selected individual.
 * GetReport starts a fresh report in the base class, asks separate builders for each band, adds
 * the bands together and sets the display name from the project id and timepoint name.
 */
using ZALMERA.Model;
using ZALMERA.Reports.Builders;

using DevExpress.Drawing;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports;

public class TimepointSingleDonorReportBuilder : ReportBuilderBase, IReportHelper {

	private SelectedIndividual _selectedIndividual { get; set; }

	private Model.Timepoint _timepoint { get; set; }

	private ProjectV3 _projectV3 { get; set; }

	public TimepointSingleDonorReportBuilder(ProjectV3 projectV3, Model.Timepoint timepoint, SelectedIndividual selectedIndividual, ApplicationSettingsV3 settings, ApplicationConfiguration appConfig) : base(settings, appConfig) {

		_selectedIndividual = selectedIndividual;

		_timepoint = timepoint;

		_projectV3 = projectV3;
	}

	public XtraReport GetReport() {
		// This must run first because TableSize, which is passed to the two timepoint table
		// builders below, reads the new report's width and margins.
		InitializeReport();

		// Detail bands
		DetailBand detailBand1 = new DetailBand();

		var pageHeaderBand = PageHeaderBuilder2.CreatePageHeaderWithProject(_settings, _appConfig, "Timepoint report", _projectV3);

		var titleBand = TimepointInfoBandBuilder.BuildDetailReport(_timepoint, _settings);

		var infoBand = DonorReportBuilder.CreateSingleDonorBand(_projectV3, _settings);

		var timepointBand = ScreeningReportBuilder3.BuildScreeningSummary(_timepoint, _appConfig);

		var commentBand = DetailReportFactory.BuildDetailReport("Timepoint comment", _timepoint.Comments);

		var summaryBand = TimepointSummaryBandBuilder.GetTimepointSummaryTableBand(_timepoint, _settings, _selectedIndividual, TableSize);

		// Starts the summary table on a new page.
		summaryBand.PageBreak = PageBreak.BeforeBand;

		var shortCountBand = TimepointReportBuilder.CreateDetailReportBand(_timepoint, _settings, _selectedIndividual, TableSize);

		var footerBand = FooterBandBuilder.CreatePageFooter(_appConfig);

		var reportFooterBand = ReportFooterFactory3.CreateReportFooter(_appConfig);


		// Every band is created anew on each call, so repeated calls do not share bands.
		Report.Bands.AddRange(new Band[] { pageHeaderBand, detailBand1, titleBand, infoBand, timepointBand, commentBand, footerBand, summaryBand, shortCountBand, reportFooterBand });


		Report.DisplayName = ReportNameGenerator.GetReportFileName("Timepoint report", _projectV3.GetProjectId(), _timepoint.Name);

		return Report;
	}
}
