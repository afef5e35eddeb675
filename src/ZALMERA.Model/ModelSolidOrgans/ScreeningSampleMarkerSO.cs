using System;
using System.Linq;

namespace ZALMERA.Model.ModelSolidOrgans
{
    /// <summary>
    /// Represents a marker of a ScreeningSample.
    /// </summary>
    public class ScreeningSampleMarkerSO : SampleMarkerSO
    {
        #region -------------------- Properties --------------------

        /// <summary>
        /// Returns the status of the marker.
        /// </summary>
        public string STAT => GetStatus();



        /// <summary>
        /// Returns if the marker has background noise.
        /// </summary>
        public bool HasBackgroundNoise => CheckHasNoise();



        /// <summary>
        /// Returns the VAF of the marker
        /// </summary>
        public double VAF => GetVaf();



        /// <summary>
        /// Returns the VAF of the marker in percentage.
        /// </summary>
        public double VAFInPercentage => Math.Round((VAF * 100), 6);



        /// <summary>
        /// Returns if the marker has an unexpected VAF.
        /// </summary>
        public bool HasUnexpectedVaf => CheckHasUnexpectedVaf();



        /// <summary>
        /// Returns if the marker has low coverage.
        /// </summary>
        public bool HasLowCoverage => CheckHasLowCoverage();

        #endregion -------------------- Properties --------------------



        #region -------------------- Private Methods --------------------

        /// <summary>
        /// Determines the status of the marker from its VAF.
        /// </summary>
        /// <returns>A string.</returns>
        private string GetStatus()
        {
            // NaN only arises when CLEAN_HITS is zero; every comparison against NaN is false, so
            // this check must stay first or the marker would fall through to null.
            if (double.IsNaN(VAFInPercentage))
            {
                return "N/A";
            }

            // A VAF of 2 percent or less counts as "+/+"; for example 1 alt hit in 100 clean hits
            // is 1 percent and yields "+/+".
            if (VAFInPercentage <= 2)
            {
                return "+/+";
            }

            if (VAFInPercentage >= 98)
            {
                return "-/-";
            }

            // With a finite VAF this branch always holds, so the trailing null is never reached.
            if (VAFInPercentage > 2 && VAFInPercentage < 98)
            {
                return "+/-";
            }

            return null;
        }



        /// <summary>
        /// Checks if this marker has noise in the background.
        /// </summary>
        /// <returns>A bool.</returns>
        private bool CheckHasNoise()
        {
            // Both ranges are open, so exactly 1 or exactly 99 percent is not noise; these bands
            // lie inside the "+/+" and "-/-" status ranges.
            if (VAFInPercentage < 1 && VAFInPercentage > 0.1)
            {
                return true;
            }

            if (VAFInPercentage < 99.9 && VAFInPercentage > 99)
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// Returns the VAF of the marker.
        /// </summary>
        private double GetVaf()
        {
            // Without this guard the double division would still give NaN, or Infinity when
            // ALT_HITS is nonzero.
            if (CLEAN_HITS == 0)
            {
                return double.NaN;
            }

            // Example: 45 alt hits over 150 clean hits gives 0.3, shown as 30 percent.
            return Convert.ToDouble(ALT_HITS) / Convert.ToDouble(CLEAN_HITS);
        }



        /// <summary>
        /// Checks if the marker has an unexpected VAF.
        /// </summary>
        /// <returns>A bool.</returns>
        private bool CheckHasUnexpectedVaf()
        {
            // The ranges 40 to 60 percent and up to 1 or from 99 percent are expected; a NaN VAF
            // is never flagged.
            if (VAFInPercentage < 40 && VAFInPercentage > 1)
            {
                return true;
            }

            if (VAFInPercentage < 99 && VAFInPercentage > 60)
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// Checks if the marker has a low coverage.
        /// </summary>
        /// <returns>A bool</returns>
        private bool CheckHasLowCoverage()
        {
            // Coverage uses ALT_HITS plus REF_HITS, not CLEAN_HITS; for example 60 + 39 = 99 is
            // low and 60 + 40 = 100 is not.
            if ((Convert.ToUInt32(ALT_HITS) + Convert.ToUInt32(REF_HITS)) >= 100)
            {
                return false;
            }

            return true;
        }

        #endregion -------------------- Private Methods --------------------
    }
}
