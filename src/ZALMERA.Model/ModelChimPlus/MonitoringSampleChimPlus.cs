/*
 * Holds one monitoring sample's per-marker results and derives chimerism statistics (average,
 * standard deviation, coefficient of variation) for the recipient and the donors, plus read-count
 * averages. The markers are first relinked to an informativity collection. For single-donor
 * samples, that relink also picks a marker selection algorithm from threshold checks and sets each
 * marker's IsSystemExcluded flag. Every statistic is computed on demand from markers whose
 * IsIncludedInCalculation is true, so results change as soon as marker flags change. Empty marker
 * sets give NaN rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using ZALMERA.Model.Extensions;
using ZALMERA.Model.OtherModels;

namespace ZALMERA.Model.ModelChimPlus
{
    public class MonitoringSampleChimPlus
    {
        #region Properties

        public Guid SampleID { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string Comments { get; set; }
        public bool DualDonorSample { get; set; }
        public CellType CellType { get; set; }
        public MarkerSelectionAlgorithm UsedAlgorithm { get; set; }
        /// <summary>
        /// Source for every derived statistic; the constructors start it as an empty list.
        /// </summary>
        public List<MonitoringSampleMarkerChimPlus> Markers { get; set; }

        public float? AVGChimerismForDonor2
        {
            get => GetAverageChimerism(InformativeFor.Donor2);
        }

        public float? SDChimerismForDonor2
        {
            get => GetStandardDeviation(InformativeFor.Donor2);
        }

        public float? CVChimerismForDonor2
        {
            get => GetCVChimerism(InformativeFor.Donor2);
        }

        /// <summary>
        /// For single-donor samples this is 100 minus the recipient average; for dual-donor samples
        /// it averages the Donor1 markers.
        /// </summary>
        public float AVGChimerismForDonor1 => GetTotalChimerism();
        public float SDChimerismForDonor1 => GetStandardDeviationDonor1();
        public float CVChimerismForDonor1 => GetCVChimerismDonor1();

        /// <summary>
        /// Dual-donor samples average only Recipient markers, while single-donor samples average
        /// every included marker that is not Uninformative.
        /// </summary>
        public float AVGChimerismForRecipient => DualDonorSample ? GetTotalRecipientChimerismDual() : GetTotalRecipientChimerismSingleDonor();
        public float SDChimerismForRecipient => DualDonorSample ? GetStandardDeviationRecipientDual() : GetStandardDeviationRecipientSingleDonor();
        public float CVChimerismForRecipient => DualDonorSample ? GetCVChimerismRecipientDual() : GetCVChimerism();
        /// <summary>
        /// True only when at least two markers are flagged as a possible mixup; one flagged marker
        /// is not enough.
        /// </summary>
        public bool HasPossibleMixup => GetHasSampleMixup();

        #endregion

        #region Constructors

        public MonitoringSampleChimPlus()
        {
            // A fresh identifier is assigned here, and the other constructors run this one first
            // so Markers is never null.
            SampleID = Guid.NewGuid();
            Markers = [];
        }

        public MonitoringSampleChimPlus(Guid id) : this()
        {
            SampleID = id;
        }

        public MonitoringSampleChimPlus(SampleFileNameDetailChimPlus sampleDetail) : this()
        {
            Name = sampleDetail.SampleName;
            Path = sampleDetail.FilePath;
        }

        #endregion

        #region Public Methods

        public float GetAverageChimerism(InformativeFor informativeFor)
        {
            var informativeMarkers = GetMarkersByInformativeFor(informativeFor).ToList();

            // Returns NaN for an empty set, because Average would throw on an empty sequence.
            if (!informativeMarkers.Any())
                return float.NaN;

            return informativeMarkers.Average(m => m.Chimerism);
        }

        public float GetStandardDeviation(InformativeFor informativeFor)
        {
            var informativeMarkers = GetMarkersByInformativeFor(informativeFor).ToList();

            return CalculateSD(informativeMarkers);
        }

        public float GetCVChimerism(InformativeFor informativeFor)
        {
            var average = GetAverageChimerism(informativeFor);
            // The float.NaN constant pattern matches NaN values, so a missing average and a zero
            // average both give NaN instead of dividing by them.
            return average switch
            {
                0 => float.NaN,
                float.NaN => float.NaN,
                _ => GetStandardDeviation(informativeFor) * 100 / average
            };
        }

        /// <summary>
        /// Recipient CV for a single-donor sample, using all included informative markers; for
        /// example, an average of 10 and an SD of 2 gives 20.
        /// </summary>
        public float GetCVChimerism()
        {
            var average = GetTotalRecipientChimerismSingleDonor();
            return average switch
            {
                0 => float.NaN,
                float.NaN => float.NaN,
                _ => GetStandardDeviationRecipientSingleDonor() * 100 / average
            };
        }

        public bool GetHasSampleMixup()
        {
            return Markers.Count(m => m.PossibleSampleMixup) > 1;
        }

        public double GetSampleAverageTotalReads(SelectedIndividual selectedIndividual)
        {
            var informativeMarkers = GetMarkersByInformativeFor(GetCorrectSelectedIndividual(selectedIndividual)).ToList();

            if (!informativeMarkers.Any())
                return double.NaN;

            // Each count is converted with Convert.ToInt32 before averaging.
            return informativeMarkers.Average(m => Convert.ToInt32(m.TOT_HITS));
        }

        public double GetSampleAverageCleanReads(SelectedIndividual selectedIndividual)
        {
            var informativeMarkers = GetMarkersByInformativeFor(GetCorrectSelectedIndividual(selectedIndividual)).ToList();

            if (!informativeMarkers.Any())
                return double.NaN;

            return informativeMarkers.Average(m => Convert.ToInt32(m.ALT_HITS) + Convert.ToInt32(m.REF_HITS));
        }

        public double GetSampleAverageNoisyReads(SelectedIndividual selectedIndividual)
        {
            var correctSelectedIndividual = GetCorrectSelectedIndividual(selectedIndividual);
            var informativeMarkers = GetMarkersByInformativeFor(correctSelectedIndividual).ToList();

            if (!informativeMarkers.Any())
                return double.NaN;

            // Noisy reads are expressed as a percentage of total reads; for example, an average of
            // 50 noisy and 1000 total gives 5.
            var avgNoisyHits = informativeMarkers.Average(m => Convert.ToInt32(m.NOISY_HITS));
            // The corrected individual is passed on, so the totals cover the same marker set as
            // the noisy average.
            var avgTotalHits = GetSampleAverageTotalReads(correctSelectedIndividual);

            if (double.IsNaN(avgTotalHits))
                return double.NaN;

            return avgTotalHits switch
            {
                0 => double.NaN,
                _ => avgNoisyHits * 100 / avgTotalHits
            };
        }

        public bool IsDonor2SelectedAndSampleSingleDonor(SelectedIndividual selectedIndividual)
        {
            // Only single-donor samples can report a Donor2 selection as mismatched; dual-donor
            // samples always get false.
            if (!DualDonorSample)
                return selectedIndividual == SelectedIndividual.Donor2;

            return false;
        }

        public SelectedIndividual GetCorrectSelectedIndividual(SelectedIndividual selectedIndividual)
        {
            // Donor and Donor1 collapse to Donor1 for dual-donor samples and to Donor for
            // single-donor samples; every other value passes through unchanged.
            return selectedIndividual switch
            {
                SelectedIndividual.Donor => DualDonorSample switch
                {
                    true => SelectedIndividual.Donor1,
                    _ => SelectedIndividual.Donor
                },
                SelectedIndividual.Donor1 => DualDonorSample switch
                {
                    true => SelectedIndividual.Donor1,
                    _ => SelectedIndividual.Donor
                },
                _ => selectedIndividual
            };
        }

        /// <summary>
        /// The flag is stored before linking, because the statistics read it. Only single-donor
        /// samples go on to algorithm selection, so dual-donor samples keep their existing system
        /// exclusions.
        /// </summary>
        internal void RelinkInformativeily(ObservableCollection<InformativityChimPlus> informativityCollection, bool dualDonorSample)
        {
            DualDonorSample = dualDonorSample;

            LinkInformativeity(informativityCollection);

            if (DualDonorSample)
                return;

            CalculateChimerism();
        }

        #endregion

        private void LinkInformativeity(ObservableCollection<InformativityChimPlus> informativityCollection)
        {
            foreach (var informativity in informativityCollection)
            {
                // Single throws unless exactly one marker has the informativity's MarkerID as its
                // SNPID.
                var chimPlusMarker = Markers.Single(c => c.SNPID == informativity.MarkerID);

                if (informativity.InformativeFor == InformativeFor.Uninformative)
                    chimPlusMarker.SetUninformative(informativity);
                else
                    chimPlusMarker.SetInformative(informativity);
            }
        }

        private void CalculateChimerism()
        {
            // Candidates must be initially informative, have valid reads and a non-NaN chimerism;
            // the two subsets keep Homozygous markers plus one heterozygous type each.
            var initialMarkers = GetInitialInformativeMarkers();
            var homHetPMarkers = FilterForHomHetP(initialMarkers);
            var homHetDMarkers = FilterForHomHetD(initialMarkers);

            var firstRunValue = ComputeChimerismPlus(initialMarkers);
            var homHetPChimerism = ComputeChimerismPlus(homHetPMarkers);
            var homHetDChimerism = ComputeChimerismPlus(homHetDMarkers);

            // Without any usable first-run value, no algorithm is applied and UsedAlgorithm is
            // left as it was.
            if (float.IsNaN(firstRunValue))
                return;

            // Subset averages are checked before the overall average, and each rule needs at least
            // two subset markers. For example, a HomHetP average of 18 over three markers picks
            // ChimHomHetP. A HomHetP average of 30 with a HomHetD average of 85 over two markers
            // picks ChimHomHetD. A NaN subset average fails its comparison and falls through to
            // the next rule.
            if (homHetPChimerism <= 20 && homHetPMarkers.Count > 1)
            {
                ApplyChimHomHetPAlgorithm();
                UsedAlgorithm = MarkerSelectionAlgorithm.ChimHomHetP;
                return;
            }

            if (homHetDChimerism >= 80 && homHetDMarkers.Count > 1)
            {
                ApplyChimHomHetDAlgorithm();
                UsedAlgorithm = MarkerSelectionAlgorithm.ChimHomHetD;
                return;
            }

            if (firstRunValue <= 20 && homHetPMarkers.Count > 1)
            {
                ApplyChimHomHetPAlgorithm();
                UsedAlgorithm = MarkerSelectionAlgorithm.ChimHomHetP;
                return;
            }

            if (firstRunValue >= 80 && homHetDMarkers.Count > 1)
            {
                ApplyChimHomHetDAlgorithm();
                UsedAlgorithm = MarkerSelectionAlgorithm.ChimHomHetD;
                return;
            }

            // Fallback when no threshold rule applies: only read validity decides exclusion.
            ApplyChimHomHetPHetDAlgorithm();
            UsedAlgorithm = MarkerSelectionAlgorithm.ChimHomHetPHetD;
        }

        /// <summary>
        /// NaN chimerism values are skipped before averaging, so one bad marker does not turn the
        /// result into NaN.
        /// </summary>
        public static float ComputeChimerismPlus(List<MonitoringSampleMarkerChimPlus> markers)
        {
            var informativeMarkers = markers.Where(m => !float.IsNaN(m.Chimerism)).ToList();

            if (!informativeMarkers.Any())
                return float.NaN;

            return informativeMarkers.Average(m => m.Chimerism);
        }

        private void ApplyChimHomHetPHetDAlgorithm()
        {
            // Markers that were not initially informative are reset to not excluded.
            foreach (var marker in Markers)
                marker.IsSystemExcluded = marker.IsInitiallyInformative && !marker.HasValidReads;
        }

        private void ApplyChimHomHetPAlgorithm()
        {
            ExecuteCustomAlgorithm(GenotypingHelper.HomHetPStats);
        }

        private void ApplyChimHomHetDAlgorithm()
        {
            ExecuteCustomAlgorithm(GenotypingHelper.HomHetDStats);
        }

        private void ExecuteCustomAlgorithm(string[] falseStats)
        {
            // An initially informative marker is excluded when its reads are invalid or its
            // CombinedStat is not in the given array; every other marker is reset to not excluded.
            foreach (var marker in Markers)
                marker.IsSystemExcluded = marker.IsInitiallyInformative && (!marker.HasValidReads || !falseStats.Contains(marker.CombinedStat));
        }

        private List<MonitoringSampleMarkerChimPlus> GetInitialInformativeMarkers()
        {
            return Markers.Where(m => m.IsInitiallyInformative && m.HasValidReads && !float.IsNaN(m.Chimerism)).ToList();
        }

        private List<MonitoringSampleMarkerChimPlus> FilterForHomHetP(List<MonitoringSampleMarkerChimPlus> markers)
        {
            // Counterpart of FilterForHomHetD; Homozygous markers belong to both subsets.
            return markers.Where(m => m.InformativityType == InformativityType.Homozygous || m.InformativityType == InformativityType.HeterozygousPatient).ToList();
        }

        private List<MonitoringSampleMarkerChimPlus> FilterForHomHetD(List<MonitoringSampleMarkerChimPlus> markers)
        {
            return markers.Where(m => m.InformativityType == InformativityType.Homozygous || m.InformativityType == InformativityType.HeterozygousDonor1).ToList();
        }

        private float GetTotalRecipientChimerismDual()
        {
            var informativeMarkers = GetMarkersByInformativeFor(InformativeFor.Recipient).ToList();

            if (!informativeMarkers.Any())
                return float.NaN;

            return informativeMarkers.Average(m => m.Chimerism);
        }

        private float GetStandardDeviationRecipientDual()
        {
            var informativeMarkers = GetMarkersByInformativeFor(InformativeFor.Recipient).ToList();

            return CalculateSD(informativeMarkers);
        }

        private float GetCVChimerismRecipientDual()
        {
            var average = GetTotalRecipientChimerismDual();
            return average switch
            {
                0 => float.NaN,
                float.NaN => float.NaN,
                _ => GetStandardDeviationRecipientDual() * 100 / average
            };
        }

        private float GetTotalRecipientChimerismSingleDonor()
        {
            var allMarkers = GetMarkersByInformativeFor().ToList();

            if (!allMarkers.Any())
                return float.NaN;

            return allMarkers.Average(m => m.Chimerism);
        }

        private float GetStandardDeviationRecipientSingleDonor()
        {
            var allMarkers = GetMarkersByInformativeFor().ToList();

            return CalculateSD(allMarkers);
        }

        private float GetTotalChimerism()
        {
            if (!DualDonorSample)
                return 100 - GetTotalRecipientChimerismSingleDonor();

            // In dual-donor samples Donor1 has its own informative markers, unlike the
            // single-donor complement.
            return GetAverageChimerism(InformativeFor.Donor1);
        }

        private float GetStandardDeviationDonor1()
        {
            // In a single-donor sample the donor is the complement of the recipient, so its SD
            // equals the recipient's.
            if (!DualDonorSample)
                return GetStandardDeviationRecipientSingleDonor();

            return GetStandardDeviation(InformativeFor.Donor1);
        }

        private float GetCVChimerismDonor1()
        {
            if (DualDonorSample)
                return GetCVChimerism(InformativeFor.Donor1);

            // For example, a recipient average of 5 with an SD of 1 gives a donor average of 95
            // and a CV of about 1.05.
            var average = GetTotalChimerism();
            return average switch
            {
                0 => float.NaN,
                float.NaN => float.NaN,
                _ => GetStandardDeviationDonor1() * 100 / average
            };
        }

        private float CalculateSD(List<MonitoringSampleMarkerChimPlus> informativeMarkers)
        {
            // Sample standard deviation with n-1, so it needs at least two markers. For example,
            // chimerism values of 10 and 20 give an average of 15, a squared-deviation sum of 50,
            // and an SD of about 7.07.
            if (informativeMarkers.Count <= 1)
                return float.NaN;

            var average = informativeMarkers.Average(m => m.Chimerism);

            var sum = informativeMarkers.Sum(obj => Math.Pow(obj.Chimerism - average, 2));
            return sum switch
            {
                0 => 0,
                _ => (float)Math.Sqrt(sum / (informativeMarkers.Count - 1))
            };
        }

        private IEnumerable<MonitoringSampleMarkerChimPlus> GetMarkersByInformativeFor(InformativeFor informativeFor)
        {
            // Returns a deferred query, so callers see the marker flags as they are when they
            // enumerate it.
            return Markers.Where(m => m.IsIncludedInCalculation && m.InformativeFor == informativeFor);
        }

        private IEnumerable<MonitoringSampleMarkerChimPlus> GetMarkersByInformativeFor()
        {
            return Markers.Where(m => m.IsIncludedInCalculation && m.InformativeFor != InformativeFor.Uninformative);
        }

        private List<MonitoringSampleMarkerChimPlus> GetMarkersByInformativeFor(SelectedIndividual informativeFor)
        {
            // Single-donor samples ignore the selection and use every included marker.
            if (!DualDonorSample)
                return Markers.Where(m => m.IsIncludedInCalculation).ToList();

            return Markers.Where(m => m.IsIncludedInCalculation)
             .Where(m => m.InformativeFor.ToString() == informativeFor.ToString())
             .ToList();
        }
    }
}
