namespace ZALMERA.Model.Extensions
{
    /// <summary>
    /// The member names combine HomHet with P, D or PD suffixes.
    /// </summary>
    public enum MarkerSelectionAlgorithm
    {
        ChimHomHetP,
        ChimHomHetD,
        ChimHomHetPHetD
    }
}
