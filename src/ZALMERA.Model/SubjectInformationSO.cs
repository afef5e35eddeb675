/*
 * Stores a subject's identity, sample, disease and transplantation details as strings. Every
 * property reads and writes a private field directly, with no validation, trimming or parsing.
 * Empty or null values are kept exactly as given, so any checks on format or presence fall to the
 * code that fills or reads this object.
 */
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    /// <summary>
    /// XmlType renames the serialized type to SubjectInformation, so XML written from this class
    /// does not carry the SO suffix in its type name.
    /// </summary>
    [XmlType("SubjectInformation")]
    public class SubjectInformationSO
    {
        /// <summary>
        /// These private field names differ from the property names. XML serialization works only
        /// from the public properties, so renaming a field leaves the XML unchanged.
        /// </summary>
        private string Id1;
        private string name;
        private string DNAorigin;
        private string sample;
        private string disease;
        private string moreInfo;
        private string related;
        /// <summary>
        /// The transplantation date is text rather than a date type, so no format is enforced.
        /// Sorting these values orders them by character, not by calendar date.
        /// </summary>
        private string TxDate;
        private string TxType;
        /// <summary>
        /// The informative-marker count is also text; nothing here checks that it is numeric or
        /// non-negative.
        /// </summary>
        private string InformMarkers;
        public string Id
        {
            get
            {
                
                return Id1;
            }

            set
            {
                Id1 = value;
            }
        }

        public string Name
        {
            get
            {
                
                return name;
            }

            set
            {
                name = value;
            }
        }

       public string DNASource
        {
            get
            {
                
                return DNAorigin;
            }

            set
            {
                DNAorigin = value;
            }
        }

       public string SampleName
        {
            get
            {
           
                return this.sample;
            }

            set
            {
                this.sample = value;
            }
        }

        public string DiseaseInfo
        {
            get
            {
                return this.disease;
            }

            set
            {
                this.disease = value;
            }
        }

        public string MoreInfo
        {
            get
            {
                return moreInfo;
            }

            set
            {
                moreInfo = value;
            }
        }

       public string Related
        {
            get
            {
                return related;
            }

            set
            {
                related = value;
            }
        }

        public string TransplantationDate
        {
            get
            {
                return TxDate;
            }

            set
            {
                TxDate = value;
            }
        }

        public string TransplantationType
        {
            get
            {
                return TxType;
            }

            set
            {
                TxType = value;
            }
        }

        /// <summary>
        /// Returns the stored count string unchanged. Callers that need a number must parse it and
        /// handle a null or non-numeric value themselves.
        /// </summary>
        public string NumberOfInformativeMarkers
        {
            get
            {
                return InformMarkers;
            }

            set
            {
                InformMarkers = value;
            }
        }
    }
}
