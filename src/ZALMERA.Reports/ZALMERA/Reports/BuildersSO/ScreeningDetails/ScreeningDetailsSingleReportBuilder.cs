/*
 * Builds the single-transplant screening report from a project, a selected individual and a
 * reshaped screening list. It creates a project page header, one-donor notes, single-transplant
 * screening info and the project comment. These are followed by a status table header, two
 * screening detail tables, a page footer and the shared legend footer. The two tables come from
 * the same builder method and differ only in its final flag.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;

namespace ZALMERA.Reports.BuildersSO.ScreeningDetails
{
    public class ScreeningDetailsSingleReportBuilder : ReportBuilderBase, IReportHelper
    {
        private readonly SelectedIndividual _selectedIndividual;
        private readonly ProjectSO _projectSO;
        private readonly List<ScreeningDetailReShaperSO> _reshapedScreeningList;
        private readonly string _userName;
        private readonly string _latestLogId;

        /// <summary>
        /// The constructor keeps the inputs for GetReport, passing settings and configuration to
        /// the base class.
        /// </summary>
        public ScreeningDetailsSingleReportBuilder(ProjectSO projectSO,
            SelectedIndividual selectedIndividual,
            List<ScreeningDetailReShaperSO> reshapedScreeningList,
            ApplicationSettingsSO settings,
            ApplicationConfiguration appConfig,
            string userName,
            string latestLogId) : base(settings, appConfig)
        {
            _selectedIndividual = selectedIndividual;
            _projectSO = projectSO;
            _reshapedScreeningList = reshapedScreeningList;
            _userName = userName;
            _latestLogId = latestLogId;
        }

        public XtraReport GetReport()
        {
            // This runs before any band is built or added to Report.
            InitializeReport();
            var detailBand = new DetailBand();
            var pageHeader = PageHeaderBuilder.BuildProjectPageHeader(_projectSO, _settingsSO, _appConfig, "Screening report", null);

            var unblindedNotesBand = TransplantReportBuilder.CreateOneDonorReport(_projectSO, _settingsSO);
            var screeningInfoTableBand = ScreeningInfoBandBuilder.GetSingleTransplantScreeningInfoBand(_projectSO, _appConfig);
            var projectCommentBand = TitleDetailReportBuilder.BuildTitleDetailBand("Project comment", _projectSO.ProjectDetails.Comment);

            var statusTableHeader = SingleTransplantScreeningDetailsBandBuilder.GetHeaderBand();
            // The final flag is the only difference between the two calls: true produces
            // baselineTable and false produces followupTable, both built from the same reshaped
            // list.
            var baselineTable = SingleTransplantScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_projectSO, _settingsSO, _selectedIndividual, TableSize, _reshapedScreeningList, true);
            var followupTable = SingleTransplantScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_projectSO, _settingsSO, _selectedIndividual, TableSize, _reshapedScreeningList, false);
            var pageFooter = PageFooterBuilder.CreatePageFooter(_appConfig, _userName, _latestLogId);
            // This keeps the page footer off pages that show the report header.
            pageFooter.PrintOn = DevExpress.XtraReports.UI.PrintOnPages.NotWithReportHeader;

            var reportFooter = ScreeningDetailsLegendBand.GetScreeningDetailsLegendBand(_appConfig);
            Report.DisplayName = ReportNameGenerator.GetReportFileName("Screening report", _projectSO.GetProjectId());
            // The legend footer comes last in the band list, after the page footer.
            Report.Bands.AddRange(new Band[] { pageHeader, detailBand, unblindedNotesBand, screeningInfoTableBand, projectCommentBand, statusTableHeader, baselineTable, followupTable, pageFooter, reportFooter });

            return Report;
        }
    }
}
