using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    /// <summary>
    /// Screening profile of the V3 export sources, in the shape of
    /// <see cref="ScreeningProfileInfoChimPlus"/> with V3 individuals.
    /// </summary>
    [XmlType("ScreeningProfileInfo")]
    public class ScreeningProfileInfo
    {
        public string TransplantaionMode { get; set; }
        public string DiseaseInfo { get; set; }
        public string NumberOfUninformativeMarkers { get; set; }
        public List<IndividualInformation> IndividualInformation { get; set; } = new List<IndividualInformation>();
    }
}
