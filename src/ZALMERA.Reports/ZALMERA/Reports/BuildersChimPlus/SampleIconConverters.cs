#region

using System;
using ZALMERA.Model;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelChimPlus;
using DevExpress.XtraReports.UI;

#endregion

namespace ZALMERA.Reports.BuildersChimPlus;

public class SampleIconConverters
    {
        /// <summary>
        /// The noisy-read average depends on the selected individual, and the thresholds come from
        /// the extension methods rather than fixed numbers.
        /// </summary>
        public static XRPictureBox ConvertAverageNoisyReadsToIcon(MonitoringSampleChimPlus sample, SelectedIndividual selectedIndividual)
        {
            // Read before the try, so an exception from the average calculation is not caught by
            // this method's fallback.
            var avg = sample.GetSampleAverageNoisyReads(selectedIndividual);

            try
            {
                switch (avg)
                {
                    // NaN has to be checked first, because it would fail both threshold
                    // comparisons and land on the default CreatePassIcon icon.
                    case var _ when double.IsNaN(avg):
                        return Resources.CreateErrorIcon(16f, 16f);
                    // The error test must come before the warning test; a value above the error
                    // threshold is presumably above the warning one too and would otherwise get
                    // CreateWarningIcon.
                    case var _ when ThresholdCheckHelper.IsNoiseAverageAboveErrorThreshold(avg):
                        return Resources.CreateErrorIcon(16f, 16f);
                    case var _ when ThresholdCheckHelper.IsNoiseAverageAboveWarningThreshold(avg):
                        return Resources.CreateWarningIcon(16f, 16f);
                    default:      
                        return Resources.CreatePassIcon(16f, 16f);
                }
            }
            catch (Exception)
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }
        } 
        
        public static XRPictureBox ConvertTotalAverageReadsToIcon(MonitoringSampleChimPlus sample, SelectedIndividual selectedIndividual)
        {
            // As above, this is computed outside the try, so its failures propagate to the caller.
            var avg = sample.GetSampleAverageCleanReads(selectedIndividual);

            try
            {
                switch (avg)
                {
                    // NaN must be checked first, because threshold comparisons on NaN are false
                    // and would fall through to CreatePassIcon.
                    case var _ when double.IsNaN(avg):
                        return Resources.CreateErrorIcon(16f, 16f);
                    case var _ when ThresholdCheckHelper.IsCoverageAverageBelowErrorThreshold(avg):
                        return Resources.CreateErrorIcon(16f, 16f);
                    case var _ when ThresholdCheckHelper.IsCoverageAverageWithinWarningThreshold(avg):
                        return Resources.CreateWarningIcon(16f, 16f);
                    default:      
                        return Resources.CreatePassIcon(16f, 16f);
                }
            }
            catch (Exception)
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }
        }
        
        public static XRPictureBox ConvertSampleHasMixupToIcon(MonitoringSampleChimPlus sample)
        {
            try
            {
                return !sample.HasPossibleMixup ? Resources.CreatePassIcon(16f, 16f) : Resources.CreateErrorIcon(16f, 16f);
            }
            catch (Exception)
            {
                return Resources.CreateErrorIcon(16f, 16f);
            }
        }
    }
