/*
 * Holds one monitoring-sample marker, adding quality flags and chimerism results to the hit counts
 * it gets from SampleMarker. The read-only VAF and the coverage, noise and unexpected-VAF flags
 * are worked out again from those counts on every read. Reading HasLowCoverage or
 * HasBackgroundNoise also sets LCType or BNType, so those levels are only current after the
 * matching property has been read. SetInformative and SetUninformative classify the marker: the
 * first stores the reference combined stat and computes Chimerism, and the second clears the flags
 * and runs the sample mix-up check.
 */
using System;
using System.Linq;
using ZALMERA.Model.Enums;

namespace ZALMERA.Model
{
    [Serializable]
    public class MonitoringSampleMarkerV3 : SampleMarker
    {
        private bool _IsUsed;
        /// <summary>
        /// IsUsed becomes true when a pair of donor1/donor2 markers has been succesfully matched an metrices like Chimerism and Recipient% have been calculated.
        /// IsUsed then also means that in this marker informative pairs have been found
        /// </summary>
        public bool IsUsed
        {
            get { return _IsUsed; }
            set
            {
                _IsUsed = value;
                // Of this class's properties, only IsUsed raises a change notification; the others
                // set their fields without notifying.
                RaisePropertyChanged("IsUsed");
            }
        }




        #region private members
        private WarningLevel _LCType;
        private WarningLevel _BNType;
        private float _Chimerism;
        private bool _IsInformative;
        private bool _PossibleSampleMixup;
        private string _CombinedStat;
        private InformativeFor _InformativeFor;
        #endregion

        #region public properties
        public WarningLevel LCType
        {
            get { return _LCType; }
            set { _LCType = value; }
        }

        public WarningLevel BNType
        {
            get { return _BNType; }
            set { _BNType = value; }
        }

        public float Chimerism
        {
            get { return _Chimerism; }
            set { _Chimerism = value; }
        }

        
        public bool IsInformative
        {
            get { return _IsInformative; }
            set { _IsInformative = value; }
        }

        
        public bool PossibleSampleMixup
        {
            get { return _PossibleSampleMixup; }
            set { _PossibleSampleMixup = value; }
        }

        
        public string CombinedStat
        {
            get { return _CombinedStat; }
            set { _CombinedStat = value; }
        }
        
        public InformativeFor InformativeFor
        {
            get { return _InformativeFor; }
            set { _InformativeFor = value; }
        }

        #region readonly properties
        public float VAF
        {
            get { return CalculateVaf(); }
        }

        public bool HasUnexpectedVaf
        {
            get { return CheckUnexpectedVaf(); }
        }

        public float ChimerismDonor
        {
            // Gives the complement of Chimerism, so a Chimerism of 12.5 gives 87.5.
            get { return 100 - Chimerism; }
        }

        public bool HasLowCoverage
        {
            get { return CheckLowCoverage(); }
        }

        public bool HasBackgroundNoise
        {
            get { return CheckBackgroundNoise(); }
        }
        #endregion
        #endregion


        #region Logic Checks

        /// <summary>
        /// Coverage is ALT_HITS plus REF_HITS. At 10000 or more, the method returns false and
        /// leaves LCType as it was. Below 1000 it is an Error, and anything in between is a
        /// Warning: for example, 4000 gives Warning.
        /// </summary>
        private bool CheckLowCoverage()
        {
            float coverage = Convert.ToUInt32(ALT_HITS) + Convert.ToUInt32(REF_HITS);
            if (coverage >= 10000) return false;
            if (coverage < 1000)
            {
                LCType = WarningLevel.Error;
                return true;
            }
            LCType = WarningLevel.Warning;
            return true;
        }

        public float InitChimerism(string ReferenceCombinedStat)
        {
            // altPercent is computed before the CLEAN_HITS zero check. CombinedStat is stored even
            // when NaN is then returned.
            float altPercent = 100 * float.Parse(ALT_HITS) / CLEAN_HITS;
            float chimerism = -1;
            this.CombinedStat = ReferenceCombinedStat;
            if (CLEAN_HITS == 0) return float.NaN;

            // Each case is the reference combined stat in "first%second" form. With "+/-%+/+", an
            // altPercent of 30 gives 60 and 70 is capped at 100. With "+/-%-/-", 70 gives
            // (100-70)*2 = 60 and 40 gives 100. A stat that matches no case returns -1.
            switch (ReferenceCombinedStat)
            {
                case "-/-%+/+":
                    chimerism = altPercent; break;
                case "+/+%-/-":
                    chimerism = 100 - altPercent; break;
                case "+/-%+/+":
                    if (altPercent > 50) chimerism = 100;
                    else chimerism = altPercent * 2;
                    break;
                case "+/-%-/-":
                    if (altPercent > 50) chimerism = (100 - altPercent) * 2;
                    else chimerism = 100;
                    break;
                default: break;
            }
            return chimerism;
        }

        /// <summary>
        /// Only markers whose genotypes all match can be flagged. With one donor, the recipient
        /// must equal donor 1. With two donors, both donors and the recipient must be equal.
        /// Otherwise the method returns false before looking at VAF.
        /// </summary>
        public bool CheckSampleMixup(Informativity marker)
        {
            bool possibleSampleMixup = false;
            string combinedStat = string.Empty;

            if (marker.Donor2Stat == null)
            {
                if (marker.RecipientStat != marker.Donor1Stat) return false;
                combinedStat = CombineStats(marker.RecipientStat, marker.Donor1Stat);
            }
            else
            {
                if (marker.Donor1Stat != marker.Donor2Stat) return false;
                if (marker.RecipientStat != marker.Donor1Stat) return false;
                combinedStat = CombineStats(marker.Donor1Stat, marker.Donor2Stat);
            }

            switch (combinedStat)
            {
                // A "+/+" pair is flagged above 2% VAF, a "-/-" pair below 98%, and a "+/-" pair
                // outside 35 to 65%. For example, a heterozygous VAF of 70 is flagged.
                case "+/+%+/+":
                    if (VAF > 2) possibleSampleMixup = true;
                    break;
                case "-/-%-/-":
                    if (VAF < 98) possibleSampleMixup = true;
                    break;
                case "+/-%+/-":
                    if (VAF < 35) possibleSampleMixup = true;
                    else if (VAF > 65) possibleSampleMixup = true;
                    break;
                default:
                    break;
            }

            return possibleSampleMixup;
        }

        private string CombineStats(string firstStat, string secondStat)
        {
            // Builds the key used by the switch statements, such as "+/-" and "+/+" giving
            // "+/-%+/+".
            return firstStat + "%" + secondStat;
        }

        #region Secundary
        internal void SetInformative(string referenceCombinedStat, InformativeFor informativeFor, bool isDonor1Informative, bool isDonor2Informative)
        {
            this.InformativeFor = informativeFor;
            this.IsUsed = true;
            this.IsInformative = true;
            // Chimerism can come back as NaN when CLEAN_HITS is zero, or -1 for an unrecognised
            // stat.
            Chimerism = InitChimerism(referenceCombinedStat);
        }

        internal void SetUninformative(Informativity marker)
        {
            this.InformativeFor = InformativeFor.Uninformative;
            this.IsUsed = false;
            this.IsInformative = false;
            // The mix-up check runs here and not in SetInformative, so PossibleSampleMixup is only
            // written for uninformative markers.
            PossibleSampleMixup = CheckSampleMixup(marker);
        }

        /// <summary>
        /// Noise below 1 returns false and leaves BNType as it was. A value from 1 up to, but not
        /// including, 2 is a Warning, and 2 or above is an Error: for example, 1.5 gives Warning.
        /// </summary>
        private bool CheckBackgroundNoise()
        {
            if (Noise < 1)
            {
                return false;
            }
            if (Noise >= 2)
            {
                BNType = WarningLevel.Error;
                return true;
            }
            else
            {
                BNType = WarningLevel.Warning;
                return true;
            }
        }
        #endregion

        #region Monitoring
        private float CalculateVaf()
        {
            // Returns -1 as a sentinel instead of dividing by zero.
            if (CLEAN_HITS == 0)
            {
                return -1;
            }
            // ALT_HITS is parsed from text on each call. For example, "250" over 1000 clean hits
            // gives 25.
            return (float.Parse(ALT_HITS) / ((float)CLEAN_HITS)) * 100f;
            
        }

        /// <summary>
        /// If VAF is different from expected treshold: true
        /// </summary>
        /// <returns></returns>
        private bool CheckUnexpectedVaf()
        {
            // Returns true when VAF lies strictly between 1 and 40 or strictly between 60 and 99.
            // For example, 20 is true, while 50, 0.5 and the -1 sentinel are false. VAF is
            // recomputed on each comparison.
            if (VAF < 40)
            {
                if (VAF > 1)
                {
                    return true;
                }
            }
            if (VAF < 99)
            {
                if (VAF > 60)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
        #endregion
    }
}
