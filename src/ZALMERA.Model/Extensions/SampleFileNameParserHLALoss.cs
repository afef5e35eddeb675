/*
 * Parses a sample file path into project, timepoint, DNA source, cell type and date, and checks
 * those parts against a project. ToSampleDetails builds two regexes from the chosen date format
 * and stores them in static fields, then calls Parse, which reads them. Because the fields are
 * shared, concurrent calls with different formats can overwrite each other's patterns. Parse runs
 * its checks in a fixed order and returns the first failure's reason, or a valid detail holding
 * the parsed parts.
 */
using ZALMERA.Model.ModelHLALoss;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALMERA.Model.Extensions
{
  public static class SampleFileNameParserHLALoss
  {
    /// <summary>
    /// Set on each ToSampleDetails call and read by Parse; this first pattern also drives the
    /// split.
    /// </summary>
    private static Regex regex_pattern1;
    private static Regex regex_pattern2;

    public static SampleFileNameDetailHLALoss ToSampleDetails(this string filePath, 
      ProjectHLALoss projectHLALoss, string selectedDateFormat)
    {
      (regex_pattern1, regex_pattern2) = RegexFactory.GetRegexPatterns(selectedDateFormat);
      return Parse(filePath, projectHLALoss, selectedDateFormat);
    }

    private static SampleFileNameDetailHLALoss Parse(string filePath, 
      ProjectHLALoss projectHLALoss, string selectedDateFormat)
    {
      if (string.IsNullOrEmpty(filePath)) return GetUnmatchedSampleDetails(filePath, InvalidityReason.EmptyOrNull);

      string[] splittedFileName;
      string projectID, timepointID, DNASoureceID, cellTypeID, dateFormat;
      // Reassigned before any read, so this initial value never reaches a result.
      DateTime timePointDate = DateTime.Now;

      if (filePath.FileNameHasSpecialCharacters())
        return GetUnmatchedSampleDetails(filePath, InvalidityReason.SpecialCharachter);

      if (!filePath.IsFileNameAcceptable(regex_pattern1, regex_pattern2))
        return GetUnmatchedSampleDetails(filePath, InvalidityReason.PatternMisMatch);

      splittedFileName = filePath.SplitFileName(regex_pattern1);

      // Fewer than five parts falls through to PatternMisMatch, and parts after index 4 are
      // ignored.
      if (splittedFileName.Length >= 5)
      {
        projectID = splittedFileName[0];
        timepointID = splittedFileName[1];
        DNASoureceID = splittedFileName[2];
        cellTypeID = splittedFileName[3];
        dateFormat = splittedFileName[4];

        // The format check runs first, so ParseTimepointDate only sees strings that IsDateValid
        // accepts.
        if (!selectedDateFormat.IsDateValid(dateFormat)) return GetUnmatchedSampleDetails(filePath, InvalidityReason.InvalidDate);
        timePointDate = selectedDateFormat.ParseTimepointDate(dateFormat);

        if (!IsValidProjectID(projectID, projectHLALoss))
          return GetUnmatchedSampleDetails(filePath, InvalidityReason.InvalidProjectId);

        if (IsDuplicateSample(timepointID, timePointDate, cellTypeID, DNASoureceID, projectHLALoss)) return GetUnmatchedSampleDetails(filePath, InvalidityReason.DuplicateTimepointName);

        if (!IsDateValid(timePointDate, projectHLALoss)) return GetUnmatchedSampleDetails(filePath, InvalidityReason.InvalidDate);

        return GetMatchedSampleDetails(filePath, projectID, timepointID, DNASoureceID, cellTypeID, timePointDate);
      }

      return GetUnmatchedSampleDetails(filePath, InvalidityReason.PatternMisMatch);
    }

    private static bool IsValidProjectID(string projectID, ProjectHLALoss projectHLALoss)
    {
      return projectID == projectHLALoss.ProjectDetails.ProjectId;
    }

    /// <summary>
    /// Returns true when a timepoint with this name exists but has a different DNA source or date,
    /// or when it matches both and already holds this cell type. For example, if T1 has source PB,
    /// the same date and a CD3 sample, then T1/PB/CD19 is false, T1/PB/CD3 is true and T1/BM/CD19
    /// is true.
    /// </summary>
    private static bool IsDuplicateSample(string timepointID, DateTime date, string cellTypeID, string DNASoureceID, ProjectHLALoss projectHLALoss)
    {
      if (projectHLALoss.Monitoring.MonitoringTimepoints.Any(ts => ts.Name == timepointID))
      {
        var monitoringTimepointsSample = projectHLALoss.Monitoring.MonitoringTimepoints
          .FirstOrDefault(ts => ts.Name == timepointID);

        if (monitoringTimepointsSample.DNASource.ID != DNASoureceID) return true;

        if (monitoringTimepointsSample.Date != date) return true;

        var monitoringSamples = monitoringTimepointsSample.MonitoringSamples.ToList();

        if (!monitoringSamples.Any(ms => ms.CellType.ID == cellTypeID)) return false;

        return true;
      }
      return false;
    }

    private static bool IsDateValid(DateTime date, ProjectHLALoss projectHLALoss)
    {
      // The sample date must be strictly after the earliest transplant date, so an equal date is
      // rejected.
      return DateTime.Compare(projectHLALoss.GetEarliestTransplantDate(), date) < 0;
    }

    /// <summary>
    /// Only the path, the flag and the reason are set; all parsed fields keep their defaults.
    /// </summary>
    private static SampleFileNameDetailHLALoss GetUnmatchedSampleDetails(string filePath,  
      InvalidityReason invalidityReason)
    {
      return new SampleFileNameDetailHLALoss { 
        FilePath = filePath, 
        IsValid = false, 
        InvalidityReason = invalidityReason 
      };
    }
    private static SampleFileNameDetailHLALoss GetMatchedSampleDetails(string filePath, 
      string projectID,
      string timepointID,
      string DNASoureceID,
      string cellTypeID,
      DateTime date)
    {
      return new SampleFileNameDetailHLALoss
      {
        FilePath = filePath,
        ProjectID = projectID,
        IsValid = true,
        TimePointName = timepointID,
        DNASourceID = DNASoureceID,
        CellTypeID=cellTypeID,
        TimepointDate = date, 
        InvalidityReason = InvalidityReason.Valid
      };
    }
  }
}
