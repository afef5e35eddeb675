/*
 * Groups one sample's HLA-loss screening markers under a key name and a path, and sums them up in
 * three nullable flags that are recomputed on every read. Each flag is null when Markers is null,
 * true as soon as any marker reports its condition, and false otherwise, including for an empty
 * list.
 */
using System.Collections.Generic;

namespace ZALMERA.Model.ModelHLALoss
{
    public class ScreeningSampleHLALoss
    {
        public ScreeningSampleHLALoss()
        {
            // Starting with an empty list means a new sample reports false rather than null until
            // Markers is replaced.
            if (Markers == null)
                Markers = new List<ScreeningSampleMarkerHLALoss>();
        }
        [System.ComponentModel.DataAnnotations.Key]
        public string SampleName { get; set; }
        public string Path { get; set; }
        public List<ScreeningSampleMarkerHLALoss> Markers { get; set; }
        public bool? HasMarkersWithLowCoverage
        {
            get
            {
                if (Markers == null)
                    return null;
                foreach (ScreeningSampleMarkerHLALoss marker in Markers)
                    if (marker.HasLowCoverage)
                        return true;
                return false;
            }
        }
        public bool? HasMarkersWithUnexpectedVaf
        {
            get
            {
                if (Markers == null)
                    return null;
                foreach (ScreeningSampleMarkerHLALoss marker in Markers)
                    if (marker.HasUnexpectedVaf)
                        return true;
                return false;
            }
        }
        public bool? HasMarkersWithBackgroundNoise
        {
            get
            {
                if (Markers == null)
                    return null;
                foreach (ScreeningSampleMarkerHLALoss marker in Markers)
                    if (marker.HasBackgroundNoise)
                        return true;
                return false;
            }
        }
    }
}
