/*
 * Bundles the screening outcome for one SNPID: whether it is informative and for whom, a combined
 * status string, and the markers for the recipient and two donors. All values arrive through the
 * constructor. They stay readable and replaceable through plain get/set properties with no checks
 * or change notification.
 */
namespace ZALMERA.Model
{
    public class ScreeningDetailReShaper
    {
        private string _SNPID;
        private bool _IsInformative;
        private string _CombinedStatus;
        private InformativeFor _InformativeFor;
        private ScreeningSampleMarkerV3 _RecipientMarker;
        private ScreeningSampleMarkerV3 _Donor1Marker;
        private ScreeningSampleMarkerV3 _Donor2Marker;

        public string SNPID { get { return _SNPID; } set { _SNPID = value; } }
        public bool IsInformative { get { return _IsInformative; } set { _IsInformative = value; } }
        public string CombinedStatus { get { return _CombinedStatus; } set { _CombinedStatus = value; } }
        public InformativeFor InformativeFor { get { return _InformativeFor; } set { _InformativeFor = value; } }
        public ScreeningSampleMarkerV3 RecipientMarker { get { return _RecipientMarker; } set { _RecipientMarker = value; } }
        public ScreeningSampleMarkerV3 Donor1Marker { get { return _Donor1Marker; } set { _Donor1Marker = value; } }
        public ScreeningSampleMarkerV3 Donor2Marker { get { return _Donor2Marker; } set { _Donor2Marker = value; } }

        /// <summary>
        /// The parameter order puts informativeFor before combinedStatus, the reverse of the
        /// property order, so positional callers must follow this signature. Each argument,
        /// including a null marker, is stored as given.
        /// </summary>
        public ScreeningDetailReShaper(string sNPID, bool isInformative, InformativeFor informativeFor, string combinedStatus, ScreeningSampleMarkerV3 recipientMarker, ScreeningSampleMarkerV3 donor1Marker, ScreeningSampleMarkerV3 donor2Marker)
        {
            this.SNPID = sNPID;
            this.IsInformative = isInformative;
            this.InformativeFor = informativeFor;
            this.CombinedStatus = combinedStatus;
            this.RecipientMarker = recipientMarker;
            this.Donor1Marker = donor1Marker;
            this.Donor2Marker=donor2Marker;
        }
    }
}
