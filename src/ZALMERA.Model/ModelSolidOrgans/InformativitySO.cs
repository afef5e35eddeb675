namespace ZALMERA.Model.ModelSolidOrgans
{
    /// <summary>
    /// One marker's informativity result for a solid-organ screening, as <see cref="Informativity"/>
    /// holds it for the other product lines but with <see cref="InformativeForSO"/>; a new instance
    /// starts uninformative.
    /// </summary>
    public class InformativitySO
    {
        public string MarkerID { get; set; }
        public bool IsInformative { get; set; }
        public string CombinedStat { get; set; }
        public InformativeForSO InformativeFor { get; set; } = InformativeForSO.Uninformative;
        public string RecipientStat { get; set; }
        public string Donor1Stat { get; set; }
        public string Donor2Stat { get; set; }
    }
}
