/*
 * Maps each log action to a pair of a short title and a details template, which the log classes
 * look up by their Action and, except for project-level actions, fill with string.Format. The
 * templates are interpolated strings whose doubled braces come out as single braces, so each
 * stored text holds literal {0}, {1} placeholders rather than interpolated values.
 */
namespace ZALMERA.Traceability.Models.Constants;

public class ActionDetailTypes
{
  /// <summary>
  /// Every member has an entry in LogActionDetailsDict below; a new member needs one too, or the
  /// lookup in the log classes yields a pair of nulls.
  /// </summary>
  public enum LogAction
  {
    NewProject,
    ScreeningProfileUpdateIDChange,
    ScreeningProfileUpdate,
    ProjectComment,
    TimepointCreated,
    TimepointUpdated,
    TimepointUpdatedIDChange,
    TimepointLocked,
    TimepointUnlocked,
    TimepointDeleted,
    SampleAdded,
    SampleDeleted,
    SampleUpdated,
    ProjectMigratedFromV1ToV2,
  }

  /// <summary>
  /// Placeholder order is a contract with the formatting classes: for TimepointUpdatedIDChange {0}
  /// is the new Id and {1} the old one, and SampleUpdated takes field, value, sample and timepoint
  /// in that order.
  /// </summary>
  public static readonly Dictionary<LogAction, (string, string)> LogActionDetailsDict = new()
  {
    { LogAction.NewProject, new("New Project", $"Current project created.") },
    { LogAction.ScreeningProfileUpdateIDChange, new("Screening profile update - Id change", $"The screening profile has been updated, the screening profile Id has been changed.") },
    { LogAction.ScreeningProfileUpdate, new("Screening profile update - No Id change", $"The screening profile has been updated.") },
    { LogAction.ProjectComment, new("Project Comment Updated", $"The Project comment has been updated.") },
    { LogAction.TimepointCreated, new("Timepoint Created", $"Timepoint: '{{0}}' created.") },
    { LogAction.TimepointUpdated, new("Timepoint Updated", $"Timepoint: '{{0}}' updated.") },
    { LogAction.TimepointUpdatedIDChange, new("Timepoint Updated - Id change", $"Timepoint: '{{0}}' updated. Timepoint Id was changed from '{{1}}' to '{{0}}'.") },
    { LogAction.TimepointLocked, new("Timepoint Locked", $"Timepoint: '{{0}}' has been locked.") },
    { LogAction.TimepointUnlocked, new("Timepoint Unlocked", $"Timepoint: '{{0}}' has been unlocked.") },
    { LogAction.TimepointDeleted, new("Timepoint Deleted", $"Timepoint: '{{0}}' has been deleted.") },
    { LogAction.SampleAdded, new("Sample Added", $"Sample: '{{0}}' has been added to timepoint: '{{1}}'.") },
    { LogAction.SampleDeleted, new("Sample Deleted", $"Sample: '{{0}}' in timepoint: '{{1}}' has been deleted.") },
    { LogAction.SampleUpdated, new("Sample Updated", $"{{0}} set to {{1}} in sample: '{{2}}' in timepoint: '{{3}}'.")},
    { LogAction.ProjectMigratedFromV1ToV2, new("Project Migrated", $"The project has been migrated to the current project format.") }
  };
}
