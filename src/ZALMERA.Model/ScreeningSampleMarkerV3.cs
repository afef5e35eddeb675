using System;
using System.Linq;

namespace ZALMERA.Model
{
    /// <summary>
    /// Domain entity used for storing all information about a sample's markers: represents a View Model which gets information from Quality Overview UI
    /// </summary>
    public class ScreeningSampleMarkerV3 : SampleMarker
    {
        /// <summary>
        /// STAT = Status
        /// </summary>
        public string STAT
        {
            // Recomputed on every read from the current hit counts, so the status always follows
            // ALT_HITS and CLEAN_HITS.
            get
            {
                return GetStat();
            }
        }

        /// <summary>
        /// Property for indicating whether a TCR (markerName) has background noise.
        /// </summary>
        public bool HasBackgroundNoise
        {
            get
            {
                return IsVafWithBackgroundNoiseStatus();
            }
        }

        public float VAF
        {
            get { return GetVaf(); }
        }

        /// <summary>
        /// calculate percentage of vaf (read ratio)
        /// vaf:
        ///     - value between 0 and 1 -> already percentage value
        ///     - type: float/int
        /// </summary>
        public float VAFInPercentage
        {
            get { return VAF * 100; }
        }

        /// <summary>
        /// Property for indicating whether a TCR (markerName) has unexpected VAF.
        /// </summary>
        public bool HasUnexpectedVaf
        {
            get
            {
                return IsVafWithUnexpectedStatus();
            }
        }

        #region private methods
        /// <summary>
        /// Computes the status of a marker based on the VAF (read ratio)
        /// </summary>
        /// <returns>a status which can be: N/A, -/-, +/-, +/+</returns>
        private string GetStat()
        {
            // Checked first so the -1 sentinel never reaches the band tests, where -100 percent
            // would be read as "+/+".
            if (VAF == Thresholds.VAF_INVALID)
            {
                return "N/A";
            }

            // The lower band is inclusive: a VAF of exactly 2 percent still yields "+/+".
            if (VAFInPercentage <= Thresholds.VAF_T1)
            {
                return "+/+";
            }

            // The upper band is inclusive: exactly 98 percent yields "-/-".
            if (VAFInPercentage >= Thresholds.VAF_T2)
            {
                return "-/-";
            }

            if (VAFInPercentage > Thresholds.VAF_T1 && VAFInPercentage < Thresholds.VAF_T2)
            {
                return "+/-";
            }

            // With the three ranges above covering every number, this is reached only for NaN,
            // where every comparison is false.
            return null;
        }

        public bool HasLowCoverage
        {
            get
            {
                return HasMarkerLowCoverage();
            }
        }

        private bool HasMarkerLowCoverage()
        {
            // Both counts are parsed with Convert.ToUInt32, so a negative or non-numeric string
            // throws here instead of counting as low. Example: 60 + 30 = 90 is below 100, so
            // coverage is low.
            if (Convert.ToUInt32(ALT_HITS) + Convert.ToUInt32(REF_HITS) < Thresholds.SCREENING_LOW_COVERAGE_TOTAL_LIMIT)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether or not a marker's VAF status is one of the statuses which shows background noise. (for screening v3)
        /// Statuses marked in Red.
        /// </summary>
        /// <returns></returns>
        private bool IsVafWithBackgroundNoiseStatus()
        {
            // Both bounds are exclusive: 0.1 and 1 percent themselves are not noise. The invalid
            // -1 VAF gives -100 percent and falls outside both bands.
            if (VAFInPercentage < Thresholds.SCREENING_BACKGROUND_NOISE_Q2 && VAFInPercentage > Thresholds.SCREENING_BACKGROUND_NOISE_Q1)
            {
                return true;
            }

            if (VAFInPercentage < Thresholds.SCREENING_BACKGROUND_NOISE_Q4 && VAFInPercentage > Thresholds.SCREENING_BACKGROUND_NOISE_Q3)
            {
                return true;
            }

            return false;
        }

        private float GetVaf()
        {
            // A zero CLEAN_HITS has no ratio, so the -1 sentinel is returned instead of dividing
            // by zero.
            if (CLEAN_HITS != 0)
            {
                // The ratio uses CLEAN_HITS, not ALT_HITS plus REF_HITS as the coverage check
                // does. Example: 30 alt over 120 clean gives 0.25, which is 25 percent.
                float vaf = float.Parse(ALT_HITS) / (float)CLEAN_HITS;
               return float.Parse(vaf.ToString());
            }

            return ((float)(Thresholds.VAF_INVALID));
        }

        /// <summary>
        /// Checks whether or not a marker's VAF status is one of the statuses which show unexpected vaf. (for screening v3)
        /// Statuses marked in Orange.
        /// </summary>
        /// <returns></returns>
        private bool IsVafWithUnexpectedStatus()
        {
            // Exclusive bounds: 1 and 40 percent are not unexpected, so a value of exactly 1
            // percent is flagged by neither this check nor background noise.
            if (VAFInPercentage < Thresholds.SCREENING_UNEXPECTED_VAF_Q2_LIMIT && VAFInPercentage > Thresholds.SCREENING_UNEXPECTED_VAF_Q1_LIMIT)
            {
                return true;
            }

            if (VAFInPercentage < Thresholds.SCREENING_UNEXPECTED_VAF_Q4_LIMIT && VAFInPercentage > Thresholds.SCREENING_UNEXPECTED_VAF_Q3_LIMIT)
            {
                return true;
            }

            return false;
        }
        #endregion
    }

}
