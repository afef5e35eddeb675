/*
 * Holds screening details as strings: an identifier, the kit used, informative-marker counts for
 * the recipient and two donors, the uninformative markers and a donor identifier. Each property
 * simply reads or writes its backing field, so unassigned values remain null, and nothing here
 * checks that the values agree with one another.
 */
namespace ZALMERA.Model.Reports
{
    public class ScreeningInformation
    {
        #region Properties

        private string id;
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        private string usedKit;
        public string UsedKit
        {
            get
            {
                return usedKit;
            }
            set
            {
                usedKit = value;
            }
        }

        /// <summary>
        /// The counts are stored as strings, so a value such as "12" is not parsed and a
        /// non-numeric entry is accepted; any arithmetic needs a conversion by the caller.
        /// </summary>
        private string numberOfMarkersInformativeForRecipient;
        public string NumberOfMarkersInformativeForRecipient
        {
            get
            {
                return numberOfMarkersInformativeForRecipient;
            }
            set
            {
                numberOfMarkersInformativeForRecipient = value;
            }
        }

        private string numberOfMarkersInformativeForDonor1;
        public string NumberOfMarkersInformativeForDonor1
        {
            get
            {
                return numberOfMarkersInformativeForDonor1;
            }
            set
            {
                numberOfMarkersInformativeForDonor1 = value;
            }
        }

        private string numberOfMarkersInformativeForDonor2;
        public string NumberOfMarkersInformativeForDonor2
        {
            get
            {
                return numberOfMarkersInformativeForDonor2;
            }
            set
            {
                numberOfMarkersInformativeForDonor2 = value;
            }
        }

        /// <summary>
        /// This is a single string rather than a list, so how several markers are joined is up to
        /// whoever sets it.
        /// </summary>
        private string uninformativeMarkers;
        public string UninformativeMarkers
        {
            get
            {
                return uninformativeMarkers;
            }
            set
            {
                uninformativeMarkers = value;
            }
        }

        private string donorId;
        public string DonorId
        {
            get
            {
                return donorId;
            }
            set
            {
                donorId = value;
            }
        }

        #endregion Properties
    }
}
