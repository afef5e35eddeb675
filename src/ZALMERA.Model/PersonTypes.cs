 namespace ZALMERA.Model;

/// <summary>
/// The values match SelectedIndividualsDual, so casts between the two keep the same person.
/// </summary>
public enum PersonTypes
{
    Recipient = 0,
    Donor1 = 1,
    Donor2 = 2
}
