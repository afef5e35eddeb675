/*
 * Assembles the whole timepoint report. The constructor stores the project, timepoint and selected
 * individual, and GetReport builds each section with its band builder, adds all of them to the
 * base class's Report and names it. The selected individual and the base TableSize are passed only
 * to the summary and details table builders.
 */
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Model;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using ZALMERA.Reports.BuildersHLALoss.GeneralBuilders;

namespace ZALMERA.Reports.BuildersHLALoss.Timepoint
{
    public class TimepointReportBuilder : ReportBuilderBase, IReportHelper
    {
        private SelectedIndividual _selectedIndividual { get; set; }
        private TimepointHLALoss _timepoint { get; set; }
        private ProjectHLALoss _project { get; set; }

        public TimepointReportBuilder(
            ProjectHLALoss project,
            TimepointHLALoss timepoint,
            SelectedIndividual selectedIndividual,
            ApplicationSettingsHLALoss settings,
            ApplicationConfigurationHLALoss appConfig) : base(settings, appConfig)
        {
            _selectedIndividual = selectedIndividual;
            _timepoint = timepoint;
            _project = project;
        }

        public XtraReport GetReport()
        {
            // InitializeReport runs first, and every step after it builds bands for Report or sets
            // its properties.
            InitializeReport();

            // This detail band gets no controls and is added to the report as it is.
            DetailBand _detailBand = new DetailBand();


            PageHeaderBand _pageHeaderBand = ReportHeaders.CreateProjectPageHeader(_settingsHLALoss, _appConfigHLALoss, "Timepoint report", _project);

            DetailReportBand timepointInfoBand = TimepointInfoBandBuilder.GetTimepointInfoBand(_timepoint, _settingsHLALoss);

            DetailReportBand projectInfoBand = ProjectInfoBandBuilder.GetProjectInfoBand(_project, _settingsHLALoss);

            DetailReportBand screeningInfoBand = ScreeningInformationBandBuilder.GetScreeningInfoBand(_project, _appConfigHLALoss);

            DetailReportBand timepointCommentBand = DetailReportFactory.BuildDetailReport("Timepoint comment", _timepoint.Comments);

            DetailReportBand timepointSummaryBand = TimepointSummaryBandBuilder.GetTimepointSummaryTableBand(_timepoint, _settingsHLALoss, _selectedIndividual, TableSize);
            // The summary table starts on a new page, and the details and VAF correction bands
            // come after it in the band list.
            timepointSummaryBand.PageBreak = PageBreak.BeforeBand;

            DetailReportBand timepointDetailsBand = TimepointDetailsBandBuilder.GetTimepointDetailsTableBand(_timepoint, _settingsHLALoss, _selectedIndividual, TableSize);

            DetailReportBand timepointCorrectionInfoBand = TimepointDetailsBandBuilder.GetTimepointVAFCorrectionInfoBand(_timepoint);

            PageFooterBand _pageFooterBand = PageFooterBandBuilder.GetPageFooterBand(_appConfigHLALoss);

            ReportFooterBand _legend = LegendBandBuilder.GetLegendBand(_appConfigHLALoss);


            // Page header, page footer and report footer bands are placed by their band type, so
            // listing the page footer in the middle of the array does not put it in the middle of
            // the report.
            Report.Bands.AddRange(new Band[] {
                _pageHeaderBand,
                _detailBand,
                timepointInfoBand,
                projectInfoBand,
                screeningInfoBand,
                timepointCommentBand,
                _pageFooterBand,
                timepointSummaryBand,
                timepointDetailsBand,
                timepointCorrectionInfoBand,
                _legend,
            });

            // The display name combines the report title with the project id and the timepoint
            // name, so each timepoint report gets its own name.
            Report.DisplayName = ReportNameGenerator.GetReportFileName("Timepoint report", _project.GetProjectId(), _timepoint.Name);

            return Report;
        }

    }
}
