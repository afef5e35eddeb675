using ZALMERA.Model;
using ZALMERA.Model.ModelChimPlus;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;

namespace ZALMERA.Reports.BuildersChimPlus.Timepoint
{
    /// <summary>
    /// Builds a DevExpress report for a single-donor timepoint in a chimerism project.
    /// The composed report contains:
    /// <list type="bullet">
    /// <item><description>Standard header (report title, project).</description></item>
    /// <item><description>Project table for the timepoint.</description></item>
    /// <item><description>Single-donor detail band.</description></item>
    /// <item><description>Timepoint screening band.</description></item>
    /// <item><description>Timepoint comment block.</description></item>
    /// <item><description>Summary table and monitoring details for the selected individual.</description></item>
    /// <item><description>Page footer and report footer.</description></item>
    /// </list>
    /// Each sub-builder returns a Band; the bands are appended to
    /// <see cref="ReportBuilderBase.Report"/> in document order after the report has been
    /// initialized, and finally the display name is set.
    /// </summary>
    public class TimepointSingleDonorReportBuilder : ReportBuilderBase, IReportHelper
    {
        // User and report identifiers used to stamp the footer of generated reports.
        private readonly string _username;
        /// <summary>
        /// The report ID is the latest log ID given to the constructor and is stamped into both
        /// footers.
        /// </summary>
        private readonly string _reportId;

        /// <summary>
        /// Backing fields for the private properties below; each is set once in the constructor.
        /// </summary>
        private SelectedIndividual _selectedIndividualValue;
        private TimepointChimPlus _timepointValue;
        private ProjectChimPlus _projectValue;

        // Thin property wrappers around the fields above.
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

        /// <summary>
        /// Constructs the builder for a single timepoint. <paramref name="project"/> identifies
        /// the project and its donor, <paramref name="timepoint"/> carries the timepoint data,
        /// <paramref name="selectedIndividual"/> chooses which individual is reported, and the
        /// remaining parameters supply the reporting context (settings, configuration, and the
        /// user name and log ID stamped into the footers).
        /// </summary>
        public TimepointSingleDonorReportBuilder(
            ProjectChimPlus project,
            TimepointChimPlus timepoint,
            SelectedIndividual selectedIndividual,
            ApplicationSettingsChimPlus settings,
            ApplicationConfiguration appConfig,
            string userName,
            string latestLogId
            )
            : base(settings, appConfig)
        {
            // No argument is checked here. A null project or timepoint only fails later, when
            // GetReport reads from it.
            _selectedIndividual = selectedIndividual;
            _timepoint = timepoint;
            _project = project;
            _username = userName;
            _reportId = latestLogId;
        }

        /// <summary>
        /// Builds and returns the complete report, ready to be displayed or exported.
        /// </summary>
        public XtraReport GetReport()
        {
            // Prepares the report so that Report.Bands and TableSize can be used in the steps
            // below.
            InitializeReport();
            // An empty detail band; it is added so the report keeps a detail band next to the
            // section bands the sub-builders return.
            var detailBand = new DetailBand();

            // Produce every section band independently so the composition order below stays explicit.
            var header = ReportHeaderBuilder.CreatePageHeaderWithProject(_settingsChimPlus, _appConfig, "Timepoint report", _project);
            var projectTable = TimepointReportFactory.CreateTimepointDetailReport(_timepoint, _settingsChimPlus);
            // Single-donor detail band; the dual-donor builder uses a dual-donor band here
            // instead.
            var donorTable = TransplantReportBands.CreateSingleDonorDetailBand(_project, _settingsChimPlus);

            // Screening band for a single donor; the dual-donor builder uses the informative band
            // in its place.
            var timepointTable = DetailBandBuilder.CreateTimepointScreeningBand(_timepoint, _appConfig);
            var timepointComment = DetailReportFactory.BuildDetailReport("Timepoint comment",
                _timepoint.Comments);
            // TableSize comes from the base class, so the summary table and the monitoring details
            // share the same dimensions.
            var assessmentTable = TimepointSummaryBandBuilder.GetTimepointSummaryTableBand(_timepoint,
                _settingsChimPlus, _selectedIndividual, TableSize);
            // Force the assessment summary to start on a fresh page.
            assessmentTable.PageBreak = PageBreak.BeforeBand;

            var assessmentChart = MonitoringDetailsReportBuilder.BuildMonitoringDetailsReport(_timepoint, _settingsChimPlus,
                _selectedIndividual, TableSize);
            // The page footer and the report footer receive the same user name and report ID, so
            // every page and the report end carry the same stamp.
            var footer = PageFooterBuilder2.CreatePageFooter(_appConfig, _username, _reportId);
            var reportFooter = ReportFooterFactory.CreateReportFooter(_appConfig, _username, _reportId);

            // Append in document order.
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
            // The display name works as the file name and is built from the title, the project ID
            // and the timepoint name; timepoints with the same name in one project therefore get
            // the same file name.
            Report.DisplayName = ReportNameGenerator.GetReportFileName("Timepoint report",
                _project.GetProjectId(), _timepoint.Name);
            return Report;
        }
    }
}
