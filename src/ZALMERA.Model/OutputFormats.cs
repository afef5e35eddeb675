 namespace ZALMERA.Model;

/// <summary>
/// Member names are lower case, so ToString gives the file-extension form directly.
/// </summary>
public enum OutputFormats
{
    json,
    txt
}
