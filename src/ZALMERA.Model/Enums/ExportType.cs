namespace ZALMERA.Model.Enums;

/// <summary>
/// The explicit values keep stored export choices stable.
/// </summary>
public enum ExportType
{
    JSON = 0,
    HTML = 1,
    XLS = 2,
    XML = 3
}
