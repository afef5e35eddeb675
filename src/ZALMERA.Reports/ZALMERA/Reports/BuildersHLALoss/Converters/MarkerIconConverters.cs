#region

using System;
using DevExpress.XtraReports.UI;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Model.Enums;

#endregion

namespace ZALMERA.Reports.BuildersHLALoss.Converters;

/// <summary>
/// Maps marker quality flags to 16x16 report icons. Every converter falls back to the
/// CreateErrorIcon icon when reading the marker throws, so one bad row still prints an icon.
/// </summary>
public class MarkerIconConverters
{
    public static XRPictureBox HasBackgroundNoiseToPackIconConverter(MonitoringSampleMarkerHLALoss marker)
    {
        try
        {
            // A flagged marker whose level is Warning gets the CreateErrorIcon icon; a flagged
            // marker at any other level gets CreateWarningIcon below.
            if (marker.HasBackgroundNoise && marker.BNType == WarningLevel.Warning)
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }

            return !marker.HasBackgroundNoise ? Resources.CreatePassIcon(16f, 16f) : Resources.CreateWarningIcon(16f, 16f);   
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16f, 16f);
        }
    }
    
    public static XRPictureBox HasLowCoverageToPackIconConverter(MonitoringSampleMarkerHLALoss marker)
    {
        try
        {
            // Same rule as background noise: only a low-coverage flag at Warning level gets the
            // CreateErrorIcon icon.
            if (marker.HasLowCoverage && marker.LCType == WarningLevel.Warning)
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }
            
            return !marker.HasLowCoverage ? Resources.CreatePassIcon(16f, 16f) : Resources.CreateWarningIcon(16f, 16f);  
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16f, 16f);
        }
    }
    
    /// <summary>
    /// Two states only: no mixup gives CreatePassIcon, a possible mixup gives CreateErrorIcon
    /// with no middle level.
    /// </summary>
    public static XRPictureBox HasSampleMixupToPackIconConverter(MonitoringSampleMarkerHLALoss marker)
    {
        try
        {
            return !marker.PossibleSampleMixup ? Resources.CreatePassIcon(16f, 16f) : Resources.CreateErrorIcon(16f, 16f);
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16f, 16f);
        }
    }
    
    internal static XRCheckBox ConvertIsUsedToCheckBox(MonitoringSampleMarkerHLALoss marker)
    {
        return Resources.CreateCheckBox(marker.IsUsed);
    }
    
    /// <summary>
    /// The screening converters ignore any warning level and map each flag straight to
    /// CreatePassIcon or CreateErrorIcon.
    /// </summary>
    public static XRPictureBox ConvertToHasUVToIcon(ScreeningSampleMarkerHLALoss marker)
    {
        try
        {
            return !marker.HasUnexpectedVaf ? Resources.CreatePassIcon(16f, 16f) : Resources.CreateErrorIcon(16f, 16f);  
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16f, 16f);
        }
    }
        
    public static XRPictureBox ConvertToHasBNToIcon(ScreeningSampleMarkerHLALoss marker)
    {
        try
        {
            return !marker.HasBackgroundNoise ? Resources.CreatePassIcon(16f, 16f) : Resources.CreateErrorIcon(16f, 16f);  
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16f, 16f);
        }
    }
        
    public static XRPictureBox ConvertToHasLowCoverageToIcon(ScreeningSampleMarkerHLALoss marker)
    {
        try
        {
            return !marker.HasLowCoverage ? Resources.CreatePassIcon(16f, 16f) : Resources.CreateErrorIcon(16f, 16f);  
        }
        catch (Exception)
        {
            return Resources.CreateErrorIcon(16f, 16f);
        }
    }
}
