using ZALMERA.Model;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.Reports;
using ZALMERA.Reports.BuildersSO;
using ZALMERA.Reports.BuildersSO.FASTQConverter;
using ZALMERA.Reports.BuildersSO.FullProject;
using ZALMERA.Reports.BuildersSO.MonitoringSample;
using ZALMERA.Reports.BuildersSO.ScreeningDetails;
using ZALMERA.Reports.BuildersSO.Timepoint;
using DevExpress.XtraPrinting;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ZALMERA.SolidOrgans.View.Report
{
    /// <summary>
    /// Interaction logic for DialogReportView.xaml
    /// </summary>
    public partial class DialogReportView : Window
    {
        private ApplicationSettingsSO _settings;
        private ApplicationConfiguration _appConfig;

        /// <summary>
        /// Settings and configuration are kept for every later Load call, so each report builder
        /// gets the same pair this window was opened with.
        /// </summary>
        public DialogReportView(ApplicationSettingsSO settings, ApplicationConfiguration appConfig)
        {
            InitializeComponent();
            _settings = settings;
            _appConfig = appConfig;
        }

        #region Public Methods
        public void LoadFullProjectPrintPreview(ProjectSO projectSO, SelectedIndividual selectedIndividual, string userName, string latestLogId)
        {
            IReportHelper reportBuilder;
            var isMulti = projectSO.Screening.MultiTransplant;
            if (isMulti)
            {
                reportBuilder = new FullProjectMultiTransplantReportBuilder(projectSO, selectedIndividual, _settings, _appConfig, userName, latestLogId);
            }
            else
            {
                reportBuilder = new FullProjectSingleTransplantReportBuilder(projectSO, selectedIndividual, _settings, _appConfig, userName, latestLogId);
            }
            // Every Load method replaces DocumentSource, so calling a second one on the same
            // window discards the preview already shown.
            documentViewerControl.DocumentSource = reportBuilder.GetReport();
        }

        public void LoadTimepointSummaryPrintPreview(ProjectSO projectSO, TimepointSO timepointSO, SelectedIndividual selectedIndividual, string userName, string latestLogId)
        {
            IReportHelper reportBuilder;
            // The layout follows the timepoint's own flag, not the project's screening flag, so
            // one project can preview single and multi timepoints side by side.
            var isMulti = timepointSO.MultiTransplantTimepoint;
            if (isMulti)
            {
                reportBuilder = new TimepointMultiTransplantReportBuilder(projectSO, timepointSO, selectedIndividual, _settings, _appConfig, userName, latestLogId);
            }
            else
            {
                reportBuilder = new TimepointSingleTransplantReportBuilder(projectSO, timepointSO, selectedIndividual, _settings, _appConfig, userName, latestLogId);
            }
            documentViewerControl.DocumentSource = reportBuilder.GetReport();
        }

        public void LoadScreeningDetailsPrintPreview(ProjectSO projectSO, SelectedIndividual selectedIndividual, List<ScreeningDetailReShaperSO> reshapedScreeningList, string userName, string latestLogId)
        {
            IReportHelper reportBuilder;
            // Screening details follow the project-wide flag, like the full project report, since
            // both describe the whole screening.
            var isMulti = projectSO.Screening.MultiTransplant;
            if (isMulti)
            {
                reportBuilder = new ScreeningDetailsMultiReportBuilder(projectSO, selectedIndividual, reshapedScreeningList, _settings, _appConfig, userName, latestLogId);
            }
            else
            {
                reportBuilder = new ScreeningDetailsSingleReportBuilder(projectSO, selectedIndividual, reshapedScreeningList, _settings, _appConfig, userName, latestLogId);
            }
            documentViewerControl.DocumentSource = reportBuilder.GetReport();
        }

        public void LoadMonitoringSamplePrintPreview(ProjectSO projectSO, MonitoringSampleSO sample, SelectedIndividual selectedIndividual, string userName, string latestLogId)
        {
            IReportHelper reportBuilder;
            // As with timepoints, the sample's own flag picks the layout, independent of the
            // project setting.
            var isMulti = sample.MultiTransplantSample;
            if (isMulti)
            {
                reportBuilder = new MultiMonitoringSampleReportBuilder(projectSO, sample, selectedIndividual, _settings, _appConfig, userName, latestLogId);
            }
            else
            {
                reportBuilder = new SingleMonitoringSampleReportBuilder(projectSO, sample, selectedIndividual, _settings, _appConfig, userName, latestLogId);
            }
            documentViewerControl.DocumentSource = reportBuilder.GetReport();
        }

        public void LoadFastqConverterPrintPreview(List<SampleInFastq> samples, string userName)
        {
            // This conversion summary has no single or multi layout and needs no project,
            // individual or log id; it takes only the sample list and user name.
            IReportHelper reportBuilder = new FastqConverterReportBuilderSO(samples, _settings, _appConfig, userName);

            documentViewerControl.DocumentSource = reportBuilder.GetReport();
        }

#if MOCK_REPORT
        public void LoadMockReport()
        {
            // Shows a fixed report with no project data, useful to check the viewer without
            // building a real report.
            documentViewerControl.DocumentSource = new MockReport();
        }
#endif
        #endregion              
    }
}
