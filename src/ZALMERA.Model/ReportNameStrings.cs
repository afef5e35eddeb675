 namespace ZALMERA.Model;

/// <summary>
/// These are the readable titles shown for each report kind.
/// </summary>
public static class ReportNameStrings
{
    public const string TimepointSummaryReport = "Monitoring timepoint summary report";
    public const string TimepointExport = "Timepoint export";
    public const string FullProjectExport = "Full project export";
    public const string MonitoringDetailsExport = "Monitoring details export";
}
