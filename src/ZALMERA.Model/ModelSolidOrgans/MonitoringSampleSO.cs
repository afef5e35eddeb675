/*
 * Holds one monitoring sample's per-marker results and its informativity table, and derives
 * chimerism statistics, a sample-mixup flag and read-count averages from them. SetInformativity
 * must run first: it stores the table and mixup mode, then pushes each table entry into the
 * matching marker. The average looks up each marker's table entry, while the standard deviation
 * and read helpers filter on the markers' own InformativeFor. MultiTransplantSample switches the
 * recipient figures from their own markers to values derived from Donor1 (100 minus the Donor1
 * average). Clone rebuilds the marker list but keeps the same informativity collection.
 */
using System.Collections.ObjectModel;

namespace ZALMERA.Model.ModelSolidOrgans
{
    public class MonitoringSampleSO : ICloneable
    {
        #region Attributes
        private Guid m_iD;
        private string m_name;
        private string m_path;
        private string m_comments;
        private bool m_multiTransplantSample;
        private Category m_category;
        /// <summary>
        /// Only marker objects created here or passed in through the setter; the parameterless
        /// constructor starts it empty, the other two constructors leave it null.
        /// </summary>
        private List<MonitoringSampleMarkerSO> m_markers;
        /// <summary>
        /// Expected to hold exactly one entry per marker SNPID, because GetAverageChimerism uses
        /// Single on it for every marker; it stays null until SetInformativity or the setter
        /// assigns it.
        /// </summary>
        private ObservableCollection<InformativitySO> m_informativityTable;
        #endregion
        #region Properties
        public Guid SampleID
        {
            get { return m_iD; }
            set { m_iD = value; }
        }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }
        public string Comments
        {
            get { return m_comments; }
            set { m_comments = value; }
        }
        public bool MultiTransplantSample
        {
            get { return m_multiTransplantSample; }
            set { m_multiTransplantSample = value; }
        }
        public Category Category
        {
            get { return m_category; }
            set { m_category = value; }
        }
        public List<MonitoringSampleMarkerSO> Markers
        {
            get { return m_markers; }
            set { m_markers = value; }
        }
        public ObservableCollection<InformativitySO> InformativityTable
        {
            get { return m_informativityTable; }
            set { m_informativityTable = value; }
        }

        /// <summary>
        /// The nullable type never receives null from these methods; an empty or undefined result
        /// shows up as NaN instead.
        /// </summary>
        public float? AVGChimerismForDonor2 => GetAverageChimerism(InformativeForSO.Donor2);

        public float? SDChimerismForDonor2 => GetStandardDeviation(InformativeForSO.Donor2);

        public float? CVChimerismForDonor2 => GetCVChimerism(InformativeForSO.Donor2);

        /// <summary>
        /// Each Donor1 and Recipient property recomputes on every read and switches on
        /// MultiTransplantSample, so its value changes if that flag or the markers change.
        /// </summary>
        public float AVGChimerismForDonor1 => GetAverageChimerismForDonor1();

        public float SDChimerismForDonor1 => GetStandardDeviationForDonor1();

        public float CVChimerismForDonor1 => GetCVChimerismForDonor1();

        public float AVGChimerismForRecipient => GetAverageChimerismForRecipient();

        public float SDChimerismForRecipient => GetStandardDeviationForRecipient();

        public float CVChimerismForRecipient => GetCVChimerismForRecipient();

        /// <summary>
        /// Always has a value, since GetHasSampleMixup returns a plain bool.
        /// </summary>
        public bool? HasPossibleMixup => GetHasSampleMixup();
        #endregion


        #region Constructors
        /// <summary>
        /// Gives a fresh random ID and an empty marker list; InformativityTable stays null, so the
        /// chimerism getters fail until it is set.
        /// </summary>
        public MonitoringSampleSO()
        {
            Markers = new List<MonitoringSampleMarkerSO>();
            SampleID = Guid.NewGuid();
        }

        /// <summary>
        /// Keeps the supplied ID and leaves Markers and InformativityTable null; Clone relies on
        /// this and fills both through its initializer.
        /// </summary>
        public MonitoringSampleSO(Guid id)
        {
            SampleID = id;
        }

        /// <summary>
        /// Takes name and path from the file detail but does not create the marker list.
        /// </summary>
        public MonitoringSampleSO(SampleFileNameDetailSO sampleDetail)
        {
            SampleID = Guid.NewGuid();
            Name = sampleDetail.SampleName;
            Path = sampleDetail.FilePath;
        }
        #endregion


        /// <summary>
        /// Marker objects are new, but InformativityTable is the same collection instance, so edits
        /// to it show in both the original and the clone.
        /// </summary>
        public object Clone()
        {
            return new MonitoringSampleSO(SampleID)
            {
                Name = Name,
                Path = Path,
                Comments = Comments,
                MultiTransplantSample = MultiTransplantSample,
                Category = Category,
                Markers = CloneMarkers(Markers),
                InformativityTable = InformativityTable,
            };
        }

        /// <summary>
        /// Copies each marker property by property, so a marker property missing from this
        /// initializer keeps its default in the clone.
        /// </summary>
        private List<MonitoringSampleMarkerSO> CloneMarkers(List<MonitoringSampleMarkerSO> markers)
        {
            List<MonitoringSampleMarkerSO> clonedList = new List<MonitoringSampleMarkerSO>();

            using (var enumarator = markers.GetEnumerator())
            {
                while (enumarator.MoveNext())
                {
                    var current = enumarator.Current;

                    clonedList.Add(new MonitoringSampleMarkerSO
                    {
                        SNPID = current.SNPID,
                        IsUsed = current.IsUsed,
                        IsInformative = current.IsInformative,
                        InformativeFor = current.InformativeFor,
                        BNType = current.BNType,
                        LCType = current.LCType,
                        Chimerism = current.Chimerism,
                        PossibleSampleMixup = current.PossibleSampleMixup,
                        CombinedStat = current.CombinedStat,
                        TOT_HITS = current.TOT_HITS,
                        REF_HITS = current.REF_HITS,
                        ALT_HITS = current.ALT_HITS,
                        UNK_HITS = current.UNK_HITS,
                        CONFL_HITS = current.CONFL_HITS
                    });
                }
            }

            return clonedList;
        }

        /// <summary>
        /// Stores the given collection by reference rather than copying it, and sets the mode flag
        /// before markers are updated.
        /// </summary>
        internal void SetInformativity(ObservableCollection<InformativitySO> informativity, bool multiTransplantSample)
        {
            InformativityTable = new ObservableCollection<InformativitySO>();
            InformativityTable = informativity;
            MultiTransplantSample = multiTransplantSample;

            SetInformativityInMarkers();
        }

        /// <summary>
        /// For each table entry, Single finds the marker with the same SNPID and throws if there is
        /// none or more than one.
        /// </summary>
        private void SetInformativityInMarkers()
        {
            foreach (var information in InformativityTable)
            {
                var marker = Markers.Single(m => m.SNPID == information.MarkerID);

                // Recipient, Donor1 and Donor2 mark the marker informative with the entry's
                // combined statistic; any other value passes the whole entry to SetUninformative.
                switch (information.InformativeFor)
                {
                    case InformativeForSO.Recipient:
                        marker.SetInformative(information.CombinedStat, InformativeForSO.Recipient, true, true);
                        break;
                    case InformativeForSO.Donor1:
                        marker.SetInformative(information.CombinedStat, InformativeForSO.Donor1, true, true);
                        break;
                    case InformativeForSO.Donor2:
                        marker.SetInformative(information.CombinedStat, InformativeForSO.Donor2, true, true);
                        break;
                    default:
                        marker.SetUninformative(information);
                        break;
                }
            }
        }

        #region Chimerism

        /// <summary>
        /// Both branches compute standard deviation divided by average times 100 over Donor1
        /// markers; they differ only in operation order.
        /// </summary>
        private float GetCVChimerismForDonor1()
        {
            if (MultiTransplantSample)
            {
                return GetCVChimerism(InformativeForSO.Donor1);
            }
            else
            {
                return GetStandardDeviationForDonor1() * 100 / GetAverageChimerismForDonor1();
            }
        }

        private float GetAverageChimerismForDonor1()
        {
            return GetAverageChimerism(InformativeForSO.Donor1);
        }

        private float GetStandardDeviationForDonor1()
        {
            return GetStandardDeviation(InformativeForSO.Donor1);
        }

        /// <summary>
        /// In single-transplant mode the recipient average is 100 minus the Donor1 average, so a
        /// Donor1 SD of 3 with a Donor1 average of 85 gives 3 * 100 / 15 = 20.
        /// </summary>
        private float GetCVChimerismForRecipient()
        {
            if (MultiTransplantSample)
            {
                return GetCVChimerism(InformativeForSO.Recipient);
            }
            else
            {
                return GetStandardDeviationForRecipient() * 100 / GetAverageChimerismForRecipient();
            }
        }

        /// <summary>
        /// Single-transplant example: a Donor1 average of 85 gives a recipient average of 15; a NaN
        /// Donor1 average stays NaN.
        /// </summary>
        private float GetAverageChimerismForRecipient()
        {
            if (MultiTransplantSample)
            {
                return GetAverageChimerism(InformativeForSO.Recipient);
            }
            else
            {
                return 100 - GetAverageChimerism(InformativeForSO.Donor1);
            }
        }

        /// <summary>
        /// The spread of 100 minus x equals the spread of x, so single-transplant mode reuses the
        /// Donor1 deviation for the recipient.
        /// </summary>
        private float GetStandardDeviationForRecipient()
        {
            if (MultiTransplantSample)
            {
                return GetStandardDeviation(InformativeForSO.Recipient);
            }
            else
            {
                return GetStandardDeviation(InformativeForSO.Donor1);
            }
        }

        /// <summary>
        /// Recipient and Donor1 go through the mode-aware properties; every other value, such as
        /// Donor2, uses the generic calculation directly.
        /// </summary>
        public float GetAverageChimerismFor(InformativeForSO informativeFor)
        {
            switch (informativeFor)
            {
                case InformativeForSO.Recipient:
                    return AVGChimerismForRecipient;
                case InformativeForSO.Donor1:
                    return AVGChimerismForDonor1;
                default:
                    return GetAverageChimerism(informativeFor);
            }
        }

        public float GetStandardDeviationChimerismFor(InformativeForSO informativeFor)
        {
            switch (informativeFor)
            {
                case InformativeForSO.Recipient:
                    return SDChimerismForRecipient;
                case InformativeForSO.Donor1:
                    return SDChimerismForDonor1;
                default:
                    return GetStandardDeviation(informativeFor);
            }
        }

        /// <summary>
        /// Only Recipient needs the mode-aware path here; Donor1 produces the same ratio through
        /// GetCVChimerism in either mode.
        /// </summary>
        public float GetCoeficcientVariantChimerismFor(InformativeForSO informativeFor)
        {
            switch (informativeFor)
            {
                case InformativeForSO.Recipient:
                    return CVChimerismForRecipient;
                default:
                    return GetCVChimerism(informativeFor);
            }
        }

        /// <summary>
        /// Averages Chimerism over used markers whose table entry names the requested individual,
        /// e.g. used markers at 80 and 90 give 85; no match gives NaN. A null table or a marker
        /// without exactly one entry throws.
        /// </summary>
        public float GetAverageChimerism(InformativeForSO informativeFor)
        {
            float markerSum = 0;
            int markerCount = 0;

            foreach (var marker in Markers)
            {
                if (InformativityTable.Single(inf => inf.MarkerID == marker.SNPID).InformativeFor == informativeFor && marker.IsUsed)
                {
                    markerSum += marker.Chimerism;
                    markerCount++;
                }
            }

            return (markerCount == 0) ? float.NaN : markerSum / markerCount;
        }

        /// <summary>
        /// Selects markers by their own InformativeFor, not by the table. Sample deviation with n -
        /// 1: values 80 and 90 around 85 give (25 + 25) / 1 = 50, square root about 7.07.
        /// </summary>
        public float GetStandardDeviation(InformativeForSO informativeFor)
        {
            float? sampleAverage = GetAverageChimerism(informativeFor);
            double variance = 0;
            int n = 0;

            foreach (var marker in Markers.Where(m => m.InformativeFor == informativeFor))
            {
                if (!marker.IsUsed)
                {
                    continue;
                }

                variance += Math.Pow((marker.Chimerism - (double)sampleAverage), 2);
                n++;
            }

            // One or zero used markers leave the n - 1 divisor undefined, so the result is NaN.
            if (n <= 1)
            {
                return float.NaN;
            }

            if (variance == 0)
            {
                return 0;
            }

            return (float)Math.Sqrt((float)variance / (n - 1));
        }

        /// <summary>
        /// Example: SD 2 and average 40 give 5; a NaN in either input gives NaN.
        /// </summary>
        public float GetCVChimerism(InformativeForSO informativeFor)
        {
            var standDev = GetStandardDeviation(informativeFor);
            var average = GetAverageChimerism(informativeFor);
            return (standDev / average) * 100;
        }

        /// <summary>
        /// A single flagged marker is not enough; at least two must report a possible mixup.
        /// </summary>
        public bool GetHasSampleMixup()
        {
            int markersWithPossibleMixup = 0;

            using (var enumerator = Markers.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.PossibleSampleMixup)
                    {
                        ++markersWithPossibleMixup;
                    }
                }
            }

            if (markersWithPossibleMixup > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The individual is passed through unmapped; in single-transplant mode it is ignored, and
        /// in multi-transplant mode Donor and Donor1 select the same markers.
        /// </summary>
        public double GetSampleAverageTotalReads(SelectedIndividual selectedIndividual)
        {
            int usedMarkerCount = 0;
            int totalTotalReads = 0;

            foreach (var current in GetUsedMarkers(selectedIndividual))
            {
                // Convert.ToInt32 turns each hit count into an int before summing.
                totalTotalReads += Convert.ToInt32(current.TOT_HITS);
                usedMarkerCount++;
            }

            if (usedMarkerCount == 0)
            {
                return double.NaN;
            }

            return (double)totalTotalReads / usedMarkerCount;
        }

        /// <summary>
        /// Returns a percentage, not a count: an average of 50 noisy reads over an average of 1000
        /// total reads gives 5.
        /// </summary>
        public double GetSampleAverageNoisyReads(SelectedIndividual selectedIndividual)
        {
            int usedMarkerCount = 0;
            int totalNoisyReads = 0;
            var realSelectedInvidual = GetRealSelectedIndividual(selectedIndividual);

            foreach (var current in GetUsedMarkers(realSelectedInvidual))
            {
                totalNoisyReads += Convert.ToInt32(current.NOISY_HITS);
                usedMarkerCount++;
            }

            if (usedMarkerCount == 0)
            {
                return double.NaN;
            }

            var averageNoisyReads = (double)totalNoisyReads / usedMarkerCount;
            // Uses the same normalised individual, so both averages cover the same used-marker
            // set.
            var averageTotalReads = GetSampleAverageTotalReads(realSelectedInvidual);

            if (double.IsNaN(averageTotalReads))
            {
                return double.NaN;
            }

            // A zero total average would otherwise divide by zero.
            if (averageTotalReads == 0)
            {
                return double.NaN;
            }

            return averageNoisyReads * 100 / averageTotalReads;
        }

        /// <summary>
        /// A clean read is a REF or ALT hit; the result is an average count per used marker, not a
        /// percentage.
        /// </summary>
        public double GetSampleAverageCleanReads(SelectedIndividual selectedIndividual)
        {
            int usedMarkerCount = 0;
            int totalCleanReads = 0;
            var realSelectedInvidual = GetRealSelectedIndividual(selectedIndividual);

            foreach (var current in GetUsedMarkers(realSelectedInvidual))
            {
                totalCleanReads += Convert.ToInt32(current.ALT_HITS) + Convert.ToInt32(current.REF_HITS);
                usedMarkerCount++;
            }

            if (usedMarkerCount == 0)
            {
                return double.NaN;
            }

            return (double)totalCleanReads / usedMarkerCount;
        }

        /// <summary>
        /// Multi-transplant mode keeps only used markers informative for the selected individual;
        /// single-transplant mode keeps every used marker and never maps the individual, so no
        /// value throws there.
        /// </summary>
        private List<MonitoringSampleMarkerSO> GetUsedMarkers(SelectedIndividual selectedIndividual)
        {
            if (MultiTransplantSample)
            {
                var informativeFor = GetInformativeFor(selectedIndividual);
                return Markers.Where(m => m.InformativeFor == informativeFor).Where(m => m.IsUsed).ToList();
            }
            else
            {
                return Markers.Where(m => m.IsUsed).ToList();
            }
        }

        /// <summary>
        /// Donor and Donor1 both map to Donor1; any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private static InformativeForSO GetInformativeFor(SelectedIndividual selectedIndividual)
        {
            switch (selectedIndividual)
            {
                case SelectedIndividual.Donor1:
                case SelectedIndividual.Donor:
                    return InformativeForSO.Donor1;
                case SelectedIndividual.Donor2:
                    return InformativeForSO.Donor2;
                case SelectedIndividual.Recipient:
                    return InformativeForSO.Recipient;
                default:
                    throw new ArgumentOutOfRangeException(nameof(selectedIndividual), selectedIndividual, "Unsupported selected individual.");
            }
        }

        /// <summary>
        /// Converts between the generic Donor and Donor1 to match the mode: Donor becomes Donor1
        /// when multi-transplant, Donor1 becomes Donor otherwise; other values pass through
        /// unchanged.
        /// </summary>
        private SelectedIndividual GetRealSelectedIndividual(SelectedIndividual selectedIndividual)
        {
            if (selectedIndividual == SelectedIndividual.Donor && MultiTransplantSample)
            {
                return SelectedIndividual.Donor1;
            }

            if (selectedIndividual == SelectedIndividual.Donor1 && !MultiTransplantSample)
            {
                return SelectedIndividual.Donor;
            }

            return selectedIndividual;
        }
        #endregion
    }
}
