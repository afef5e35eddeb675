using ZALMERA.Model.OtherModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.Model.ModelHLALoss
{
    /// <summary>
    /// Class that contains all the information about a single sample
    /// </summary>
    public class MonitoringSampleHLALoss : ICloneable
    {
        #region {            --INSTANCE VARIABLES--            }

        private Guid _sampleId;
        private string _name;
        private string _path;
        private string _comments;
        private CellType _cellType;
        private List<MonitoringSampleMarkerHLALoss> _markers;
        private ObservableCollection<InformativityHLALoss> _informativityTable;
        private string _usedAlgorithm;
        private Dictionary<string, float> _correctionArrayDictionary;

        #endregion

        #region {            --PUBLIC PROPERTIES-            }

        /// <summary>
        /// The ID of the sample that can be used to identify it
        /// </summary>
        public Guid SampleID
        {
            set { _sampleId = value; }
            get { return _sampleId; }
        }

        /// <summary>
        /// The name of the sample
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The path of the .txt file if itâ€™s added manually or the folder if itâ€™s imported in a batch
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Comments on the sample
        /// </summary>
        public string Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        /// <summary>
        /// The type of cells (CB or BM) that can be used in the calculations
        /// </summary>
        public CellType CellType
        {
            get { return _cellType; }
            set { _cellType = value; }
        }

        /// <summary>
        /// Collcetion of all the markers of the sample
        /// </summary>
        public List<MonitoringSampleMarkerHLALoss> Markers
        {
            get { return _markers; }
            set { _markers = value; }
        }

        /// <summary>
        /// Collection of all the informativity of all the markers of the sample
        /// </summary>
        public ObservableCollection<InformativityHLALoss> InformativityTable
        {
            get { return _informativityTable; }
            set { _informativityTable = value; }
        }

        /// <summary>
        /// The algorithm used for the calculations for the samples
        /// </summary>
        public string UsedAlgorithm //itâ€™s a string instead of an eunm cause by some reason, I cant make binding to a property of a 
        //single sample in the datagrid
        {
            set { _usedAlgorithm = value; }
            get { return _usedAlgorithm; }
        }

        /// <summary>
        /// A class thats fills up automatically with the correction factors 
        /// in the 
        /// </summary>
        public Dictionary<string, float> CorrectionArrayDictionary
        {
            set { _correctionArrayDictionary = value; }
            get { return _correctionArrayDictionary; }
        }

        /// <summary>
        /// Calculated average chimerism for the donor
        /// </summary>
        public float AVGChimerismForDonorHLA
        {
            get
            {
                return GetAverageChimerismFor(InformativeFor.Donor1);
            }
        }

        /// <summary>
        /// Calculated standard deviation of the chimerism for the donor
        /// </summary>
        public float SDChimerismForDonorHLA
        {
            get
            {
                // The donor and recipient SD are the same value, because donor chimerism is 100
                // minus recipient chimerism.
                return GetStandardDeviationChimerismFor(); //i was doing a generic method GetStandartDeviationChimerismFor(InformativeFor .Donor) but dropdown menu in the drug and drops sampleviwer
                //is usign the member names and I cannot use methods
            }
        }

        /// <summary>
        /// Calculated coefficient of variance for the donor
        /// </summary>
        public float CVChimerismForDonorHLA
        {
            get
            {
                return GetCoeficcientVariantChimerismFor(InformativeFor.Donor1);
            }
        }

        /// <summary>
        /// Calculated average chimerism for the recipient
        /// </summary>
        public float AVGChimerismForRecipientHLA
        {
            get
            {
                return GetAverageChimerismFor(InformativeFor.Recipient);
            }
        }

        /// <summary>
        /// Calculated standard deviation of the chimerism for the recipient
        /// </summary>
        public float SDChimerismForRecipientHLA
        {
            get
            {
                return GetStandardDeviationChimerismFor();
            }
        }

        /// <summary>
        /// Calculated coefficient of variance for the recipient
        /// </summary>
        public float CVChimerismForRecipientHLA
        {
            get
            {
                return GetCoeficcientVariantChimerismFor(InformativeFor.Recipient);
            }
        }

        /// <summary>
        /// Says if the sample has mixup issues, cannot be nullable in the binding process for datagrid
        /// </summary>
        public bool? HasPossibleMixup
        {
            // The value is never null, even though the type is nullable.
            get { return GetHasSampleMixup(); }
        }

        /// <summary>
        /// The average of the total reads in the sample
        /// </summary>
        public double SampleAVGTotalReads
        {
            get { return GetSampleAVGTotalReads(); }
        }

        /// <summary>
        /// Percentage of the noisy reads in the total reads of the sample
        /// </summary>
        public double SampleAVGNoisyReads
        {
            get { return GetSampleAVGNoisyReads(); }
        }

        /// <summary>
        /// Says true if the sample has markers that are considered as used in the calculations
        /// </summary>
        public bool SampleHasUsedMarkers
        {
            get { return GetHasSampleUsedMarkers(); }
        }

        #endregion

        #region {            --CONSTRUCTOR--            }

        /// <summary>
        /// Initialization of the class
        /// </summary>
        public MonitoringSampleHLALoss()
        {
            Markers = new List<MonitoringSampleMarkerHLALoss>();
            CorrectionArrayDictionary = new Dictionary<string, float>();
            UsedAlgorithm = "ChimHomHetPHetD";
            SampleID = Guid.NewGuid();
        }

        /// <summary>
        /// Ititialization when we need a fixed id, for example in the cloning process
        /// </summary>
        /// <param name="id"></param>
        public MonitoringSampleHLALoss(Guid id)
        {
            // This constructor leaves Markers, CorrectionArrayDictionary and UsedAlgorithm null,
            // so callers must set them before any calculation or read-only property is used.
            SampleID = id;
        }

        /// <summary>
        /// Initialization from the helpingclass SampleFileNameDetail that is created when exporting the result matrix
        /// </summary>
        /// <param name="sampleDetail"></param>
        public MonitoringSampleHLALoss(SampleFileNameDetail sampleDetail)
        {
            Markers = new List<MonitoringSampleMarkerHLALoss>();
            CorrectionArrayDictionary = new Dictionary<string, float>();
            UsedAlgorithm = "ChimHomHetPHetD";
            SampleID = Guid.NewGuid();
            Name = sampleDetail.SampleName;
            Path = sampleDetail.FilePath;
        }

        #endregion

        #region {            --PUBLIC METHODS [CLONING]-            }

        public object Clone()
        {
            // The clone keeps the same SampleID and shares the InformativityTable instance with
            // the source, while the markers are new objects.
            return new MonitoringSampleHLALoss(SampleID)
            {
                Name = this.Name,
                Path = this.Path,
                Comments = this.Comments,
                CellType = this.CellType,
                Markers = this.CloneMarkers(this.Markers),
                InformativityTable = this.InformativityTable,
                UsedAlgorithm = this.UsedAlgorithm,
                CorrectionArrayDictionary = this.CorrectionArrayDictionary
            };
        }


        private List<MonitoringSampleMarkerHLALoss> CloneMarkers(List<MonitoringSampleMarkerHLALoss> markers)
        {
            List<MonitoringSampleMarkerHLALoss> markersToReturn = new List<MonitoringSampleMarkerHLALoss>();

            foreach (var marker in markers)
            {
                markersToReturn.Add(new MonitoringSampleMarkerHLALoss()
                {
                    SNPID = marker.SNPID,
                    IsUsed = marker.IsUsed,
                    IsInformative = marker.IsInformative,
                    InformativeFor = marker.InformativeFor,
                    BNType = marker.BNType,
                    LCType = marker.LCType,
                    Chimerism = marker.Chimerism,
                    PossibleSampleMixup = marker.PossibleSampleMixup,
                    CombinedStat = marker.CombinedStat,
                    TOT_HITS = marker.TOT_HITS,
                    REF_HITS = marker.REF_HITS,
                    ALT_HITS = marker.ALT_HITS,
                    UNK_HITS = marker.UNK_HITS,
                    CONFL_HITS = marker.CONFL_HITS,
                    IsIdentityMarker = marker.IsIdentityMarker,
                    MarkerType = marker.MarkerType,
                    MarkerIndex = marker.MarkerIndex
                });
            }

            return markersToReturn;
        }

        #endregion

        #region {            --PUBLIC METHODS [CALCULATIONS ALGORITHMS]-            }

        /// <summary>
        /// Calculating the sample and choosing the algorithm based on the average recipient chimerism
        /// </summary>
        /// <param name="informativitiesTable"></param>
        /// <param name="correctionFactorDictionary"></param>
        /// <param name="calculatingForHLALoss"></param>
        internal void CalculateWithChimHomHetPAlgorithm(ObservableCollection<InformativityHLALoss> informativitiesTable, Dictionary<string, float> correctionFactorDictionary, bool calculatingForHLALoss = true)
        {
            // The new collection is replaced by the caller's table on the next line, so the sample
            // shares that table by reference with the caller.
            InformativityTable = new ObservableCollection<InformativityHLALoss>();
            InformativityTable = informativitiesTable;
            CorrectionArrayDictionary = correctionFactorDictionary;

            // Per-marker chimerism must be calculated before the average below is taken, because
            // the average reads each marker's Chimerism.
            this.CalculateAndAddCets();

            // When this is not an HLA-loss calculation, only the per-marker values are refreshed
            // and UsedAlgorithm keeps its previous value.
            if (!calculatingForHLALoss) return;


            // If no used informative marker exists, this is NaN. Every comparison below is then
            // false, so no branch runs and UsedAlgorithm is left unchanged.
            float averageRecipient = GetAverageChimerismFor(InformativeFor.Recipient);
            var recipient1Faulty = new string[] { "+/-%+/+", "+/-%-/-" };
            var donor1Faulty = new string[] { "+/+%+/-", "-/-%+/-" };

            // Recipient share under 10 % selects ChimHomHetP, and over 90 % selects ChimHomHetD.
            // Both need at least two matching combined stats, and otherwise fall back to
            // ChimHomHetPHetD. For example, an average of 4 % with two rows in the
            // recipient1Faulty set (plus the two homozygous-opposite stats) switches to
            // ChimHomHetP.
            if (averageRecipient < 10)
            {
                // A count of exactly one is not enough; there must be two or more hits.
                if (this.CountIfFound(recipient1Faulty) > 1)
                {
                    // This overload runs after the one above, so it overwrites any IsUsed values
                    // already on the markers.
                    this.CalculateWithChimHomHetPAlgorithm();
                    UsedAlgorithm = "ChimHomHetP";
                    return;
                }

                UsedAlgorithm = "ChimHomHetPHetD";
            }
            else if (averageRecipient > 90)
            {
                if (this.CountIfFound(donor1Faulty) > 1)
                {
                    this.CalculateWithChimHomHetDAlgorithm();
                    UsedAlgorithm = "ChimHomHetD";
                    return;
                }

                UsedAlgorithm = "ChimHomHetPHetD";
            }
            else if (averageRecipient >= 10 && averageRecipient <= 90)
            {
                UsedAlgorithm = "ChimHomHetPHetD";
            }
        }


        /// <summary>
        /// Calculating the sample based on ChimHomHetD algorithm
        /// </summary>
        private void CalculateWithChimHomHetDAlgorithm()
        {
            foreach (MonitoringSampleMarkerHLALoss marker in this.Markers)
            {
                if (marker.IsIdentityMarker == true)
                {
                    continue;
                }

                // Single throws if the table has no row, or more than one row, for this marker's
                // SNPID.
                if (this.InformativityTable.Single(x => x.MarkerID == marker.SNPID).InformativeFor == InformativeFor.Recipient)
                {
                    // Recipient-informative markers stay in use only when their combined stat is
                    // one of the two homozygous-opposite patterns.
                    marker.IsUsed = markerCombStats(marker);
                    continue;
                }

                if (!(this.InformativityTable.Single(x => x.MarkerID == marker.SNPID).InformativeFor == InformativeFor.Donor1))
                {
                    marker.IsUsed = false;
                }
                else
                {
                    marker.IsUsed = true;
                }
            }
        }


        /// <summary>
        /// Calculating the sample based on ChimHomHetP algorithm
        /// </summary>
        private void CalculateWithChimHomHetPAlgorithm()
        {
            foreach (MonitoringSampleMarkerHLALoss marker in this.Markers)
            {
                if (marker.IsIdentityMarker == true)
                {
                    continue;
                }

                // Only recipient-informative markers are used; identity markers keep whatever
                // IsUsed they had.
                if (!(this.InformativityTable.Single(x => x.MarkerID == marker.SNPID).InformativeFor == InformativeFor.Recipient))
                {
                    marker.IsUsed = false;
                }
                else
                {
                    marker.IsUsed = true;
                }
            }
        }

        #endregion

        #region {            --PUBLIC METHODS [CHIMERISM]-            }

        /// <summary>
        /// Average chimerism for the donor or for the recipient
        /// </summary>
        /// <param name="informativeFor"></param>
        /// <returns></returns>
        public float GetAverageChimerismFor(InformativeFor informativeFor)
        {
            if (informativeFor == InformativeFor.Donor1)
            {
                return GetAverageDonorChimerism();
            }

            return GetAverageRecipientChimerism();
        }

        /// <summary>
        /// Standard deviation of the chimerism
        /// </summary>
        /// <returns></returns>
        public float GetStandardDeviationChimerismFor()
        {
            return GetStandardDeviationChimerism();
        }

        /// <summary>
        /// Coefficient of variance for the donor or for the recipient
        /// </summary>
        /// <param name="informativeFor"></param>
        /// <returns></returns>
        public float GetCoeficcientVariantChimerismFor(InformativeFor informativeFor)
        {
            if (informativeFor == InformativeFor.Donor1)
            {
                return GetCVDonorChimerism();
            }

            return GetCVChimerism();
        }

        /// <summary>
        /// Coefficient of variance for the recipient
        /// </summary>
        /// <returns></returns>
        public float GetCVChimerism()
        {
            // If the average is NaN, this test is false and the result is NaN as well.
            if (GetAverageRecipientChimerism() == 0) return 0;

            // For example, an SD of 2 over a recipient average of 4 gives a CV of 50.
            return GetStandardDeviationChimerism() * 100 / GetAverageRecipientChimerism();
        }

        #endregion

        #region {            --PUBLIC METHODS [HASMIXUS, GETS]-            }

        /// <summary>
        /// Used by the HasPossibleMixup property
        /// </summary>
        /// <returns></returns>
        public bool GetHasSampleMixup()
        {
            int countPossibleMixup = 0;

            foreach (MonitoringSampleMarkerHLALoss marker in this.Markers)
            {
                if (!marker.PossibleSampleMixup) continue;

                // Counting stops once the count has passed 1, because only "two or more" matters
                // for the result.
                if (countPossibleMixup > 1)
                {
                    break;
                }

                countPossibleMixup++;
            }

            // This is true when at least two markers are flagged. For example, flags on markers 3
            // and 7 give true, and a flag on marker 3 alone gives false.
            if (countPossibleMixup > 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used by the SampleAVGTotalReads property
        /// </summary>
        /// <returns></returns>
        private double GetSampleAVGTotalReads()
        {
            int markerCount = 0;
            int sumOfTotalReads = 0;

            foreach (var marker in this.Markers.Where(x => x.IsUsed))
            {
                // Convert.ToInt32 throws on values that do not fit in an int. The sum is an int
                // and can overflow with many large counts.
                sumOfTotalReads += Convert.ToInt32(marker.TOT_HITS);
                markerCount++;
            }

            // NaN, not zero, marks a sample that has no used markers.
            if (markerCount == 0) return double.NaN;

            // For example, 7 reads over 2 markers gives 3.5.
            return (double)sumOfTotalReads / markerCount;
        }

        /// <summary>
        /// Used by the SampleAVGNoisyReads
        /// </summary>
        /// <returns></returns>
        private double GetSampleAVGNoisyReads()
        {
            int sumOfSampleAVGNoisyReads = 0;
            int markerCount = 0;

            foreach (var marker in this.Markers.Where(x => x.IsUsed))
            {
                sumOfSampleAVGNoisyReads += Convert.ToInt32(marker.NOISY_HITS);
                markerCount++;
            }

            if (markerCount == 0) return double.NaN;

            // As for the total average, 5 noisy reads over 2 markers gives 2.5.
            double averageNoisyReads = (double)sumOfSampleAVGNoisyReads / markerCount;

            if (this.SampleAVGTotalReads == double.NaN) return double.NaN;

            if (this.SampleAVGTotalReads == 0) return double.NaN;

            // The result is the noisy share as a percentage with two decimals. For example, an
            // average of 30 noisy reads over 600 total reads gives 5.
            return Math.Round(((averageNoisyReads * 100) / this.SampleAVGTotalReads), 2);
        }

        /// <summary>
        /// Used by the SampleHasUsedMarkers
        /// </summary>
        /// <returns></returns>
        private bool GetHasSampleUsedMarkers()
        {
            // This is true when any marker has IsUsed set, and identity markers count too.
            return this.Markers.Where(x => x.IsUsed == true).Count() > 0 ? true : false;
        }

        #endregion

        #region {            --PRIVATE METHODS--            }

        /// <summary>
        /// Calcutating the chimerism and other variables of marker
        /// </summary>
        private void CalculateAndAddCets()
        {
            foreach (InformativityHLALoss infRow in InformativityTable)
            {
                // Each informativity row must match exactly one marker by SNPID, or Single throws.
                var marker = Markers.Single(x => x.SNPID == infRow.MarkerID);
                if (infRow.InformativeFor == InformativeFor.Recipient)
                {
                    // The correction factor is looked up by MarkerID, so the dictionary must hold
                    // every recipient- and donor-informative marker, or the indexer throws
                    // KeyNotFoundException.
                    marker.InitInformative(infRow.CombinedStat, InformativeFor.Recipient, true, true, this.CorrectionArrayDictionary[infRow.MarkerID],
                        infRow.MarkerType, infRow.MarkerIndex);
                    continue;
                }
                if (infRow.InformativeFor != InformativeFor.Donor1)
                {
                    // Rows informative for neither recipient nor Donor1 go through the overload
                    // that takes the whole row, with no correction factor.
                    marker.InitUninformative(infRow);
                    continue;
                }

                marker.InitInformative(infRow.CombinedStat, InformativeFor.Donor1, true, true, this.CorrectionArrayDictionary[infRow.MarkerID],
                    infRow.MarkerType, infRow.MarkerIndex);
            }

            return;
        }

        /// <summary>
        /// Helper method used in the if statements for mixup in samples
        /// </summary>
        private int CountIfFound(string[] group)
        {
            // The two homozygous-opposite stats always count, and the group supplies the two stats
            // specific to the direction being checked. The group must hold at least two entries.
            List<string> faultyStats = new List<string>()
            {
                "+/+%-/-",
                "-/-%+/+",
                group[0],
                group[1]
            };



            return InformativityTable.Where(x => faultyStats.Contains(x.CombinedStat)).Count();
        }

        /// <summary>
        /// Helper method used in many methods for canculation
        /// </summary>
        /// <param name="marker"></param>
        /// <returns></returns>
        private static bool markerCombStats(MonitoringSampleMarkerHLALoss marker)
        {
            string statToCheck = marker.CombinedStat;

            switch (statToCheck)
            {
                case "+/+%-/-":
                    return true;
                case "-/-%+/+":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Average chimerism of the used informative markers
        /// </summary>
        /// <returns></returns>
        private float GetAverageRecipientChimerism()
        {
            float sumOfChimerism = 0;
            int markerCount = 0;

            foreach (MonitoringSampleMarkerHLALoss marker in this.Markers)
            {
                // Informativity here comes from the table row, and Single throws when the marker
                // has no row or has duplicate rows.
                if (this.InformativityTable.Single(x => x.MarkerID == marker.SNPID).InformativeFor == InformativeFor.Uninformative) continue;

                if (!marker.IsUsed) continue;

                sumOfChimerism += marker.Chimerism;
                markerCount++;
            }

            // NaN propagates to the donor average, the SD and both CVs.
            if (markerCount == 0) return float.NaN;

            return sumOfChimerism / markerCount;
        }

        /// <summary>
        /// Average chimerism for the donor, the rest of the recipient chimerism
        /// </summary>
        /// <returns></returns>
        private float GetAverageDonorChimerism()
        {
            float averageRecipient = GetAverageRecipientChimerism();

            // For example, a recipient average of 4 gives a donor average of 96. NaN stays NaN.
            return 100 - averageRecipient;
        }

        /// <summary>
        /// Standard deviation of the chimerism of the used informative markers
        /// </summary>
        /// <returns></returns>
        private float GetStandardDeviationChimerism()
        {
            float averageChimerism = GetAverageRecipientChimerism();
            double sumOfSquares = 0;
            int markerCount = 0;

            // This filter uses the marker's own InformativeFor, while the average above uses the
            // table's value.
            foreach (var marker in this.Markers.Where(x => x.InformativeFor != InformativeFor.Uninformative))
            {
                if (!marker.IsUsed) continue;

                sumOfSquares += Math.Pow((double)marker.Chimerism - averageChimerism, 2);
                markerCount++;
            }

            // This is the sample SD with an n−1 divisor, so one marker or none gives NaN.
            if (markerCount <= 1) return float.NaN;

            if (sumOfSquares == 0) return 0;

            // For example, chimerism values of 2, 4 and 6 give a sum of squares of 8, and sqrt(8 /
            // 2) = 2.
            return (float)Math.Sqrt((float)sumOfSquares / (markerCount - 1));
        }

        /// <summary>
        /// Coefficient of variance for the donor
        /// </summary>
        /// <returns></returns>
        private float GetCVDonorChimerism()
        {
            // A donor average of exactly 0 means a recipient average of 100, which returns 0
            // instead of dividing by zero.
            if (GetAverageDonorChimerism() == 0) return 0;

            return GetStandardDeviationChimerism() * 100 / GetAverageDonorChimerism();
        }

        #endregion
    }
}
