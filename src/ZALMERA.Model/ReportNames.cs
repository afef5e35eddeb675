 namespace ZALMERA.Model;

/// <summary>
/// This enum has no explicit values, so the order fixes each integer.
/// </summary>
public enum ReportNames
{
    FinalReportScreening,

    FinalReportMonitoring,

    FinalReportGraph,

    FinalReportFull,

    MonitoringSampleReport,

    TimepointReport,

    TimepointSingleSummary,

    ScreeningProfileReport,

    ConverterReport

}
