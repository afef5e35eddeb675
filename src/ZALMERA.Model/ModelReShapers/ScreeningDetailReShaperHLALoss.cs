/*
 * Carries one marker's screening result for a recipient and donor pair. It holds the SNP id,
 * whether the marker is informative and for which side, a combined status string, both sample
 * markers, and the marker's type and index. Every property is a plain get and set over its backing
 * field with no checks. The constructor fills them all at once, and callers may overwrite any of
 * them later.
 */
namespace ZALMERA.Model.ModelReShapers
{
    public class ScreeningDetailReShaperHLALoss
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
        /// InformativeFor is unqualified, so it is looked up in ZALMERA.Model.ModelReShapers or its
        /// parent namespaces, not in ModelHLALoss like MarkerType and the markers.
        /// </summary>
        InformativeFor _informativeFor;
        public InformativeFor InformativeFor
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

        ModelHLALoss.MarkerType _markerType;
        public ModelHLALoss.MarkerType MarkerType
        {
            get
            {
                return _markerType;
            }
            set
            {
                _markerType = value;
            }
        }

        /// <summary>
        /// MarkerIndex has no range check; any int, including a negative one, is stored as given.
        /// </summary>
        int _markerIndex;
        public int MarkerIndex
        {
            get
            {
                return _markerIndex;
            }
            set
            {
                _markerIndex = value;
            }
        }

        ModelHLALoss.ScreeningSampleMarkerHLALoss _recipientMarker;
        public ModelHLALoss.ScreeningSampleMarkerHLALoss RecipientMarker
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

        ModelHLALoss.ScreeningSampleMarkerHLALoss _donorMarker;
        public ModelHLALoss.ScreeningSampleMarkerHLALoss DonorMarker
        {
            get
            {
                return _donorMarker;
            }
            set
            {
                _donorMarker = value;
            }
        }

        /// <summary>
        /// Assigns through the properties rather than the fields. IsInformative and InformativeFor
        /// are passed separately and are not checked against each other, and null markers or
        /// strings are kept as null.
        /// </summary>
        public ScreeningDetailReShaperHLALoss(string sNPID, bool isInformative,
            InformativeFor informativeFor, string combinedStatus,
            ModelHLALoss.ScreeningSampleMarkerHLALoss recipientMarker,
            ModelHLALoss.ScreeningSampleMarkerHLALoss donorMarker,
            ModelHLALoss.MarkerType markerType, int markerIndex)
        {
            this.SNPID = sNPID;
            this.IsInformative = isInformative;
            this.InformativeFor = informativeFor;
            this.CombinedStatus = combinedStatus;
            this.RecipientMarker = recipientMarker;
            this.DonorMarker = donorMarker;
            this.MarkerType = markerType;
            this.MarkerIndex = markerIndex;
        }
    }
}
