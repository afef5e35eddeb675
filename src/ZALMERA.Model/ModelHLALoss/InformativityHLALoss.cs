/*
 * Holds the outcome of an informativity check for one marker: its identifier and index, its type,
 * the recipient, donor and combined stat strings, and whether and for whom the marker is
 * informative. The class is a plain record with no logic beyond its constructor, and each property
 * reads and writes its own field directly.
 */
namespace ZALMERA.Model.ModelHLALoss
{
    public class InformativityHLALoss
    {

        #region Fields

        private string markerID;
        private int markerIndex;
        /// <summary>
        /// This flag and informativeFor are stored separately, and no member here derives one from
        /// the other, so code that sets one has to set the other to match.
        /// </summary>
        private bool isInformative;
        private string combinedStat;
        private InformativeFor informativeFor;
        private MarkerType markerType;
        private string recipientStat;
        private string donorStat;

        #endregion

        #region Properties

        public string MarkerID
        {
            get { return this.markerID; }
            set { this.markerID = value; }
        }

        public int MarkerIndex
        {
            get { return this.markerIndex; }
            set { this.markerIndex = value; }
        }

        public bool IsInformative
        {
            get { return this.isInformative; }
            set { this.isInformative = value; }
        }

        public string CombinedStat
        {
            get { return this.combinedStat; }
            set { this.combinedStat = value; }
        }

        public InformativeFor InformativeFor
        {
            get { return this.informativeFor; }
            set { this.informativeFor = value; }
        }

        public MarkerType MarkerType
        {
            get { return this.markerType; }
            set { this.markerType = value; }
        }

        public string RecipientStat
        {
            get { return this.recipientStat; }
            set { this.recipientStat = value; }
        }

        public string DonorStat
        {
            get { return this.donorStat; }
            set { this.donorStat = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Both informativity fields are set explicitly, so a newly created record reads as
        /// uninformative until a caller marks it otherwise.
        /// </summary>
        public InformativityHLALoss()
        {
            this.InformativeFor = InformativeFor.Uninformative;
            this.IsInformative = false;
        }

        #endregion
    }
}
