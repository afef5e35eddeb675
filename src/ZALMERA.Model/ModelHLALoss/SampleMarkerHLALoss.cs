/*
 * Holds one marker's hit counts as text and works out clean hits, noisy hits and noise percentage
 * from them each time they are read. Noisy is conflict plus unknown hits, clean is total minus
 * noisy, and noise is noisy over clean. The count strings must hold numbers before any derived
 * property is read.
 */
using ZALMERA.Common;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALMERA.Model.ModelHLALoss
{
    public class SampleMarkerHLALoss : CommonBase
    {
        private string snpid;
        private string tOT_HITS;
        private string rEF_HITS;
        private string aLT_HITS;
        private string uNK_HITS;
        private string connflict_Hits;
        private bool isIdentityMarker;
        private int markerIndex;

        /// <summary>
        /// SNPID is the data-annotation key for this record.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public string SNPID
        {
            get { return snpid; }
            set
            {
                snpid = value;
            }
        }

        public string TOT_HITS
        {
            get { return tOT_HITS; }
            set
            {
                tOT_HITS = value;
            }
        }

        public string REF_HITS
        {
            get { return rEF_HITS; }
            set
            {
                rEF_HITS = value;
            }
        }

        public string ALT_HITS
        {
            get { return aLT_HITS; }
            set
            {
                aLT_HITS = value;
            }
        }

        public string UNK_HITS
        {
            get { return uNK_HITS; }
            set
            {
                uNK_HITS = value;
            }
        }
        public string CONFL_HITS
        {
            get { return connflict_Hits; }
            set
            {
                connflict_Hits = value;
            }
        }

        public float CLEAN_HITS
        {
            get { return (TotalClean()); }
        }

        public float NOISY_HITS
        {
            get { return (TotalNoisy()); }
        }

        public float Noise
        {
            get { return noisePercent(); }
        }

        public bool IsIdentityMarker
        {
            get { return isIdentityMarker; }
            set { isIdentityMarker = value; }
        }

        public int MarkerIndex
        {
            get { return markerIndex; }
            set { markerIndex = value; }
        }


        /// <summary>
        /// For example, TOT 100, CONFL 3 and UNK 2 give noisy 5, clean 95 and noise about 5.26. If
        /// all hits are noisy, clean is zero and the result is NaN.
        /// </summary>
        private float noisePercent()
        {
            if (CLEAN_HITS != 0) { return (100 * (NOISY_HITS / CLEAN_HITS)); }
            return float.NaN;
        }

        private float TotalNoisy()
        {
            // float.Parse throws if either string is null or not numeric, and it reads text using
            // the current culture.
            return float.Parse(CONFL_HITS) + float.Parse(UNK_HITS);
        }

        private float TotalClean()
        {
            // Convert.ToInt32 treats a null total as 0 but throws on decimal text such as "10.5".
            return Convert.ToInt32(TOT_HITS) - NOISY_HITS;
        }

        public SampleMarkerHLALoss()
        {

        }
    }
}
