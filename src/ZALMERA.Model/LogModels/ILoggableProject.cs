namespace ZALMERA.Model.LogModels;

/// <summary>
/// An implementer keeps its log in Logging and adds entries through AddLog.
/// </summary>
public interface ILoggableProject
{
    #region PublicPropreties
    Logging Logging { get; set; }
    #endregion

    #region Public Methods
    void AddLog(LogEntry logEntry);
    #endregion
}
