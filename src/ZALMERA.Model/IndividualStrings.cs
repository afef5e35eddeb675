 namespace ZALMERA.Model;

/// <summary>
/// These text constants match the member names of the Individuals enum.
/// </summary>
public static class IndividualStrings
{
    public const string Recipient = "Recipient";
    public const string Donor1 = "Donor1";
    public const string Donor2 = "Donor2";
    public const string Donor = "Donor";
}
