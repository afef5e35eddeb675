 namespace ZALMERA.Model;

/// <summary>
/// This is the solid-organ counterpart of PersonTypes, with the same numbers for the same slots.
/// </summary>
public enum PersonTypesSO
{
    Recipient = 0,
    Transplant1 = 1,
    Transplant2 = 2
}
