/*
 * Holds one screening that pairs a recipient with a donor and builds a per-marker informativity
 * table by comparing the markers of their screening samples. Setting or removing either party can
 * issue a new ID, and removing one also drops the table. InitializeInformativityTable must run the
 * recipient pass before the donor pass, because the recipient pass creates one row per recipient
 * marker and the donor pass looks up and fills those same rows. The counters are read from the
 * table on each get, and change notifications are raised so that bindings refresh them.
 */
using ZALMERA.Common;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.Model.ModelHLALoss
{
    public class ScreeningHLALoss : CommonBase, ICloneable
    {
        #region structure
        private RecipientHLALoss _recipient;
        private DonorHLALoss _donor;
        private ObservableCollection<InformativityHLALoss> _informativityTable;
        public Guid ID { get; set; }
        /// <summary>
        /// Takes the first 8 characters of the ID's default text form, which is its first hex
        /// group.
        /// </summary>
        public string DisplayID => ID.ToString().Substring(0, 8);
        public RecipientHLALoss Recipient
        {
            get => _recipient;
            set
            {
                _recipient = value;
                RaisePropertyChanged(nameof(Recipient));
            }
        }
        public DonorHLALoss Donor
        {
            get => _donor;
            set
            {
                _donor = value;
                RaisePropertyChanged(nameof(Donor));
            }
        }
        public ObservableCollection<InformativityHLALoss> InformativityTable
        {
            get => _informativityTable;
            set
            {
                _informativityTable = value;
                RaisePropertyChanged(nameof(InformativityTable));
            }
        }
        #region IClonable implementation
        /// <summary>
        /// Copies the ID and the Recipient and Donor references but not the table, so the clone's
        /// counters read -1 until its table is built.
        /// </summary>
        public object Clone()
            => new ScreeningHLALoss
            {
                ID = ID,
                Recipient = Recipient,
                Donor = Donor
            };
        #endregion
        /// <summary>
        /// Identity-marker rows are left out even when they are flagged for the recipient. When
        /// there is no table this returns -1 rather than 0.
        /// </summary>
        public int RecipientInformativeCount
        {
            get => InformativityTable?.Where(i => i.InformativeFor == InformativeFor.Recipient && i.MarkerType != MarkerType.Identity).Count() ?? -1;
        }
        public int DonorInformativeCount
        {
            get => InformativityTable?.Where(i => i.InformativeFor == InformativeFor.Donor1 && i.MarkerType != MarkerType.Identity).Count() ?? -1;
        }
        public int UninformativeCount
        {
            get => InformativityTable?.Where(i => i.InformativeFor == InformativeFor.Uninformative && i.MarkerType != MarkerType.Identity).Count() ?? -1;
        }
        /// <summary>
        /// Uninformative rows are not part of the sum. With no table this returns -1, not the -2
        /// that adding the two counters would give.
        /// </summary>
        public int TotalInformativeCount
        {
            get => InformativityTable != null
                ? RecipientInformativeCount + DonorInformativeCount
                : -1;
        }
        #endregion
        #region methods
        private void NewId()
            => ID = Guid.NewGuid();
        /// <summary>
        /// A new ID is made only when no recipient was set yet or the pretest is done, so otherwise
        /// replacing a recipient keeps the current ID. The table is not reset here.
        /// </summary>
        internal void AddRecipient(RecipientHLALoss recipient, bool pretestIsDone)
        {
            if (Recipient is null || pretestIsDone)
                NewId();
            Recipient = recipient;
        }
        /// <summary>
        /// The table rows depend on both parties, so the table is dropped along with the recipient.
        /// </summary>
        internal void DeleteRecipient()
        {
            Recipient = null;
            NewId();
            ResetInformativityTable();
        }
        internal void AddDonor(DonorHLALoss donor, bool pretestIsDone)
        {
            if (Donor is null || pretestIsDone)
                NewId();
            Donor = donor;
        }
        internal void DeleteDonor()
        {
            Donor = null;
            NewId();
            ResetInformativityTable();
        }
        /// <summary>
        /// The counters have no backing fields, so raising these notifications is what makes bound
        /// views read them again.
        /// </summary>
        public void SetInformativeCounters()
        {
            RaisePropertyChanged(nameof(RecipientInformativeCount));
            RaisePropertyChanged(nameof(DonorInformativeCount));
            RaisePropertyChanged(nameof(TotalInformativeCount));
            RaisePropertyChanged(nameof(UninformativeCount));
        }
        /// <summary>
        /// Returns true only when both parties and both of their screening samples are set, which
        /// the two table passes need before they run.
        /// </summary>
        public bool CheckIfScreeningIsValid()
        {
            switch (this)
            {
                case null:
                case { Recipient: null }:
                case { Donor: null }:
                case { Recipient: { ScreeningSample: null } }:
                case { Donor: { ScreeningSample: null } }:
                    return false;
                default:
                    return true;
            }
        }
        public void ResetScreeningValues()
            => SetInformativeCounters();
        public void ResetInformativityTable()
            => InformativityTable = null;
        public ObservableCollection<InformativityHLALoss> InitializeInformativityTable()
        {
            GetInformativityTableForRecipient(); //on recipient comparison we initialize the table
            GetInformativityTableForDonor(); //on donor comparison we just put values in the existing table
            SetInformativeCounters();
            return InformativityTable;
        }
        /// <summary>
        /// Replaces the table with a new one holding one row per recipient marker. The method
        /// returns only the rows that are informative for the recipient, while every row goes into
        /// the table.
        /// </summary>
        public ObservableCollection<InformativityHLALoss> GetInformativityTableForRecipient()
        {
            InformativityTable = new ObservableCollection<InformativityHLALoss>();

            ObservableCollection<InformativityHLALoss> result = new ObservableCollection<InformativityHLALoss>();
            foreach (var markerA in Recipient.ScreeningSample.Markers)
            {
                InformativityHLALoss row = new InformativityHLALoss();
                row.MarkerID = markerA.SNPID;
                row.RecipientStat = markerA.STAT;
                row.MarkerIndex = markerA.MarkerIndex;
                // The first pair in list order where the recipient's status equals
                // Individual1Status and the donor's status for the same SNP equals
                // Individual2Status marks the row, and the search then stops.
                foreach (var pair in InformativePairs.infrmativePairs)
                {
                    if (markerA.STAT == pair.Individual1Status)
                    {
                        // Single throws if the donor has no marker with this SNP or has more than
                        // one.
                        if (Donor.ScreeningSample.Markers.Single(m => m.SNPID == markerA.SNPID).STAT == pair.Individual2Status)
                        {
                            row.IsInformative = true;
                            row.InformativeFor = InformativeFor.Recipient;
                            row.CombinedStat = CombineStatuses(pair.Individual1Status, pair.Individual2Status);
                            break;
                        }
                    }
                }
                // The type is set after matching, so an identity marker that matched is still
                // typed Identity and is left out of the counters.
                SetRowMarkerType(markerA, row);
                InformativityTable.Add(row);
                if (row.InformativeFor == InformativeFor.Recipient)
                    result.Add(row);
            }
            return result;
        }
        /// <summary>
        /// Needs the table from the recipient pass, and Single throws when no row has the donor
        /// marker's SNP. The roles are swapped here: the donor's status is checked against
        /// Individual1Status and the recipient's against Individual2Status.
        /// </summary>
        public ObservableCollection<InformativityHLALoss> GetInformativityTableForDonor()
        {
            ObservableCollection<InformativityHLALoss> result = new ObservableCollection<InformativityHLALoss>();
            foreach (var markerA in Donor.ScreeningSample.Markers)
            {
                var dRow = InformativityTable.Single(i => i.MarkerID == markerA.SNPID);
                dRow.MarkerID = markerA.SNPID;
                dRow.DonorStat = markerA.STAT;
                dRow.MarkerIndex = markerA.MarkerIndex;
                foreach (var pair in InformativePairs.infrmativePairs)
                {
                    if (markerA.STAT == pair.Individual1Status)
                    {
                        if (Recipient.ScreeningSample.Markers.Single(m => m.SNPID == markerA.SNPID).STAT == pair.Individual2Status)
                        {
                            // Only a donor status of "+/-" on a non-identity marker marks the row.
                            // In that case it overwrites a row already flagged for the recipient.
                            if (markerA.STAT == "+/-" && !markerA.IsIdentityMarker)
                            {
                                dRow.IsInformative = true;
                                dRow.InformativeFor = InformativeFor.Donor1;
                                // The recipient's status stays first. For example, donor "+/-"
                                // against recipient status X gives "X%+/-".
                                dRow.CombinedStat = CombineStatuses(pair.Individual2Status, pair.Individual1Status);
                            }
                            // Any matching pair ends the search, even when the row was not marked.
                            break;
                        }
                    }
                }
                // The type is worked out again from IsInformative, which may have been set by
                // either pass.
                SetRowMarkerType(markerA, dRow);
                if (dRow.InformativeFor == InformativeFor.Donor1)
                    result.Add(dRow);
            }
            return result;
        }

        #region private members
        internal DateTime GetTransplantationDateTime()
        {
            return Donor.TransplantationDate;
        }

        /// <summary>
        /// For example, "+/-" and "-/-" give "+/-%-/-".
        /// </summary>
        private string CombineStatuses(string S1, string S2)
            => $"{S1}%{S2}";
        /// <summary>
        /// Identity takes priority over informativity when the type is chosen.
        /// </summary>
        private static void SetRowMarkerType(ScreeningSampleMarkerHLALoss marker, InformativityHLALoss infoRow)
        {
            if (marker.IsIdentityMarker)
                infoRow.MarkerType = MarkerType.Identity;
            else
            {
                if (infoRow.IsInformative)
                    infoRow.MarkerType = MarkerType.Informative;
                else
                    infoRow.MarkerType = MarkerType.Uninformative;
            }
        }
        #endregion
        #endregion
    }
}
