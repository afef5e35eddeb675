 namespace ZALMERA.Model;

/// <summary>
/// The explicit values keep stored codes stable if members are reordered.
/// </summary>
public enum InputValidaitionFailureInfo
{
    InvalidFile = 0,
    InvalidValue = 1
}
