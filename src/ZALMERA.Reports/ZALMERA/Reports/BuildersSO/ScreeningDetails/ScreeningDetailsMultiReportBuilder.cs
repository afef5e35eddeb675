/*
 * Assembles the multi-transplant screening report from a project, a selected individual and a
 * reshaped screening list. After the base report is initialized, it builds a project page header,
 * two-donor notes, multi-transplant screening info, the project comment and a screening table
 * header. It then builds four screening tables, one per InformativeForSO value (Recipient, Donor1,
 * Donor2, Uninformative), followed by a page footer and the shared legend footer. All inputs come
 * from the constructor and are only read.
 */
using ZALMERA.Model;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;

namespace ZALMERA.Reports.BuildersSO.ScreeningDetails
{
    public class ScreeningDetailsMultiReportBuilder : ReportBuilderBase, IReportHelper
    {
        private readonly SelectedIndividual _selectedIndividual;
        private readonly ProjectSO _projectSO;
        private readonly List<ScreeningDetailReShaperSO> _reshapedScreeningList;
        private readonly string _userName;
        private readonly string _latestLogId;

        /// <summary>
        /// The constructor stores the inputs for GetReport. Settings and configuration are handed
        /// to the base class, and the report code reads them back through _settingsSO and
        /// _appConfig.
        /// </summary>
        public ScreeningDetailsMultiReportBuilder(ProjectSO projectSO,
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

            var unblindedNotesBand = TransplantReportBuilder.CreateTwoDonorReport(_projectSO, _settingsSO);
            var screeningInfoTableBand = ScreeningInfoBandBuilder.GetMultiTransplantScreeningInfoBand(_projectSO, _appConfig);
            var projectCommentBand = TitleDetailReportBuilder.BuildTitleDetailBand("Project comment", _projectSO.ProjectDetails.Comment);
            var screeningHeaderBand = ScreeningReportFactory.BuildScreeningHeader();

            // Every call receives the same project, settings, selected individual, TableSize and
            // reshaped list. Only the InformativeForSO value differs, giving separate tables for
            // the recipient, the first donor, the second donor and the uninformative group.
            var informativeForOrgan1Table = ScreeningReportFactory.BuildScreeningReport(_projectSO, _settingsSO, _selectedIndividual, TableSize, _reshapedScreeningList, InformativeForSO.Recipient);
            var informativeForOrgan2Table = ScreeningReportFactory.BuildScreeningReport(_projectSO, _settingsSO, _selectedIndividual, TableSize, _reshapedScreeningList, InformativeForSO.Donor1);
            var informativeForOrgan3Table = ScreeningReportFactory.BuildScreeningReport(_projectSO, _settingsSO, _selectedIndividual, TableSize, _reshapedScreeningList, InformativeForSO.Donor2);
            var informativeForOrgan4Table = ScreeningReportFactory.BuildScreeningReport(_projectSO, _settingsSO, _selectedIndividual, TableSize, _reshapedScreeningList, InformativeForSO.Uninformative);
            var pageFooterReport3 = PageFooterBuilder.CreatePageFooter(_appConfig, _userName, _latestLogId);
            // This keeps the page footer off pages that show the report header.
            pageFooterReport3.PrintOn = DevExpress.XtraReports.UI.PrintOnPages.NotWithReportHeader;

            var reportFooter = ScreeningDetailsLegendBand.GetScreeningDetailsLegendBand(_appConfig);
            Report.DisplayName = ReportNameGenerator.GetReportFileName("Screening report", _projectSO.GetProjectId());
            // The bands are handed over in this order. The DetailBand carries no controls of its
            // own, so all visible content comes from the other bands.
            Report.Bands.AddRange(new Band[] { pageHeader, detailBand, unblindedNotesBand, screeningInfoTableBand, projectCommentBand, screeningHeaderBand, informativeForOrgan1Table, informativeForOrgan2Table, informativeForOrgan3Table, informativeForOrgan4Table, pageFooterReport3, reportFooter });

            return Report;
        }
    }
}
