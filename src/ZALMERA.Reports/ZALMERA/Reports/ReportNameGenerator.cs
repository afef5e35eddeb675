namespace ZALMERA.Reports;

/// <summary>
///     Report name generator
/// </summary>
public class ReportNameGenerator
{
    /// <summary>
    ///     Gets report output file name
    /// </summary>
    /// <param name="reportName">Report name</param>
    /// <returns>Output file name</returns>
    public static string GetReportFileName(string reportName)
    {
        // Only spaces are replaced, so other characters that are invalid in file names pass
        // through unchanged.
        return ReplaceSpaceWithUnderscore(reportName);
    }

    /// <summary>
    ///     Gets report output file name
    /// </summary>
    /// <param name="reportName">Report name</param>
    /// <param name="projectId">Project id</param>
    /// <returns>Output file name</returns>
    public static string GetReportFileName(string reportName, string projectId)
    {
        // For example "Summary report" and "P 12" give "Summary_report_P_12".
        return ReplaceSpaceWithUnderscore(reportName) + "_" + ReplaceSpaceWithUnderscore(projectId);
    }

    /// <summary>
    ///     Gets report output file name
    /// </summary>
    /// <param name="reportName">Report name</param>
    /// <param name="projectId">Project id</param>
    /// <param name="reportInfo">Selected timepoint/individual/all</param>
    /// <returns>Output file name</returns>
    public static string GetReportFileName(string reportName, string projectId, string reportInfo)
    {
        return $"{ReplaceSpaceWithUnderscore(reportName)}_{ReplaceSpaceWithUnderscore(projectId)}_{ReplaceSpaceWithUnderscore(reportInfo)}";
    }

    /// <summary>
    /// A null argument throws here, because Replace is called on it directly.
    /// </summary>
    private static string ReplaceSpaceWithUnderscore(string fileName)
    {
        return fileName.Replace(" ", "_");
    }
}
