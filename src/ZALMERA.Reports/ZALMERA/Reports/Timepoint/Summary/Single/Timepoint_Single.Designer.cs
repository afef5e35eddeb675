namespace ZALMERA.Reports.Timepoint.Summary.Single {

  using System.ComponentModel;
  using DevExpress.XtraReports.UI;

  public class Timepoint_Single : DevExpress.XtraReports.UI.XtraReport {

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
    private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
    private DevExpress.XtraReports.UI.DetailBand Detail;
    private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
    private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
    private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
    private DevExpress.XtraReports.UI.DetailReportBand DetailReportScreening;
    private DevExpress.XtraReports.UI.DetailBand DetailScreening;
    private DevExpress.XtraReports.UI.DetailReportBand DetailReportMonitoringSummary;
    private DevExpress.XtraReports.UI.DetailBand DetailMonitoringSummaryTable;
    private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderMonitoringSummary;
    private DevExpress.XtraReports.UI.DetailReportBand DetailReportMonitoringDetails;
    private DevExpress.XtraReports.UI.DetailBand DetailMonitoringDetailsTable;
    private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderMonitoringDetails;

    public Timepoint_Single() {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) { components.Dispose(); }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
      BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
      Detail = new DevExpress.XtraReports.UI.DetailBand();
      PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
      PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
      ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
      DetailReportScreening = new DevExpress.XtraReports.UI.DetailReportBand();
      this.DetailScreening = new DevExpress.XtraReports.UI.DetailBand();
      this.DetailReportMonitoringSummary = new DevExpress.XtraReports.UI.DetailReportBand();
      this.DetailMonitoringSummaryTable = new DevExpress.XtraReports.UI.DetailBand();
      this.GroupHeaderMonitoringSummary = new DevExpress.XtraReports.UI.GroupHeaderBand();
      this.DetailReportMonitoringDetails = new DevExpress.XtraReports.UI.DetailReportBand();
      this.DetailMonitoringDetailsTable = new DevExpress.XtraReports.UI.DetailBand();
      this.GroupHeaderMonitoringDetails = new DevExpress.XtraReports.UI.GroupHeaderBand();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      //  TopMarginBand
      // 
      TopMargin.HeightF = 42.70833f;
      TopMargin.Name = "TopMargin";
      // 
      //  BottomMarginBand
      // 
      BottomMargin.Name = "BottomMargin";
      // 
      //  DetailBand
      // 
      Detail.HeightF = 422.9167f;
      Detail.Name = "Detail";
      // 
      //  PageHeaderBand
      // 
      PageHeader.Name = "PageHeader";
      // 
      //  PageFooterBand
      // 
      PageFooter.HeightF = 50f;
      PageFooter.Name = "PageFooter";
      // 
      //  ReportFooterBand
      // 
      ReportFooter.HeightF = 215.625f;
      ReportFooter.Name = "ReportFooter";
      // 
      //  DetailReportBand
      // 
      DetailReportScreening.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { this.DetailScreening });
      DetailReportScreening.Level = 0;
      DetailReportScreening.Name = "DetailReportScreening";
      // 
      //  DetailBand
      // 
      this.DetailScreening.HeightF = 144.7917f;
      this.DetailScreening.Name = "DetailScreening";
      // 
      //  DetailReportBand
      // 
      this.DetailReportMonitoringSummary.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { this.DetailMonitoringSummaryTable, this.GroupHeaderMonitoringSummary });
      this.DetailReportMonitoringSummary.Level = 1;
      this.DetailReportMonitoringSummary.Name = "DetailReportMonitoringSummary";
      // 
      //  DetailBand
      // 
      this.DetailMonitoringSummaryTable.Name = "DetailMonitoringSummaryTable";
      // 
      //  GroupHeaderBand
      // 
      this.GroupHeaderMonitoringSummary.HeightF = 33.33333f;
      this.GroupHeaderMonitoringSummary.Name = "GroupHeaderMonitoringSummary";
      // 
      //  DetailReportBand
      // 
      this.DetailReportMonitoringDetails.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { this.DetailMonitoringDetailsTable, this.GroupHeaderMonitoringDetails });
      this.DetailReportMonitoringDetails.Level = 2;
      this.DetailReportMonitoringDetails.Name = "DetailReportMonitoringDetails";
      // 
      //  DetailBand
      // 
      this.DetailMonitoringDetailsTable.Name = "DetailMonitoringDetailsTable";
      // 
      //  GroupHeaderBand
      // 
      this.GroupHeaderMonitoringDetails.HeightF = 46.875f;
      this.GroupHeaderMonitoringDetails.Name = "GroupHeaderMonitoringDetails";
      // 
      //  Timepoint_Single
      // 
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
        this.TopMargin,
        this.BottomMargin,
        this.Detail,
        this.PageHeader,
        this.PageFooter,
        this.ReportFooter,
        this.DetailReportScreening,
        this.DetailReportMonitoringSummary,
        this.DetailReportMonitoringDetails});
      this.Font = new DevExpress.Drawing.DXFont("Arial", 9.75f);
      this.Margins = new DevExpress.Drawing.DXMargins(100f, 100f, 43f, 100f);
      this.Version = "21.2";
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    }
  }
}
