/*
 * Carries one marker's screening result for a recipient and two transplant samples. It holds the
 * SNP id, whether the marker is informative and for which sample, a combined status string and the
 * three sample markers. It follows the same shape as ScreeningDetailReShaperHLALoss, but it has a
 * second transplant marker and no marker type or index. Its informative and marker types come from
 * ModelSolidOrgans.
 */
namespace ZALMERA.Model.ModelReShapers
{
    public class ScreeningDetailReShaperSO
    {
        string _SNPID;
        public string SNPID
        {
            get
            {
                return _SNPID;
            }
            set
            {
                _SNPID = value;
            }
        }

        bool _isInformative;
        public bool IsInformative
        {
            get
            {
                return _isInformative;
            }
            set
            {
                _isInformative = value;

            }
        }

        string _combinedStatus;
        public string CombinedStatus
        {
            get
            {
                return _combinedStatus;
            }
            set
            {
                _combinedStatus = value;
            }
        }

        /// <summary>
        /// Qualified as ModelSolidOrgans.InformativeForSO, a different type from the InformativeFor
        /// used by the HLA-loss reshaper.
        /// </summary>
        ModelSolidOrgans.InformativeForSO _informativeFor;
        public ModelSolidOrgans.InformativeForSO InformativeFor
        {
            get
            {
                return _informativeFor;
            }
            set
            {
                _informativeFor = value;
            }
        }

        ModelSolidOrgans.ScreeningSampleMarkerSO _recipientMarker;
        public ModelSolidOrgans.ScreeningSampleMarkerSO RecipientMarker
        {
            get
            {
                return _recipientMarker;
            }
            set
            {
                _recipientMarker = value;
            }
        }

        /// <summary>
        /// Transplant1Marker and Transplant2Marker are independent slots; nothing requires the
        /// second to be set when the first is, so either may be null.
        /// </summary>
        ModelSolidOrgans.ScreeningSampleMarkerSO _transplant1Marker;
        public ModelSolidOrgans.ScreeningSampleMarkerSO Transplant1Marker
        {
            get
            {
                return _transplant1Marker;
            }
            set
            {
                _transplant1Marker = value;
            }
        }

        ModelSolidOrgans.ScreeningSampleMarkerSO _transplant2Marker;
        public ModelSolidOrgans.ScreeningSampleMarkerSO Transplant2Marker
        {
            get
            {
                return _transplant2Marker;
            }
            set
            {
                _transplant2Marker = value;
            }
        }

        /// <summary>
        /// Fills every property at once through setters that store values unchanged. The two
        /// transplant markers share one type, so a call that swaps them still compiles.
        /// </summary>
        public ScreeningDetailReShaperSO(string sNPID, bool isInformative,
            ModelSolidOrgans.InformativeForSO informativeFor, string combinedStatus,
            ModelSolidOrgans.ScreeningSampleMarkerSO recipientMarker,
            ModelSolidOrgans.ScreeningSampleMarkerSO transplant1Marker,
            ModelSolidOrgans.ScreeningSampleMarkerSO transplant2Marker)
        {
            this.SNPID = sNPID;
            this.IsInformative = isInformative;
            this.InformativeFor = informativeFor;
            this.CombinedStatus = combinedStatus;
            this.RecipientMarker = recipientMarker;
            this.Transplant1Marker = transplant1Marker;
            this.Transplant2Marker = transplant2Marker;
        }
    }

}
