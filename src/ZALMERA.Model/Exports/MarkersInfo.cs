using System.Collections.Generic;

namespace ZALMERA.Model.Exports
{
    /// <summary>
    /// A sample's markers for export, split into the informative and the uninformative ones; each
    /// product line names its own marker type.
    /// </summary>
    public class MarkersInfo<TMarkerInformation>
    {
        public List<TMarkerInformation> InformativeMarkers { get; set; }
        public List<TMarkerInformation> UninformativeMarkers { get; set; }
    }

    public class MarkersInfo : MarkersInfo<MarkerInformation>
    {
    }

    public class MarkersInfoChimPlus : MarkersInfo<MarkerInformation>
    {
    }

    public class MarkersInfoHLALoss : MarkersInfo<MarkerInformationHLALoss>
    {
    }

    public class MarkersInfoSO : MarkersInfo<MarkerInformationSO>
    {
    }
}
