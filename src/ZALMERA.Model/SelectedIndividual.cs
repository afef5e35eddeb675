 namespace ZALMERA.Model;

/// <summary>
/// Donor and Donor1 have separate values, so single and dual donor cases can be told apart.
/// </summary>
public enum SelectedIndividual
{
    Recipient = 0,
    Donor = 1,
    Donor1 = 2,
    Donor2 = 3,
    Donor1AndDonor2 = 4,
    All = 5
}
