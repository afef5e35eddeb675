/*
 * Assembles the timepoint report for a single-donor project in the same way as the two-donor
 * builder. The stored project, timepoint and selected individual go to static band builders, and
 * their bands are added to the inherited Report. It differs in using the one-donor transplant and
 * screening builders, passing ReportKind.Summary to the report footer, and listing the page footer
 * before the monitoring bands.
 */
using ZALMERA.Model;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersSO.Timepoint
{
    public class TimepointSingleTransplantReportBuilder : ReportBuilderBase, IReportHelper
    {
        private SelectedIndividual _selectedIndividual;

        private SelectedIndividual SelectedIndividual
        {
            get { return _selectedIndividual; }
            set { _selectedIndividual = value; }
        }

        private TimepointSO _timepoint;

        private TimepointSO Timepoint
        {
            get { return _timepoint; }
            set { _timepoint = value; }
        }

        private ProjectSO _projectSO;

        private ProjectSO ProjectSO
        {
            get { return _projectSO; }
            set { _projectSO = value; }
        }

        private readonly string _userName;
        private readonly string _latestLogId;

        /// <summary>
        /// Settings and configuration go to the base class. userName and latestLogId are kept for
        /// the two footer builders.
        /// </summary>
        public TimepointSingleTransplantReportBuilder(ProjectSO projectSO, TimepointSO timepoint, SelectedIndividual selectedIndividual,
                                                ApplicationSettingsSO settings, ApplicationConfiguration appConfig, string userName, string latestLogId) : base(settings, appConfig)
        {
            SelectedIndividual = selectedIndividual;
            Timepoint = timepoint;
            ProjectSO = projectSO;

            _userName = userName;
            _latestLogId = latestLogId;
        }

        #region Implementation of IReportHelper



        /// <summary>
        /// Calls InitializeReport before creating any band or touching Report.
        /// </summary>
        public XtraReport GetReport()
        {
            InitializeReport();

            DetailBand detail = new DetailBand();
            var topBand = PageHeaderBuilder.BuildProjectPageHeader(_projectSO, _settingsSO, _appConfig, "Timepoint report", null);
            var projApplicationBand = TimepointDetailBuilder.BuildTimepointReport(Timepoint, _settingsSO);
            // One-donor transplant band, paired below with the plain CreateScreeningBand instead
            // of the donor screening builder.
            var reportDetails = TransplantReportBuilder.CreateOneDonorReport(_projectSO, _settingsSO);
            DetailReportBand screeningBand = ScreeningReportBuilder.CreateScreeningBand(Timepoint, _appConfig);
            DetailReportBand commentHeader = TitleDetailReportBuilder.BuildTitleDetailBand("Timepoint comment", Timepoint.Comments);
            DetailReportBand timepointInfoBand = MonitoringSummaryReportBuilder.CreateMonitoringSummaryReport(Timepoint, _settingsSO, SelectedIndividual, TableSize);
            // Makes the monitoring summary start on a new page.
            timepointInfoBand.PageBreak = PageBreak.BeforeBand;
            DetailReportBand rec_don_band = MonitoringReportBuilder.BuildMonitoringDetailsReport(Timepoint, _settingsSO, SelectedIndividual, TableSize);

            var footerDisclaimer = PageFooterBuilder.CreatePageFooter(_appConfig, _userName, _latestLogId);
            // ReportKind.Summary is passed here, where the two-donor builder passes Detailed.
            var bottomDisclaimer = ReportFooterBuilder.CreateReportFooter(_appConfig, _userName, _latestLogId, ReportKind.Summary);

            // In this array, the page footer comes before the monitoring summary and details,
            // whereas the two-donor builder places both footers last.
            Report.Bands.AddRange(new Band[] { topBand, detail, projApplicationBand, reportDetails, screeningBand, commentHeader, footerDisclaimer, timepointInfoBand, rec_don_band, bottomDisclaimer });
            // The display name combines the fixed title, the project id and the timepoint name
            // read through the backing field.
            Report.DisplayName = ReportNameGenerator.GetReportFileName("Timepoint report", _projectSO.GetProjectId(), _timepoint.Name);
            return Report;
        }
        #endregion
    }
}
