/*
 * Records a timepoint action and formats its template into a LogItem, using the old name only for
 * the Id-change text.
 */
using ZALMERA.Model.LogModels;
using System.Diagnostics;

namespace ZALMERA.Traceability.Models.LogTypes;

public class TimepointLog : IBaseLog
{
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Constants.ActionDetailTypes.LogAction _Action;
  public Constants.ActionDetailTypes.LogAction Action { get => _Action; set => _Action = value; }

  public string? currentTimepoint;
  /// <summary>
  /// Stays null unless the three-argument constructor is used; string.Format prints a null argument
  /// as empty text.
  /// </summary>
  public string? oldTimepoint;

  public TimepointLog(Constants.ActionDetailTypes.LogAction action, string timepoint)
  {
    Action = action;
    currentTimepoint = timepoint;
  }

  public TimepointLog(Constants.ActionDetailTypes.LogAction action, string timepoint, string oldTimepoint) : this(action, timepoint)
  {
    this.oldTimepoint = oldTimepoint;
  }

  public LogItem InitializeLogItem(LogUser logUser)
  {
    // The current name is {0} and the old name {1}, so renaming T1 to T2 yields "Timepoint Id was
    // changed from 'T1' to 'T2'."
    Constants.ActionDetailTypes.LogActionDetailsDict.TryGetValue(Action, out var actionDetails);

    return new LogItem()
    {
      User = logUser,
      Action = actionDetails.Item1,
      Details = string.Format(actionDetails.Item2, currentTimepoint, oldTimepoint),
      LogDate = DateTime.Now
    };
  }
}
