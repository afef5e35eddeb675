using ZALMERA.Model.Extensions;

namespace ZALMERA.Model.ModelChimPlus
{
    /// <summary>
    /// Per-marker informativity record. It raises no change notifications, so a view bound to it
    /// will not see later edits made through these setters.
    /// </summary>
    public class InformativityChimPlus
    {
        private string markerID;
        private int markerIndex;
        private bool isInformative;
        private string combinedStat;
        private InformativeFor informativeFor;
        private InformativityType informativityType;
        private string recipientStat;
        private string donor1Stat;
        private string donor2Stat;

        public string MarkerID
        {
            get { return markerID; }
            set 
            {
                markerID = value;
            }
        }

        public int MarkerIndex
        {
            get { return markerIndex; }
            set 
            {
                markerIndex = value;
            }
        }

        /// <summary>
        /// Is it known for sure that the combination in the informativity
        /// is or is not failling under the "uninformative" criteria or not.
        /// </summary>
        public bool IsInformative
        {
            get { return isInformative; }
            set 
            { 
                isInformative = value;
            }
        }

        /// <summary>
        /// The statistics of the indivudial markers may be combined this way
        /// </summary>
        public string CombinedStat
        {
            get { return combinedStat; }
            set 
            { 
                combinedStat = value; 
            }
        }

        /// <summary>
        /// Determines if the informativity, regarding this marker, for this informativity
        /// is known to be informative, either for the recipient, the donor 2, or for both the
        /// recipient and the donor 2 alone
        /// </summary>
        public InformativeFor InformativeFor
        {
            get { return informativeFor; }
            set {
                informativeFor = value; }
        }

       
        /// <summary>
        /// InformativityType is stored apart from InformativeFor and IsInformative; no setter keeps
        /// the three in agreement, so whoever assigns one must update the others.
        /// </summary>
        public InformativityType InformativityType
        {
            get { return informativityType; }
            set { informativityType = value; }
        }

        /// <summary>
        /// The statistics are held as strings, not numbers, so any arithmetic on them needs parsing
        /// first.
        /// </summary>
        public string RecipientStat
        {
            get { return recipientStat; }
            set 
            {
                recipientStat = value;
            }
        }
        public string Donor1Stat
        {
            get { return donor1Stat; }
            set
            {
                donor1Stat = value;
            }
        }
        public string Donor2Stat
        {
            get { return donor2Stat; }
            set
            {
                donor2Stat = value;
            }
        }

        /// <summary>
        /// A new record starts as uninformative on all three properties; a marker is treated as
        /// informative only after a caller sets it so explicitly.
        /// </summary>
        public InformativityChimPlus()
        {
            InformativeFor = InformativeFor.Uninformative;
            InformativityType = InformativityType.Uninformative;
            this.IsInformative = false;
        }

    }
}
