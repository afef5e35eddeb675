using System.Collections.Generic;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// A sample's markers for export, split into the informative and the uninformative ones.
    /// </summary>
    public class MarkersInfo
    {
        public List<MarkerInformation> InformativeMarkers { get; set; }
        public List<MarkerInformation> UninformativeMarkers { get; set; }
    }

    public class MarkersInfoChimPlus
    {
        public List<MarkerInformation> InformativeMarkers { get; set; }
        public List<MarkerInformation> UninformativeMarkers { get; set; }
    }

    public class MarkersInfoHLALoss
    {
        public List<MarkerInformationHLALoss> InformativeMarkers { get; set; }
        public List<MarkerInformationHLALoss> UninformativeMarkers { get; set; }
    }

    public class MarkersInfoSO
    {
        public List<MarkerInformationSO> InformativeMarkers { get; set; }
        public List<MarkerInformationSO> UninformativeMarkers { get; set; }
    }
}
