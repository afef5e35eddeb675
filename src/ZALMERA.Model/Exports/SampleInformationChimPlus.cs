/*
 * Holds one sample's export values as plain strings so XmlSerializer can write them out. Each
 * private field is reached only through its matching public property, which just gets or sets it.
 * XmlSerializer works from the public read-write properties, not the backing fields, so element
 * names follow the property names. Nothing here parses, checks or formats a value, so the text a
 * caller stores is the text that gets written. The one non-string member nests a
 * MarkersInfoChimPlus object inside the sample.
 */
using System.Xml.Serialization;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// Sets the XML type name to SampleInfo in place of the class name, so renaming the class
    /// leaves serialized output unchanged while editing this string changes it.
    /// </summary>
    [XmlType("SampleInfo")]
    public class SampleInformationChimPlus
    {
        /// <summary>
        /// The backing fields are plain strings, including those holding numbers and flags, so
        /// number format and culture are decided by whoever fills them, not by this class.
        /// </summary>
        private string sampleName;

        private string sampleDate;

        private string selectedIndividual;

        private string celltypeId;

        /// <summary>
        /// The AVG, SD and CV values come in four triples: recipient, donor, Donor1 and Donor2.
        /// Each value is set on its own and nothing here keeps a triple consistent or complete.
        /// </summary>
        private string aVGChimerismForRecipient;

        private string sDChimerismForRecipient;

        private string cVChimerismForRecipient;

        private string aVGChimerismForDonor;

        private string sDChimerismForDonor;

        private string cVChimerismForDonor;

        private string aVGChimerismForDonor1;

        private string sDChimerismForDonor1;

        private string cVChimerismForDonor1;

        private string aVGChimerismForDonor2;

        private string sDChimerismForDonor2;

        private string cVChimerismForDonor2;

        /// <summary>
        /// Kept as text rather than bool, so the exported value is exactly the string supplied,
        /// whatever spelling of true or false the caller uses.
        /// </summary>
        private string hasPossibleMixup;

        /// <summary>
        /// Counts such as the read averages are strings too, so rounding and decimal separators are
        /// fixed before they reach this object.
        /// </summary>
        private string averageNoisyReads;

        private string averageTotalReads;

        /// <summary>
        /// This field is named MarkerInfo but is exposed through the MarkerInfos property, and the
        /// serializer takes the property name, so the XML element is MarkerInfos.
        /// </summary>
        private MarkersInfoChimPlus MarkerInfo;

        /// <summary>
        /// Every string property is a plain pass-through; with XmlSerializer's defaults, a property
        /// left null writes no element, while an empty string writes an empty one.
        /// </summary>
        public string SampleName
        {
            get
            {
                return this.sampleName;
            }
            set
            {
                this.sampleName = value;
            }
        }

        public string SampleDate
        {
            get
            {
                return this.sampleDate;
            }
            set
            {
                this.sampleDate = value;
            }
        }

        public string SelectedIndividual
        {
            get
            {
                return this.selectedIndividual;
            }
            set
            {
                this.selectedIndividual = value;
            }
        }

        public string CelltypeId
        {
            get
            {
                return this.celltypeId;
            }
            set
            {
                this.celltypeId = value;
            }
        }

        public string AVGChimerismForRecipient
        {
            get
            {
                return this.aVGChimerismForRecipient;
            }
            set
            {
                this.aVGChimerismForRecipient = value;
            }
        }

        public string SDChimerismForRecipient
        {
            get
            {
                return this.sDChimerismForRecipient;
            }
            set
            {
                this.sDChimerismForRecipient = value;
            }
        }

        public string CVChimerismForRecipient
        {
            get
            {
                return this.cVChimerismForRecipient;
            }
            set
            {
                this.cVChimerismForRecipient = value;
            }
        }

        public string AVGChimerismForDonor
        {
            get
            {
                return this.aVGChimerismForDonor;
            }
            set
            {
                this.aVGChimerismForDonor = value;
            }
        }

        public string SDChimerismForDonor
        {
            get
            {
                return this.sDChimerismForDonor;
            }
            set
            {
                this.sDChimerismForDonor = value;
            }
        }

        public string CVChimerismForDonor
        {
            get
            {
                return this.cVChimerismForDonor;
            }
            set
            {
                this.cVChimerismForDonor = value;
            }
        }

        public string AVGChimerismForDonor1
        {
            get
            {
                return this.aVGChimerismForDonor1;
            }
            set
            {
                this.aVGChimerismForDonor1 = value;
            }
        }

        public string SDChimerismForDonor1
        {
            get
            {
                return this.sDChimerismForDonor1;
            }
            set
            {
                this.sDChimerismForDonor1 = value;
            }
        }

        public string CVChimerismForDonor1
        {
            get
            {
                return this.cVChimerismForDonor1;
            }
            set
            {
                this.cVChimerismForDonor1 = value;
            }
        }

        public string AVGChimerismForDonor2
        {
            get
            {
                return this.aVGChimerismForDonor2;
            }
            set
            {
                this.aVGChimerismForDonor2 = value;
            }
        }

        public string SDChimerismForDonor2
        {
            get
            {
                return this.sDChimerismForDonor2;
            }
            set
            {
                this.sDChimerismForDonor2 = value;
            }
        }

        public string CVChimerismForDonor2
        {
            get
            {
                return this.cVChimerismForDonor2;
            }
            set
            {
                this.cVChimerismForDonor2 = value;
            }
        }

        public string HasPossibleMixup
        {
            get
            {
                return this.hasPossibleMixup;
            }
            set
            {
                this.hasPossibleMixup = value;
            }
        }

        public string AverageNoisyReads
        {
            get
            {
                return this.averageNoisyReads;
            }
            set
            {
                this.averageNoisyReads = value;
            }
        }

        public string AverageTotalReads
        {
            get
            {
                return this.averageTotalReads;
            }
            set
            {
                this.averageTotalReads = value;
            }
        }

        /// <summary>
        /// Serialized as a nested element built from MarkersInfoChimPlus's own public members;
        /// replacing it swaps the whole marker block at once rather than editing it in place.
        /// </summary>
        public MarkersInfoChimPlus MarkerInfos
        {
            get
            {
                return this.MarkerInfo;
            }
            set
            {
                this.MarkerInfo = value;
            }
        }
    }
}
