/*
 * Holds one timepoint's values as plain strings behind get/set properties, with no validation,
 * parsing or logic between them. Under XmlSerializer, the type attribute sets the XML type name,
 * and each public read/write property maps to an element named after that property.
 */
namespace ZALMERA.Model
{
    /// <summary>
    /// The XML type name differs from the class name, so serialized output and schema references
    /// use GeneralTimepointInfo, and renaming the class alone leaves that XML name unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "GeneralTimepointInfo")]
    public class GeneralTimepointInfoChimPlus
    {
        /// <summary>
        /// Every backing field is a string that starts as null, so dates and day counts are kept as
        /// text exactly as assigned and any format checks fall to the caller.
        /// </summary>
        private string nameField;
        private string dateField;
        private string DNASourceIdField;
        private string idField;
        private string daysAfterTransplantationField;
        private string daysAfterTransplantationField1;
        private string daysAfterTransplantationField2;
        private string commentField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string Date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        public string DNASourceId
        {
            get
            {
                return this.DNASourceIdField;
            }
            set
            {
                this.DNASourceIdField = value;
            }
        }

        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string DaysAfterTransplantation
        {
            get
            {
                return this.daysAfterTransplantationField;
            }
            set
            {
                this.daysAfterTransplantationField = value;
            }
        }

        /// <summary>
        /// Each of the three DaysAfterTransplantation properties has its own backing field, so
        /// setting one never changes the others.
        /// </summary>
        public string DaysAfterTransplantation1
        {
            get
            {
                return this.daysAfterTransplantationField1;
            }
            set
            {
                this.daysAfterTransplantationField1 = value;
            }
        }

        public string DaysAfterTransplantation2
        {
            get
            {
                return this.daysAfterTransplantationField2;
            }
            set
            {
                this.daysAfterTransplantationField2 = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.commentField;
            }
            set
            {
                this.commentField = value;
            }
        }
    }
}
