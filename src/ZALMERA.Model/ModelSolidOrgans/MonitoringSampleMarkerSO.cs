/*
 * Derives quality flags and a chimerism percentage for one monitoring marker from hit counts held
 * by the base marker. VAF is ALT_HITS as a percentage of CLEAN_HITS and is recomputed on every
 * read, as are the coverage, noise and VAF flags. The coverage and noise checks also write a
 * severity into LCType or BNType as a side effect. SetInformative and SetUninformative classify
 * the marker from genotype stats, computing either chimerism or a possible sample mixup.
 */
using System;
using ZALMERA.Model.Enums;

namespace ZALMERA.Model.ModelSolidOrgans
{
    [Serializable]
    public class MonitoringSampleMarkerSO : SampleMarkerSO
    {
        private bool _IsUsed;
        public bool IsUsed
        {
            get { return _IsUsed; }
            set
            {
                // Of the properties here, only IsUsed raises a change notification.
                _IsUsed = value;
                RaisePropertyChanged("IsUsed");
            }
        }

        private WarningLevel _LCType;
        public WarningLevel LCType
        {
            get { return _LCType; }
            set { _LCType = value; }
        }

        private WarningLevel _BNType;
        public WarningLevel BNType
        {
            get { return _BNType; }
            set { _BNType = value; }
        }

        private float _Chimerism;
        public float ChimerismRecipient
        {
            // A NaN Chimerism gives a NaN recipient share too.
            get { return 100 - Chimerism; }
        }
        public float Chimerism
        {
            get { return _Chimerism; }
            set { _Chimerism = value; }
        }

        private bool _IsInformative;
        public bool IsInformative
        {
            get { return _IsInformative; }
            set { _IsInformative = value; }
        }

        private bool _PossibleSampleMixup;
        public bool PossibleSampleMixup
        {
            get { return _PossibleSampleMixup; }
            set { _PossibleSampleMixup = value; }
        }

        private string _CombinedStat;
        public string CombinedStat
        {
            get { return _CombinedStat; }
            set { _CombinedStat = value; }
        }

        private InformativeForSO _InformativeFor;
        public InformativeForSO InformativeFor
        {
            get { return _InformativeFor; }
            set { _InformativeFor = value; }
        }

        public float VAF
        {
            get { return VAFCalculation(); }
        }

        public bool HasUnexpectedVaf
        {
            get { return VAFCheck(); }
        }

        public bool HasLowCoverage
        {
            get { return LCCheck(); }
        }

        public bool HasBackgroundNoise
        {
            get { return BNCheck(); }
        }

        private bool LCCheck()
        {
            // For example, 600 alt plus 2400 ref hits gives coverage 3000, so LCType becomes
            // Warning. LCType is written only when a flag is raised; otherwise it keeps its
            // earlier value.
            float coverage = (Convert.ToUInt32(ALT_HITS) + Convert.ToUInt32(REF_HITS));
            if (coverage < 1000)
            {
                LCType = WarningLevel.Error;
                return true;
            }
            if (coverage < 5000)
            {
                LCType = WarningLevel.Warning;
                return true;
            }
            return false;
        }

        public bool CheckSampleMixup(InformativitySO marker)
        {
            // The VAF is checked only when every known genotype matches: recipient and donor 1,
            // plus donor 2 if its stat is set. The merged "x%x" string then selects the expected
            // VAF range.
            bool result = false;
            string donors = string.Empty;
            if (marker.Donor2Stat == null)
            {
                if (marker.RecipientStat == marker.Donor1Stat)
                    donors = MergeStat(marker.RecipientStat, marker.Donor1Stat);
                else
                    return false;
            }
            else
            {
                if (marker.Donor1Stat == marker.Donor2Stat && marker.RecipientStat == marker.Donor1Stat)
                    donors = MergeStat(marker.Donor1Stat, marker.Donor2Stat);
                else
                    return false;
            }

            if (donors == "+/+%+/+")
            {
                // A NaN VAF fails every comparison below, so it never flags a mixup. Any other
                // merged stat also leaves the result false.
                if (VAF > 2)
                    result = true;
            }
            else if (donors == "-/-%-/-")
            {
                if (VAF < 98)
                    result = true;
            }
            else if (donors == "+/-%+/-")
            {
                if (VAF < 35 || VAF > 65)
                    result = true;
            }
            return result;
        }

        private bool BNCheck()
        {
            // NaN or noise up to 1 passes, above 2 is an Error, and anything in between falls to
            // default as a Warning (e.g. 1.5).
            switch (Noise)
            {
                case Single.NaN:
                    break;
                case Single i when i <= 1:
                    break;

                case Single i when i > 2:
                    BNType = WarningLevel.Error;
                    return true;

                default:
                    BNType = WarningLevel.Warning;
                    return true;
            }
            return false;
        }

        private float VAFCalculation()
        {
            // A zero CLEAN_HITS returns NaN instead of dividing by zero.
            if (CLEAN_HITS == 0)
            {
                return float.NaN;
            }
            // For example, 250 alt hits over 1000 clean hits gives 25.
            return float.Parse(ALT_HITS) / CLEAN_HITS * 100;
        }

        private bool VAFCheck()
        {
            // For example, VAF 25 or 70 is flagged and 50 is not; NaN is never flagged.
            if (VAF > 1 && VAF < 40)
                return true;
            else if (VAF > 60 && VAF < 99)
                return true;
            else
                return false;
        }

        private string MergeStat(string first, string second)
        {
            // Builds the "first%second" form that the stat comparisons in this class expect.
            return first + "%" + second;
        }

        internal void SetInformative(string stat, InformativeForSO infoFor, bool possibleDonor1, bool possibleDonor2)
        {
            this.InformativeFor = infoFor;
            this.IsUsed = true;
            this.IsInformative = true;
            // Chimerism depends on the stat string; the donor flags are not read here.
            this.Chimerism = ChimerismCalc(stat);
        }

        internal void SetUninformative(InformativitySO marker)
        {
            this.InformativeFor = InformativeForSO.Uninformative;
            this.IsUsed = false;
            this.IsInformative = false;
            // Chimerism is left unchanged for an uninformative marker.
            this.PossibleSampleMixup = CheckSampleMixup(marker);
        }

        private float ChimerismCalc(string stat)
        {
            float vaf = default;
            float chimerism = default;
            // Both guards return before CombinedStat is stored, so it keeps its previous value in
            // those cases.
            if (this.CLEAN_HITS <= 0)
                return float.NaN;
            if (string.IsNullOrEmpty(stat))
                return float.NaN;

            vaf = this.VAF;
            chimerism = float.NaN;
            CombinedStat = stat;

            // A stat matching none of the four patterns leaves chimerism NaN.
            if (stat == "-/-%+/+")
            {
                chimerism = vaf;
            }
            else if (stat == "+/+%-/-")
            {
                chimerism = 100 - vaf;
            }
            else if (stat == "+/-%+/+")
            {
                // For example, VAF 30 gives 60; any VAF above 50 is capped at 100.
                if (vaf > 50)
                    chimerism = 100;
                else
                    chimerism = vaf * 2;
            }
            else if (stat == "+/-%-/-")
            {
                // For example, VAF 80 gives (100 − 80) × 2 = 40; a VAF of 50 or less gives 100.
                if (vaf > 50)
                    chimerism = (100 - vaf) * 2;
                else
                    chimerism = 100;
            }
            return chimerism;
        }
    }
}
