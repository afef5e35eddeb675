/*
 * Assembles a two-donor timepoint report. The constructor stores the project, timepoint, selected
 * individual and footer identifiers. GetReport starts with InitializeReport, asks a separate
 * helper for each section band, appends the bands in one fixed array and names the report from the
 * project id and timepoint name. GetReport reads only fields set in the constructor, so no other
 * call order is needed.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelChimPlus;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersChimPlus.Timepoint
{
    /// <summary>
    /// Builds a DevExpress report for a two-donor timepoint in a chimerism project.
    /// Structure mirrors <see cref="TimepointSingleDonorReportBuilder"/> but uses the
    /// dual-donor detail band and the informative timepoint band.
    /// </summary>
    public class TimepointDualDonorReportBuilder : ReportBuilderBase, IReportHelper
    {
        /// <summary>
        /// Passed unchanged to both the page footer and report footer factories, together with the
        /// report id below.
        /// </summary>
        private readonly string _username;
        private readonly string _reportId;
        private SelectedIndividual _selectedIndividualValue;
        private TimepointChimPlus _timepointValue;
        private ProjectChimPlus _projectValue;

        /// <summary>
        /// Private pass-through properties: only the constructor writes them and only GetReport
        /// reads them.
        /// </summary>
        private SelectedIndividual _selectedIndividual
        {
            get => _selectedIndividualValue;
            set => _selectedIndividualValue = value;
        }

        private TimepointChimPlus _timepoint
        {
            get => _timepointValue;
            set => _timepointValue = value;
        }

        private ProjectChimPlus _project
        {
            get => _projectValue;
            set => _projectValue = value;
        }

        public TimepointDualDonorReportBuilder(
            ProjectChimPlus project,
            TimepointChimPlus timepoint,
            SelectedIndividual selectedIndividual,
            ApplicationSettingsChimPlus settings,
            ApplicationConfiguration appConfig,
            string userName,
            string latestLogId)
            : base(settings, appConfig)
        {
            _selectedIndividual = selectedIndividual;
            _timepoint = timepoint;
            _project = project;
            _username = userName;
            _reportId = latestLogId;
        }

        public XtraReport GetReport()
        {
            InitializeReport();
            // Created with no controls and placed second in the band array, after the header.
            var detailBand = new DetailBand();

            var header = ReportHeaderBuilder.CreatePageHeaderWithProject(
                _settingsChimPlus, _appConfig, "Timepoint report", _project);
            var projectTable = TimepointReportFactory.CreateTimepointDetailReport(_timepoint, _settingsChimPlus);
            var donorTable = TransplantReportBands.CreateDualDonorDetailBand(
                _project, _settingsChimPlus);
            var timepointTable = DetailBandBuilder.CreateTimepointInformativeBand(
                _timepoint, _appConfig);
            // The constructor does not check for null, so a null timepoint fails here at the
            // latest, when Comments is read.
            var timepointComment = DetailReportFactory.BuildDetailReport(
                "Timepoint comment", _timepoint.Comments);

            var assessmentTable = TimepointSummaryBandBuilder.GetTimepointSummaryTableBand(
                _timepoint, _settingsChimPlus, _selectedIndividual, TableSize);
            // Starts the assessment summary on a fresh page, so it and the monitoring chart after
            // it are separated from the project, donor and comment sections.
            assessmentTable.PageBreak = PageBreak.BeforeBand;

            var assessmentChart = MonitoringDetailsReportBuilder.BuildMonitoringDetailsReport(
                _timepoint, _settingsChimPlus, _selectedIndividual, TableSize);

            var footer = PageFooterBuilder2.CreatePageFooter(_appConfig, _username, _reportId);
            var reportFooter = ReportFooterFactory.CreateReportFooter(_appConfig, _username, _reportId);

            Report.Bands.AddRange(new Band[]
            {
                header,
                detailBand,
                projectTable,
                donorTable,
                timepointTable,
                timepointComment,
                footer,
                assessmentTable,
                assessmentChart,
                reportFooter
            });
            // Reuses the header title "Timepoint report" and adds the project id and timepoint
            // name to form the display name.
            Report.DisplayName = ReportNameGenerator.GetReportFileName("Timepoint report",
                _project.GetProjectId(), _timepoint.Name);
            return Report;
        }
    }
}
