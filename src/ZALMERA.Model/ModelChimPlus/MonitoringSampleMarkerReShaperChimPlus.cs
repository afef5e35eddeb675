/*
 * Wraps a MonitoringSampleMarkerChimPlus for binding. It reports whether the marker counts in the
 * calculation and whether the user may change that. Setting IsActive writes the opposite value
 * onto the marker's user-exclusion flag. It then raises change notifications so bound views
 * re-read the marker-derived properties.
 */
using ZALMERA.Common;

namespace ZALMERA.Model.ModelChimPlus;

public class MonitoringSampleMarkerReShaperChimPlus : ViewModelBase
{
    private readonly MonitoringSampleMarkerChimPlus marker;

    private readonly bool markerUsedByAlgorithm;

    public MonitoringSampleMarkerChimPlus Marker => marker;

    public bool IsMarkerUsedByAlgorithm => markerUsedByAlgorithm;

    public bool IsActive
    {
        get
        {
            return Marker.IsIncludedInCalculation;
        }
        set
        {
            // The getter reads IsIncludedInCalculation rather than this flag, so what it returns
            // after a set depends on how the marker combines its flags.
            Marker.IsUserExcluded = !value;
            // All three notified properties read through the marker, so each must be raised after
            // the flag changes.
            RefreshState();
        }
    }

    public bool CanUserToggle
    {
        get
        {
            // System exclusion is checked first, then initial informativeness; toggling is allowed
            // only when neither blocks and the marker has valid reads.
            if (Marker.IsSystemExcluded)
            {
                return false;
            }
            if (!Marker.IsInitiallyInformative)
            {
                return false;
            }
            return Marker.HasValidReads;
        }
    }

    public MonitoringSampleMarkerReShaperChimPlus(MonitoringSampleMarkerChimPlus marker, bool markerInAlgorithm)
    {
        this.marker = marker;
        markerUsedByAlgorithm = markerInAlgorithm;
    }

    public void RefreshState()
    {
        RaisePropertyChanged("IsActive");
        RaisePropertyChanged("CanUserToggle");
        RaisePropertyChanged("Marker");
    }
}
