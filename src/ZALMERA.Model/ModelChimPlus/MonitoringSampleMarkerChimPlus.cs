/*
 * Holds one monitoring marker's read counts and informativity results, and derives VAF, chimerism,
 * quality warnings and mixup hints from them on every read. SetInformative or SetUninformative
 * copies the stat strings from an InformativityChimPlus and sets the inclusion flags. The computed
 * properties then read those strings together with the hit counts and noise from the base class.
 * VAF feeds chimerism, the unexpected-VAF check and the mixup check. So the counts must be set
 * before those properties are read, and before SetInformative, which checks for valid reads.
 */
using ZALMERA.Model.Enums;
using ZALMERA.Model.Extensions;
using System;
using System.Xml.Serialization;

namespace ZALMERA.Model.ModelChimPlus
{
    [Serializable]
    public class MonitoringSampleMarkerChimPlus : SampleMarkerChimPlus
    {
        /// <summary>
        /// A marker counts only while it is initially informative, not system-excluded, not
        /// user-excluded and has valid reads.
        /// </summary>
        private bool isInitiallyInformative;

        private bool isSystemExcluded;

        private bool isUserExcluded;

        private InformativeFor informativeFor;

        private InformativityType informativityType;

        /// <summary>
        /// The four stat strings are copied in by SetInformative or SetUninformative and drive
        /// CalculateChimerism and CalculatePossibleSampleMixup.
        /// </summary>
        private string recipientStat;

        private string donor1Stat;

        private string donor2Stat;

        private string combinedStat;
        public bool IsInitiallyInformative { get => isInitiallyInformative; set => isInitiallyInformative = value; }

        public bool IsSystemExcluded { get => isSystemExcluded; set => isSystemExcluded = value; }

        public bool IsUserExcluded { get => isUserExcluded; set => isUserExcluded = value; }

        public bool IsIncludedInCalculation
        {
            get
            {
                return IsInitiallyInformative && !IsSystemExcluded && !IsUserExcluded && HasValidReads;
            }
        }

        public InformativeFor InformativeFor { get => informativeFor; set => informativeFor = value; }

        public InformativityType InformativityType { get => informativityType; set => informativityType = value; }

        public string RecipientStat { get => recipientStat; set => recipientStat = value; }

        public string Donor1Stat { get => donor1Stat; set => donor1Stat = value; }

        public string Donor2Stat { get => donor2Stat; set => donor2Stat = value; }

        public string CombinedStat { get => combinedStat; set => combinedStat = value; }

        public float VAF => CalculateVaf();

        public float Chimerism => CalculateChimerism();

        /// <summary>
        /// The complement of Chimerism, so a chimerism of 30 gives 70.
        /// </summary>
        public float ChimerismDonor => 100.0f - Chimerism;

        public bool HasValidReads => CLEAN_HITS > 0.0f;

        public bool HasUnexpectedVaf => CalculateHasUnexpectedVaf();

        /// <summary>
        /// Null means no warning; HasLowCoverage and HasBackgroundNoise just test these for null.
        /// </summary>
        public WarningLevel? LCType => GetLowCoverageWarning();

        public WarningLevel? BNType => GetBackgroundNoiseWarning();

        public bool HasLowCoverage => LCType != null;

        public bool HasBackgroundNoise => BNType != null;

        public bool PossibleSampleMixup => CalculatePossibleSampleMixup();

        internal void SetInformative(InformativityChimPlus informativity)
        {
            CombinedStat = informativity.CombinedStat;
            RecipientStat = informativity.RecipientStat;
            Donor1Stat = informativity.Donor1Stat;
            Donor2Stat = informativity.Donor2Stat;
            InformativeFor = informativity.InformativeFor;
            InformativityType = informativity.InformativityType;
            MarkerIndex = informativity.MarkerIndex;
            IsInitiallyInformative = true;
            // A marker with zero clean hits is informative but excluded at once, so it never
            // counts in calculations.
            IsSystemExcluded = !HasValidReads;
        }

        internal void SetUninformative(InformativityChimPlus informativity)
        {
            CombinedStat = informativity.CombinedStat;
            RecipientStat = informativity.RecipientStat;
            Donor1Stat = informativity.Donor1Stat;
            Donor2Stat = informativity.Donor2Stat;
            InformativeFor = InformativeFor.Uninformative;
            InformativityType = InformativityType.Uninformative;
            IsInitiallyInformative = false;
            // Clearing user exclusion resets any earlier manual choice when the marker turns
            // uninformative.
            IsUserExcluded = false;
            IsUserExcluded = false;
        }

        /// <summary>
        /// Sets the flag when the marker is currently included or already user-excluded, so a
        /// marker excluded for another reason is not marked as user-excluded.
        /// </summary>
        public void SetUserExcluded() => IsUserExcluded = IsUserExcluded || IsIncludedInCalculation;

        /// <summary>
        /// For example, ALT_HITS "250" with CLEAN_HITS 1000 gives 25; zero clean hits gives NaN
        /// instead of dividing by zero.
        /// </summary>
        private float CalculateVaf() => CLEAN_HITS == 0f ? float.NaN : 100.0f * float.Parse(ALT_HITS) / CLEAN_HITS;

        private float CalculateChimerism()
        {
            if (!HasValidReads) return float.NaN;
            if (string.IsNullOrEmpty(CombinedStat)) return float.NaN;
            // Each combined stat maps VAF through its own formula. For "+/-%+/+", a VAF of 30
            // gives 60 and a VAF of 60 gives 100. An unknown stat returns -1.
            switch (CombinedStat)
            {
                case "-/-%+/+": return ClampPercentage(VAF);
                case "+/+%-/-": return ClampPercentage(100 - VAF);
                case "+/-%+/+": return ClampPercentage(VAF > 50 ? 100 : VAF * 2);
                case "+/-%-/-": return ClampPercentage(VAF > 50 ? (100 - VAF) * 2 : 100);
                case "+/+%+/-": return ClampPercentage(VAF > 50 ? 0 : 100 - (VAF * 2));
                case "-/-%+/-": return ClampPercentage(VAF > 50 ? 100 - ((100 - VAF) * 2) : 0);
                default: return ClampPercentage(-1);
            }
        }

        private WarningLevel? GetLowCoverageWarning()
        {
            // ALT_HITS plus REF_HITS of 5000 gives Warning, 500 gives Error, and 10000 or more
            // gives null.
            uint hits = Convert.ToUInt32(ALT_HITS) + Convert.ToUInt32(REF_HITS);
            return hits < 1000
                       ? WarningLevel.Error
                       : hits < 10000
                           ? WarningLevel.Warning
                           : (WarningLevel?)null;
        }

        private WarningLevel? GetBackgroundNoiseWarning()
        {
            // Noise of 1.5 gives Warning and 2.5 gives Error; NaN or 1 and below gives no warning.
            if (Noise <= 1 || float.IsNaN(Noise)) return null;
            return Noise > 2 ? WarningLevel.Error : WarningLevel.Warning;
        }

        private bool CalculateHasUnexpectedVaf()
        {
            // Below 40, any VAF over 1 is unexpected; otherwise only the range strictly between 60
            // and 99 is. So 50 or 99.5 is expected, and NaN gives false.
            return VAF < 40 ? VAF > 1 : VAF < 99 && VAF > 60;
        }

        private bool CalculatePossibleSampleMixup()
        {
            // Mixup is checked only when recipient and first donor share a stat, and the second
            // donor too when it has one, since the VAF should then match that shared stat.
            if (string.IsNullOrEmpty(RecipientStat) || string.IsNullOrEmpty(Donor1Stat))
            {
                return false;
            }

            if (RecipientStat != Donor1Stat)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(Donor2Stat) && RecipientStat != Donor2Stat)
            {
                return false;
            }

            switch (RecipientStat)
            {
                case "+/+":
                {
                    return VAF > 2;
                }
                case "-/-":
                {
                    return VAF < 98;
                }
                case "+/-":
                {
                    // A VAF of 30 or 70 flags a shared "+/-" marker, while 50 does not.
                    return VAF < 35 || VAF > 65;
                }
                default:
                {
                    return false;
                }
            }
        }

        private MarkerExclusionReason GetExclusionReason()
        {
            // The first matching check wins, so an uninformative marker with no reads reports
            // InitiallyUninformative.
            if (!IsInitiallyInformative) return MarkerExclusionReason.InitiallyUninformative;
            else if (IsSystemExcluded) return MarkerExclusionReason.SystemExcluded;
            else if (!HasValidReads) return MarkerExclusionReason.NoValidReads;
            else if (IsUserExcluded) return MarkerExclusionReason.UserExcluded;
            else return MarkerExclusionReason.None;
        }

        private float ClampPercentage(float percentage)
        {
            switch (percentage)
            {
                // -1 is returned unchanged as the unknown-stat result, while other negatives
                // become 0 and values above 100 become 100. NaN matches no case and passes
                // through.
                case -1: return percentage;
                case < 0: return 0;
                case > 100: return 100;
                default: return percentage;
            }
        }
    }
}
