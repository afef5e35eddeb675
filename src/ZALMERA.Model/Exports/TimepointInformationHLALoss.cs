/*
 * Holds one timepoint's HLA-loss export data as string properties plus a list of
 * SampleInformationHLALoss records, mapped to the XML type name TimepointInfo. It matches
 * TimepointInformation except that it has no TimepointMode and adds CorrectionDatasetInfo. Each
 * accessor only reads or writes its backing field, so values pass through exactly as given.
 */
using System;
using System.Collections.Generic;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// Uses the same XML type name TimepointInfo as TimepointInformation, so both classes serialize
    /// under one type name even though their members differ.
    /// </summary>
    [System.Xml.Serialization.XmlType("TimepointInfo")]
    public class TimepointInformationHLALoss
    {

        /// <summary>
        /// XML serialization needs a public parameterless constructor to create instances. This one
        /// sets nothing, so every field starts null.
        /// </summary>
        public TimepointInformationHLALoss()
        {

        }

        private string timepointNameField;
        private string timepointDateField;
        private string dNASourceIdField;
        private string timepointIdField;
        private string daysAfterTransplantationField;
        /// <summary>
        /// TimepointComment reads and writes this field, so the XML carries the value as
        /// TimepointComment whatever the field is called.
        /// </summary>
        private string dataCurationCommentField;
        private string screeningProfileIdField;
        private string screeningDateField;
        /// <summary>
        /// A plain string with no structure enforced. It has no counterpart in
        /// TimepointInformation.
        /// </summary>
        private string correctionDatasetInfoField;
        private List<SampleInformationHLALoss> sampleInfosField;

        public String TimepointName
        {
            get
            {
                return this.timepointNameField;
            }
            set
            {
                this.timepointNameField = value;
            }
        }

        public String TimepointDate
        {
            get
            {
                return this.timepointDateField;
            }
            set
            {
                this.timepointDateField = value;
            }
        }

        public string DNASourceId
        {
            get
            {
                return this.dNASourceIdField;
            }
            set
            {
                this.dNASourceIdField = value;
            }
        }

        public String TimepointId
        {
            get
            {
                return this.timepointIdField;
            }
            set
            {
                this.timepointIdField = value;
            }
        }

        /// <summary>
        /// As with the dates, the day count is text, so a value such as "14" is neither parsed nor
        /// range-checked.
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
                return this.dataCurationCommentField;
            }
            set
            {
                this.dataCurationCommentField = value;
            }
        }

        public string ScreeningProfileId
        {
            get
            {
                return this.screeningProfileIdField;
            }
            set
            {
                this.screeningProfileIdField = value;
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

        public string CorrectionDatasetInfo
        {
            get
            {
                return this.correctionDatasetInfoField;
            }
            set
            {
                this.correctionDatasetInfoField = value;
            }
        }

        /// <summary>
        /// Starts null, and nothing here creates the list, so readers must allow for null as well
        /// as for an empty list.
        /// </summary>
        public List<SampleInformationHLALoss> SampleInfos
        {
            get
            {
                return this.sampleInfosField;
            }
            set
            {
                this.sampleInfosField = value;
            }
        }
    }
}
