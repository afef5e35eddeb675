namespace ZALMERA.Model;

/// <summary>
/// These are display strings with spaces, unlike the ProjectType member names.
/// </summary>
public static class ProjectModes
{
    public const string SingleDonor = "Single donor";
    public const string DualDonor = "Dual donor";
}
