namespace ZALMERA.Model
{
    /// <summary>
    /// How many transplants a solid-organ screening holds, as <see cref="ProjectSO.GetEarliestTransplantDate"/> reads it.
    /// </summary>
    public enum TransplantationPropertiesEnum
    {
        NoTransplant,
        FirstTransplantation,
        SecondTransplantation
    }
}
