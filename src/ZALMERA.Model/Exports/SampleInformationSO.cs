using System.Xml.Serialization;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// ZALMERA.SampleInformation
    /// </summary>
    [XmlType(TypeName = "SampleInfo")]
    public class SampleInformationSO
    {
        /// <summary>
        /// SampleName
        /// </summary>
        public string SampleName { get; set; }
        /// <summary>
        /// SampleDate
        /// </summary>
        public string SampleDate { get; set; }
        /// <summary>
        /// CategoryId
        /// </summary>
        public string CategoryId { get; set; }
        /// <summary>
        /// AVGcfDNAForRecipient
        /// </summary>
        public string AVGcfDNAForRecipient { get; set; }
        /// <summary>
        /// SDcfDNAForRecipient
        /// </summary>
        public string SDcfDNAForRecipient { get; set; }
        /// <summary>
        /// CVcfDNAForRecipient
        /// </summary>
        public string CVcfDNAForRecipient { get; set; }
        /// <summary>
        /// AVGcfDNAForDonor
        /// </summary>
        public string AVGcfDNAForDonor { get; set; }
        /// <summary>
        /// SDcfDNAForDonor
        /// </summary>
        public string SDcfDNAForDonor { get; set; }
        /// <summary>
        /// CVcfDNAForDonor
        /// </summary>
        public string CVcfDNAForDonor { get; set; }
        /// <summary>
        /// AVGcfDNAForDonor1
        /// </summary>
        public string AVGcfDNAForDonor1 { get; set; }
        /// <summary>
        /// SDcfDNAForDonor1
        /// </summary>
        public string SDcfDNAForDonor1 { get; set; }
        /// <summary>
        /// CVcfDNAForDonor1
        /// </summary>
        public string CVcfDNAForDonor1 { get; set; }
        /// <summary>
        /// AVGcfDNAForDonor2
        /// </summary>
        public string AVGcfDNAForDonor2 { get; set; }
        /// <summary>
        /// SDcfDNAForDonor2
        /// </summary>
        public string SDcfDNAForDonor2 { get; set; }
        /// <summary>
        /// CVcfDNAForDonor2
        /// </summary>
        public string CVcfDNAForDonor2 { get; set; }
        /// <summary>
        /// HasPossibleMixup
        /// </summary>
        public string HasPossibleMixup { get; set; }
        /// <summary>
        /// AverageNoisyReads
        /// </summary>
        public string AverageNoisyReads { get; set; }
        /// <summary>
        /// AverageTotalReads
        /// </summary>
        public string AverageTotalReads { get; set; }
        /// <summary>
        /// MarkerInfos
        /// </summary>
        public MarkersInfoSO MarkerInfos { get; set; }
    }
}
