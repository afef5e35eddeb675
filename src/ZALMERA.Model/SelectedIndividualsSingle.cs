 namespace ZALMERA.Model;

/// <summary>
/// Donor is 1 here, which is also Donor1 in the dual enum.
/// </summary>
public enum SelectedIndividualsSingle
{
    Recipient = 0,
    Donor = 1
}
