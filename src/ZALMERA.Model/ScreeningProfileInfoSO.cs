/*
 * Describes a screening profile: a transplantation mode, a count of uninformative markers kept as
 * text, and a list of SubjectInformationSO rows.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    /// <summary>
    /// XmlSerializer uses the type name "ScreeningProfileInfo" for this class instead of the class
    /// name.
    /// </summary>
    [XmlType(TypeName = "ScreeningProfileInfo")]
    public class ScreeningProfileInfoSO
    {
        private string _transplantationMode;
        private string _numberOfUninformativeMarkers;
        private List<SubjectInformationSO> _subjectInformationTable;

        public ScreeningProfileInfoSO()
        {
            // Starting with an empty list lets rows be added straight after construction, though
            // the public setter can still replace it with null.
            this.SubjectInformationTable = new List<SubjectInformationSO>();
        }

        public string TransplantationMode { get => _transplantationMode; set => _transplantationMode = value; }
        public string NumberOfUninformativeMarkers { get => _numberOfUninformativeMarkers; set => _numberOfUninformativeMarkers = value; }
        public List<SubjectInformationSO> SubjectInformationTable { get => _subjectInformationTable; set => _subjectInformationTable = value; }
    }
}
