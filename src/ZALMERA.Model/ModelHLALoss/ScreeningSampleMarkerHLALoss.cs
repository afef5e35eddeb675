/*
 * Classifies one screened marker from hit counts held by its base class. VAF is ALT_HITS divided
 * by CLEAN_HITS, or -1 when there are no clean hits. The genotype label and the noise and
 * unexpected-VAF flags all read bands of that percentage, while coverage uses the raw ALT_HITS
 * plus REF_HITS sum.
 */
using System;

namespace ZALMERA.Model.ModelHLALoss
{
    public class ScreeningSampleMarkerHLALoss : SampleMarkerHLALoss
    {
        public ScreeningSampleMarkerHLALoss()
            : base()
        { }

        public string STAT
        {
            get { return GetSTAT(); }
        }

        public bool HasBackgroundNoise
        {
            get { return CheckIfHasBackgroundNoise(); }
        }

        public float VAF
        {
            get { return CalculateVariantAlleleFractionInFraction(); }
        }

        public float VAFInPercentage
        {
            get { return VAF * 100; }
        }

        public bool HasUnexpectedVaf
        {
            get { return CheckIfHasUnexpectedVaf(); }
        }

        private string GetSTAT()
        {
            switch (true)
            {
                // N/A
                case bool unspecified when VAF == -1f:
                    return "N/A";
                // The -1 check must come first, since -1 times 100 would otherwise match the +/+
                // band.
                case bool lessThan2 when VAFInPercentage <= 2f:
                    return "+/+";
                case bool atLeast98 when VAFInPercentage >= 98f:
                    return "-/-";
                // HETERO
                case bool hetero when VAFInPercentage is > 2f and < 98f:
                    return "+/-";
            }

            return null;
        }

        public bool HasLowCoverage
        {
            get
            {
                return CheckIfHasLowCoverage();
            }
        }

        private bool CheckIfHasLowCoverage()
        {
            // For example, 40 plus 55 hits totals 95, which is under 100 and so counts as low
            // coverage.
            if (Convert.ToUInt32(ALT_HITS) + Convert.ToUInt32(REF_HITS) < 100)
            {
                return true;
            }
            return false;
        }

        private bool CheckIfHasBackgroundNoise()
        {
            switch (true)
            {
                // BACKGROUND NOISE
                case bool lowNoise when VAFInPercentage is > 0.1f and < 1f:
                    return true;
                case bool highNoise when VAFInPercentage is > 99f and < 99.9f:
                    return true;
            }
            return false;
        }

        private float CalculateVariantAlleleFractionInFraction()
        {
            switch (true)
            {
                case bool ntc when CLEAN_HITS == 0:
                    break;
                default:
                    // For example, 30 alternate of 120 clean hits gives 0.25, or 25 percent.
                    float vaf = float.Parse(ALT_HITS) / CLEAN_HITS;
                    return float.Parse(vaf.ToString());
            }

            // Because -1 becomes -100 percent, no noise or unexpected band matches it.
            return -1;
            // Sample is not tested for this marker.
        }

        private bool CheckIfHasUnexpectedVaf()
        {
            switch (true)
            {
                // UNEXPECTED
                case bool lowUnexpected when VAFInPercentage is >= 1f and < 30f:
                    return true;
                case bool highUnexpected when VAFInPercentage is > 70f and <= 99f:
                    return true;
            }
            return false;
        }
    }
}
