 namespace ZALMERA.Model;

/// <summary>
/// This enum has no explicit values, so reordering members changes the integer of any status that
/// is stored as a number.
/// </summary>
public enum ConversionStatus
{
    ToBeConverted,
    Not_Valid,
    Corrupted_Files,
    Converting,
    Stopped,
    Converted,
    Failed
}
