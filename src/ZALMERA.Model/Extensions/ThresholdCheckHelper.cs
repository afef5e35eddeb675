/*
 * Rates noise and coverage averages against fixed error and warning limits. Both classes share the
 * noise and error-coverage limits and differ only in the coverage warning band's upper bound
 * (10,000 versus 5,000); the second adds a below-acceptable check.
 */
namespace ZALMERA.Model.Extensions
{
    public static class ThresholdCheckHelper
    {
        public static bool IsNoiseAverageAboveErrorThreshold(double noiseAverage)
        {
            // The comparison is strict, so an average of exactly 2 is only a warning.
            return (noiseAverage > 2);
        }

        public static bool IsNoiseAverageAboveWarningThreshold(double noiseAverage)
        {
            return (noiseAverage > 1);
        }

        public static bool IsCoverageAverageBelowErrorThreshold(double coverageAverage)
        {
            return (coverageAverage < 1_000);
        }

        public static bool IsCoverageAverageWithinWarningThreshold(double coverageAverage)
        {
            // The band is half-open: 1,000 is a warning, 10,000 is not, and 999 falls to the error
            // check instead.
            return ((coverageAverage < 10_000) && (coverageAverage >= 1_000));
        }
    }

    public static class ThresholdCheckHelperSO

    {
        public static bool IsNoiseAverageAboveErrorThreshold(double noiseAverage)
        {
            return (noiseAverage > 2);
        }

        public static bool IsNoiseAverageAboveWarningThreshold(double noiseAverage)
        {
            return (noiseAverage > 1);
        }

        public static bool IsCoverageAverageBelowErrorThreshold(double coverageAverage)
        {
            return (coverageAverage < 1_000);
        }

        public static bool IsCoverageAverageWithinWarningThreshold(double coverageAverage)
        {
            return ((coverageAverage < 5_000) && (coverageAverage >= 1_000));
        }

        public static bool IsCoverageAverageBelowAcceptable(double coverageAverage)
        {
            // This is true for both error-level and warning-level coverage, so 800 and 3,000 both
            // return true.
            return (coverageAverage < 5_000);
        }
    }
}
