namespace ZALMERA.Model.ModelHLALoss
{
    /// <summary>
    /// Informative is zero and therefore the default.
    /// </summary>
    public enum MarkerType
    {
        Informative,
        Identity,
        Uninformative
    }
}
