/*
 * Builds one DevExpress report for a single monitoring sample by collecting bands from static
 * builder helpers and adding them to the base class's Report. The constructor only stores the
 * project, sample and selected individual; settings and application configuration go to
 * ReportBuilderBase, which supplies _settings, _appConfig, TableSize and Report. GetReport creates
 * the page header, the sample information band and one shared marker header band. It then builds
 * four marker tables from the same inputs, adds everything in a fixed order, and names the report
 * after the generated file name.
 */
using DevExpress.XtraReports.UI;

using ZALMERA.Model;
using ZALMERA.Model.Enums;

namespace ZALMERA.Reports.Builders.MonitoringSample
{
    public class DualMonitoringSampleReportBuilder : ReportBuilderBase, IReportHelper
    {
        private readonly ProjectV3 _projectV3;
        private readonly MonitoringSampleV3 _monitoringSample;
        private readonly SelectedIndividual _selectedIndividual;

        public DualMonitoringSampleReportBuilder(ProjectV3 projectV3,
                                            MonitoringSampleV3 sample,
                                            SelectedIndividual selectedIndividual,
                                            ApplicationSettingsV3 settings,
                                            ApplicationConfiguration appConfig)
            : base(settings, appConfig)
        {
            _projectV3 = projectV3;
            _monitoringSample = sample;
            _selectedIndividual = selectedIndividual;
        }
        public XtraReport GetReport()
        {
            // The base-class initialisation runs before any band is created or added to Report.
            InitializeReport();

            // This detail band gets no controls and only fills the report's required detail slot.
            var detail = new DetailBand();

            var header = PageHeaderBuilder2.CreatePageHeaderWithSample(_settings, _appConfig, "Monitoring sample report", _projectV3, _monitoringSample);

            var sampleInfo = MonitoringSampleSampleInformationBandBuilder.GetMonitoringSampleInfoBand(_projectV3, _monitoringSample, _settings, _selectedIndividual);

            var markers = MonitoringSampleBandBuilder.GetDualHeaderBand();

            // The four table calls take identical arguments except the last one, which selects
            // Recipient, Donor1, Donor2 or Uninformative markers in that order.
            var monitoringSampleTable = MonitoringSampleBandBuilder.GetMonitoringSampleDualTableBand(_projectV3, _monitoringSample, _settings, _selectedIndividual, TableSize, InformativeFor.Recipient);

            var monitoringSampleRecipientInformativeTable = MonitoringSampleBandBuilder.GetMonitoringSampleDualTableBand(_projectV3, _monitoringSample, _settings, _selectedIndividual, TableSize, InformativeFor.Donor1);

            var monitoringSampleDonorInformativeTable = MonitoringSampleBandBuilder.GetMonitoringSampleDualTableBand(_projectV3, _monitoringSample, _settings, _selectedIndividual, TableSize, InformativeFor.Donor2);

            var monitoringSampleUninformativeTable = MonitoringSampleBandBuilder.GetMonitoringSampleDualTableBand(_projectV3, _monitoringSample, _settings, _selectedIndividual, TableSize, InformativeFor.Uninformative);

            var footer = FooterBandBuilder.CreatePageFooter(_appConfig);
            var summary = FooterReportBuilder.BuildReportFooter(_appConfig);

            // The band order in this array is the print order: sample info, then the shared marker
            // header, then the Recipient, Donor1, Donor2 and Uninformative tables, then
            // footer and summary.
            Report.Bands.AddRange(new Band[]
            {
                detail,
                header,
                sampleInfo,
                markers,
                monitoringSampleTable,
                monitoringSampleRecipientInformativeTable,
                monitoringSampleDonorInformativeTable,
                monitoringSampleUninformativeTable,
                footer,
                summary,
            });

            // The file name is built from the report title, the project id and the sample name,
            // and is reused as the report's DisplayName.
            var reportName = ReportNameGenerator.GetReportFileName("Monitoring sample report", _projectV3.GetProjectId(), _monitoringSample.Name);

            Report.DisplayName = reportName;

            return Report;
        }
    }
}
