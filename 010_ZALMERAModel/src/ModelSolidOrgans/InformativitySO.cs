namespace ZALMERA.Model.ModelSolidOrgans
{
    /// <summary>
    /// One marker's informativity result for a solid-organ screening; a new instance starts
    /// uninformative.
    /// </summary>
    public class InformativitySO
    {
        private string markerID;
        private bool isInformative;
        private string combinedStat;
        private InformativeForSO informativeFor;
        private string recipientStat;
        private string donor1Stat;
        private string donor2Stat;

        public string MarkerID
        {
            get { return markerID; }
            set { markerID = value; }
        }

        public bool IsInformative
        {
            get { return isInformative; }
            set { isInformative = value; }
        }

        public string CombinedStat
        {
            get { return combinedStat; }
            set { combinedStat = value; }
        }

        public InformativeForSO InformativeFor
        {
            get { return informativeFor; }
            set { informativeFor = value; }
        }

        public string RecipientStat
        {
            get { return recipientStat; }
            set { recipientStat = value; }
        }

        public string Donor1Stat
        {
            get { return donor1Stat; }
            set { donor1Stat = value; }
        }

        public string Donor2Stat
        {
            get { return donor2Stat; }
            set { donor2Stat = value; }
        }

        public InformativitySO()
        {
            this.InformativeFor = InformativeForSO.Uninformative;
            IsInformative = false;
        }
    }
}
