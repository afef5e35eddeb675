using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using ZALMERA.Model.ModelChimPlus;

namespace ZALMERA.Model.Extensions;
#nullable enable
public static class SampleFileNameParserChimPlus
{
    /// <summary>
    /// Shared static fields overwritten on every ToSampleDetails call, so concurrent calls with
    /// different date formats can see each other's patterns.
    /// </summary>
    static Regex regex1 = null!;
    static Regex regex2 = null!;
    /// <summary>
    /// <para>Combined string extension that handles 'PotentialTimepointSample' content</para> 
    /// <para>Check for special characters has to be done in the beginning, so that timepointName can be extracted correctly.</para> 
    /// <para>Then, the file name pattern is checked and the file name parts are extracted from the file path</para> 
    /// <para>Then, date is checked against the selected date format</para> 
    /// <para>If date is in an invalid format, there's only one possible reason, making it the 'InvalidityReason'</para> 
    /// <para>Otherwise, timepoint date is extracted</para> 
    /// <para>If the 'ProjectId' doesn't match with the current project Id, 'ProjectId' shall be kept as the 'InvalidityReason'</para> 
    /// <para>Timepoint name is checked against the existing timepoints of the project</para> 
    /// <para>Timepoint date is checked to see if it is relevant: it must not be right on the transplantation date</para> 
    /// <para>If the timepoint date is irrelevant, there's only one possible reason for invalid timepoint, making it the 'InvalidityReason'</para> 
    /// <para>Finally, conflicting file names and duplicate timepoint dates and DNA sources are assessed to detect potential duplicate samples</para> 
    /// </summary>
    public static ModelChimPlus.SampleFileNameDetailChimPlus ToSampleDetails(this string filePath, ProjectChimPlus projectChimPlus, string selectedDateFormat, ObservableCollection<ModelChimPlus.SampleFileNameDetailChimPlus>? currentFileNameList)
    {
        // Patterns depend on the date format, so they are rebuilt for each call before any check
        // runs.
        var regexPatterns = RegexFactory.GetRegexPatterns(selectedDateFormat);
        regex1 = regexPatterns.Item1;
        regex2 = regexPatterns.Item2;
        return ToSampleDetailsChimPlus(filePath, projectChimPlus, selectedDateFormat, currentFileNameList);
        
    }

    private static SampleFileNameDetailChimPlus ToSampleDetailsChimPlus(string filePath,
    ProjectChimPlus projectChimPlus,
    string selectedDateFormat,
    ObservableCollection<SampleFileNameDetailChimPlus>? currentFileNameList)
    {
        
        // Checks run in a fixed order and the first failure decides the single InvalidityReason
        // returned.
        if (string.IsNullOrEmpty(filePath))
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.EmptyOrNull);

        if (FileNameExtension.FileNameHasSpecialCharacters(filePath))
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.SpecialCharachter);

        if (!FileNameExtension.IsFileNameAcceptable(filePath, regex1, regex2))
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.PatternMisMatch);

        // SplitFileName uses only regex1; regex2 takes part only in the acceptance check above.
        var parts = FileNameExtension.SplitFileName(filePath, regex1);

        // Fewer than five parts cannot fill project, timepoint, DNA source, cell type and date, so
        // it counts as a pattern mismatch.
        if (parts.Length < 5)
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.PatternMisMatch);
        
        var (projectId, timepointName, dnaSource, cellType, rawDate) = (parts[0], parts[1], parts[2], parts[3], parts[4]);

        if (!DateExtension.IsDateValid(selectedDateFormat: selectedDateFormat, dateString: rawDate))
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.InvalidDate);

        // Parsing happens only after IsDateValid succeeds, so rawDate is known to fit
        // selectedDateFormat here.
        var timepointDate = DateExtension.ParseTimepointDate(selectedDateFormat, rawDate);

        if (!IsProjectIdCorrect(projectId, projectChimPlus))
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.InvalidProjectId);

        if (IsDuplicateTimepointName(timepointName, dnaSource, timepointDate, cellType, projectChimPlus))
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.DuplicateTimepointName);

        // With no current transplantation date every sample is rejected here as InvalidDate; a
        // date equal to it by calendar day is rejected too.
        if (!IsTimepointDateRelevant(timepointDate, projectChimPlus))
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.InvalidDate);

        // IsFileNameCompatible returns true when the name is acceptable, hence the negation; a
        // false result rejects the file.
        if (!FileNameExtension.IsFileNameCompatible(timepointName, dnaSource, timepointDate, cellType, currentFileNameList))
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.ConflictingFileName);

        // Runs last, so a file reaching it already has a valid project, name, date and no
        // conflict.
        if (IsDuplicateTimepointDateAndDnaSource(timepointDate, dnaSource, timepointName, projectChimPlus, currentFileNameList))
            return CreateInvalidSampleFileNameDetailChimPlus(filePath, InvalidityReason.DuplicateTimepointDateAndDnaSource);

        return CreateValidSampleFileNameDetailChimPlus(filePath, projectId, dnaSource, cellType, timepointName, timepointDate);

    }

    private static bool IsProjectIdCorrect(string projectId, ProjectChimPlus projectChimPlus)
    {
        return projectId == projectChimPlus.ProjectDetails.ProjectId;
    }

    /// <summary>
    /// An existing timepoint with this name counts as a duplicate unless DNA source and calendar
    /// day both match it; if they match, it is a duplicate only when that timepoint already holds a
    /// sample of this cell type.
    /// </summary>
    private static bool IsDuplicateTimepointName(string timepointName, string dnaSourceId, DateTime timepointDate, string cellTypeId, ProjectChimPlus projectChimPlus)
    {
        if (!projectChimPlus.Monitoring.MonitoringTimepoints.Any(tp => tp.Name == timepointName))
            return false;

        // Non-null is guaranteed by the Any check above.
        var matchingTimepoint = projectChimPlus.Monitoring.MonitoringTimepoints
            .FirstOrDefault(tp => tp.Name == timepointName)!;

        if (matchingTimepoint.DNASource.ID != dnaSourceId)
            return true;

        if (matchingTimepoint.Date.Date != timepointDate.Date)
            return true;

        return matchingTimepoint.MonitoringSamples.ToList().Any(ms => ms.CellType.ID == cellTypeId);
    }

    /// <summary>
    /// A timepoint is unique per day and DNA source: the same day and source under another name is
    /// rejected, first against the project's timepoints, then against valid entries already in the
    /// current list. Entries with the same name are ignored so several cell types of one timepoint
    /// can coexist.
    /// </summary>
    private static bool IsDuplicateTimepointDateAndDnaSource(DateTime timePointDate, string dnaSourceId, string timepointName, ProjectChimPlus projectChimPlus, ObservableCollection<SampleFileNameDetailChimPlus>? currentFileNameList)
    {
        var monitoringTimepoints = projectChimPlus?.Monitoring?.MonitoringTimepoints;
        // Null-conditional access leaves this null when the project or monitoring is missing; null
        // is treated like false below.
        var globalCondition = monitoringTimepoints?.Any(tp => tp.Date.Date == timePointDate.Date &&
            tp.DNASource.ID == dnaSourceId &&
            tp.Name != timepointName);
        var localCondition = currentFileNameList != null;

        if (globalCondition == true)
        {
            return true;
        }
        else if (localCondition == true)
        {
            return currentFileNameList!.Any(detail => detail.IsValid &&
                detail.DNASourceID == dnaSourceId &&
                detail.TimepointDate.Date == timePointDate.Date &&
                detail.TimePointName != timepointName);
        }
        else{
            return false;
        }

    }

    /// <summary>
    /// Compares by date only, so any time of day on the transplantation day counts as the same
    /// date.
    /// </summary>
    private static bool IsTimepointDateRelevant(DateTime timepointDate, ProjectChimPlus projectChimPlus)
    {
        DateTime? transplantationDate = projectChimPlus.GetCurrentTransplantationDate();

        if(transplantationDate != null)
        return !DateTimeComparisonHelper.CompareDateTimesByDateOnly(timepointDate, transplantationDate.Value);
        
        else
        return false;

        
    }
    
    private static SampleFileNameDetailChimPlus CreateInvalidSampleFileNameDetailChimPlus(string filePath, InvalidityReason reason)
    {
        return new SampleFileNameDetailChimPlus { FilePath = filePath, IsValid = false, InvalidityReason = reason };
    }

    private static SampleFileNameDetailChimPlus CreateValidSampleFileNameDetailChimPlus(string filePath, string projectId, string dnaSourceId, string cellTypeId, string timepointName, DateTime timepointDate)
    {
        return new SampleFileNameDetailChimPlus
        {
            FilePath = filePath,
            ProjectID = projectId,
            IsValid = true,
            TimePointName = timepointName,
            DNASourceID = dnaSourceId,
            CellTypeID = cellTypeId,
            TimepointDate = timepointDate,
            InvalidityReason = InvalidityReason.Valid
        };


    }}
