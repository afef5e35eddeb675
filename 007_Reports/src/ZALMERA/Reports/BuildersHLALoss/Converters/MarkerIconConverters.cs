#region

using System;
using DevExpress.XtraReports.UI;
using ZALMERA.Model.ModelHLALoss;
using ZALMERA.Model.Enums;

#endregion

namespace ZALMERA.Reports.BuildersHLALoss.Converters;

/// <summary>
/// Maps marker quality flags to 16x16 report icons. Every converter falls back to the
/// CreatePictureBox3 icon when reading the marker throws, so one bad row still prints an icon.
/// </summary>
public class MarkerIconConverters
{
    public static XRPictureBox HasBackgroundNoiseToPackIconConverter(MonitoringSampleMarkerHLALoss marker)
    {
        try
        {
            // A flagged marker whose level is Warning gets the CreatePictureBox3 icon; a flagged
            // marker at any other level gets CreatePictureBox2 below.
            if (marker.HasBackgroundNoise && marker.BNType == WarningLevel.Warning)
            {
                return Resources.CreatePictureBox3(16f, 16f);
            }

            return !marker.HasBackgroundNoise ? Resources.CreatePictureBox1(16f, 16f) : Resources.CreatePictureBox2(16f, 16f);   
        }
        catch (Exception)
        {
            return Resources.CreatePictureBox3(16f, 16f);
        }
    }
    
    public static XRPictureBox HasLowCoverageToPackIconConverter(MonitoringSampleMarkerHLALoss marker)
    {
        try
        {
            // Same rule as background noise: only a low-coverage flag at Warning level gets the
            // CreatePictureBox3 icon.
            if (marker.HasLowCoverage && marker.LCType == WarningLevel.Warning)
            {
                return Resources.CreatePictureBox3(16f, 16f);
            }
            
            return !marker.HasLowCoverage ? Resources.CreatePictureBox1(16f, 16f) : Resources.CreatePictureBox2(16f, 16f);  
        }
        catch (Exception)
        {
            return Resources.CreatePictureBox3(16f, 16f);
        }
    }
    
    /// <summary>
    /// Two states only: no mixup gives CreatePictureBox1, a possible mixup gives CreatePictureBox3
    /// with no middle level.
    /// </summary>
    public static XRPictureBox HasSampleMixupToPackIconConverter(MonitoringSampleMarkerHLALoss marker)
    {
        try
        {
            return !marker.PossibleSampleMixup ? Resources.CreatePictureBox1(16f, 16f) : Resources.CreatePictureBox3(16f, 16f);
        }
        catch (Exception)
        {
            return Resources.CreatePictureBox3(16f, 16f);
        }
    }
    
    internal static XRCheckBox ConvertIsUsedToCheckBox(MonitoringSampleMarkerHLALoss marker)
    {
        return Resources.CreateCheckBox(marker.IsUsed);
    }
    
    /// <summary>
    /// The screening converters ignore any warning level and map each flag straight to
    /// CreatePictureBox1 or CreatePictureBox3.
    /// </summary>
    public static XRPictureBox ConvertToHasUVToIcon(ScreeningSampleMarkerHLALoss marker)
    {
        try
        {
            return !marker.HasUnexpectedVaf ? Resources.CreatePictureBox1(16f, 16f) : Resources.CreatePictureBox3(16f, 16f);  
        }
        catch (Exception)
        {
            return Resources.CreatePictureBox3(16f, 16f);
        }
    }
        
    public static XRPictureBox ConvertToHasBNToIcon(ScreeningSampleMarkerHLALoss marker)
    {
        try
        {
            return !marker.HasBackgroundNoise ? Resources.CreatePictureBox1(16f, 16f) : Resources.CreatePictureBox3(16f, 16f);  
        }
        catch (Exception)
        {
            return Resources.CreatePictureBox3(16f, 16f);
        }
    }
        
    public static XRPictureBox ConvertToHasLowCoverageToIcon(ScreeningSampleMarkerHLALoss marker)
    {
        try
        {
            return !marker.HasLowCoverage ? Resources.CreatePictureBox1(16f, 16f) : Resources.CreatePictureBox3(16f, 16f);  
        }
        catch (Exception)
        {
            return Resources.CreatePictureBox3(16f, 16f);
        }
    }
}
