/*
 * Checks one sample file name against the project and the batch of names already parsed, and
 * returns a detail record that is either valid with its parsed fields or invalid with the first
 * reason that failed. ToSampleDetails builds the two shared static regexes from the chosen date
 * format and then calls Parse. Parse runs the checks in a fixed order and stops at the first one
 * that fails. It checks content, then pattern, then the split into five fields, then the date and
 * project id. After that it checks against known timepoints, the transplantation date and the
 * current batch.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.Model.Extensions
{	
	public static class SampleFileNameParserSO
	{
		/// <summary>
		/// Reassigned by each ToSampleDetails call and read by Parse, so Parse depends on
		/// ToSampleDetails running first.
		/// </summary>
		private static Regex DateFirstRegex;

		private static Regex DateLastRegex;
		public static SampleFileNameDetailSO ToSampleDetails(this string filePath, ProjectSO projectSO, string selectedDateFormat, ObservableCollection<SampleFileNameDetailSO> currentFileNameList)
		{
			(DateFirstRegex, DateLastRegex) = RegexFactory.GetRegexPatterns(selectedDateFormat);
			return Parse(filePath, projectSO, selectedDateFormat, currentFileNameList);
		}
		private static SampleFileNameDetailSO Parse(string fileName, ProjectSO projectSO, string selectedDateFormat, ObservableCollection<SampleFileNameDetailSO> currentFileNameList)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return InvalidFileName(fileName, InvalidityReason.EmptyOrNull);
			}
			if (FileNameExtension.FileNameHasSpecialCharacters(fileName))
			{
				return InvalidFileName(fileName, InvalidityReason.SpecialCharachter);
			}
			if (!FileNameExtension.IsFileNameAcceptable(fileName, DateFirstRegex, DateLastRegex))
			{
				return InvalidFileName(fileName, InvalidityReason.PatternMisMatch);
			}
			// The split must give at least five fields, and any fields after the fifth are
			// ignored.
			string[] array = FileNameExtension.SplitFileName(fileName, DateFirstRegex);
			if (array.Length < 5)
			{
				return InvalidFileName(fileName, InvalidityReason.PatternMisMatch);
			}
			// The fields are read by position, in this order: project id, timepoint name, DNA
			// source id, category id, date.
			string projectId = array[0];
			string timePointName = array[1];
			string dnaSourceId = array[2];
			string categoryId = array[3];
			string dateText = array[4];
			if (!DateExtension.IsDateValid(selectedDateFormat, dateText))
			{
				return InvalidFileName(fileName, InvalidityReason.InvalidDate);
			}
			// This parse only runs after IsDateValid has accepted the same text for the same
			// format.
			DateTime parsedDate = DateExtension.ParseTimepointDate(selectedDateFormat, dateText);
			if (!CheckProjecId(projectId, projectSO))
			{
				return InvalidFileName(fileName, InvalidityReason.InvalidProjectId);
			}
			// This check returns true when the name passes. A false result means
			// the name matches a known timepoint that has a different DNA source, a different
			// date, or an existing sample of this category.
			if (!IsTimepointCompatible(timePointName, dnaSourceId, parsedDate, categoryId, projectSO))
			{
				return InvalidFileName(fileName, InvalidityReason.DuplicateTimepointName);
			}
			if (!IsDateApartFromTransplantation(parsedDate, projectSO))
			{
				return InvalidFileName(fileName, InvalidityReason.InvalidDate);
			}
			if (!IsFileNameCompatible(timePointName, dnaSourceId, parsedDate, categoryId, currentFileNameList))
			{
				return InvalidFileName(fileName, InvalidityReason.ConflictingFileName);
			}
			if (IsTimepointDateAndDnaSourceDuplicate(parsedDate, dnaSourceId, timePointName, projectSO, currentFileNameList))
			{
				return InvalidFileName(fileName, InvalidityReason.DuplicateTimepointDateAndDnaSource);
			}
			return ValidFileName(fileName, projectId, timePointName, dnaSourceId, categoryId, parsedDate);
		}
		/// <summary>
		/// The parameter receives the project id from the name, not the file name, and the match is
		/// exact and case-sensitive.
		/// </summary>
		private static bool CheckProjecId(string fileName, ProjectSO projectSO)
		{
			return fileName == projectSO.ProjectDetails.ProjectId;
		}
		/// <summary>
		/// A timepoint name that is not yet in the project passes. A known name passes only when it
		/// has the same DNA source and the same day and has no sample of this category yet.
		/// </summary>
		private static bool IsTimepointCompatible(string timePointName, string dnaSourceId, DateTime parsableDate, string categoryTypeId, ProjectSO projectSO)
		{
			if (!projectSO.Monitoring.MonitoringTimepoints.Any((TimepointSO t) => t.Name == timePointName))
			{
				return true;
			}
			TimepointSO timepoint = projectSO.Monitoring.MonitoringTimepoints.FirstOrDefault((TimepointSO t) => t.Name == timePointName);
			if (timepoint.DNASource.ID != dnaSourceId)
			{
				return false;
			}
			DateTime date = timepoint.Date;
			// The stored date is reduced to its day, but parsableDate is compared as it is.
			if (date.Date != parsableDate)
			{
				return false;
			}
			return !timepoint.MonitoringSamples.ToList().Any((MonitoringSampleSO s) => s.Category.ID == categoryTypeId);
		}
		/// <summary>
		/// With no transplantation date every name fails here. Otherwise a name passes only when
		/// CompareDateTimesByDateOnly returns false for the two dates.
		/// </summary>
		private static bool IsDateApartFromTransplantation(DateTime parsableDate, ProjectSO projectSO)
		{
			DateTime? transplantationDate = projectSO.GetCurrentTransplantationDate();
			if (!transplantationDate.HasValue)
			{
				return false;
			}
			DateTime date = transplantationDate.Value;
			return !DateTimeComparisonHelper.CompareDateTimesByDateOnly(parsableDate, date);
		}
		/// <summary>
		/// This flags a day and DNA source pair that is already used under a different timepoint
		/// name, either in the project or among valid batch entries.
		/// </summary>
		private static bool IsTimepointDateAndDnaSourceDuplicate(DateTime parsableDate, string dnaSourceId, string timePointName, ProjectSO projectSO, ObservableCollection<SampleFileNameDetailSO> currentFileNameList)
		{
			if (projectSO != null)
			{
				// A null Monitoring or timepoint list gives null, which GetValueOrDefault treats
				// as no duplicate.
				bool? result = projectSO.Monitoring?.MonitoringTimepoints?.Any((TimepointSO t) => t.Date.Date == parsableDate.Date && t.DNASource.ID == dnaSourceId && t.Name != timePointName);
				if (result.GetValueOrDefault())
				{
					return true;
				}
			}
			if (currentFileNameList == null)
			{
				return false;
			}
			return currentFileNameList.Any((SampleFileNameDetailSO n) => n.IsValid && n.DNASourceID == dnaSourceId && n.TimepointDate.Date == parsableDate.Date && n.TimePointName != timePointName);
		}
		/// <summary>
		/// Batch entries with the same timepoint name must agree on DNA source and day and must not
		/// repeat a category. Entries are not filtered by IsValid, and an empty batch passes.
		/// </summary>
		public static bool IsFileNameCompatible(string timePointName, string dnaSourceId, DateTime parsableDate, string categoryTypeId, ObservableCollection<SampleFileNameDetailSO> currentFileNameList)
		{
			bool result = true;
			foreach (SampleFileNameDetailSO sampleFileNameDetailSO in currentFileNameList.Where((SampleFileNameDetailSO n) => timePointName == n.TimePointName))
			{
				if (dnaSourceId != sampleFileNameDetailSO.DNASourceID)
				{
					result = false;
					break;
				}
				if (parsableDate.Date != sampleFileNameDetailSO.TimepointDate.Date)
				{
					result = false;
					break;
				}
				if (categoryTypeId == sampleFileNameDetailSO.CategoryID)
				{
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Only the path and reason are set, so the parsed fields keep their defaults.
		/// </summary>
		private static SampleFileNameDetailSO InvalidFileName(string filePath, InvalidityReason invalidityReason)
		{
			return new SampleFileNameDetailSO
			{
				FilePath = filePath,
				IsValid = false,
				InvalidityReason = invalidityReason
			};
		}

		private static SampleFileNameDetailSO ValidFileName(string filePath, string projectId, string timepointName, string dnaSourceId, string categoryId, DateTime timepointDate)
		{
			return new SampleFileNameDetailSO
			{
				FilePath = filePath,
				ProjectID = projectId,
				IsValid = true,
				TimePointName = timepointName,
				DNASourceID = dnaSourceId,
				CategoryID = categoryId,
				TimepointDate = timepointDate,
				InvalidityReason = InvalidityReason.Valid
			};
		}
	}
}
