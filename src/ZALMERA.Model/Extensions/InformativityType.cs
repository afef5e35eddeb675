namespace ZALMERA.Model.Extensions
{
    /// <summary>
    /// Homozygous is zero and therefore the default.
    /// </summary>
    public enum InformativityType
    {
        Homozygous,
        HeterozygousPatient,
        HeterozygousDonor1,
        HeterozygousDonor2,
        Uninformative
    }
}
