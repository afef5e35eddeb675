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

                // Bands: above 2 gives CreatePictureBox3, above 1 up to 2 gives CreatePictureBox2,
                // otherwise CreatePictureBox1. For example, 2 itself still gets CreatePictureBox2.
                if (avg > 2)
                {
                    return Resources.CreatePictureBox3(16f, 16f);
                }

                return avg > 1 ? Resources.CreatePictureBox2(16f, 16f) : Resources.CreatePictureBox1(16f, 16f);
            }
            catch (Exception)
            {
                return Resources.CreatePictureBox3(16f, 16f);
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
                    // example, 4999 gets CreatePictureBox2.
                    case < 1000:
                        return Resources.CreatePictureBox3(16f, 16f);
                    
                    case >= 1000 and < 5000:
                        return Resources.CreatePictureBox2(16f, 16f);
                    
                    case >= 5000:
                        return Resources.CreatePictureBox1(16f, 16f);
                }
            }
            catch (Exception)
            {
                return Resources.CreatePictureBox3(16f, 16f);
            }
            
            // Reached only if no case matched, for example a NaN average, which then shows
            // CreatePictureBox3.
            return Resources.CreatePictureBox3(16f, 16f);
        }
        
        public static XRPictureBox ConvertSampleHasMixupToIcon(MonitoringSampleHLALoss sample)
        {
            try
            {
                var hasMixup = sample.HasPossibleMixup;

                switch (hasMixup)
                {
                    case true:
                        return Resources.CreatePictureBox3(16f, 16f);
                    
                    case false:
                        return Resources.CreatePictureBox1(16f, 16f);
                }
            }
            catch (Exception)
            {
                return Resources.CreatePictureBox3(16f, 16f);
            }

            // Unreachable for a plain bool, but needed so every path returns; it keeps the
            // CreatePictureBox3 fallback.
            return Resources.CreatePictureBox3(16f, 16f);
        }
    }
