/*
 * Holds a list of log entries and a single validation state, both created by the constructor.
 * SetLogsValidationState overwrites that state with a new verdict and the current time.
 */
using ZALMERA.Model.Extensions;

namespace ZALMERA.Model.LogModels
{
    public class Logging
    {
        public ValidationState ValidationState { get; set; }
        public List<LogEntry> ProjectLogs { get; set; } 

        public Logging()
        {
            ProjectLogs = new List<LogEntry>();
            ValidationState = new ValidationState();
        }

        public void SetLogsValidationState(bool isValid)
        {
            ValidationState.IsValid = isValid;
            // This is local time rather than UTC, matching the ValidationState constructor.
            ValidationState.LatestValidationDate = DateTime.Now;
        }

    }
}
