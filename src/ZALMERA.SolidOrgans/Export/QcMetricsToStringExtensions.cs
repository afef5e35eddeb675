/*
 * Converts three boolean quality-control flags into short export labels: each method returns its
 * own code when the flag is true and "None" when it is false.
 */
namespace ZALMERA.SolidOrgans.Export
{
    public static class QcMetricsToStringExtensions
    {
        public static string HasLowCoverageToString(this bool hasLowCoverage)
        {
            // All three methods use this same default, so any unset flag exports as "None".
            string flags = "None";

            if (hasLowCoverage)
                flags = "LC";

            return flags;
        }

        public static string HasBackgroundNoiseToString(this bool hasBackgroundNoise)
        {
            string flags = "None";

            if (hasBackgroundNoise)
                flags = "BN";

            return flags;
        }

        public static string HasUnexpectedVafToString(this bool hasUnexpectedVaf)
        {
            string flags = "None";

            // As with the other two methods, this code is the only alternative to "None".
            if (hasUnexpectedVaf)
                flags = "UV";

            return flags;
        }
    }
}
