/*
 * Records a project-level action and turns it into a LogItem carrying the user, the action's title
 * and its details text, stamped with local time.
 */
using ZALMERA.Model.LogModels;
using System.Diagnostics;

namespace ZALMERA.Traceability.Models.LogTypes;


public class ProjectLog : IBaseLog
{
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private ILoggableProject? _Project;

  /// <summary>
  /// Optional; InitializeLogItem does not read it.
  /// </summary>
  public ILoggableProject? Project { get => _Project; set => _Project = value; }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Constants.ActionDetailTypes.LogAction _Action;
  public Constants.ActionDetailTypes.LogAction Action { get => _Action; set => _Action = value; }

  public ProjectLog(Constants.ActionDetailTypes.LogAction action)
  {
    Action = action;
  }

  public ProjectLog(ILoggableProject Project, Constants.ActionDetailTypes.LogAction action) : this(action)
  {
    this.Project = Project;
  }

  public LogItem InitializeLogItem(LogUser logUser)
  {
    Constants.ActionDetailTypes.LogActionDetailsDict.TryGetValue(Action, out var actionDetails);

    // Details takes the template unformatted, because the project-level templates have no
    // placeholders; any {0} in one would be shown literally.
    return new LogItem()
    {
      User = logUser,
      Action = actionDetails.Item1,
      Details = actionDetails.Item2,
      LogDate = DateTime.Now
    };
  }
}
