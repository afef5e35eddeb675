/*
 * Turns one tab-separated marker line into a record of hit counts kept as strings. The record
 * derives usable hits, an alternate-hit fraction, a status label and a chimerism percentage from
 * those counts. The counts are parsed only when a derived property is read, so a bad number fails
 * there rather than at parse time. A generic wrapper holds any model and refuses null.
 */
using ZALMERA.Common;
using System.ComponentModel.DataAnnotations;
using System;

namespace ZALMERA.Model
{
    public class RefrenceFile
    {

        [Key]
        public string SNPID { get; set; }
        public string TOT_HITS { get; set; }
        public string REF_HITS { get; set; }
        public string ALT_HITS { get; set; }
        public string UNK_HITS { get; set; }
        public string CONFL_HITS { get; set; }

        /// <summary>
        /// Usable hits are the total minus the conflicting and unknown hits. With the sample row
        /// below, 7579 - (4 + 1) = 7574.
        /// </summary>
        public float hits => (Convert.ToInt32(TOT_HITS) - (Convert.ToInt32(CONFL_HITS) + Convert.ToInt32(UNK_HITS)));
        public float vaf => CalculateVaf();
        public string stat => OutputStat();
        bool used_;
        public bool used { get { return used_; } set { used_ = value; } }

        //These are the headers and such 
        //SNPID	TOT_HITS	REF_HITS	ALT_HITS	UNK_HITS	CONFL_HITS
        //G011472	7579	0	7574	1	4




        private float CalculateVaf()
        {
            // -1 marks "no usable hits" and avoids dividing by zero; OutputStat turns it into
            // "N/A".
            if (hits == 0)
                return -1;
            return (
                (float.Parse(ALT_HITS) / hits));
        }
        private string OutputStat()
        {
            if (vaf == -1)
                return "N/A";
            // The fraction is split into three bands at 0.02 and 0.98. For example, 7574 / 7574 =
            // 1.0 gives "-/-".
            if (vaf <= 0.02)
                return "+/+";
            if (vaf >= 0.98)
                return "-/-";
            if (vaf > 0.02 && vaf < 0.98)
                return "+/-";
            return null;
        }
        public float GetChimerism(bool recipient, string RecipientDonorStat)
        {
            return CalculateChimerism_Version14(recipient, RecipientDonorStat);

        }
        public float CalculateChimerism_Version14(bool recipient, string RecipientDonorStat)
        {


            // This is the alternate share as a percentage of usable hits. For example, 3787 of
            // 7574 gives 50.
            float percentAlt = 100 * (float.Parse(ALT_HITS)) / hits;
            float RetVal = -1;
            // The key is two status labels joined by '%'. Any other key leaves RetVal at -1, and
            // that -1 is returned unchanged for recipient and donor alike.
            switch (RecipientDonorStat)
            {
                case "-/-%+/+":
                    RetVal = percentAlt;
                    break;
                case "+/+%-/-":
                    RetVal = 100 - percentAlt;
                    break;
                case "+/-%-/-":
                    // For example, percentAlt 60 gives (100 - 60) * 2 = 80, and 50 or less gives
                    // 100.
                    if (percentAlt > 50)
                        RetVal = (100 - percentAlt) * 2;
                    else
                        RetVal = 100;
                    break;
                case "+/-%+/+":
                    if (percentAlt > 50)
                        RetVal = 100;
                    else
                        RetVal = (percentAlt) * 2;
                    break;
            }
            if (RetVal == -1)
                return RetVal;
            // The recipient gets the computed percentage and the donor gets its complement.
            if (recipient)
                return RetVal;
            return 100 - RetVal;

        }
        public static RefrenceFile ParseToMarkerInfo(string markerLine)
        {
            // The line needs at least six tab-separated fields, or the indexing throws. Extra
            // fields are ignored.
            var MarkerNames = markerLine.Split('\t');

            return new RefrenceFile
            {
                //#SNPID	TOT_HITS	REF_HITS	ALT_HITS	UNK_HITS	CONFL_HITS
                //rs10006119 7931 0 7926 3 2
                SNPID = MarkerNames[0],
                TOT_HITS = MarkerNames[1],
                REF_HITS = MarkerNames[2],
                ALT_HITS = MarkerNames[3],
                UNK_HITS = MarkerNames[4],
                CONFL_HITS = MarkerNames[5],
            };
        }
    }
    public class ModelWrapper<T> : CommonBase
    {

        public ModelWrapper(T model)
        {
            // Only a reference or nullable T can be null here, and that case is rejected at
            // construction.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            Model = model;
        }

        public T Model { get; private set; }
    }
}
