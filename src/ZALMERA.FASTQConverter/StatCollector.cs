using System.Collections.Generic;
using ZALMERA.FASTQConverter.Handler.Common;
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.Common
{
    /// <summary>
    /// Counts the read pairs of one sample for FastqToVariant. Each pair goes through the common
    /// handler chain; the counters are read from the results it fills.
    /// </summary>
    public static class StatCollector
    {
        private static ConversionResultsType1 results = new ConversionResultsType1();

        public static int original => results.number_pe;
        public static int iqc_passed => results.QC_passed;
        public static int iqc_failed => results.QC_discarded;
        public static int amplicon_match => results.PE_matched_on_amplicon;
        public static int amplicon_mismatch => results.PE_not_matched_on_amplicon;
        public static int wrongPrimerOrientation => results.PE_wrong_orientation;
        public static int different_amplicons => results.PE_different_markers;
        public static int no_primer_match => results.primer_absent;
        public static int P1R1 => results.primer_P1R1_found;
        public static int P2R1 => results.primer_P2R1_found;
        public static int P1R2 => results.primer_P1R2_found;
        public static int P2R2 => results.primer_P2R2_found;
        public static int P1R1_P2R1 => results.primer_P1R1_P2R1_found;
        public static int P1R2_P2R1 => results.primer_P2R1_P1R2_found;
        public static int P1R2_P2R2 => results.primer_P1R2_P2R2_found;
        public static int P1R1_P1R2 => results.primer_P1R1_P1R2_found;
        public static int P1R1_P2R2 => results.primer_P1R1_P2R2_found;
        public static int P2R1_P2R2 => results.primer_P2R1_P2R2_found;
        public static int P1R1_P2R1_P1R2 => results.primer_P1R1_P2R1_P1R2_found;
        public static int P1R1_P2R1_P2R2 => results.primer_P1R1_P2R1_P2R2_found;
        public static int P1R1_P1R2_P2R2 => results.primer_P1R1_P1R2_P2R2_found;
        public static int P1R2_P2R1_P2R2 => results.primer_P2R1_P1R2_P2R2_found;
        public static int P1R1_P2R1_P1R2_P2R2 => results.primer_P1R1_P2R1_P1R2_P2R2_found;
        public static int SNP_REF => results.PE_ref;
        public static int SNP_ALT => results.PE_alt;
        public static int SNP_UNK => results.PE_unk;
        public static int SNP_CONF => results.PE_conflicting;
        public static int length_filter => results.PE_diff_length;

        /// <summary>
        /// Starts the counts of a new sample.
        /// </summary>
        public static void New()
        {
            results = new ConversionResultsType1();
        }

        /// <summary>
        /// Runs one read pair through quality check, amplicon search, orientation, primer location,
        /// primer flags and allele call; the allele counts go into snp_windows.
        /// </summary>
        public static void process(Dictionary<string, HashSet<string>> window_snp_mapping, Dictionary<string, HashSet<string>> reverse_window_snp_mapping,
            string R1ID, string R1_Seq, string R1_Fc, string R1_Asc, string R2ID, string R2_Seq, string R2_Fc, string R2_Asc, string I1Asc, string I2Asc,
            Dictionary<string, int[]> snp_windows, Dictionary<string, string[]> primer_mapping, Dictionary<string, int> sequences_length,
            Dictionary<string, string> sequences, Dictionary<string, string> alternative_sequences, int size)
        {
            results.haplotypes = snp_windows;

            var handler = new ReadQualityCheckHandler();
            handler.SetNext(new FindAmpliconHandler(ref window_snp_mapping, ref reverse_window_snp_mapping, ref sequences_length, size))
                   .SetNext(new SequenceReverseHandler())
                   .SetNext(new AlignCandidatePrimerOnReadHandler(ref primer_mapping))
                   .SetNext(new PrimerFlagHandler())
                   .SetNext(new HapplotypeFlagHandler(sequences, alternative_sequences, primer_mapping, new MarkerReadExceptions()));

            handler.Handle(new ReadObject(R1ID, R1_Seq, R1_Fc, R1_Asc, R2ID, R2_Seq, R2_Fc, R2_Asc, I1Asc, I2Asc), results);
        }
    }
}
