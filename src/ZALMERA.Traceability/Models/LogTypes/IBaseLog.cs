using ZALMERA.Model.LogModels;

namespace ZALMERA.Traceability.Models.LogTypes
{
    /// <summary>
    /// Implemented by each log kind to build its own entry for a given user.
    /// </summary>
    public interface IBaseLog
    {
        /// <summary>
        /// Initialises and returns a LogItem object.
        /// </summary>
        /// <returns> The initialized Log item.</returns>
        LogItem InitializeLogItem(LogUser logUser);
    }
}
