/*
 * Carries a sample's summary values as plain strings behind get/set properties, with no logic or
 * checks of its own. The class has no XML attributes, so XmlSerializer would use the class and
 * property names as they stand.
 */
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    public class SampleSummaryBase
    {
        /// <summary>
        /// All seven backing fields share one declaration, and each is a string that starts as
        /// null.
        /// </summary>
        private string nameField, dateField, modeField, categoryIdField, hasPossibleMixupField,
            averageNoisyReadsField, averageTotalReadsField;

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

        public string Mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }

        public string CategoryId
        {
            get
            {
                return this.categoryIdField;
            }
            set
            {
                this.categoryIdField = value;
            }
        }

        /// <summary>
        /// This flag is kept as text rather than as a bool, so any string is stored unchanged and
        /// callers must interpret it themselves.
        /// </summary>
        public string HasPossibleMixup
        {
            get
            {
                return this.hasPossibleMixupField;
            }
            set
            {
                this.hasPossibleMixupField = value;
            }
        }

        /// <summary>
        /// The averages are strings too, and no numeric parsing happens here, so a value that is
        /// not a number is stored as it is.
        /// </summary>
        public string AverageNoisyReads
        {
            get
            {
                return this.averageNoisyReadsField;
            }
            set
            {
                this.averageNoisyReadsField = value;
            }
        }

        public string AverageTotalReads
        {
            get
            {
                return this.averageTotalReadsField;
            }
            set
            {
                this.averageTotalReadsField = value;
            }
        }
    }
}
