using System.Xml.Serialization;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// Solid-organ marker export, written as a "MarkerInfo" element; cfDNA holds the one value of a
    /// multi-transplant marker, cfDNARecipient and cfDNADonor the two values of a single-transplant
    /// marker.
    /// </summary>
    [XmlType(TypeName = "MarkerInfo")]
    public class MarkerInformationSO
    {
        public string MarkerId { get; set; }
        public string RecipientStat { get; set; }
        public string DonorStat { get; set; }
        public string Donor1Stat { get; set; }
        public string Donor2Stat { get; set; }
        public string InformativeFor { get; set; }
        public string HasBackgroundNoise { get; set; }
        public string HasLowCoverage { get; set; }
        public string HasPossibleSmu { get; set; }
        public string Vaf { get; set; }
        public string IsUsed { get; set; }
        public string cfDNA { get; set; }
        public string cfDNARecipient { get; set; }
        public string cfDNADonor { get; set; }
    }
}
