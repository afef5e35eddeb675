using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZALMERA.Model.ModelSolidOrgans
{
    /// <summary>
    /// Represents a sample for applications which use screening-related data.
    /// </summary>
    public class ScreeningSampleSO
    {
        #region -------------------- Instance Variables --------------------

        private string _sampleName;
        private string _path;
        private List<ScreeningSampleMarkerSO> _markers;

        #endregion -------------------- Instance Variables --------------------



        #region -------------------- Constructors --------------------

        public ScreeningSampleSO()
        {
            // Markers is always null on a fresh instance, so this always assigns an empty list; a
            // later caller can still set Markers to null.
            if (Markers is null)
            {
                Markers = new List<ScreeningSampleMarkerSO>();
            }
        }

        #endregion -------------------- Constructors --------------------



        #region -------------------- Properties --------------------

        /// <summary>
        /// SampleName is marked as the key for DataAnnotations-based consumers, so it should
        /// identify the sample uniquely.
        /// </summary>
        [Key]
        public string SampleName
        {
            get
            {
                return _sampleName;
            }
            set
            {
                _sampleName = value;
            }
        }



        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }



        /// <summary>
        /// The setter accepts null, which is why the checks below return null rather than false in
        /// that case.
        /// </summary>
        public List<ScreeningSampleMarkerSO> Markers
        {
            get
            {
                return _markers;
            }
            set
            {
                _markers = value;
            }
        }



        /// <summary>
        /// Returns if this ScreeningSampleSO has markers with very low coverage (less than 100 hits).
        /// </summary>
        public bool? HasMarkersWithLowCoverage => CheckHasMarkersWithLowCoverage();



        /// <summary>
        /// Returns if this ScreeningSampleSO has markers with unexpected VAF.
        /// </summary>
        public bool? HasMarkersWithUnexpectedVaf => CheckHasMarkersWithUnexpectedVaf();



        /// <summary>
        /// Returns if the ScreeningSampleSO has noise in the background.
        /// </summary>
        public bool? HasMarkersWithBackgroundNoise => CheckHasMarkersWithBackgroundNoise();

        #endregion -------------------- Properties --------------------



        #region -------------------- Private Methods --------------------

        /// <summary>
        /// Checks if this ScreeningSampleSO has markers with a low coverage.
        /// </summary>
        private bool? CheckHasMarkersWithLowCoverage()
        {
            // Null means no marker list at all, while an empty list yields false, so callers can
            // tell the two apart.
            if (Markers is null)
            {
                return null;
            }

            // Returns on the first flagged marker; a null entry in the list would throw here.
            foreach (ScreeningSampleMarkerSO marker in Markers)
            {
                if (marker.HasLowCoverage)
                {
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// Checks if this ScreeningSampleSO has markers with an unexpected VAF.
        /// </summary>
        private bool? CheckHasMarkersWithUnexpectedVaf()
        {
            // Same null versus empty rule as the coverage check: no list gives null, an empty list
            // gives false.
            if (Markers is null)
            {
                return null;
            }
            
            foreach (ScreeningSampleMarkerSO marker in Markers)
            {
                // Markers with a NaN VAF never raise this flag, so a sample whose markers all lack
                // clean hits reports false.
                if (marker.HasUnexpectedVaf)
                {
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// Checks if this ScreeningSampleSO has markers with with noise in the background.
        /// </summary>
        /// <returns>A bool.</returns>
        private bool? CheckHasMarkersWithBackgroundNoise()
        {
            // Same null versus empty rule as the other checks.
            if (Markers is null)
            {
                return null;
            }

            foreach (ScreeningSampleMarkerSO marker in Markers)
            {
                // Any single marker with noise flags the whole sample; the other markers are not
                // examined.
                if (marker.HasBackgroundNoise)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion -------------------- Private Methods --------------------
    }
}
