 namespace ZALMERA.Model;

/// <summary>
/// This enum has no explicit values, so SingleDonor is zero and is the default.
/// </summary>
public enum ProjectType
{
    SingleDonor,
    DualDonor
}
