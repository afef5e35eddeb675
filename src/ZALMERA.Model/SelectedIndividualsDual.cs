 namespace ZALMERA.Model;

/// <summary>
/// These values match PersonTypes.
/// </summary>
public enum SelectedIndividualsDual
{
    Recipient = 0,
    Donor1 = 1,
    Donor2 = 2
}
