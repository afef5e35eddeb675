/*
 * Holds one marker's hit counts as strings and derives clean hits, noisy hits and noise percentage
 * by parsing those strings on every read.
 */
using System.ComponentModel.DataAnnotations;
using ZALMERA.Common;

namespace ZALMERA.Model.ModelSolidOrgans
{ 
    public class SampleMarkerSO : CommonBase
    {
        private string _SNPID;
        private string _TOT_HITS;
        private string _REF_HITS;
        private string _ALT_HITS;
        private string _UNK_HITS;
        private string _CONFL_HITS;

        [Key]
        public string SNPID { get { return _SNPID; } set { _SNPID = value; } }

        public string TOT_HITS { get { return _TOT_HITS; } set { _TOT_HITS = value; } }
        public string REF_HITS { get { return _REF_HITS; } set { _REF_HITS = value; } }
        public string ALT_HITS { get { return _ALT_HITS; } set { _ALT_HITS = value; } }
        public string UNK_HITS { get { return _UNK_HITS; } set { _UNK_HITS = value; } }
        public string CONFL_HITS { get { return _CONFL_HITS; } set { _CONFL_HITS = value; } }

        /// <summary>
        /// Each read parses the strings again; float.Parse throws on null or non-numeric text and
        /// uses the current culture's number format.
        /// </summary>
        public float CLEAN_HITS { get { return (GetCLEAN_HITS()); } }
        public float NOISY_HITS { get { return (GetNOISY_HITS()); } }
        /// <summary>
        /// (noisy_hits/tot_hits*100)
        /// </summary>
        public float Noise { get { return (GetNoise()); } }

        /// <summary>
        /// With TOT_HITS "200", CONFL_HITS "6" and UNK_HITS "4", the result is 100 * 10 / 200 = 5;
        /// a zero total returns NaN instead of dividing.
        /// </summary>
        private float GetNoise()
        {   
            float totCount = float.Parse(this.TOT_HITS);
            if (totCount != 0f)
                return 100 * (this.NOISY_HITS / totCount);
            else
                return float.NaN;
        }

        private float GetNOISY_HITS()
        {
            return float.Parse(this.CONFL_HITS) + float.Parse(this.UNK_HITS);
        }

        private float GetCLEAN_HITS()
        {
            // Clean hits are the total minus conflicting and unknown hits, so the example above
            // gives 200 - 10 = 190.
            return float.Parse(this.TOT_HITS) - NOISY_HITS;
        }

    }
}
