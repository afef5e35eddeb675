/*
 * Assembles the timepoint report for a project with two donors. The constructor stores the
 * project, timepoint, selected individual, user name and log id, and passes settings and
 * configuration to the base class, where they are read back as _settingsSO and _appConfig.
 * GetReport hands these values to a series of static band builders and adds every resulting band
 * to the inherited Report.
 */
using ZALMERA.Model;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports.BuildersSO.Timepoint
{
    public class TimepointMultiTransplantReportBuilder : ReportBuilderBase, IReportHelper
    {
        private SelectedIndividual _selectedIndividual;

        private SelectedIndividual SelectedIndividual
        {
            get { return _selectedIndividual; }
            set { _selectedIndividual = value; }
        }

        private TimepointSO _timepointSO;

        private TimepointSO TimepointSO
        {
            get { return _timepointSO; }
            set { _timepointSO = value; }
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
        /// userName and latestLogId are used only by the page footer and report footer builders.
        /// </summary>
        public TimepointMultiTransplantReportBuilder(ProjectSO projectSO, TimepointSO timepoint, SelectedIndividual selectedIndividual,
                                                ApplicationSettingsSO settings, ApplicationConfiguration appConfig, string userName, string latestLogId) : base(settings, appConfig)
        {
            SelectedIndividual = selectedIndividual;
            TimepointSO = timepoint;
            ProjectSO = projectSO;

            _userName = userName;
            _latestLogId = latestLogId;
        }

        #region Implementation of IReportHelper



        /// <summary>
        /// Calls InitializeReport before building any band or touching Report. SelectedIndividual
        /// and TableSize are passed only to the two monitoring builders.
        /// </summary>
        public XtraReport GetReport()
        {
            InitializeReport();
            // An empty DetailBand with no controls is added alongside the detail report bands.
            DetailBand detail = new DetailBand();
            var topBand = PageHeaderBuilder.BuildProjectPageHeader(_projectSO, _settingsSO, _appConfig, "Timepoint report", null);
            var projApplicationBand = TimepointDetailBuilder.BuildTimepointReport(TimepointSO, _settingsSO);
            // Uses the two-donor transplant builder, and below it the donor screening builder,
            // where the single-transplant builder uses the one-donor variants.
            DetailReportBand screeningResultBand = TransplantReportBuilder.CreateTwoDonorReport(_projectSO, _settingsSO);
            DetailReportBand details = ScreeningReportBuilder.CreateDonorScreeningBand(TimepointSO, _appConfig);
            DetailReportBand commentHeader = TitleDetailReportBuilder.BuildTitleDetailBand("Timepoint comment", TimepointSO.Comments);
            DetailReportBand timepointInfoBand = MonitoringSummaryReportBuilder.CreateMonitoringSummaryReport(TimepointSO, _settingsSO, SelectedIndividual, TableSize);
            // Makes the monitoring summary start on a new page.
            timepointInfoBand.PageBreak = PageBreak.BeforeBand;
            DetailReportBand rec_don_band = MonitoringReportBuilder.BuildMonitoringDetailsReport(TimepointSO, _settingsSO, SelectedIndividual, TableSize);

            var footerDisclaimer = PageFooterBuilder.CreatePageFooter(_appConfig, _userName, _latestLogId);
            // ReportKind.Detailed is passed for this two-donor report.
            var bottomDisclaimer = ReportFooterBuilder.CreateReportFooter(_appConfig, _userName, _latestLogId, ReportKind.Detailed);

            Report.Bands.AddRange(new Band[] { topBand, detail, projApplicationBand, screeningResultBand, details, commentHeader, timepointInfoBand, rec_don_band, footerDisclaimer, bottomDisclaimer });
            // The display name combines the fixed title, the project id from GetProjectId and the
            // timepoint name.
            Report.DisplayName = ReportNameGenerator.GetReportFileName("Timepoint report", _projectSO.GetProjectId(), _timepointSO.Name);
            return Report;
        }
        #endregion
    }
}
