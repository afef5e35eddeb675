/*
 * Exposes a factory that returns a new MarkerIdComparer for ascending numeric marker ordering.
 */
using ZALMERA.Model.ModelSolidOrgans;

namespace ZALMERA.SolidOrgans.View.MonitoringSample;

public static class MyComparer
{
    public static IComparer<MonitoringSampleMarkerSO> SortMarkerAscending()
    {
        IComparer<MonitoringSampleMarkerSO> result;
        result = new MarkerIdComparer();
        return result;
    }
}
