namespace ZALMERA.Model.Enums;

/// <summary>
/// Levels rise with severity, so they can be compared by value.
/// </summary>
public enum WarningLevel
{
    None = 0,
    Warning = 1,
    Error = 2
}
