// Stand-in for DevExpress reporting (DevExpress.XtraReports.UI enums): the values the report builders set.
namespace DevExpress.XtraReports.UI
{
    public enum PageBreak
    {
        None,
        BeforeBand,
        AfterBand
    }

    public enum GroupUnion
    {
        None,
        WithFirstDetail
    }

    public enum TextFitMode
    {
        None,
        GrowOnly
    }

    public enum LineDirection
    {
        BackSlant
    }

    [Flags]
    public enum PrintOnPages
    {
        AllPages = 0,
        NotWithReportHeader = 1,
        NotWithReportFooter = 2,
        EvenPages = 8,
        OddPages = 16
    }
}
