/*
 * Holds one timepoint's export data as string properties plus a list of per-sample records, mapped
 * to the XML type name TimepointInfo. Each property only reads or writes its private backing
 * field, so nothing here converts, validates or defaults a value. Callers fill the object and a
 * serializer reads it, or the reverse.
 */
using System;
using System.Collections.Generic;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// The XML type name is set explicitly, so renaming the class leaves the serialized type name
    /// unchanged; TimepointInformationHLALoss declares this same name.
    /// </summary>
    [System.Xml.Serialization.XmlType("TimepointInfo")]
    public class TimepointInformation
    {
        /// <summary>
        /// Field names differ from the properties they back. XML serialization uses the public
        /// property names, so eventNameField is written as TimepointName, and renaming a field does
        /// not change the output.
        /// </summary>
        private string eventNameField;
        private string eventDateField;
        private string eventModeField;
        private string dNASourceRefField;
        private string eventIdField;
        private string daysAfterTransplantationField;
        private string eventCommentField;
        /// <summary>
        /// Starts null, and no constructor or setter here creates it, so code reading SampleInfos
        /// must allow for null as well as for an empty list.
        /// </summary>
        private List<SampleInformation> sampleInfoField;
        private string screeningProfileField;

        private string screeningDateField;

        public String TimepointName
        {
            get
            {
                return this.eventNameField;
            }
            set
            {
                this.eventNameField = value;
            }
        }

        /// <summary>
        /// Held as text with no format enforced, so whatever string the caller sets is written out
        /// unchanged.
        /// </summary>
        public String TimepointDate
        {
            get
            {
                return this.eventDateField;
            }
            set
            {
                this.eventDateField = value;
            }
        }

        public String TimepointMode
        {
            get
            {
                return this.eventModeField;
            }
            set
            {
                this.eventModeField = value;
            }
        }

        public string DNASourceId
        {
            get
            {
                return this.dNASourceRefField;
            }
            set
            {
                this.dNASourceRefField = value;
            }
        }

        public String TimepointId
        {
            get
            {
                return this.eventIdField;
            }
            set
            {
                this.eventIdField = value;
            }
        }

        /// <summary>
        /// The day count is a string, so a value such as "30", or non-numeric text, passes through
        /// without parsing or a range check.
        /// </summary>
        public String DaysAfterTransplantation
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

        public string TimepointComment
        {
            get
            {
                return this.eventCommentField;
            }
            set
            {
                this.eventCommentField = value;
            }
        }

        public string ScreeningProfileId
        {
            get
            {
                return this.screeningProfileField;
            }
            set
            {
                this.screeningProfileField = value;
            }
        }

        public string ScreeningDate
        {
            get
            {
                return this.screeningDateField;
            }
            set
            {
                this.screeningDateField = value;
            }
        }

        public List<SampleInformation> SampleInfos
        {
            get
            {
                return this.sampleInfoField;
            }
            set
            {
                this.sampleInfoField = value;
            }
        }
    }
}
