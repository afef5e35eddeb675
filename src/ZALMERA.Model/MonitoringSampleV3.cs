/*
 * Holds one monitoring sample's markers and an informativity table, and derives chimerism
 * statistics and read-count figures from them. ComputeData must run before the chimerism
 * statistics are read: it stores the table and the dual-donor flag, then applies each table entry
 * to its matching marker. Average, standard deviation and coefficient of variation are computed
 * per target (Recipient, Donor1, Donor2). For a single-donor sample, the Donor1 figures are
 * derived from the Recipient markers. Clone returns a copy with its own marker objects but the
 * same informativity table.
 */
using ZALMERA.Model.OtherModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.Model
{
    public class MonitoringSampleV3 : ICloneable
    {
        private Guid sampleID;
        private string name;
        private string path;
        private string comments;
        private bool dualDonorSample;
        private CellType cellType;
        /// <summary>
        /// Each marker's SNPID is looked up with Single, both when the table is applied and when
        /// averages are taken.
        /// </summary>
        private List<MonitoringSampleMarkerV3> markers;
        /// <summary>
        /// Every marker needs exactly one entry here with a matching MarkerID, or the Single
        /// lookups throw.
        /// </summary>
        private ObservableCollection<Informativity> informativityTable;
        public Guid SampleID
        {
            get { return sampleID; }
            set { sampleID = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }
        public bool DualDonorSample
        {
            get { return dualDonorSample; }
            set { dualDonorSample = value; }
        }
        public CellType CellType
        {
            get { return cellType; }
            set { cellType = value; }
        }
        public List<MonitoringSampleMarkerV3> Markers
        {
            get { return markers; }
            set { markers = value; }
        }
        public ObservableCollection<Informativity> InformativityTable
        {
            get { return informativityTable; }
            set { informativityTable = value; }
        }

        /// <summary>
        /// These wrap the float result, so when no marker qualifies they hold NaN rather than null.
        /// </summary>
        public float? AVGChimerismForDonor2
        {
            get { return GetAverageChimerism(InformativeFor.Donor2); }
        }
        public float? SDChimerismForDonor2
        {
            get { return GetStandardDeviation(InformativeFor.Donor2);  }
        }
        public float? CVChimerismForDonor2
        {
            get { return GetCVChimerism(InformativeFor.Donor2); }
        }
        /// <summary>
        /// The Donor1 figures change meaning with DualDonorSample: without a second donor they are
        /// derived from the Recipient markers.
        /// </summary>
        public float AVGChimerismForDonor1
        {
            get { return GetAverageChimerismFor(); }
        }
        public float SDChimerismForDonor1
        {
            get { return GetStandardDeviationForDonor1(); }
        }
        public float CVChimerismForDonor1
        {
            get { return GetCoeficcientVariantChimerismForDonor1(); }
        }
        public float AVGChimerismForRecipient
        {
            get { return GetAverageChimerism(InformativeFor.Recipient); }
        }
        public float SDChimerismForRecipient
        {
            get { return GetStandardDeviation(InformativeFor.Recipient); }
        }
        public float CVChimerismForRecipient
        {
            get { return GetCVChimerism(InformativeFor.Recipient); }
        }
        /// <summary>
        /// True only when two or more markers are flagged, so a single flagged marker reports no
        /// mixup.
        /// </summary>
        public bool? HasPossibleMixup
        {
            get { return GetHasSampleMixup(); }
        }

        public double SampleAVGTotalReads
        {
            get { return GetSampleAverageTotalReads(); }
        }
        public double SampleAVGNoisyReads
        {
            get { return GetSampleAverageNoisyReads(); }
        }

        public bool SampleHasUsedMarkers
        {
            get { return HasAnyUsedMarker(); ; }
        }


        /// <summary>
        /// Starts with a fresh ID and an empty marker list.
        /// </summary>
        public MonitoringSampleV3()
        {
            Markers = new List<MonitoringSampleMarkerV3>();
            SampleID = Guid.NewGuid();
        }

        /// <summary>
        /// Sets only the ID; Markers stays null until assigned, as Clone does straight after.
        /// </summary>
        public MonitoringSampleV3(Guid id)
        {
            SampleID = id;
        }

        /// <summary>
        /// Takes the name and file path from the parsed file-name detail and gets a fresh ID and an
        /// empty marker list.
        /// </summary>
        public MonitoringSampleV3(SampleFileNameDetail sampleDetail)
        {
            Markers = new List<MonitoringSampleMarkerV3>();
            SampleID = Guid.NewGuid();
            Name = sampleDetail.SampleName;
            Path = sampleDetail.FilePath;
        }

        public object Clone()
        {
            // The copy keeps the same SampleID. Markers are rebuilt as new objects, but
            // InformativityTable is the same collection reference, so edits to the table show in
            // both samples.
            MonitoringSampleV3 clonedMonitoringSample = new MonitoringSampleV3(SampleID)
            {
                Name = Name,               
                Path = Path,
                Comments = Comments,
                DualDonorSample = DualDonorSample,
                CellType = CellType,
                Markers = CloneMarkersList(Markers),
                InformativityTable = InformativityTable
            };

            return clonedMonitoringSample;
        }

        /// <summary>
        /// Copies only the listed properties into each new marker; any other marker property keeps
        /// its default. A null list throws in the foreach.
        /// </summary>
        private List<MonitoringSampleMarkerV3> CloneMarkersList(List<MonitoringSampleMarkerV3> markers)
        {
            List<MonitoringSampleMarkerV3> newMarkers = new List<MonitoringSampleMarkerV3>();
            foreach (var marker in markers)
            {
                newMarkers.Add(new MonitoringSampleMarkerV3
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
                    CONFL_HITS = marker.CONFL_HITS
                });
            }
            return newMarkers;
        }

        /// <summary>
        /// The supplied collection is stored by reference, not copied, and the markers are then
        /// updated from it.
        /// </summary>
        internal void ComputeData(ObservableCollection<Informativity> informativityTable, bool dualDonorSample)
        {
            InformativityTable = new ObservableCollection<Informativity>();
            InformativityTable = informativityTable;
            DualDonorSample = dualDonorSample;
            UpdateInformativeAlleles();
        }

        private void UpdateInformativeAlleles()
        {
            foreach (var informativity in InformativityTable)
            {
                var marker = Markers.Single(m => m.SNPID == informativity.MarkerID);
                switch (informativity.InformativeFor)
                {
                    case InformativeFor.Recipient:
                        // Each table entry whose target is Recipient, Donor1 or Donor2 marks its
                        // marker as used and informative for that target. Any other value is
                        // handed to SetUninformative instead.
                        marker.SetInformative(informativity.CombinedStat, InformativeFor.Recipient, true, true);
                        break;
                    case InformativeFor.Donor1:
                        marker.SetInformative(informativity.CombinedStat, InformativeFor.Donor1, true, true);
                        break;
                    case InformativeFor.Donor2:
                        marker.SetInformative(informativity.CombinedStat, InformativeFor.Donor2, true, true);
                        break;
                    default:
                        marker.SetUninformative(informativity);
                        break;
                }
            }
        }

        /// <summary>
        /// For a single-donor sample the result is the Recipient standard deviation times 100 over
        /// the Donor1 average. For example, SD 7.07 and Donor1 average 85 give about 8.32.
        /// </summary>
        private float GetCoeficcientVariantChimerismForDonor1()
        {
            if (!DualDonorSample)
                return GetStandardDeviationForDonor1() * 100 / GetAverageChimerismFor();
            else
                return GetCVChimerism(InformativeFor.Donor1);
        }


        /// <summary>
        /// For a single-donor sample, Donor1 is the remainder after the Recipient. For example, a
        /// Recipient average of 15 gives 85.
        /// </summary>
        private float GetAverageChimerismFor()
        {
            if (!DualDonorSample)
                return 100 - GetAverageChimerism(InformativeFor.Recipient);
            else
                return GetAverageChimerism(InformativeFor.Donor1);
        }

        private float GetStandardDeviationForDonor1()
        {
            if (!DualDonorSample)
                return GetStandardDeviation(InformativeFor.Recipient);
            else
                return GetStandardDeviation(InformativeFor.Donor1);

        }

        /// <summary>
        /// These three public entry points send Donor1 through the DualDonorSample-aware helpers
        /// and every other target straight to the generic calculation.
        /// </summary>
        public float GetAverageChimerismFor(InformativeFor informativeFor)
        {
            return informativeFor == InformativeFor.Donor1 ? GetAverageChimerismFor() : GetAverageChimerism(informativeFor);
        }
        public float GetStandardDeviationChimerismFor(InformativeFor informativeFor)
        {
            return informativeFor == InformativeFor.Donor1 ? GetStandardDeviationForDonor1() : GetStandardDeviation(informativeFor);
        }

        public float GetCoeficcientVariantChimerismFor(InformativeFor informativeFor)
        {
            return informativeFor == InformativeFor.Donor1 ? GetCoeficcientVariantChimerismForDonor1() : GetCVChimerism(informativeFor);
        }

        /// <summary>
        /// Filters on the target stored in the informativity table, not on the marker's own field,
        /// and counts only used markers. For example, chimerism 10 and 20 give 15. The result is
        /// NaN when no marker qualifies.
        /// </summary>
        public float GetAverageChimerism(InformativeFor informativeFor)
        {
            float sumChimerism = 0;
            int count = 0;
            foreach (var marker in Markers)
            {
                var informativity = InformativityTable.Single(m => m.MarkerID == marker.SNPID);
                if (informativity.InformativeFor == informativeFor && marker.IsUsed)
                {
                    sumChimerism = sumChimerism + marker.Chimerism;
                    count++;
                }
            }
            if (count == 0)
                return Single.NaN;
            return sumChimerism / count;
        }

        /// <summary>
        /// Selects markers by their own InformativeFor field, then keeps the used ones.
        /// </summary>
        public float GetStandardDeviation(InformativeFor informativeFor)
        {
            float averageChimerism = GetAverageChimerism(informativeFor);
            double sumChimerism = 0;
            int count = 0;

            var inforMarkers = Markers.Where(m => m.InformativeFor == informativeFor);
            foreach (MonitoringSampleMarkerV3 inforMarker in inforMarkers)
            {
                if (inforMarker.IsUsed)
                {
                    // Squares each deviation from the average. For example, 10 and 20 around 15
                    // give 25 + 25 = 50.
                    sumChimerism = sumChimerism + Math.Pow((inforMarker.Chimerism - averageChimerism), 2);
                    count++;
                }                            
            }
            // Sample standard deviation divides by count minus one, so at least two markers are
            // needed; fewer give NaN. Continuing the example, sqrt(50 / 1) is about 7.07.
            if (count > 1)
            {
                if (sumChimerism == 0)
                    return 0;
                float standardDeviation = (float)Math.Sqrt(((float)sumChimerism / (count - 1)));
                return standardDeviation;
            }

            return Single.NaN;
        }

        /// <summary>
        /// Standard deviation as a percentage of the average. For example, 7.07 / 15 * 100 is about
        /// 47.1. NaN from either input carries through.
        /// </summary>
        public float GetCVChimerism(InformativeFor informativeFor)
        {
            float standardDeviation = GetStandardDeviation(informativeFor);
            float averageChimerism = GetAverageChimerism(informativeFor);
            return (standardDeviation / averageChimerism) * 100;
        }

        public bool GetHasSampleMixup()
        {
            int count = 0;
            foreach (var marker in Markers)
            {
                if (marker.PossibleSampleMixup)
                    count++;
            }
            if (count > 1)
                return true;
            else return false;
        }

        /// <summary>
        /// Averages TOT_HITS over used markers only, converting each to int. It returns NaN when no
        /// marker is used.
        /// </summary>
        private double GetSampleAverageTotalReads()
        {
            int sumTotalReads = 0;
            int count = 0;
            var informativeMarkers = Markers.Where(m => m.IsUsed == true);
            foreach (MonitoringSampleMarkerV3 informativeMarker in informativeMarkers)
            {
                sumTotalReads = sumTotalReads + Convert.ToInt32(informativeMarker.TOT_HITS);
                count++;
            }
            if (count == 0)
                return Double.NaN;
            return ((double)sumTotalReads / count);
        }
        /// <summary>
        /// Gives the average noisy reads per used marker as a percentage of the average total
        /// reads, rounded to two decimals. For example, 50 noisy and 1000 total give 5.0.
        /// </summary>
        private double GetSampleAverageNoisyReads()
        {
            double noiseTotalReads = 0;
            int sumtotalReads = 0;
            int count = 0;
            var informativeMarkers = Markers.Where(m => m.IsUsed == true);
            if (informativeMarkers.Count() == 0)
                return Double.NaN;
            foreach (MonitoringSampleMarkerV3 informativeMarker in informativeMarkers)
            {
                sumtotalReads = sumtotalReads + Convert.ToInt32(informativeMarker.NOISY_HITS);
                count++;
            }
            if (SampleAVGTotalReads == Double.NaN)
                return Double.NaN;
            // A zero total-read average returns NaN instead of dividing by zero.
            if (SampleAVGTotalReads == 0)
                return Double.NaN;
            noiseTotalReads = (double)sumtotalReads / count;
            // SampleAVGTotalReads is recomputed on each access, since the property calls
            // GetSampleAverageTotalReads.
            return Math.Round(((noiseTotalReads * 100) / SampleAVGTotalReads), 2);
        }


        /// <summary>
        /// True when at least one marker has IsUsed set; an empty list gives false.
        /// </summary>
        private bool HasAnyUsedMarker()
        {
            return Markers.Where(m => m.IsUsed == true).Count() > 0;
                
        }

    }
}
