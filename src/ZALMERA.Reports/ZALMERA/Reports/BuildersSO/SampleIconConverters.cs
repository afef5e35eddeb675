/*
 * Turns a monitoring sample's QC metrics into 16×16 DevExpress report icons (pass, warning or
 * error), plus one Yes/No text for the mix-up flag. Each converter reads one value from the
 * sample: average noisy reads or average clean reads for the given selected individual, or the
 * nullable HasPossibleMixup flag. It then walks a switch where the first matching guard wins, so
 * NaN and error tests sit ahead of warning tests. ThresholdCheckHelperSO makes the threshold
 * decisions and Resources builds the icons. An exception inside the switch falls back to an error
 * icon, except in ConvertSampleQCIssuesToIcon, which falls back to a warning.
 */
using ZALMERA.Model.Extensions;
using ZALMERA.Model.ModelSolidOrgans;
using DevExpress.XtraReports.UI;
using System;

namespace ZALMERA.Reports.BuildersSO
{
    public static class SampleIconConverters
    {
        /// <summary>
        /// Grades the average noisy reads as an error when it is NaN or above the error threshold,
        /// a warning when it is above the warning threshold, and a pass otherwise.
        /// </summary>
        public static XRPictureBox ConvertAverageNoisyReadsToIcon(this MonitoringSampleSO sample, Model.SelectedIndividual selectedIndividual)
        {

            XRPictureBox averageNoisyReadsIcon;
            double sampleAverageNoisyReads = (double)sample.GetSampleAverageNoisyReads(selectedIndividual);

            try
            {
                switch (true)
                {
                    // NaN is tested first, so a missing average is reported as an error no matter
                    // how the threshold helpers would treat NaN.
                    case var _ when double.IsNaN(sampleAverageNoisyReads):
                        averageNoisyReadsIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    // The error test comes before the warning test, so a value that crosses both
                    // thresholds gets the error icon.
                    case var _ when ThresholdCheckHelperSO.IsNoiseAverageAboveErrorThreshold(sampleAverageNoisyReads):
                        averageNoisyReadsIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    case var _ when ThresholdCheckHelperSO.IsNoiseAverageAboveWarningThreshold(sampleAverageNoisyReads):
                        averageNoisyReadsIcon = Resources.CreateWarningIcon(16, 16);
                        break;

                    default:
                        averageNoisyReadsIcon = Resources.CreatePassIcon(16, 16);
                        break;
                }
            }
            catch (Exception)
            {
                averageNoisyReadsIcon = Resources.CreateErrorIcon(16, 16);
            }

            return averageNoisyReadsIcon;
        }

        /// <summary>
        /// A null flag, meaning mix-up status is unknown, is treated like a confirmed mix-up and
        /// gets the error icon; only an explicit false gets the pass icon.
        /// ConvertSampleHasPossibleMixupToIcon maps values the same way, except that false gives a
        /// bare picture box there.
        /// </summary>
        public static XRPictureBox ConvertSampleHasMixupToIcon(this MonitoringSampleSO sample)
        {
            XRPictureBox? ConversionBasedOnExistingMixupExists = null;
            try
            {
                bool? possibleMixup = sample.HasPossibleMixup;
                switch (true)
                {
                    case var _ when possibleMixup == null:
                        ConversionBasedOnExistingMixupExists = Resources.CreateErrorIcon(16, 16);
                        break;

                    case var _ when possibleMixup == true:
                        ConversionBasedOnExistingMixupExists = Resources.CreateErrorIcon(16, 16);
                        break;

                    case var _ when possibleMixup == false: // explicit false
                        ConversionBasedOnExistingMixupExists = Resources.CreatePassIcon(16, 16);
                        break;

                    default:
                        ConversionBasedOnExistingMixupExists = Resources.CreateErrorIcon(16, 16);
                        break;
                }

            }
            catch (Exception)
            {
                ConversionBasedOnExistingMixupExists = Resources.CreateErrorIcon(16, 16);
            }

            return ConversionBasedOnExistingMixupExists;
        }

        /// <summary>
        /// Text beside the mix-up icon: only an explicit true gives "Yes".
        /// </summary>
        public static string ConvertSampleHasMixupToString(this MonitoringSampleSO sample)
        {
            // Null gives "No" here while both mix-up icon converters show an error for null, so
            // the text and the icon can disagree for an undetermined sample.
            return sample.HasPossibleMixup == true ? "Yes" : "No";
        }

        /// <summary>
        /// Clean-read counterpart of the noisy-read grading. Because low coverage is the problem,
        /// the guards test "below error threshold" and then "within warning threshold". A value
        /// that passes neither test gets the pass icon.
        /// </summary>
        public static XRPictureBox ConvertTotalAverageReadsToIcon(this MonitoringSampleSO sample, Model.SelectedIndividual selectedIndividual)
        {
            XRPictureBox averageReadsIcon;
            double sampleAverageCleanReads = (double)sample.GetSampleAverageCleanReads(selectedIndividual);
            try
            {
                switch (true)
                {
                    case var _ when double.IsNaN(sampleAverageCleanReads):
                        averageReadsIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    // Checked before the warning band, so a value low enough for both cases is
                    // reported as an error.
                    case var _ when ThresholdCheckHelperSO.IsCoverageAverageBelowErrorThreshold(sampleAverageCleanReads):
                        averageReadsIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    case var _ when ThresholdCheckHelperSO.IsCoverageAverageWithinWarningThreshold(sampleAverageCleanReads):
                        averageReadsIcon = Resources.CreateWarningIcon(16, 16);
                        break;

                    default:
                        averageReadsIcon = Resources.CreatePassIcon(16, 16);
                        break;
                }
            }
            catch (Exception)
            {
                averageReadsIcon = Resources.CreateErrorIcon(16, 16);
            }

            return averageReadsIcon;
        }

        /// <summary>
        /// Combined QC status icon. It never produces an error icon: NaN averages, a mix-up, low
        /// coverage, high noise and exceptions all map to a warning. Only a sample that clears
        /// every check gets the pass icon. Unlike the converters above, it is not an extension
        /// method.
        /// </summary>
        public static XRPictureBox ConvertSampleQCIssuesToIcon(MonitoringSampleSO sample, Model.SelectedIndividual selectedIndividual)
        {
            XRPictureBox averageReadsIcon;
            bool? convertedQCList = null;
            double sampleAverageCleanReads = (double)sample.GetSampleAverageCleanReads(selectedIndividual);
            double sampleAverageNoisyReads = (double)sample.GetSampleAverageNoisyReads(selectedIndividual);

            try
            {
                switch (true)
                {
                    // Either average being NaN ends the evaluation with a warning before the
                    // mix-up flag or any threshold is consulted.
                    case var _ when double.IsNaN(sampleAverageCleanReads):
                        averageReadsIcon = Resources.CreateWarningIcon(16, 16);
                        break;

                    case var _ when double.IsNaN(sampleAverageNoisyReads):
                        averageReadsIcon = Resources.CreateWarningIcon(16, 16);
                        break;

                    // The guard reads the mix-up flag and matches only an explicit true. A null
                    // flag falls through to the threshold cases, whereas the dedicated mix-up icon
                    // converters treat null as an error.
                    case var _ when (convertedQCList = sample.HasPossibleMixup) == true:
                        averageReadsIcon = Resources.CreateWarningIcon(16, 16);        // one metric doesn't fit with sample
                        break;

                    // With the next case, any coverage below the acceptable level yields a
                    // warning. For example, low coverage with noise above the warning threshold
                    // fails this guard's second clause but is caught by the next guard, so the
                    // icon is still a warning.
                    case var _ when ThresholdCheckHelperSO.IsCoverageAverageBelowAcceptable(sampleAverageCleanReads) && !ThresholdCheckHelperSO.IsNoiseAverageAboveWarningThreshold(sampleAverageNoisyReads):
                        averageReadsIcon = Resources.CreateWarningIcon(16, 16);      //  poor clean reads and a little noise 
                        break;

                    case var _ when ThresholdCheckHelperSO.IsNoiseAverageAboveWarningThreshold(sampleAverageNoisyReads):
                        averageReadsIcon = Resources.CreateWarningIcon(16, 16);
                        break;

                    default:
                        averageReadsIcon = Resources.CreatePassIcon(16, 16);
                        break;
                }

            }
            catch (Exception)
            {
                averageReadsIcon = Resources.CreateWarningIcon(16, 16);
            }

            return averageReadsIcon;
        }

        /// <summary>
        /// Same guards and order as ConvertTotalAverageReadsToIcon. Only the final case differs: a
        /// value outside both bands gets a new XRPictureBox with no image set here, not the pass
        /// icon.
        /// </summary>
        public static XRPictureBox ConvertAverageCleanReadsToIcon(MonitoringSampleSO sample, Model.SelectedIndividual selectedIndividual)
        {

            XRPictureBox averageCleanReadsIcon;
            double sampleAverageCleanReads = (double)sample.GetSampleAverageCleanReads(selectedIndividual);

            try
            {
                switch (true)

                {
                    case var _ when double.IsNaN(sampleAverageCleanReads):
                        averageCleanReadsIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    case var _ when ThresholdCheckHelperSO.IsCoverageAverageBelowErrorThreshold(sampleAverageCleanReads):
                        averageCleanReadsIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    case var _ when ThresholdCheckHelperSO.IsCoverageAverageWithinWarningThreshold(sampleAverageCleanReads):
                        averageCleanReadsIcon = Resources.CreateWarningIcon(16, 16);
                        break;

                    default:
                        // Because no image is assigned, a passing value leaves the report cell
                        // visually empty.
                        averageCleanReadsIcon = new XRPictureBox();
                        break;
                }

            }
            catch (Exception)
            {
                averageCleanReadsIcon = Resources.CreateErrorIcon(16, 16);
            }

            return averageCleanReadsIcon;
        }

        /// <summary>
        /// Mirrors ConvertAverageNoisyReadsToIcon: NaN or above the error threshold gives an error,
        /// and above the warning threshold gives a warning. A value below both gets an imageless
        /// XRPictureBox instead of the pass icon.
        /// </summary>
        public static XRPictureBox ConvertAverageNoiseToIcon(MonitoringSampleSO sample, Model.SelectedIndividual selectedIndividual)
        {
            XRPictureBox averageNoiseIcon;
            double sampleAverageNoisyReads = (double)sample.GetSampleAverageNoisyReads(selectedIndividual);
            try
            {
                switch (true)
                {
                    case var _ when double.IsNaN(sampleAverageNoisyReads):
                        averageNoiseIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    case var _ when ThresholdCheckHelperSO.IsNoiseAverageAboveErrorThreshold(sampleAverageNoisyReads):
                        averageNoiseIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    case var _ when ThresholdCheckHelperSO.IsNoiseAverageAboveWarningThreshold(sampleAverageNoisyReads):
                        averageNoiseIcon = Resources.CreateWarningIcon(16, 16);
                        break;

                    default:
                        averageNoiseIcon = new XRPictureBox();
                        break;
                }
            }
            catch (Exception)
            {
                averageNoiseIcon = Resources.CreateErrorIcon(16, 16);
            }

            return averageNoiseIcon;
        }

        /// <summary>
        /// Switches directly on the nullable flag. Null and true give the error icon, and false
        /// gives an imageless picture box, so a sample without a mix-up shows nothing.
        /// </summary>
        public static XRPictureBox ConvertSampleHasPossibleMixupToIcon(MonitoringSampleSO sample)
        {
            XRPictureBox? PossibleMixupIcon = null;
            try
            {
                bool? possibleMixup = sample.HasPossibleMixup;
                switch (possibleMixup)
                {
                    case null:
                        PossibleMixupIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    case true:
                        PossibleMixupIcon = Resources.CreateErrorIcon(16, 16);
                        break;

                    case false: // explicit false
                        PossibleMixupIcon = new XRPictureBox();
                        break;

                    default:
                        PossibleMixupIcon = Resources.CreateErrorIcon(16, 16);
                        break;
                }

            }
            catch (Exception)
            {
                // Any exception while reading the flag or building the icon yields the error icon,
                // so the method always returns a picture box.
                PossibleMixupIcon = Resources.CreateErrorIcon(16, 16);
            }

            return PossibleMixupIcon;
        }
    }
}
