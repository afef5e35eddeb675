/*
 * Stores a SNP's hit counts as strings and works out noisy hits, clean hits and a noise percentage
 * from them. Noise reads CLEAN_HITS, which reads NOISY_HITS, so every read re-parses the strings
 * and nothing is cached.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALMERA.Common;

namespace ZALMERA.Model
{
    /// <summary>
    /// GT Score metrics and other information for a SNP
    /// </summary>
    public class SampleMarker : CommonBase
    {
        /// <summary>
        /// Counts stay as text and are parsed only when a derived property is read.
        /// </summary>
        private string snpID;
        private string totHits;
        private string refHits;
        private string altHits;
        private string unkHits;
        private string conflHits;

        /// <summary> The SNP identifier </summary>
        [Key]
        public string SNPID { get => snpID; set => snpID = value; }

        public string TOT_HITS { get => totHits; set => totHits = value; }

        public string REF_HITS { get => refHits; set => refHits = value; }

        public string ALT_HITS { get => altHits; set => altHits = value; }

        public string UNK_HITS { get => unkHits; set => unkHits = value; }

        public string CONFL_HITS { get => conflHits; set => conflHits = value; }

        public float CLEAN_HITS
        {
            get
            {
                return GetCleanHits();
            }
        }

        public float NOISY_HITS
        {
            get
            {
                return GetNoisyHits();
            }
        }

        public float Noise
        {
            get
            {
                return GetNoisePct();
            }
        }

        private float GetNoisePct()
        {
            if (CLEAN_HITS != 0f)
            {
                // For example, TOT 100, CONFL 3 and UNK 2 give noisy 5 and clean 95, so noise is
                // 100 × 5 / 95 ≈ 5.26.
                return 100f * (NOISY_HITS / CLEAN_HITS);
            }
            else
            {
                // NaN covers a zero total and the case where every hit is noisy.
                return float.NaN;
            }
        }

        private float GetNoisyHits()
        {
            // float.Parse uses the current culture and throws on null or non-numeric text.
            return float.Parse(CONFL_HITS) + float.Parse(UNK_HITS);
        }

        private float GetCleanHits()
        {
            // The total must be an integer string; a null total converts to 0.
            return Convert.ToInt32(TOT_HITS) - NOISY_HITS;
        }
    }
}
