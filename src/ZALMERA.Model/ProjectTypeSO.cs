 namespace ZALMERA.Model;

/// <summary>
/// SingleTransplant is zero and therefore the default.
/// </summary>
public enum ProjectTypeSO
{
    SingleTransplant,
    Multitransplant
}
