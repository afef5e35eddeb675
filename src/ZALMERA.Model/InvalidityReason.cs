 namespace ZALMERA.Model;

/// <summary>
/// Zero means Valid, so a default-initialized value counts as valid. Keep the numbers fixed when
/// adding reasons.
/// </summary>
public enum InvalidityReason
{
    #region Common
    Valid = 0,
    EmptyOrNull = 1,
    SpecialCharachter = 2,
    PatternMisMatch = 3,
    InvalidDate = 4,
    InvalidProjectId = 5,
    InvalidContent = 6,
    DuplicateTimepointName = 7,
    InvalidException = 8,
    InvalidDNAsourceIDLength = 9,
    InvalidCelltypeIDLength = 10,
    InvalidTimepointIDLength = 11,
    ConflictingFileName = 12,
    DuplicateTimepointDateAndDnaSource = 13
    #endregion
}
