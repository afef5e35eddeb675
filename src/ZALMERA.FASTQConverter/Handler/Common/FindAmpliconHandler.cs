using System.Collections.Generic;
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Handler.Common
{
    /// <summary>
    /// Finds the amplicon a read pair comes from and whether read 1 is the reverse read. It passes
    /// the request on only when a marker is found. Each rejected pair increments exactly one
    /// failure counter.
    /// </summary>
    public class FindAmpliconHandler : Handler<ReadObject, ConversionResultsType1>
    {

        private int kmer_length = 0;
        // Dictionary where every entry corresponds to a possible k-mer in the reference built using forward amplicons and a HashSet with the rsIDs of amplicons that contain the k-mer.
        private Dictionary<string, HashSet<string>> kmerTable_FW = new Dictionary<string, HashSet<string>>();
        // Dictionary where every entry corresponds to a possible k-mer in the references built using reverse amplicons and a HashSet with the rsIDs of amplicons that contain the k-mer.
        private Dictionary<string, HashSet<string>> kmerTable_RV = new Dictionary<string, HashSet<string>>();
        private Dictionary<string, int> fasta_sizes = new Dictionary<string, int>();

        /// <summary>
        /// A read pair maps to an amplicon when one read matches the forward reference
        /// and the other read matches the reverse reference of the same amplicon.
        /// </summary>
        /// <param name="_kmer_table_fw">Forward Reference K-mer Hashtable</param>
        /// <param name="_kmer_table_rv">Reverse Reference K-mer Hashtable</param>
        public FindAmpliconHandler(ref Dictionary<string, HashSet<string>> _kmer_table_fw, ref Dictionary<string, HashSet<string>> _kmer_table_rv, ref Dictionary<string, int> _fasta_sizes, int _kmer_length)
        {
            // The tables are shared with the caller, not copied, so later changes by the caller
            // show up here.
            fasta_sizes = _fasta_sizes;
            kmerTable_FW = _kmer_table_fw;
            kmerTable_RV = _kmer_table_rv;
            kmer_length = _kmer_length;
        }

        public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult)
        {
            (request.Read_rsID_Max, request.Read1_is_reverse) = DetectMarker(conversionResult, request.Read1_bases, request.Read2_bases, kmerTable_FW, kmerTable_RV, fasta_sizes);

            //Do not process the read if the marker has not been found.
            if (request.Read_rsID_Max == "")
            {
                return conversionResult;
            }
            // Counted before passing on, so pairs dropped by later handlers still count as matched
            // here.
            conversionResult.PE_matched_on_amplicon++;
            base.Handle(request, conversionResult);
            return conversionResult;
        }

        private (string, bool) DetectMarker(
            ConversionResultsType1 conversionResult,
            string read1_bases,
            string read2_bases,
            Dictionary<string, HashSet<string>> kmer_table_fw,
            Dictionary<string, HashSet<string>> kmer_table_rv,
            Dictionary<string, int> fasta_sizes
        )
        {
            string rsIDFound_R1 = "";
            int count_R1 = 0;
            bool reverse_R1 = false;
            string rsIDFound_R2;
            int count_R2;
            bool reverse_R2;
            float matching_read_onho_length;

            // Get forward and reverse marker kmers found in the read 1.
            Dictionary<string, int> Read1_FW_markers = CountKmers(read1_bases, kmer_length, kmer_table_fw);
            Dictionary<string, int> Read1_RV_markers = CountKmers(read1_bases, kmer_length, kmer_table_rv);
            // Get forward and reverse marker kmers found in the read 2.
            Dictionary<string, int> Read2_FW_markers = CountKmers(read2_bases, kmer_length, kmer_table_fw);
            Dictionary<string, int> Read2_RV_markers = CountKmers(read2_bases, kmer_length, kmer_table_rv);

            // A read with no k-mer hits on either reference ends the pair early. R2 is then never
            // examined, and the pair is counted once as not matched.
            if (Read1_FW_markers.Count == 0 && Read1_RV_markers.Count == 0)
            {
                conversionResult.PE_not_matched_on_amplicon++;
                return ("", false);
            }

            // Marker with the most kmers in R1
            foreach (KeyValuePair<string, int> kmer in Read1_FW_markers)
            {
                if (kmer.Value > count_R1)
                {
                    count_R1 = kmer.Value;
                    rsIDFound_R1 = kmer.Key;
                }
            }
            // Ties keep the forward match, because only a strictly larger count replaces the
            // current best. So reverse_R1 is true only when a reverse marker strictly beats every
            // forward count.
            foreach (KeyValuePair<string, int> kmer in Read1_RV_markers)
            {
                if (kmer.Value > count_R1)
                {
                    count_R1 = kmer.Value;
                    rsIDFound_R1 = kmer.Key;
                    reverse_R1 = true;
                }
            }

            rsIDFound_R2 = "";
            count_R2 = 0;
            reverse_R2 = false;

            if (Read2_FW_markers.Count == 0 && Read2_RV_markers.Count == 0)
            {
                conversionResult.PE_not_matched_on_amplicon++;
                return ("", false);
            }

            // Marker with the most kmers in R2
            foreach (KeyValuePair<string, int> kmer in Read2_FW_markers)
            {
                if (kmer.Value > count_R2)
                {
                    count_R2 = kmer.Value;
                    rsIDFound_R2 = kmer.Key;
                }
            }
            foreach (KeyValuePair<string, int> kmer in Read2_RV_markers)
            {
                if (kmer.Value > count_R2)
                {
                    count_R2 = kmer.Value;
                    rsIDFound_R2 = kmer.Key;
                    reverse_R2 = true;
                }
            }

            // Both reads must not have the same orientation
            if (reverse_R1 == reverse_R2)
            {
                conversionResult.PE_wrong_orientation++;
                return ("", false);
            }

            // This is reached only when one read's markers all had counts of zero or less, leaving
            // its ID empty.
            if (rsIDFound_R1 == "" || rsIDFound_R2 == "")
            {
                conversionResult.PE_not_matched_on_amplicon++;
                return ("", false);
            }

            if (rsIDFound_R1 != rsIDFound_R2)
            {
                conversionResult.PE_different_markers++;
                return ("", false);
            }

            // Each of the (size - k + 1) possible k-mer start positions in the amplicon. For
            // example, a 150-base amplicon with k = 21 gives 130, so each read needs more than 39
            // matching k-mers (over 30%).
            matching_read_onho_length = fasta_sizes[rsIDFound_R1] - kmer_length + 1;
            // Both reads must cover more than 30% of the amplicon's k-mers. One well-matched read
            // cannot carry a weakly matched mate.
            if (count_R1 / matching_read_onho_length > StandardValues.FloatValues.readAlignmentOnAmpliconMinValue && count_R2 / matching_read_onho_length > StandardValues.FloatValues.readAlignmentOnAmpliconMinValue)
            {
                return (rsIDFound_R1, reverse_R1);
            }

            conversionResult.PE_not_matched_on_amplicon++;
            return ("", false);
        }


    }
}
