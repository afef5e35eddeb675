/*
 * Assembles the complete monitoring sample report from band builders. The constructor stores the
 * project, the sample and the selected individual. Settings and configuration are passed to the
 * base class and read back through _settingsHLALoss and _appConfigHLALoss. GetReport calls
 * InitializeReport first, then builds the header, information, table, VAF correction and footer
 * bands and adds them all at once. Finally it names the report.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Reports.BuildersHLALoss.GeneralBuilders;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersHLALoss.MonitoringSample
{
    public class MonitoringSampleReportBuilder : ReportBuilderBase, IReportHelper
    {
        private readonly ProjectHLALoss _project;
        private readonly MonitoringSampleHLALoss _sample;
        private readonly SelectedIndividual _selectedIndividual;

        public MonitoringSampleReportBuilder(ProjectHLALoss project, MonitoringSampleHLALoss sample, SelectedIndividual selectedIndividual, ApplicationSettingsHLALoss settings, ApplicationConfigurationHLALoss appConfig)
            : base(settings, appConfig)
        {
            _selectedIndividual = selectedIndividual;
            _project = project;
            _sample = sample;
        }

        /// <summary>
        /// Each call builds fresh bands and adds them to Report, so the bands never depend on
        /// results from earlier calls.
        /// </summary>
        public XtraReport GetReport()
        {
            InitializeReport();

            // An empty DetailBand is added along with the built bands.
            DetailBand detailBand = new();
            PageHeaderBand pageHeaderBand = ReportHeaders.CreateSamplePageHeader(_settingsHLALoss, _appConfigHLALoss,
                "Monitoring sample report", _project, _sample);
            DetailReportBand information = MonitoringSampleInformationBandBuilder.GetMonitoringSampleInfoBand(_project, _sample, _settingsHLALoss, _selectedIndividual);
            DetailReportBand header = MonitoringSampleBandBuilder.GetHeaderBand();
            // One table per marker type: informative, identity and uninformative.
            var bodyCrossMatch = MonitoringSampleBandBuilder.GetMonitoringSampleTableBand(_project, _sample, _settingsHLALoss, _selectedIndividual, TableSize, MarkerType.Informative);

            var bodyHlaA = MonitoringSampleBandBuilder.GetMonitoringSampleTableBand(_project, _sample, _settingsHLALoss, _selectedIndividual,
                                            TableSize, MarkerType.Identity);

            var bodyHlaB = MonitoringSampleBandBuilder.GetMonitoringSampleTableBand(_project, _sample, _settingsHLALoss, _selectedIndividual,
                                             TableSize, MarkerType.Uninformative);

            // The VAF correction band is built from the project and sample alone, without settings
            // or the selected individual.
            var vafCorrection = MonitoringSampleBandBuilder.GetMonitoringSampleVAFCorrectionInfoBand(_project, _sample);

            PageFooterBand pageFooterBand = PageFooterBandBuilder.GetPageFooterBand(_appConfigHLALoss);
            ReportFooterBand footer = LegendBandBuilder.GetLegendBand(_appConfigHLALoss);

            Report.Bands.AddRange(new Band[] { detailBand, pageHeaderBand, information, header, bodyCrossMatch, bodyHlaA, bodyHlaB, vafCorrection, pageFooterBand, footer });

            // The display name combines the report title, the project id and the sample name.
            Report.DisplayName = ReportNameGenerator.GetReportFileName("Monitoring sample report", _project.GetProjectId(), _sample.Name);

            return Report;
        }
    }
}
