 namespace ZALMERA.Model;

/// <summary>
/// Recipient, Donor1 and Donor2 come first, so their member values line up with PersonTypes; Any
/// stands for every individual together.
/// </summary>
public enum InformativeFor
{
    Recipient,
    Donor1,
    Donor2,
    Uninformative,
    Any
}
