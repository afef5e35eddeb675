 namespace ZALMERA.Model;

/// <summary>
/// The numbering is the same as SelectedIndividualsDual.
/// </summary>
public enum SelectedIndividualsMulti
{
    Recipient = 0,
    Donor1 = 1,
    Donor2 = 2
}
