/*
 * Carries one timepoint's values as strings for XML serialization. The attribute renames the XML
 * type, and by default XmlSerializer maps each public read-write property to an element. Every
 * accessor passes its backing field through unchanged.
 */
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    /// <summary>
    /// XmlSerializer uses GeneralTimepointInfo as the type name instead of the class name, so
    /// renaming the class leaves the XML unchanged.
    /// </summary>
    [XmlType(TypeName = "GeneralTimepointInfo")]
    public class GeneralTimepointInfoSO
    {
        private string id;
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        private string guid;
        /// <summary>
        /// Text, not System.Guid, so no format check runs on set or during deserialization.
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        private string date;
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        private string dnaSourceId;
        public string DNASourceId
        {
            get { return this.dnaSourceId; }
            set { this.dnaSourceId = value; }
        }

        private string daysAfterTransplantation;
        public string DaysAfterTransplantation
        {
            get { return this.daysAfterTransplantation; }
            set { this.daysAfterTransplantation = value; }
        }

        private string daysAfterTransplantation1;
        /// <summary>
        /// Stored apart from the other two day fields, and nothing here keeps the three consistent.
        /// </summary>
        public string DaysAfterTransplantation1
        {
            get { return daysAfterTransplantation1; }
            set { daysAfterTransplantation1 = value; }
        }

        private string daysAfterTransplantation2;
        public string DaysAfterTransplantation2
        {
            get { return daysAfterTransplantation2; }
            set { daysAfterTransplantation2 = value; }
        }

        private string comment;
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
