/*
 * Records a change to one marker's selection in a sample and timepoint, and turns it into a
 * LogItem by filling the action's template with marker, status, sample and timepoint in that
 * order.
 */
using ZALMERA.Model.LogModels;
using System.Diagnostics;

namespace ZALMERA.Traceability.Models.LogTypes;

public class MarkerLog : IBaseLog
{
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Constants.ActionDetailTypes.LogAction _Action;
  public Constants.ActionDetailTypes.LogAction Action { get => _Action; set => _Action = value; }

  public string? currentTimepoint;
  public string? currentSample;
  public string? currentMarker;
  public string? markerStatus;

  public MarkerLog(Constants.ActionDetailTypes.LogAction action, string timepointName, string sampleName, string markerID, bool isMarkerUsed)
  {
    Action = action;
    currentTimepoint = timepointName;
    currentSample = sampleName;
    currentMarker = markerID;
    // Stored as text because it is printed straight into the details, e.g. true gives "... set to
    // selected in sample ...".
    markerStatus = isMarkerUsed ? "selected" : "unselected";
  }

  public LogItem InitializeLogItem(LogUser logUser)
  {
    Constants.ActionDetailTypes.LogActionDetailsDict.TryGetValue(Action, out var actionDetails);

    return new LogItem()
    {
      User = logUser,
      Action = actionDetails.Item1,
      Details = string.Format(actionDetails.Item2, currentMarker, markerStatus, currentSample, currentTimepoint),
      LogDate = DateTime.Now
    };
  }
}
