/*
 * Keeps one sample's markers and answers, per sample, whether any marker has low coverage, an
 * unexpected VAF or background noise, by running each marker check over the whole list.
 */
namespace ZALMERA.Model.ModelChimPlus;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

public class ScreeningSampleChimPlus
{
    [Key]
    public string SampleName { get; set; }

    public string Path { get; set; }

    public List<ScreeningSampleMarkerChimPlus> Markers { get; set; }

    public bool? HasMarkersWithLowCoverage => HasMarkersMatchingFilter(m => m.HasLowCoverage);

    public bool? HasMarkersWithUnexpectedVaf => HasMarkersMatchingFilter(m => m.HasUnexpectedVaf);

    public bool? HasMarkersWithBackgroundNoise => HasMarkersMatchingFilter(m => m.HasBackgroundNoise);

    /// <summary>
    /// An empty list gives false; null comes back only if Markers was set to null, since the
    /// constructor starts it empty.
    /// </summary>
    private bool? HasMarkersMatchingFilter(Func<ScreeningSampleMarkerChimPlus, bool> filter)
    {
        return Markers?.Any(filter);
    }

    public ScreeningSampleChimPlus()
    {
        Markers = [];
    }
}
