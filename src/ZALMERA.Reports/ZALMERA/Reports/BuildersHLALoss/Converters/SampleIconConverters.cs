#region

using System;
using DevExpress.XtraReports.UI;
using ZALMERA.Model.ModelHLALoss;

#endregion

namespace ZALMERA.Reports.BuildersHLALoss.Converters;

/// <summary>
/// Sample-level icons for monitoring samples, graded by fixed read thresholds.
/// </summary>
public class SampleIconConverters
    {
        public static XRPictureBox ConvertAverageNoisyReadsToIcon(MonitoringSampleHLALoss sample)
        {
            try
            {
                var avg = sample.SampleAVGNoisyReads;

                // Bands: above 2 gives CreateErrorIcon, above 1 up to 2 gives CreateWarningIcon,
                // otherwise CreatePassIcon. For example, 2 itself still gets CreateWarningIcon.
                if (avg > 2)
                {
                    return Resources.CreateErrorIcon(16f, 16f);
                }

                return avg > 1 ? Resources.CreateWarningIcon(16f, 16f) : Resources.CreatePassIcon(16f, 16f);
            }
            catch (Exception)
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }
        }
        
        public static XRPictureBox ConvertTotalAverageReadsToIcon(MonitoringSampleHLALoss sample)
        {
            try
            {
                var avg = sample.SampleAVGTotalReads;
                
                switch (avg)
                {
                    // Bands are contiguous: below 1000, 1000 to 4999, and 5000 or more. For
                    // example, 4999 gets CreateWarningIcon.
                    case < 1000:
                        return Resources.CreateErrorIcon(16f, 16f);
                    
                    case >= 1000 and < 5000:
                        return Resources.CreateWarningIcon(16f, 16f);
                    
                    case >= 5000:
                        return Resources.CreatePassIcon(16f, 16f);
                }
            }
            catch (Exception)
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }
            
            // Reached only if no case matched, for example a NaN average, which then shows
            // CreateErrorIcon.
            return Resources.CreateErrorIcon(16f, 16f);
        }
        
        public static XRPictureBox ConvertSampleHasMixupToIcon(MonitoringSampleHLALoss sample)
        {
            try
            {
                var hasMixup = sample.HasPossibleMixup;

                switch (hasMixup)
                {
                    case true:
                        return Resources.CreateErrorIcon(16f, 16f);
                    
                    case false:
                        return Resources.CreatePassIcon(16f, 16f);
                }
            }
            catch (Exception)
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }

            // Unreachable for a plain bool, but needed so every path returns; it keeps the
            // CreateErrorIcon fallback.
            return Resources.CreateErrorIcon(16f, 16f);
        }
    }
