/*
 * Validates a sample file path and splits it into project, timepoint, DNA source, cell type and
 * date, checking each part against a ProjectV3. ToSampleDetails first stores freshly built
 * patterns in the two static fields, which ToSampleFileNameDetail then reads, so the private
 * method depends on that call order. The checks run in a fixed sequence, and the first one that
 * fails decides the returned InvalidityReason.
 */
using System.Text.RegularExpressions;

namespace ZALMERA.Model.Extensions;

public static class SampleFileNameParser
{
    private static Regex _regex_RB;
    private static Regex _regex_Q7;


    public static SampleFileNameDetail ToSampleDetails(this string filePath, ProjectV3 projectV3,
        string selectedDateFormat)
    {
        (_regex_RB, _regex_Q7) = RegexFactory.GetRegexPatterns(selectedDateFormat);

        return ToSampleFileNameDetail(filePath, projectV3, selectedDateFormat);
    }

    private static SampleFileNameDetail ToSampleFileNameDetail(string filePath, ProjectV3 projectV3,
        string selectedDateFormat)
    {
        string[] fileNameDetail;
        string? projectId;
        string? timePointName;
        string? dnaSourceId;
        string? cellTypeID;
        string? timepointDateString;
        DateTime timepointDate;


        // The order matters: the date must pass validation before it is parsed, and later checks
        // use the parsed date. An empty path stops here, before any pattern is applied.
        if (string.IsNullOrEmpty(filePath))
        {
            return CreateInvalidFileName(filePath, InvalidityReason.EmptyOrNull);
        }

        if (filePath.FileNameHasSpecialCharacters())
        {
            return CreateInvalidFileName(filePath, InvalidityReason.SpecialCharachter);
        }

        if (!filePath.IsFileNameAcceptable(_regex_RB, _regex_Q7))
        {
            return CreateInvalidFileName(filePath, InvalidityReason.PatternMisMatch);
        }

        fileNameDetail = filePath.SplitFileName(_regex_RB);

        // Guards the indexing below when the split yields fewer than five fields.
        if (fileNameDetail.Length < 5)
        {
            return CreateInvalidFileName(filePath, InvalidityReason.PatternMisMatch);
        }

        projectId = fileNameDetail[0];
        timePointName = fileNameDetail[1];
        dnaSourceId = fileNameDetail[2];
        cellTypeID = fileNameDetail[3];
        timepointDateString = fileNameDetail[4];


        if (!selectedDateFormat.IsDateValid(timepointDateString))
        {
            return CreateInvalidFileName(filePath, InvalidityReason.InvalidDate);
        }

        timepointDate = selectedDateFormat.ParseTimepointDate(timepointDateString);

        if (!IsProjectIdValid(projectId, projectV3))
        {
            return CreateInvalidFileName(filePath, InvalidityReason.InvalidProjectId);
        }

        if (!IsTimepointNameAccepted(timePointName, dnaSourceId, timepointDate, cellTypeID, projectV3))
        {
            return CreateInvalidFileName(filePath, InvalidityReason.DuplicateTimepointName);
        }

        // Uses the same InvalidDate reason as the format check above, so a caller cannot tell a
        // malformed date from one that is too early.
        if (!IsTimepointDateValid(timepointDate, projectV3))
        {
            return CreateInvalidFileName(filePath, InvalidityReason.InvalidDate);
        }

        return CreateValidFileName(filePath, projectId, timePointName, dnaSourceId, cellTypeID, timepointDate);
    }


    private static bool IsProjectIdValid(string proID, ProjectV3 v3)
    {
        return proID == v3.ProjectDetails.ProjectId;
    }


    /// <summary>
    /// A name not yet in the project is always accepted. An existing name is accepted only when its
    /// DNA source and exact DateTime both match and none of its samples has this cell type. For
    /// example, timepoint T1 holding a sample of cell type A rejects a second type A file but
    /// accepts a type B one.
    /// </summary>
    private static bool IsTimepointNameAccepted(string tpName, string dnaSourceID, DateTime timepointDate,
        string cellTypeID, ProjectV3 v3)
    {
        Timepoint? timepoint = v3.Monitoring.MonitoringTimepoints.FirstOrDefault(x => x.Name == tpName);
        if (timepoint == null) return true;

        bool hasSameDNASource = timepoint.DNASource.ID == dnaSourceID;
        bool hasSameDate = hasSameDNASource && timepoint.Date == timepointDate;

        return hasSameDNASource && hasSameDate &&
               !timepoint.MonitoringSamples.ToList().Any(x => x.CellType.ID == cellTypeID);
    }


    /// <summary>
    /// The comparison is strict, so a monitoring date equal to the earliest transplant date is
    /// rejected.
    /// </summary>
    private static bool IsTimepointDateValid(DateTime monitoringDate, ProjectV3 v3)
    {
        return DateTime.Compare(v3.GetEarliestTransplantDate(), monitoringDate) < 0;
    }

    /// <summary>
    /// Only the path, validity flag and reason are set; all parsed fields keep their defaults.
    /// </summary>
    private static SampleFileNameDetail CreateInvalidFileName(string filePath, InvalidityReason Evidence)
    {
        return new SampleFileNameDetail
        {
            FilePath = filePath,
            IsValid = false,
            InvalidityReason = Evidence,
        };
    }

    private static SampleFileNameDetail CreateValidFileName(string filePath, string proID, string tpName,
        string dnaSourceID, string cellTypeID, DateTime tpDate)
    {
        return new SampleFileNameDetail
        {
            FilePath = filePath,
            ProjectID = proID,
            IsValid = true,
            TimePointName = tpName,
            DNASourceID = dnaSourceID,
            CellTypeID = cellTypeID,
            TimepointDate = tpDate,
            InvalidityReason = InvalidityReason.Valid,
        };
    }
}
