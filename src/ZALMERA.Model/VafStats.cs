/*
 * Defines a per-marker record of donor and patient VAF values and allele fields, all kept as
 * strings, and a table collecting these records with a distinct list and informativity counts.
 */
using System.Collections.Generic;

namespace ZALMERA.Model
{
    public class VafStats
    {
        public string MarkerID { get; set; }
        public string DonorVaf { get; set; }
        public string PatientVaf { get; set; }
        public string DonerRef { get; set; }
        public string DonerAlt { get; set; }
        public string RecipientRef { get; set; }
        public string RecipientAlt { get; set; }
        public string vafString { get; set; }
        public bool informativity { get; set; }
        public bool used { get; set; }

        public VafStats()
        {

        }
    }


    public class MarkersInformativityTable : ZALMERA.Common.CommonBase
    {
        public List<VafStats> vafTable = new List<VafStats>();
        public List<DistinctList> distinctList = new List<DistinctList>();
        /// <summary>
        /// These counts are plain settable properties; nothing shown keeps them in step with
        /// vafTable.
        /// </summary>
        public int numberOfInformatives { get; set; }

        public int numberOfNotInformatives { get; set; }
    }
}
