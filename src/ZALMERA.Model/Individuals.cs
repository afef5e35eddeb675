 namespace ZALMERA.Model;

/// <summary>
/// This enum has no explicit values, so stored integers depend on the member order.
/// </summary>
public enum Individuals
{
    Recipient,
    Donor,
    Donor1,
    Donor2
}
