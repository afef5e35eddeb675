/*
 * Holds one screening profile as plain data: a transplantation mode, disease information, an
 * uninformative-marker count kept as text, and a list of per-individual entries. Each property
 * passes straight through to its field, with no checks or conversion.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    /// <summary>
    /// XmlType makes XML serialization use ScreeningProfileInfo as this type's name instead of the
    /// class name.
    /// </summary>
    [XmlType("ScreeningProfileInfo")]
    public class ScreeningProfileInfoChimPlus
    {
        private string txMode;
        private string disease;
        private string nUnmarkers;
        private List<IndividualInformationChimPlus> individualInformation;

        public string TransplantaionMode
        {
            get
            {
                return txMode;
            }

            set
            {
                txMode = value;
            }
        }

        public string DiseaseInfo
        {
            get
            {
                return disease;
            }

            set
            {
                disease = value;
            }
        }

        public string NumberOfUninformativeMarkers
        {
            get
            {
                return nUnmarkers;
            }

            set
            {
                nUnmarkers = value;
            }
        }

        public List<IndividualInformationChimPlus> IndividualInformation
        {
            get
            {
                return this.individualInformation;
            }

            set
            {
                this.individualInformation = value;
            }
        }

        /// <summary>
        /// Starting with an empty list lets callers add entries without a null check; the setter
        /// can still replace the list, null included.
        /// </summary>
        public ScreeningProfileInfoChimPlus()
        {
            individualInformation = new List<IndividualInformationChimPlus>();
        }
    }
}
