/*
 * Declares a service that records trace log entries for loggable projects, attributing each entry
 * to a LogUser.
 */
using ZALMERA.Model.LogModels;
using ZALMERA.Traceability.Models.LogTypes;

namespace ZALMERA.Traceability.Services
{
    public interface ITraceLogService
    {
        void AddLog(IBaseLog log, ILoggableProject project, LogUser logUser);
        void CreateInitialProjectLog(ProjectLog log, ILoggableProject project, LogUser logUser);
    }
}
