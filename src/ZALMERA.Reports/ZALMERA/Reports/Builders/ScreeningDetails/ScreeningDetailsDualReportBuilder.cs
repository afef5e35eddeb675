/*
 * Assembles the full screening report for a recipient with two donors. The constructor stores the
 * project, the selected individual and the reshaped screening list. GetReport then lets
 * InitializeReport set up Report, builds each band with the static builders, and adds them all in
 * one call. The screening details appear as the shared caption band followed by four tables, one
 * for each InformativeFor value requested.
 */
using ZALMERA.Model;
using ZALMERA.Reports.Builders;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;

namespace ZALMERA.Reports.Builders.ScreeningDetails
{   
    public class ScreeningDetailsDualReportBuilder : ReportBuilderBase, IReportHelper
    {
        readonly SelectedIndividual _selectedIndividual;
        readonly ProjectV3 _projectV3;
        readonly List<ScreeningDetailReShaper> _reshapedScreeningList;

        public ScreeningDetailsDualReportBuilder(ProjectV3 projectV3, SelectedIndividual selectedIndividual,
            List<ScreeningDetailReShaper> reshapedScreeningList,
            ApplicationSettingsV3 settings, ApplicationConfiguration appConfig) : base(settings, appConfig)
        {
            _selectedIndividual = selectedIndividual;
            _projectV3 = projectV3;
            _reshapedScreeningList = reshapedScreeningList;
        }
        public XtraReport GetReport()
        {
            // Report is set up by InitializeReport, so this call must run before any band is added
            // or the display name is set.
            InitializeReport();

            // This detail band has no controls and is added second in the band list.
            var DetailScreeningDetailsTable = new DetailBand();

            var pageheaderband = PageHeaderBuilder2.CreatePageHeaderWithProject(_settings, _appConfig, "Screening report", this._projectV3);
           
            var detailBand2 = DonorReportBuilder.CreateDualDonorBand(this._projectV3, _settings);

            var DetailProjectBand = ScreeningReportBuilder2.CreateScreeningInfoWithDonorsBand(this._projectV3, _appConfig);

            // The project comment text is passed as-is to the factory.
            var idCommentBand = DetailReportFactory.BuildDetailReport("Project comment", this._projectV3.ProjectDetails.Comment);


            var header = DualDonorScreeningDetailsBandBuilder.GetHeaderBand();

            // The same reshaped list goes to all four calls. Each call keeps only entries whose
            // InformativeFor equals its own value, and the last call uses the three flags
            // combined.
            var ScreeningDetailsTable = DualDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(this._projectV3, _settings, 
                _selectedIndividual, TableSize, this._reshapedScreeningList, InformativeFor.Recipient);
            var ScreeningDetailsDonor1Table = DualDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(this._projectV3, _settings,
                _selectedIndividual, TableSize, this._reshapedScreeningList, InformativeFor.Donor1);
            var ScreeningDetailsDonor2Table = DualDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(this._projectV3, _settings,
                _selectedIndividual, TableSize, this._reshapedScreeningList, InformativeFor.Donor2);
            var ScreeningDetailsAllTable = DualDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(this._projectV3, _settings,
                _selectedIndividual, TableSize, this._reshapedScreeningList, InformativeFor.Recipient | InformativeFor.Donor1 | InformativeFor.Donor2);

            var screeningdetailsfooter = FooterBandBuilder.CreatePageFooter(_appConfig);

            var legendBand = ScreeningDetailsLegendBand.GetScreeningDetailsLegendBand(_appConfig);
            

            // Bands are added in one call, in this order; the caption band goes directly before
            // the four tables, which run Recipient, Donor1, Donor2, then the combined value.
            this.Report.Bands.AddRange(new Band[] { pageheaderband, DetailScreeningDetailsTable, detailBand2, DetailProjectBand, idCommentBand, header,
                ScreeningDetailsTable, ScreeningDetailsDonor1Table, ScreeningDetailsDonor2Table, ScreeningDetailsAllTable, screeningdetailsfooter, legendBand });
            // The display name is built from the report title and the project id.
            this.Report.DisplayName = ReportNameGenerator.GetReportFileName("Screening report", this._projectV3.GetProjectId());
            return Report;
        }
    }

}
