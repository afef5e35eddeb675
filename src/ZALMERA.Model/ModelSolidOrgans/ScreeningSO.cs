/*
 * Holds one recipient and up to two transplants for a screening, and builds a per-marker
 * informativity table from their screening samples. The ID is regenerated when participants are
 * first set or cleared, or whenever a save passes saveSetState as true.
 * InitializeInformativityTable has to run the Donor1 pass first, because that pass creates one row
 * per Transplant1 marker. The Recipient and Donor2 passes then find those rows by marker ID with
 * Single, so each of their markers must appear exactly once in Transplant1's sample. The counts
 * are derived from the table, read -1 while no table exists, and are refreshed through
 * SetInformativeCounters.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ZALMERA.Common;

namespace ZALMERA.Model.ModelSolidOrgans
{
    public class ScreeningSO : CommonBase, ICloneable
    {
        Guid id;

        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        public string DisplayID
        {
            // Takes the first 8 characters of the default Guid format, which is the first
            // hyphen-free group, for example "3f2504e0" from "3f2504e0-4f89-11d3-...".
            get { return ID.ToString().Substring(0, 8); }
        }

        RecipientSO recipient;
        public RecipientSO Recipient
        {
            get { return recipient; }
            set
            {
                recipient = value;
                RaisePropertyChanged(nameof(Recipient));
                // MultiTransplant is computed rather than stored, so each participant setter also
                // announces it to keep bound views in step.
                RaisePropertyChanged(nameof(MultiTransplant));
            }
        }

        TransplantSO transplant1;
        public TransplantSO Transplant1
        {
            get { return transplant1; }
            set
            {
                transplant1 = value;
                RaisePropertyChanged(nameof(Transplant1));
                RaisePropertyChanged(nameof(MultiTransplant));
            }
        }

        TransplantSO transplant2;
        public TransplantSO Transplant2
        {
            get { return transplant2; }
            set
            {
                transplant2 = value;
                RaisePropertyChanged(nameof(Transplant2));
                RaisePropertyChanged(nameof(MultiTransplant));
            }
        }

        public bool MultiTransplant
        {
            get
            {
                // This is true as soon as Transplant2 is set, even if its ScreeningSample is null;
                // the informativity passes test the sample separately.
                return Transplant2 != null;
            }
        }

        ObservableCollection<InformativitySO> informativityTable;

        public ObservableCollection<InformativitySO> InformativityTable
        {
            get { return informativityTable; }
            set { informativityTable = value; RaisePropertyChanged(nameof(InformativityTable)); }
        }


        /// <summary>
        /// Shallow copy: the participants are shared by reference, and InformativityTable is not
        /// copied, so the clone's counts read -1 until its table is built.
        /// </summary>
        public object Clone()
        {
            ScreeningSO screening = new ScreeningSO()
            {
                ID = this.ID,
                Recipient = this.Recipient,
                Transplant1 = this.Transplant1,
                Transplant2 = this.Transplant2
            };

            return screening;
        }

        void GenerateNewID()
        {
            ID = Guid.NewGuid();
        }

        public int RecipientInformativeCount
        {
            get
            {
                // -1 separates "no table built yet" from a table that has zero rows of this kind.
                if (InformativityTable == null) return -1;
                return InformativityTable.Where(x => x.InformativeFor == InformativeForSO.Recipient).Count();
            }
        }

        public int Donor1InformativeCount
        {
            get
            {
                if (InformativityTable == null) return -1;
                return InformativityTable.Where(x => x.InformativeFor == InformativeForSO.Donor1).Count();
            }
        }

        public int Donor2InformativeCount
        {
            get
            {
                if (InformativityTable == null) return -1;
                return InformativityTable.Where(x => x.InformativeFor == InformativeForSO.Donor2).Count();
            }
        }

        public int UninformativeCount
        {
            get
            {
                if (InformativityTable == null) return -1;
                return InformativityTable.Where(x => x.InformativeFor == InformativeForSO.Uninformative).Count();
            }
        }

        #region SAVESET METHODS
        /// <summary>
        /// A new ID is generated when no recipient was set before or when saveSetState is true;
        /// replacing an existing recipient with saveSetState false keeps the current ID, and the
        /// informativity table is left as it is.
        /// </summary>
        internal void SaveSet(RecipientSO rec, bool saveSetState)
        {
            if (Recipient == null || saveSetState)
            {
                GenerateNewID();
            }

            Recipient = rec;
        }

        /// <summary>
        /// Dropping the table makes every count read -1 until InitializeInformativityTable runs
        /// again for the new participant.
        /// </summary>
        internal void NewRecipient()
        {
            Recipient = null;

            GenerateNewID();

            this.ResetInformativityTable();
        }

        internal void SaveSetTransplant1(TransplantSO donT1, bool saveSetState)
        {
            if (Transplant1 == null || saveSetState)
            {
                GenerateNewID();
            }

            Transplant1 = donT1;
        }

        internal void NewTransplant1()
        {
            Transplant1 = null;

            GenerateNewID();

            this.ResetInformativityTable();
        }

        internal void SaveSetTransplant2(TransplantSO donT2, bool saveSetState)
        {
            if (Transplant2 == null || saveSetState)
            {
                GenerateNewID();
            }

            Transplant2 = donT2;
        }

        internal void NewTransplant2()
        {
            Transplant2 = null;

            GenerateNewID();

            this.ResetInformativityTable();
        }

        #endregion

        #region DNA SAMPLE REALTIONSHIS
        /// <summary>
        /// Only the three party counts are announced here.
        /// </summary>
        public void SetInformativeCounters()
        {
            RaisePropertyChanged(nameof(RecipientInformativeCount));
            RaisePropertyChanged(nameof(Donor1InformativeCount));
            RaisePropertyChanged(nameof(Donor2InformativeCount));
        }

        #endregion

        #region INFORMATIVITY
        /// <summary>
        /// These are exactly the objects that InitializeInformativityTable dereferences without
        /// checks; Transplant2 is optional because the Donor2 pass and the multi-transplant
        /// branches check it themselves.
        /// </summary>
        public bool CheckIfScreeningIsValid()
        {
            if (this == null || Transplant1 == null || Transplant1.ScreeningSample == null || Recipient == null || Recipient.ScreeningSample == null) return false;
            return true;
        }

        public void ResetScreeningValues()
        {
            SetInformativeCounters();
        }

        public void ResetInformativityTable()
        {
            InformativityTable = null;
        }

        /// <summary>
        /// The order is required: the Recipient and Donor2 passes call Single on rows that only the
        /// Donor1 pass creates, and would throw on an empty or null table.
        /// </summary>
        public ObservableCollection<InformativitySO> InitializeInformativityTable()
        {
            GetInformativityTableForDonor1();

            GetInformativityTableForRecipient();

            GetInformativityTableForDonor2();

            SetInformativeCounters();

            return InformativityTable;
        }

        /// <summary>
        /// Replaces any existing table. Each Transplant1 marker gets a row holding Donor1Stat. A
        /// row is marked informative for Donor1 when a pair's first status equals Donor1's status
        /// and its second status equals the recipient's status. With a second transplant sample,
        /// Donor2's status must also equal the second status. Single throws if the recipient or
        /// Donor2 lacks the marker or has it twice.
        /// </summary>
        public void GetInformativityTableForDonor1()
        {
            InformativityTable = new ObservableCollection<InformativitySO>();

            foreach (var item in Transplant1.ScreeningSample.Markers)
            {
                InformativitySO inf = new InformativitySO()
                {
                    MarkerID = item.SNPID,
                    Donor1Stat = item.STAT
                };

                foreach (var pair in InformativePairs.infrmativePairs)
                {
                    if (item.STAT == pair.Individual1Status)
                    {
                        // Recipient
                        if (Recipient.ScreeningSample.Markers.Single(x => x.SNPID == item.SNPID).STAT == pair.Individual2Status)
                        {
                            // If Recipient is NOT multitransplant then we have INFORMATIVE result FOR DONOR1
                            if (!MultiTransplant || Transplant2.ScreeningSample == null)
                            {
                                // Example: if a pair is ("X","Y"), Donor1 has "X" and the
                                // recipient has "Y" with no second sample, the row becomes
                                // informative for Donor1 with CombinedStat "X%Y".
                                inf.IsInformative = true;
                                inf.InformativeFor = InformativeForSO.Donor1;
                                inf.CombinedStat = Combine(pair.Individual1Status, pair.Individual2Status);
                            }
                            else
                            {
                                // Donor2
                                if (Transplant2.ScreeningSample.Markers.Single(x => x.SNPID == item.SNPID).STAT == pair.Individual2Status)
                                {
                                    // INFORMATIVE result for DONOR1
                                    inf.IsInformative = true;
                                    inf.InformativeFor = InformativeForSO.Donor1;
                                    inf.CombinedStat = Combine(pair.Individual1Status, pair.Individual2Status);
                                }
                            }
                            // The search stops at the first pair that matches Donor1 and the
                            // recipient, even when the Donor2 check failed, so later pairs are
                            // never tried for this marker.
                            break;
                        }
                    }
                }

                // ADD MARKER DATA TO TABLE
                InformativityTable.Add(inf);
            }
        }
        /// <summary>
        /// Fills RecipientStat on rows already created by the Donor1 pass. Because it assigns
        /// unconditionally, it can overwrite InformativeFor and CombinedStat that the Donor1 pass
        /// set on the same row.
        /// </summary>
        public void GetInformativityTableForRecipient()
        {
            foreach (var item in Recipient.ScreeningSample.Markers)
            {
                InformativitySO inf = InformativityTable.Single(x => x.MarkerID == item.SNPID);
                inf.RecipientStat = item.STAT;

                foreach (var pair in InformativePairs.infrmativePairs)
                {
                    if (item.STAT == pair.Individual1Status)
                    {
                        // Donor1
                        if (Transplant1.ScreeningSample.Markers.Single(x => x.SNPID == item.SNPID).STAT == pair.Individual2Status)
                        {
                            // With a single transplant the branch is skipped and the break below
                            // still runs, so this pass never marks a row informative for the
                            // recipient in that case.
                            if (MultiTransplant && Transplant2.ScreeningSample != null)
                            {
                                // Donor2
                                if (Transplant2.ScreeningSample.Markers.Single(x => x.SNPID == item.SNPID).STAT == pair.Individual2Status)
                                {
                                    // INFORMATIVE result for RECIPIENT
                                    inf.IsInformative = true;
                                    inf.InformativeFor = InformativeForSO.Recipient;

                                    inf.CombinedStat = Combine(pair.Individual1Status, pair.Individual2Status);
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Skips entirely unless a second transplant with a sample exists, leaving Donor2Stat unset
        /// on every row.
        /// </summary>
        public void GetInformativityTableForDonor2()
        {
            if (MultiTransplant == false || Transplant2.ScreeningSample == null) return;

            foreach (var item in Transplant2.ScreeningSample.Markers)
            {
                InformativitySO inf = InformativityTable.Single(x => x.MarkerID == item.SNPID);
                inf.Donor2Stat = item.STAT;

                foreach (var pair in InformativePairs.infrmativePairs)
                {
                    if (item.STAT == pair.Individual1Status)
                    {
                        // Donor1
                        if (Transplant1.ScreeningSample.Markers.Single(x => x.SNPID == item.SNPID).STAT == pair.Individual2Status)
                        {
                            // Rec
                            if (Recipient.ScreeningSample.Markers.Single(x => x.SNPID == item.SNPID).STAT == pair.Individual2Status)
                            {
                                // INFORMATIVE result FOR DONOR2
                                inf.IsInformative = true;
                                // This needs Donor1 and the recipient to share the pair's second
                                // status while Donor2 has the first; as the last pass, it
                                // overwrites any earlier marking of the row.
                                inf.InformativeFor = InformativeForSO.Donor2;
                                inf.CombinedStat = Combine(pair.Individual1Status, pair.Individual2Status);
                            }
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        internal DateTime Get_TransplantationDate()
        {
            // This throws a NullReferenceException when Transplant1 is null.
            return Transplant1.TransplantationDate;
        }

        internal DateTime Get_TransplantationDate2()
        {
            // This throws a NullReferenceException when Transplant2 is null, which is the usual
            // case for a single transplant.
            return Transplant2.TransplantationDate;
        }

        private string Combine(string x, string y)
        {
            // Joins the pair as first%second, for example "X" and "Y" give "X%Y".
            return x + "%" + y;
        }

        /// <summary>
        /// The ID starts as Guid.Empty and the table starts null, so every count reads -1 until a
        /// table is built.
        /// </summary>
        public ScreeningSO()
        {
        }
    }
}
