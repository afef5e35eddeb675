/*
 * Records a sample being added to or deleted from a timepoint and formats the matching template
 * into a LogItem.
 */
using ZALMERA.Model.LogModels;
using System.Diagnostics;

namespace ZALMERA.Traceability.Models.LogTypes;

public class SampleLog : IBaseLog
{
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Constants.ActionDetailTypes.LogAction _Action;
  public Constants.ActionDetailTypes.LogAction Action { get => _Action; set => _Action = value; }

  public string currentTimepoint;
  public string currentSample;

  public SampleLog(Constants.ActionDetailTypes.LogAction action, string timepoint, string sample)
  {
    Action = action;
    currentTimepoint = timepoint;
    currentSample = sample;
  }

  public LogItem InitializeLogItem(LogUser logUser)
  {
    // The sample goes in as {0} and the timepoint as {1}, matching the SampleAdded and
    // SampleDeleted texts, e.g. "Sample: 'S1' has been added to timepoint: 'T2'."
    Constants.ActionDetailTypes.LogActionDetailsDict.TryGetValue(Action, out var actionDetails);

    return new LogItem()
    {
      User = logUser,
      Action = actionDetails.Item1,
      Details = string.Format(actionDetails.Item2, currentSample, currentTimepoint),
      LogDate = DateTime.Now
    };
  }
}
