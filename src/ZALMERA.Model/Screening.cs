/*
 * Screening pairs one recipient with one or two donors and builds a per-marker informativity table
 * by comparing each person's marker status against the status pairs in
 * InformativePairs.infrmativePairs. The Append and Remove methods fill or clear each person slot
 * and may give the screening a new ID; each removal also drops the table, because its entries came
 * from the removed person's markers. InitializeInformativityTable runs the recipient pass first,
 * since that pass creates one entry per recipient marker; the donor passes then find and update
 * those same entries. The counters are recomputed from the table on every read, and
 * SetInformativeCounters only raises their change notifications.
 */
using ZALMERA.Common;
using ZALMERA.Model.ModelV3;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.Model
{
    public class Screening : CommonBase, ICloneable
    {
        /// <summary>
        /// Computed from Donor2 alone, so the Recipient, Donor1 and Donor2 setters each raise a
        /// change for it to keep bound views current.
        /// </summary>
        public bool DualDonor => Donor2 != null;

        private Guid _id;
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string DisplayID
        {
            // Takes the first eight characters of the default GUID text, which are the hex digits
            // before the first hyphen.
            get { return ID.ToString().Substring(0, 8); }
        }

        private Recipient _recipient;
        /// <summary>
        /// Recipient
        /// </summary>
        public Recipient Recipient
        {
            get { return _recipient; }
            set
            {
                _recipient = value;
                RaisePropertyChanged("Recipient");
                RaisePropertyChanged("DualDonor");
            }
        }

        private Donor _donor1;
        /// <summary>
        /// Dawca 1
        /// </summary>
        public Donor Donor1
        {
            get { return _donor1; }
            set
            {
                _donor1 = value;
                RaisePropertyChanged("Donor1");
                RaisePropertyChanged("DualDonor");
            }
        }

        private Donor _donor2;
        /// <summary>
        /// Dawca opcjonalny
        /// </summary>
        public Donor Donor2
        {
            get { return _donor2; }
            set
            {
                _donor2 = value;
                RaisePropertyChanged("Donor2");
                RaisePropertyChanged("DualDonor");
            }
        }

        private ObservableCollection<Informativity> _informativityTable;
        /// <summary>
        /// Tabela informatywności
        /// </summary>
        public ObservableCollection<Informativity> InformativityTable
        {
            get { return _informativityTable; }
            set
            {
                _informativityTable = value;
                RaisePropertyChanged("InformativityTable");
            }
        }

        /// <summary>
        /// The copy gets the same ID and the same Recipient, Donor1 and Donor2 values, but
        /// InformativityTable is never set on it, so it starts null and every counter on the copy
        /// reads -1.
        /// </summary>
        public object Clone()
        {
            return new Screening
            {
                ID = this.ID,
                Recipient = this.Recipient,
                Donor1 = this.Donor1,
                Donor2 = this.Donor2
            };
        }

        #region Liczniki informatywności dla każdej z osób

        /// <summary>
        /// Licznik informatywności biorcy
        /// </summary>
        public int RecipientInformativeCount
        {
            get
            {
                // -1 means no table has been built, as opposed to 0, which means a table exists
                // with no matching entries.
                if (InformativityTable == null)
                    return -1;
                else
                    return InformativityTable.Where(obj => obj.InformativeFor == InformativeFor.Recipient).Count();
            }
        }
        /// <summary>
        /// Licznik informatywności dawcy 1
        /// </summary>
        public int Donor1InformativeCount
        {
            get
            {
                if (InformativityTable == null)
                    return -1;
                else
                    return InformativityTable.Where(obj => obj.InformativeFor == InformativeFor.Donor1).Count();
            }
        }

        /// <summary>
        /// Licznik informatywności dawcy 2
        /// </summary>
        public int Donor2InformativeCount
        {
            get
            {
                if (InformativityTable == null)
                    return -1;
                else
                    return InformativityTable.Where(obj => obj.InformativeFor == InformativeFor.Donor2).Count();
            }
        }

        /// <summary>
        /// Liczba nieinformatywnych pozycji
        /// </summary>
        public int UninformativeCount
        {
            get
            {
                if (InformativityTable == null)
                    return -1;
                else
                    return InformativityTable.Where(obj => obj.InformativeFor == InformativeFor.Uninformative).Count();
            }
        }

        #endregion

        private void GenerateNewID()
        {
            // Writes the backing field directly, so no change notification is raised for ID.
            _id = Guid.NewGuid();
        }

        /// <summary>
        /// Ustawienie encji w określone pole obiektu Screening
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="others"></param>
        internal void AppendRecipient(Recipient obj, bool others)
        {
            // When others is true the ID is always regenerated; otherwise it is regenerated only
            // if the slot was empty. For example, replacing an existing recipient with others
            // false keeps the current ID.
            switch (others)
            {
                case (true):
                    GenerateNewID();
                    break;
                default:
                    if (this.Recipient == null)
                        GenerateNewID();
                    break;
            }

            this.Recipient = obj;
        }

        internal void RemoveRecipient()
        {
            // The setter to null also raises DualDonor, and the table is cleared because its
            // entries were built from this person's markers.
            this.Recipient = null;
            GenerateNewID();
            ResetInformativityTable();
        }

        internal void AppendDonor1(Donor obj, bool others)
        {
            // Same ID rule as AppendRecipient, applied to the Donor1 slot.
            switch (others)
            {
                case (true):
                    GenerateNewID();
                    break;
                default:
                    if (this.Donor1 == null)
                        GenerateNewID();
                    break;
            }

            this.Donor1 = obj;
        }

        internal void RemoveDonor1()
        {
            // Clearing Donor1 also invalidates the table, because every pass reads Donor1's
            // markers.
            this.Donor1 = null;
            GenerateNewID();
            ResetInformativityTable();
        }

        internal void AppendDonor2(Donor obj, bool others)
        {
            // Same ID rule, applied to Donor2; filling this slot turns DualDonor true.
            switch (others)
            {
                case (true):
                    GenerateNewID();
                    break;
                default:
                    if (this.Donor2 == null)
                        GenerateNewID();
                    break;
            }

            this.Donor2 = obj;
        }

        internal void RemoveDonor2()
        {
            // Setting Donor2 to null makes DualDonor false, and the table is dropped so it can be
            // rebuilt for a single donor.
            this.Donor2 = null;
            GenerateNewID();
            ResetInformativityTable();
        }

        /// <summary>
        /// Ustawienie liczników informatywności osób na podstawie tabeli informatywności
        /// </summary>
        public void SetInformativeCounters()
        {
            // Raises notifications for the three person counters; their values are recomputed from
            // InformativityTable when bound views read them.
            RaisePropertyChanged("RecipientInformativeCount");
            RaisePropertyChanged("Donor1InformativeCount");
            RaisePropertyChanged("Donor2InformativeCount");
        }

        /// <summary>
        /// Sprawdzenie czy badanie jest kompletne
        /// </summary>
        /// <returns></returns>
        public bool CheckIfScreeningIsValid()
        {
            // Returns true only when the recipient and the first donor both exist and both have a
            // screening sample; Donor2 is optional.
            if (this == null) return false;
            if (Recipient == null) return false;
            if (Donor1 == null) return false;
            if (Recipient.ScreeningSample == null) return false;
            if (Donor1.ScreeningSample == null) return false;
            return true;
        }

        /// <summary>
        /// Reset wartości informatywności
        /// </summary>
        public void ResetScreeningValues()
        {
            // Only re-raises the counter notifications and leaves the table as it is.
            SetInformativeCounters();
        }

        /// <summary>
        /// Reset tabeli informatywności
        /// </summary>
        public void ResetInformativityTable()
        {
            this.InformativityTable = null;
        }

        /// <summary>
        /// Zainicjalizowanie tabeli informatywności
        /// </summary>
        public ObservableCollection<Informativity> InitializeInformativityTable()
        {
            // The order is required: the recipient pass replaces the table, and the donor passes
            // look up its entries with Single, which throws if a donor marker ID is missing from
            // the recipient's markers. The per-person return values are discarded here; the whole
            // table is returned.
            GetInformativityTableForRecipient();
            GetInformativityTableForDonor1();
            GetInformativityTableForDonor2();
            SetInformativeCounters();

            return InformativityTable;
        }

        /// <summary>
        /// Uzyskanie tabeli informatywności dla biorcy
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<Informativity> GetInformativityTableForRecipient()
        {
            // Replaces the table before the loop, so entries from any earlier build are dropped.
            InformativityTable = new ObservableCollection<Informativity>();
            ObservableCollection<Informativity> returnCollection = new ObservableCollection<Informativity>();

            foreach (var item in Recipient.ScreeningSample.Markers)
            {
                Informativity inf = new Informativity()
                {
                    MarkerID = item.SNPID,
                    RecipientStat = item.STAT
                };

                // Searches for the first pair whose first status matches the recipient and whose
                // second status matches Donor1 at the same SNPID, then breaks. The entry is marked
                // for Recipient only when there is no second donor, the second donor has no
                // sample, or Donor2 also has the second status.
                foreach (var pair in InformativePairs.infrmativePairs)
                {
                    // Single throws if Donor1's markers lack this SNPID or contain it more than
                    // once.
                    if (item.STAT == pair.Individual1Status && Donor1.ScreeningSample.Markers.Single(obj => obj.SNPID == item.SNPID).STAT == pair.Individual2Status)
                    {
                        if (!DualDonor || Donor2.ScreeningSample == null || Donor2.ScreeningSample.Markers.Single(obj => obj.SNPID == item.SNPID).STAT == pair.Individual2Status)
                        {
                            inf.IsInformative = true;
                            inf.InformativeFor = InformativeFor.Recipient;
                            inf.CombinedStat = GetCombinedStat(pair.Individual1Status, pair.Individual2Status);
                        }
                        break;
                    }
                }

                // Every recipient marker gets an entry, informative or not, while the returned
                // collection holds only the entries marked for Recipient.
                InformativityTable.Add(inf);
                if (inf.InformativeFor == InformativeFor.Recipient)
                    returnCollection.Add(inf);
            }

            return returnCollection;
        }

        /// <summary>
        /// Uzyskanie tabeli informatywności dawcy Podstawowego
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<Informativity> GetInformativityTableForDonor1()
        {
            ObservableCollection<Informativity> returnCollection = new ObservableCollection<Informativity>();

            foreach (var item in Donor1.ScreeningSample.Markers)
            {
                // Reuses the entry made in the recipient pass, so Donor1's status and any later
                // match are written onto the same object, and a match here overwrites
                // IsInformative, InformativeFor and CombinedStat.
                Informativity inf = InformativityTable.Single(obj => obj.MarkerID == item.SNPID);
                inf.MarkerID = item.SNPID;
                inf.Donor1Stat = item.STAT;

                foreach (var pair in InformativePairs.infrmativePairs)
                {
                    // Here Donor1 supplies the first status and the recipient the second.
                    if (item.STAT == pair.Individual1Status && Recipient.ScreeningSample.Markers.Single(obj => obj.SNPID == item.SNPID).STAT == pair.Individual2Status)
                    {
                        // Requires a second donor with a sample whose status equals the second
                        // status, so with a single donor this pass never marks an entry for
                        // Donor1.
                        if (DualDonor && Donor2.ScreeningSample != null && Donor2.ScreeningSample.Markers.Single(obj => obj.SNPID == item.SNPID).STAT == pair.Individual2Status)
                        {
                            inf.IsInformative = true;
                            inf.InformativeFor = InformativeFor.Donor1;
                            inf.CombinedStat = GetCombinedStat(pair.Individual1Status, pair.Individual2Status);
                        }
                        break;
                    }
                }

                if (inf.InformativeFor == InformativeFor.Donor1)
                    returnCollection.Add(inf);
            }

            return returnCollection;
        }

        /// <summary>
        /// Uzyskanie tabeli informatywności dawcy Opcjonalnego
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<Informativity> GetInformativityTableForDonor2()
        {
            // Returns null instead of an empty collection when there is no second donor or it has
            // no sample, so callers must check for null; InitializeInformativityTable ignores the
            // result.
            if (!DualDonor) return null;
            if (Donor2.ScreeningSample == null) return null;

            ObservableCollection<Informativity> returnCollection = new ObservableCollection<Informativity>();

            foreach (var item in Donor2.ScreeningSample.Markers)
            {
                Informativity inf = InformativityTable.Single(obj => obj.MarkerID == item.SNPID);
                inf.MarkerID = item.SNPID;
                inf.Donor2Stat = item.STAT;

                foreach (var pair in InformativePairs.infrmativePairs)
                {
                    // Donor2 supplies the first status, and both the recipient and Donor1 must
                    // have the second status at the same SNPID for the entry to be marked for
                    // Donor2.
                    if (item.STAT == pair.Individual1Status && Recipient.ScreeningSample.Markers.Single(obj => obj.SNPID == item.SNPID).STAT == pair.Individual2Status)
                    {
                        if (Donor1.ScreeningSample.Markers.Single(obj => obj.SNPID == item.SNPID).STAT == pair.Individual2Status)
                        {
                            inf.IsInformative = true;
                            inf.InformativeFor = InformativeFor.Donor2;
                            inf.CombinedStat = GetCombinedStat(pair.Individual1Status, pair.Individual2Status);
                        }
                        break;
                    }
                }

                if (inf.InformativeFor == InformativeFor.Donor2)
                    returnCollection.Add(inf);
            }

            return returnCollection;
        }

        #region Extensions

        internal DateTime GetTransplantationDate()
        {
            // Reads the date from Donor1 only, so Donor1 must be set or this throws a
            // NullReferenceException.
            return Donor1.TransplantationDate;
        }

        private string GetCombinedStat(string individual1Status, string individual2Status)
        {
            // Joins the two statuses with a percent sign, first status first; for example, "X" and
            // "Y" give "X%Y".
            return (individual1Status + "%" + individual2Status);
        }

        #endregion
    }
}
