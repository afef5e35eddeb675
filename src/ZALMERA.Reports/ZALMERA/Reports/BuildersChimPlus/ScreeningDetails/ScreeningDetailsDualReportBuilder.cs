/*
 * Assembles the dual-donor screening report from bands made by shared builders and by
 * DualDonorScreeningDetailsBandBuilder. The constructor stores the project, the reshaped marker
 * list and the user data. GetReport calls InitializeReport, builds each band, and adds the bands
 * to the inherited Report in print order. The same marker list goes to four section builds, and
 * each build keeps only the markers of one InformativeFor category.
 */
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using ZALMERA.Model;
using ZALMERA.Model.ModelChimPlus;
using ZALMERA.Model.ModelReShapers;
using ZALMERA.Reports.BuildersChimPlus.GeneralBuilders;

namespace ZALMERA.Reports.BuildersChimPlus.ScreeningDetails;

public class ScreeningDetailsDualReportBuilder : ReportBuilderBase, IReportHelper
{
    /// <summary>
    /// _userName and _latestLogId are passed on only to the page footer and the legend band.
    /// </summary>
    private readonly string _userName;
    private readonly string _latestLogId;
    private readonly SelectedIndividual _selectedIndividual;
    private readonly ProjectChimPlus _project;
    private readonly List<ScreeningDetailReShaperChimPlus> _reshapedScreeningList;

    /// <summary>
    /// Settings and configuration go to the base class, and GetReport reads them back as
    /// _settingsChimPlus and _appConfig.
    /// </summary>
    public ScreeningDetailsDualReportBuilder(ProjectChimPlus project, SelectedIndividual selectedIndividual, 
        List<ScreeningDetailReShaperChimPlus> reshapedScreeningList, ApplicationSettingsChimPlus settings, 
        ApplicationConfiguration appConfig, string userName, string latestLogId) : base(settings, appConfig)
    {
        _selectedIndividual = selectedIndividual;
        _project = project;
        _reshapedScreeningList = reshapedScreeningList;
        _userName = userName;
        _latestLogId = latestLogId;
    }
    

    /// <summary>
    /// Creates the report
    /// </summary>
    /// <returns>XtraReport</returns>
    public XtraReport GetReport()
    {
        // InitializeReport runs before any band is built or added, because the rest of the method
        // works on the inherited Report.
        InitializeReport();

        // This detail band has no controls of its own.
        DetailBand detailBand = new DetailBand();

        PageHeaderBand reportHeader = ReportHeaderBuilder.CreatePageHeaderWithProject(_settingsChimPlus, _appConfig, "Screening report", _project);
        PageFooterBand reportFooter = PageFooterBuilder2.CreatePageFooter(_appConfig, _userName, _latestLogId);
        DetailReportBand projectDetailsBandBuilder =
            TransplantReportBands.CreateDualDonorDetailBand(_project, _settingsChimPlus);
        DetailReportBand projectSummaryBandBuilder =
            DetailBandBuilder.CreateProjectInformativeBand(_project, _appConfig);
        DetailReportBand projectCommentBand = DetailReportFactory.BuildDetailReport("Project comment", _project.ProjectDetails.Comment);
        DetailReportBand headerBand = DualDonorScreeningDetailsBandBuilder.GetHeaderBand();
        // Recipient, Donor1, Donor2 and Uninformative each get their own section from the same
        // list. A marker appears in the section that matches its InformativeFor, and a marker with
        // any other value appears in none.
        DetailReportBand recipientScreeningDetailsBand =
            DualDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_project, _settingsChimPlus, _selectedIndividual,
                TableSize, _reshapedScreeningList, InformativeFor.Recipient);
        DetailReportBand donor1ScreeningDetailsBand = DualDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_project,
            _settingsChimPlus, _selectedIndividual, TableSize, _reshapedScreeningList, InformativeFor.Donor1);
        DetailReportBand donor2ScreeningDetailsBand = DualDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_project,
            _settingsChimPlus, _selectedIndividual, TableSize, _reshapedScreeningList, InformativeFor.Donor2);
        DetailReportBand uninformativeScreeningDetailsBand =
            DualDonorScreeningDetailsBandBuilder.GetScreeningDetailsTableBand(_project, _settingsChimPlus, _selectedIndividual,
                TableSize, _reshapedScreeningList, InformativeFor.Uninformative);
        // Bands are added in this order. The screening header band carries its own page break, so
        // the four sections begin on a new page after the project bands.
        Report.Bands.AddRange(new Band[]
        {
            reportHeader,
            detailBand,
            projectDetailsBandBuilder,
            projectSummaryBandBuilder,
            projectCommentBand,
            headerBand,
            
            recipientScreeningDetailsBand,
            donor1ScreeningDetailsBand,
            donor2ScreeningDetailsBand,
            uninformativeScreeningDetailsBand,
            
            reportFooter,
            LegendBandBuilder.GetScreeningDetailsLegendBand(_appConfig, _userName, _latestLogId)
        });

        // The display name is built from the report title and the project id.
        Report.DisplayName = ReportNameGenerator.GetReportFileName("Screening report", _project.GetProjectId());

        return Report;
    }
}
