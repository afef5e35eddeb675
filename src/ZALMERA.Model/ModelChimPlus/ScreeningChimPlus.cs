/*
 * Holds one chimerism screening: a recipient, one or two donors and a per-marker informativity
 * table that records which individual each marker can tell apart. InitializeInformativityTable
 * runs three passes in a fixed order. The recipient pass builds a fresh row for every recipient
 * marker, then the donor 1 and donor 2 passes look those rows up by marker ID and add their own
 * status and classification. The count properties are computed from the table on each read, so
 * SetInformativeCounters raises change notifications for them after the table changes. Replacing
 * or removing an individual through the internal Set and Remove methods can issue a new ID, and
 * removal also drops the table.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ZALMERA.Common;
using ZALMERA.Model.Extensions;

namespace ZALMERA.Model.ModelChimPlus
{
    public class ScreeningChimPlus : CommonBase, ICloneable
    {
        #region Properties

        /// <summary>
        /// Identifies this screening; a fresh Guid replaces it when an individual is removed, set
        /// for the first time, or set with isLoaded true.
        /// </summary>
        private Guid id;

        private RecipientChimPlus recipient;
        private DonorChimPlus donor1;
        private DonorChimPlus donor2;
        /// <summary>
        /// Null until a recipient pass runs, and null again after ResetInformativityTable; the
        /// count properties report -1 while it is null.
        /// </summary>
        private ObservableCollection<InformativityChimPlus> informativityTable;


        /// <summary>
        /// True exactly when Donor2 is set; the informativity passes also need
        /// Donor2.ScreeningSample before they use the second donor.
        /// </summary>
        public bool DualDonor
        {
            get => Donor2 != null;
        }

        public Guid ID
        {
            get => id;
            set => id = value;
        }

        public string DisplayID
        {
            // Guid.ToString() uses the hyphenated format, so the first 8 characters are the first
            // hex group of the ID.
            get => ID.ToString().Substring(0, 8);
        }

        public RecipientChimPlus Recipient
        {
            get => recipient;
            set
            {
                recipient = value;
                RaisePropertyChanged("Recipient");
                RaisePropertyChanged("DualDonor");
            }
        }

        public DonorChimPlus Donor1
        {
            get => donor1;
            set
            {
                donor1 = value;
                RaisePropertyChanged("Donor1");
                RaisePropertyChanged("DualDonor");
            }
        }

        public DonorChimPlus Donor2
        {
            get => donor2;
            set
            {
                donor2 = value;
                RaisePropertyChanged("Donor2");
                // DualDonor is derived from Donor2, so it is announced again whenever Donor2
                // changes.
                RaisePropertyChanged("DualDonor");
            }
        }

        public ObservableCollection<InformativityChimPlus> InformativityTable
        {
            get => informativityTable;
            set
            {
                informativityTable = value;
                RaisePropertyChanged("InformativityTable");
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Copies the ID and the three individual references into a new instance;
        /// InformativityTable is not assigned, so the copy starts with a null table and its counts
        /// read -1.
        /// </summary>
        public object Clone()
        {
            return new ScreeningChimPlus()
            {
                ID = this.ID,
                Recipient = this.Recipient,
                Donor1 = this.Donor1,
                Donor2 = this.Donor2,
            };
        }

        public int RecipientInformativeCount
        {
            get
            {
                // Counts rows tagged for the recipient; -1 means no table has been built, which is
                // not the same as a built table with zero informative rows.
                if (InformativityTable != null)
                    return InformativityTable.Where(d => d.InformativeFor == InformativeFor.Recipient).Count();
                else
                    return -1;
            }
        }

        public int Donor1InformativeCount
        {
            get
            {
                if (InformativityTable != null)
                    return InformativityTable.Where(d => d.InformativeFor == InformativeFor.Donor1).Count();
                else
                    return -1;
            }
        }

        public int Donor2InformativeCount
        {
            get
            {
                if (InformativityTable != null)
                    return InformativityTable.Where(d => d.InformativeFor == InformativeFor.Donor2).Count();
                else
                    return -1;
            }
        }

        public int UninformativeCount
        {
            get
            {
                if (InformativityTable != null)
                    return InformativityTable.Where(d => d.InformativeFor == InformativeFor.Uninformative).Count();
                else
                    return -1;
            }
        }

        public int TotalInformativeCount
        {
            get
            {
                // Sums the three informative counts and leaves out uninformative rows; the null
                // check comes first, so the -1 values of the parts are never added together.
                if (InformativityTable == null)
                    return -1;
                else
                    return RecipientInformativeCount + Donor1InformativeCount + Donor2InformativeCount;
            }
        }

        /// <summary>
        /// A new ID is issued when no recipient was set yet or when isLoaded is true; replacing an
        /// existing recipient with isLoaded false keeps the current ID. The informativity table is
        /// left as it is.
        /// </summary>
        internal void SetNewRecipient(RecipientChimPlus recipient, bool isLoaded)
        {
            if (Recipient == null)
                GenerateNewID();
            else if (isLoaded)
                GenerateNewID();

            Recipient = recipient;
        }

        /// <summary>
        /// Clears the recipient, issues a new ID and drops the table, so the count properties fall
        /// back to -1; the counters are not announced again here.
        /// </summary>
        internal void RemoveRecipient()
        {
            Recipient = null;
            GenerateNewID();

            ResetInformativityTable();
        }

        internal void SetNewDonor1(DonorChimPlus value, bool isLoaded)
        {
            if (Donor1 == null)
                GenerateNewID();
            else if (isLoaded)
                GenerateNewID();

            Donor1 = value;
        }

        internal void RemoveDonor1()
        {
            Donor1 = null;

            GenerateNewID();

            ResetInformativityTable();
        }

        /// <summary>
        /// Same ID rule as SetNewRecipient and SetNewDonor1, but the Guid is assigned directly
        /// rather than through GenerateNewID.
        /// </summary>
        internal void SetNewDonor2(DonorChimPlus value, bool isLoaded)
        {
            if (Donor2 == null)
            {
                ID = Guid.NewGuid();
            }
            else if (isLoaded)
            {
                ID = Guid.NewGuid();
            }
            Donor2 = value;
        }

        internal void RemoveDonor2()
        {
            Donor2 = null;

            GenerateNewID();

            ResetInformativityTable();
        }

        private void GenerateNewID()
        {
            ID = Guid.NewGuid();
        }

        /// <summary>
        /// The count properties have no setters, so this is how bindings learn that they changed;
        /// call it after any table rebuild or reset.
        /// </summary>
        public void SetInformativeCounters()
        {
            RaisePropertyChanged("RecipientInformativeCount");
            RaisePropertyChanged("Donor1InformativeCount");
            RaisePropertyChanged("Donor2InformativeCount");
            RaisePropertyChanged("TotalInformativeCount");
            RaisePropertyChanged("UninformativeCount");
        }

        /// <summary>
        /// Requires a recipient and donor 1, each with a screening sample; donor 2 is optional and
        /// not checked, since the passes use it only when DualDonor and its sample are present.
        /// </summary>
        public bool CheckIfScreeningIsValid()
        {
            if (this == null)
                return false;
            else if (Recipient == null)
                return false;
            else if (Recipient.ScreeningSample == null)
                return false;
            else if (Donor1 == null)
                return false;
            else if (Donor1.ScreeningSample == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Only raises the counter notifications again; the table itself is not cleared.
        /// </summary>
        public void ResetScreeningValues()
        {
            SetInformativeCounters();
        }

        public void ResetInformativityTable()
        {
            InformativityTable = null;
        }

        /// <summary>
        /// Order matters: the recipient pass creates InformativityTable, and the donor passes find
        /// rows in it with Single, which fails on a null table or on a marker missing from it. The
        /// lists the passes return are not used here; the full table is returned instead.
        /// </summary>
        public ObservableCollection<InformativityChimPlus> InitializeInformativityTable()
        {
            GetInformativityTableForRecipient();
            GetInformativityTableForDonor1();
            GetInformativityTableForDonor2();
            SetInformativeCounters();

            return InformativityTable;
        }

        public ObservableCollection<InformativityChimPlus> GetInformativityTableForRecipient()
        {
            ObservableCollection<InformativityChimPlus> admissibleMarkers;

            // Starts a fresh table and discards any earlier rows and classifications;
            // admissibleMarkers collects only the rows that are informative for the recipient.
            InformativityTable = new ObservableCollection<InformativityChimPlus>();
            admissibleMarkers = new ObservableCollection<InformativityChimPlus>();

            #region Loop through each Marker
            foreach (var marker in Recipient.ScreeningSample.Markers)
            {
                #region Add the SNP to the table
                var tableItem = new InformativityChimPlus();

                tableItem.MarkerID = marker.SNPID;
                tableItem.RecipientStat = marker.STAT;
                tableItem.MarkerIndex = marker.MarkerIndex;

                #endregion eof Add the SNP to the table

                #region Check if the recipient marker is informative

                // Pairs are tried in list order, and the first pair matching both the recipient
                // and donor 1 statuses decides the row; a row with no match keeps whatever
                // InformativeFor value it was created with.
                var informativePairs = InformativePairs.infrmativePairs.ToList();

                foreach (var informativePair in informativePairs)
                {
                    if (marker.STAT != informativePair.Individual1Status)
                        continue;

                    // Single throws if donor 1's sample lacks this SNP or holds it twice, so both
                    // samples must carry the same markers.
                    var donor1MarkerSTAT = Donor1.ScreeningSample.Markers.Single(m => m.SNPID == marker.SNPID).STAT;
                    if (donor1MarkerSTAT != informativePair.Individual2Status)
                        continue;

                    #region Has Donor 2
                    // With a second donor, the marker counts for the recipient only when both
                    // donors share the pair's second status; if donor 2 differs, the loop still
                    // stops and the row is not marked informative.
                    if (DualDonor && Donor2.ScreeningSample != null)
                    {
                        var donor2MarkerSTAT = Donor2.ScreeningSample.Markers.Single(m => m.SNPID == marker.SNPID).STAT;
                        if (donor2MarkerSTAT == informativePair.Individual2Status)
                        {
                            tableItem.IsInformative = true;
                            tableItem.InformativeFor = InformativeFor.Recipient;
                            tableItem.CombinedStat = GetCombinedStat(informativePair.Individual1Status, informativePair.Individual2Status);
                            tableItem.InformativityType = InformativityType.HeterozygousPatient;
                        }
                        break;
                    }
                    #endregion

                    #region SINGLE_DONOR
                    tableItem.IsInformative = true;
                    tableItem.InformativeFor = InformativeFor.Recipient;
                    tableItem.CombinedStat = GetCombinedStat(informativePair.Individual1Status, informativePair.Individual2Status);

                    // Example: recipient "+/+" with donor "-/-" gives "+/+%-/-" and is classed
                    // Homozygous; every other single-donor match is classed HeterozygousPatient.
                    if (tableItem.CombinedStat == "+/+%-/-" || tableItem.CombinedStat == "-/-%+/+")
                        tableItem.InformativityType = InformativityType.Homozygous;
                    else
                        tableItem.InformativityType = InformativityType.HeterozygousPatient;
                    #endregion

                    break;
                }
                #endregion

                InformativityTable.Add(tableItem);

                if (tableItem.InformativeFor == InformativeFor.Recipient)
                    admissibleMarkers.Add(tableItem);
            }
            #endregion

            return admissibleMarkers;
        }

        public ObservableCollection<InformativityChimPlus> GetInformativityTableForDonor1()
        {
            ObservableCollection<InformativityChimPlus> admissibleMarkers;

            admissibleMarkers = new ObservableCollection<InformativityChimPlus>();

            foreach (var donor1Marker in Donor1.ScreeningSample.Markers)
            {
                // Reuses the row made by the recipient pass; Single throws if donor 1 has a marker
                // absent from the table. This pass overwrites MarkerIndex with donor 1's value and
                // can overwrite an InformativeFor set by the recipient pass.
                var recipientMarker = InformativityTable.Single(m => m.MarkerID == donor1Marker.SNPID);

                recipientMarker.MarkerID = donor1Marker.SNPID;
                recipientMarker.Donor1Stat = donor1Marker.STAT;
                recipientMarker.MarkerIndex = donor1Marker.MarkerIndex;

                var informativePairs = InformativePairs.infrmativePairs.ToList();

                foreach (var informativePair in informativePairs)
                {
                    // Here the pair is read the other way round: donor 1 must match the first
                    // status and the recipient the second.
                    if (donor1Marker.STAT != informativePair.Individual1Status)
                        continue;

                    if (Recipient.ScreeningSample.Markers.Single(m => m.SNPID == donor1Marker.SNPID).STAT != informativePair.Individual2Status)
                        continue;

                    #region Minoritary Chim Admissible
                    // Donor 2 must carry the recipient's status, so only donor 1 differs from both
                    // others; in this branch the combined stat keeps pair order, which puts donor
                    // 1's status first.
                    if (DualDonor && Donor2.ScreeningSample != null)
                    {
                        if (Donor2.ScreeningSample.Markers.Single(m => m.SNPID == donor1Marker.SNPID).STAT == informativePair.Individual2Status)
                        {
                            recipientMarker.IsInformative = true;
                            recipientMarker.InformativeFor = InformativeFor.Donor1;
                            recipientMarker.CombinedStat = GetCombinedStat(informativePair.Individual1Status, informativePair.Individual2Status);
                            recipientMarker.InformativityType = InformativityType.HeterozygousDonor1;
                        }
                        break;
                    }
                    #endregion

                    #region SINGLE_DONOR
                    // Without a second donor, a match counts only when donor 1 is "+/-". The
                    // arguments are swapped so the recipient's status comes first: for a pair
                    // ("+/-", "+/+") the result is "+/+%+/-".
                    if (donor1Marker.STAT == "+/-")
                    {
                        recipientMarker.IsInformative = true;
                        recipientMarker.InformativeFor = InformativeFor.Donor1;
                        recipientMarker.CombinedStat = GetCombinedStat(informativePair.Individual2Status, informativePair.Individual1Status);
                        recipientMarker.InformativityType = InformativityType.HeterozygousDonor1;
                    }
                    #endregion

                    break;
                }

                if (recipientMarker.InformativeFor == InformativeFor.Donor1)
                    admissibleMarkers.Add(recipientMarker);
            }

            return admissibleMarkers;
        }

        public ObservableCollection<InformativityChimPlus> GetInformativityTableForDonor2()
        {
            // Runs only when there is a second donor with a sample; otherwise it returns null
            // rather than an empty list and leaves the table untouched.
            if (DualDonor && Donor2.ScreeningSample != null)
            {
                ObservableCollection<InformativityChimPlus> admissibleMarkers;
                admissibleMarkers = new ObservableCollection<InformativityChimPlus>();

                foreach (var donor2Marker in Donor2.ScreeningSample.Markers)
                {
                    // Like the donor 1 pass, this reuses the recipient pass's row, overwriting
                    // MarkerIndex and possibly an earlier InformativeFor.
                    var recipientMarker = InformativityTable.Single(m => m.MarkerID == donor2Marker.SNPID);
                    recipientMarker.MarkerID = donor2Marker.SNPID;
                    recipientMarker.Donor2Stat = donor2Marker.STAT;
                    recipientMarker.MarkerIndex = donor2Marker.MarkerIndex;

                    var informativePairs = InformativePairs.infrmativePairs.ToList();

                    foreach (var informativePair in informativePairs)
                    {
                        if (donor2Marker.STAT != informativePair.Individual1Status)
                            continue;

                        if (Recipient.ScreeningSample.Markers.Single(m => m.SNPID == donor2Marker.SNPID).STAT != informativePair.Individual2Status)
                            continue;

                        #region Minoritary Chim Admissible
                        // Donor 2 counts only when the recipient and donor 1 both carry the pair's
                        // second status; there is no "+/-" check here, and the combined stat puts
                        // donor 2's status first.
                        if (Donor1.ScreeningSample.Markers.Single(m => m.SNPID == donor2Marker.SNPID).STAT == informativePair.Individual2Status)
                        {
                            recipientMarker.IsInformative = true;
                            recipientMarker.InformativeFor = InformativeFor.Donor2;
                            recipientMarker.CombinedStat = GetCombinedStat(informativePair.Individual1Status, informativePair.Individual2Status);
                            recipientMarker.InformativityType = InformativityType.HeterozygousDonor2;
                        }
                        #endregion

                        break;
                    }

                    if (recipientMarker.InformativeFor == InformativeFor.Donor2)
                        admissibleMarkers.Add(recipientMarker);
                }

                return admissibleMarkers;
            }

            return null;
        }

        #endregion

        #region Utils
        /// <summary>
        /// Both dates read the donor directly, so that donor must be set; on a single-donor
        /// screening, TransplantDate2 throws NullReferenceException.
        /// </summary>
        internal DateTime TransplantDate1()
        {
            return Donor1.TransplantationDate;
        }
        internal DateTime TransplantDate2()
        {
            return Donor2.TransplantationDate;
        }
        /// <summary>
        /// Joins two statuses with '%': "+/+" and "-/-" give "+/+%-/-", the form the recipient pass
        /// compares against.
        /// </summary>
        private string GetCombinedStat(string recipientSTAT, string donorSTAT)
        {
            return recipientSTAT + "%" + donorSTAT;
        }
        #endregion
    }
}
