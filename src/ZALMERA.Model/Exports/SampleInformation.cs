/*
 * Holds one sample's export values as text so that XmlSerializer can write or read them as XML.
 * Each public property only forwards to its private field, with no checks or conversion. Every
 * value except MarkerInfos is a string, so numbers and flags go into the XML exactly as the caller
 * formatted them. Callers fill the properties before serializing, and the serializer fills them on
 * read.
 */
using System.Xml.Serialization;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// XmlSerializer uses SampleInfo rather than the class name as the XML type name, so renaming
    /// the class does not change that name.
    /// </summary>
    [XmlType("SampleInfo")]
    public class SampleInformation
    {
        /// <summary>
        /// Public read/write properties become child elements in declaration order, so reordering
        /// the properties changes the element order in the output.
        /// </summary>
        private string _sampleName;
        private string _sampleDate;
        private string _selectedIndividual;
        private string _celltypeId;
        /// <summary>
        /// The recipient and the three donor variants (Donor, Donor1, Donor2) each get the same
        /// AVG, SD and CV triple, all held as preformatted text.
        /// </summary>
        private string _avgChimerismForRecipient;
        private string _sdChimerismForRecipient;
        private string _cvChimerismForRecipient;
        private string _avgChimerismForDonor;
        private string _sdChimerismForDonor;
        private string _cvChimerismForDonor;
        private string _avgChimerismForDonor1;
        private string _sdChimerismForDonor1;
        private string _cvChimerismForDonor1;
        private string _avgChimerismForDonor2;
        private string _sdChimerismForDonor2;
        private string _cvChimerismForDonor2;
        /// <summary>
        /// This is a string rather than a bool, so whatever text the caller sets is written
        /// unchanged.
        /// </summary>
        private string _hasPossibleMixup;
        private string _averageNoisyReads;
        private string _averageTotalReads;
        private MarkersInfo _markerInfos;

        public string SampleName { get => _sampleName; set => _sampleName = value; }

        public string SampleDate { get => _sampleDate; set => _sampleDate = value; }

        public string SelectedIndividual { get => _selectedIndividual; set => _selectedIndividual = value; }

        public string CelltypeId { get => _celltypeId; set => _celltypeId = value; }

        public string AVGChimerismForRecipient { get => _avgChimerismForRecipient; set => _avgChimerismForRecipient = value; }

        public string SDChimerismForRecipient { get => _sdChimerismForRecipient; set => _sdChimerismForRecipient = value; }

        public string CVChimerismForRecipient { get => _cvChimerismForRecipient; set => _cvChimerismForRecipient = value; }

        public string AVGChimerismForDonor { get => _avgChimerismForDonor; set => _avgChimerismForDonor = value; }

        public string SDChimerismForDonor { get => _sdChimerismForDonor; set => _sdChimerismForDonor = value; }

        public string CVChimerismForDonor { get => _cvChimerismForDonor; set => _cvChimerismForDonor = value; }

        public string AVGChimerismForDonor1 { get => _avgChimerismForDonor1; set => _avgChimerismForDonor1 = value; }

        public string SDChimerismForDonor1 { get => _sdChimerismForDonor1; set => _sdChimerismForDonor1 = value; }

        public string CVChimerismForDonor1 { get => _cvChimerismForDonor1; set => _cvChimerismForDonor1 = value; }

        public string AVGChimerismForDonor2 { get => _avgChimerismForDonor2; set => _avgChimerismForDonor2 = value; }

        public string SDChimerismForDonor2 { get => _sdChimerismForDonor2; set => _sdChimerismForDonor2 = value; }

        public string CVChimerismForDonor2 { get => _cvChimerismForDonor2; set => _cvChimerismForDonor2 = value; }

        public string HasPossibleMixup { get => _hasPossibleMixup; set => _hasPossibleMixup = value; }

        public string AverageNoisyReads { get => _averageNoisyReads; set => _averageNoisyReads = value; }

        public string AverageTotalReads { get => _averageTotalReads; set => _averageTotalReads = value; }

        /// <summary>
        /// MarkersInfo is serialized as a nested element, and a null value here is left out of the
        /// output like a null string.
        /// </summary>
        public MarkersInfo MarkerInfos { get => _markerInfos; set => _markerInfos = value; }
    }
}
