/*
 * Decides which ChimPlus monitoring markers count as usable. SetMarkerActive maps the sample's
 * marker selection algorithm to the informativity types it accepts. The counting and Is…Marker
 * helpers instead classify a marker by exact membership of its CombinedStat in one of three fixed
 * string lists. Both counts also require the marker to be initially informative and to have valid
 * reads.
 */
using ZALMERA.Model.ModelChimPlus;

namespace ZALMERA.Model.Extensions;

public static class GenotypingHelper
{
    /// <summary>
    /// Entries are compared as whole strings by ordinal equality, so a CombinedStat with extra
    /// spaces or a different order matches none of them. The HomHetP and HomHetD lists each also
    /// contain both homozygous entries.
    /// </summary>
    public static readonly string[] HomozygousStats = ["+/+%-/-", "-/-%+/+"];
    public static readonly string[] HomHetPStats = ["+/+%-/-", "-/-%+/+", "+/-%+/+", "+/-%-/-"];
    public static readonly string[] HomHetDStats = ["+/+%-/-", "-/-%+/+", "+/+%+/-", "-/-%+/-"];

    public static bool SetMarkerActive(MonitoringSampleChimPlus sample,
        MonitoringSampleMarkerChimPlus marker)
    {
        var algo = sample.UsedAlgorithm;
        var type = marker.InformativityType;

        switch (algo)
        {
            case MarkerSelectionAlgorithm.ChimHomHetP:
                return type == InformativityType.HeterozygousPatient ||
                       type == InformativityType.Homozygous;

            case MarkerSelectionAlgorithm.ChimHomHetD:
                return type == InformativityType.HeterozygousDonor1 ||
                       type == InformativityType.Homozygous;

            case MarkerSelectionAlgorithm.ChimHomHetPHetD:
                return type != InformativityType.Uninformative;

            // Any algorithm outside the three cases above, including a newly added enum value,
            // leaves every marker inactive.
            default:
                return false;
        }
    }

    public static int GetNumberOfHomHetPInformativeMarkers(List<MonitoringSampleMarkerChimPlus> markers)
    {
        return markers.Count(m => m.IsInitiallyInformative && m.HasValidReads && IsHomHetPMarker(m));
    }

    public static int GetNumberOfHomHetDInformativeMarkers(List<MonitoringSampleMarkerChimPlus> markers)
    {
        return markers.Count(m => m.IsInitiallyInformative && m.HasValidReads && IsHomHetDMarker(m));
    }


    public static bool IsHomozygousMarker(MonitoringSampleMarkerChimPlus marker)
    {
        return HomozygousStats.Contains(marker.CombinedStat);
    }

    public static bool IsHomHetPMarker(MonitoringSampleMarkerChimPlus marker)
    {
        return HomHetPStats.Contains(marker.CombinedStat);
    }

    public static bool IsHomHetDMarker(MonitoringSampleMarkerChimPlus marker)
    {
        return HomHetDStats.Contains(marker.CombinedStat);
    }
}
