namespace ZALMERA.Model.ModelSolidOrgans
{
    /// <summary>
    /// This uses the same member order as InformativeFor, so integer values match between the two.
    /// </summary>
    public enum InformativeForSO
    {
        Recipient,
        Donor1,
        Donor2,
        Uninformative
    }
    public enum SubjectTypes
    {
        Recipient,
        Transplant1,
        Transplant2
    }

    /// <summary>
    /// None is last, so it is not the default value; the default is MultiTransplant.
    /// </summary>
    public enum TimepointSelectionStatesSO
    {
        MultiTransplant,
        SingleTransplant,
        None,   
    }
}
