using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace ZALMERA.Model
{
    /// <summary>
    /// Domain entity used for storing all information about a sample (including marker information): represents a View Model which gets information from Quality Overview UI
    /// </summary>
    public class ScreeningSampleV3
    {
        string sampleName;
        string path;

        /// <summary>
        /// SampleName is used for setting a primary key to the ScreeningSampleV3
        /// </summary>
        [Key]
        public string SampleName { get { return sampleName; } set { sampleName = value; } }

        /// <summary>
        /// Path is used for saving the path in the database
        /// </summary>
        public string Path { get { return path; } set { path = value; } }

        /// <summary>
        /// Holds all the markers belonging to a sample
        /// </summary>        
        public List<ScreeningSampleMarkerV3> Markers { get; set; }

        /// <summary>
        /// On a new instance Markers is always null here, so the list is always created; a later
        /// assignment of null is still allowed by the setter.
        /// </summary>
        public ScreeningSampleV3()
        {
            if (Markers == null)
            {
                Markers = new List<ScreeningSampleMarkerV3>();
            }
        }

        /// <summary>
        /// Gets a boolean value specifying whether or not the sample has/has not any markers with low coverage
        /// </summary>
        public bool? HasMarkersWithLowCoverage
        {
            // A null result means Markers was set to null, which is a different case from an empty
            // list, which gives false.
            get
            {
                return HasMarkerLowCoverage();
            }
        }

        /// <summary>
        /// Gets a boolean value specifying whether or not the sample has/has not any markers with unexpected vaf
        /// </summary>
        public bool? HasMarkersWithUnexpectedVaf
        {
            get
            {
                return HasMarkerWithUnexpectedVaf();
            }
        }

        /// <summary>
        /// Gets a boolean value specifying whether or not the sample has/has not any markers with background noise
        /// </summary>
        public bool? HasMarkersWithBackgroundNoise
        {
            get
            {
                return HasMarkerWithBackgroundNoise();
            }
        }

        #region private methods for screening v3
        /// <summary>
        /// Returns true if at least one marker in the specified sample has background noise 
        /// </summary>
        /// <returns></returns>
        private bool? HasMarkerWithBackgroundNoise()
        {
            if (this.Markers != null)
            {
                // Stops at the first flagged marker. Each check recomputes the VAF of every marker
                // it visits.
                foreach (var item in this.Markers)
                {
                    if (item.HasBackgroundNoise)
                    {
                        return true;
                    }
                }

                return false;
            }

            // Null is reachable only if Markers was assigned null after construction.
            return null;
        }

        /// <summary>
        /// Returns true if at least one marker in the specified sample has low coverage 
        /// </summary>
        /// <returns></returns>
        private bool? HasMarkerLowCoverage()
        {
            if (this.Markers != null)
            {
                foreach (var item in this.Markers)
                {
                    // Low coverage parses the hit strings, so one marker with a malformed count
                    // makes this property throw for the whole sample.
                    if (item.HasLowCoverage)
                    {
                        return true;
                    }
                }

                return false;
            }

            return null;
        }

        /// <summary>
        /// Returns true if at least one marker in the specified sample has unexpected vaf
        /// </summary>
        /// <returns></returns>
        private bool? HasMarkerWithUnexpectedVaf()
        {
            if (this.Markers != null)
            {
                foreach (var item in this.Markers)
                {
                    if (item.HasUnexpectedVaf)
                    {
                        return true;
                    }
                }

                return false;
            }

            return null;
        }


        #endregion
    }
}
