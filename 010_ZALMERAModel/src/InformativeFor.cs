 namespace ZALMERA.Model;

/// <summary>
/// Uninformative is last, so the member values line up with PersonTypes for Recipient, Donor1 and
/// Donor2.
/// </summary>
public enum InformativeFor
{
    Recipient,
    Donor1,
    Donor2,
    Uninformative
}
