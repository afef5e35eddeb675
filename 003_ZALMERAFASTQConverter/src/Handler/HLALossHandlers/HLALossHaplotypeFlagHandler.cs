using ZALMERA.Model;
using ZALMERA.FASTQConverter.Model;

namespace ZALMERA.FASTQConverter.Handler.HLALossHandlers;
/// <summary>
/// Counts one read pair per call into the per-marker haplotype row: [0] total, [1] reference, [2]
/// alternative, [3] unknown, [4] conflicting or length-mismatched.
/// </summary>
public class HLALossHaplotypeFlagHandler : Handler<ReadObject, ConversionResultsType1>
{
    Dictionary<string, string> fasta_sequences_ref = new Dictionary<string, string>();
    Dictionary<string, string> fasta_sequences_alt = new Dictionary<string, string>();
    Dictionary<string, string[]> primer_sequences = new Dictionary<string, string[]>();
    public MarkerReadExceptions markerExceptionObject = new MarkerReadExceptions(); 
    public HLALossHaplotypeFlagHandler(Dictionary<string, string> _fasta_sequences_ref, Dictionary<string, string> _fasta_sequences_alt, 
                                                Dictionary<string, string[]> _primer_sequences, MarkerReadExceptions _markerExceptionObject)
    {
        fasta_sequences_ref = _fasta_sequences_ref;
        fasta_sequences_alt = _fasta_sequences_alt;
        primer_sequences = _primer_sequences;
        // for exceptions
        markerExceptionObject = _markerExceptionObject;
    }
    public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult)
    {
        // 200 marks a primer that was not located, so pairs missing any primer start skip
        // classification and only pass down the chain.
        if (request.Start_P1_R1 != 200 & request.Start_P2_R1 != 200 & 
            request.Start_P1_R2 != 200 & request.Start_P2_R2 != 200)
        {
        	Parse_Primer_Sequences(
                       request.Start_P1_R1, request.End_P1_R1, 
                       request.Start_P2_R1, request.End_P2_R1, 
                       request.Start_P1_R2, request.End_P1_R2, 
                       request.Start_P2_R2, request.End_P2_R2,
                       request.Read_rsID_Max, conversionResult.haplotypes, 
                       request.Sequence1, request.Sequence2,
                       fasta_sequences_ref, fasta_sequences_alt,
                       primer_sequences, markerExceptionObject,
                       conversionResult);
        }

        base.Handle(request, conversionResult);
        return conversionResult;
    }

    private void Parse_Primer_Sequences(
                int A_0, int A_1, 
                int A_2, int A_3, 
                int A_4, int A_5, 
                int A_6, int A_7,
                string A_8, Dictionary<string, int[]> A_9, 
                string A_10, string A_11,
                Dictionary<string, string> A_12, Dictionary<string, string> A_13, 
                Dictionary<string, string[]> A_14,
                MarkerReadExceptions A_15,
                ConversionResultsType1 A_16)
    {
        // read1, between the primers
        string P1R1;
        int P1R1_count;

        // read2, between the primers
        string P1R2;
        int P1R2_count;

        // Every pair that reaches here counts toward the marker total before any early return.
        A_9[A_8][0]++;

        // lengthwise cross-verification, not needed for Marker22
        if (A_8 != "Marker22")
        {
            // A gap of 10 or fewer bases between primer 1 end and primer 2 start in either read is
            // counted as unknown; Marker22 skips this check.
            if (A_2 - A_1 <= 10 || A_6 - A_5 <= 10)
            {
                A_16.PE_unk++;
                A_9[A_8][3]++;
                return;
            }
        }

        // read1
        P1R1 = A_10.Substring(A_1, A_2 - A_1);
        // read2
        P1R2 = A_11.Substring(A_5, A_6 - A_5);
        int len_P1R1 = P1R1.Length;
        int len_P1R2 = P1R2.Length;

        // Expected insert length is the whole reference minus both primers, e.g. 120 - 20 - 22 =
        // 78. Despite its name, P1R2_count holds the alternative insert length.
        P1R1_count = A_12[A_8].Length - A_14[A_8][0].Length - A_14[A_8][1].Length;
        P1R2_count = A_13[A_8].Length - A_14[A_8][0].Length - A_14[A_8][1].Length;

        // Reads whose inserts differ in length share the conflicting slot [4] of the haplotype
        // row, though counted separately in PE_diff_length.
        if (len_P1R1 != len_P1R2)
        {
            A_16.PE_diff_length++;
            A_9[A_8][4]++;
            return;
        }

        A_16.PE_same_length++;

        // reference has the same length as the reads; if the alternative has it too, the allele
        // with fewer base differences over both reads is tried, reference on a tie
        if (P1R1_count == len_P1R1 && (P1R1_count != P1R2_count ||
            !PipelineBase.CloserToAlt(P1R1, P1R2,
                A_12[A_8].Substring(A_14[A_8][0].Length, P1R1_count),
                A_13[A_8].Substring(A_14[A_8][0].Length, P1R2_count))))
        {
            string P_ref = A_12[A_8].Substring(A_14[A_8][0].Length, P1R1_count);
            int R1_ref_start = SMITHWATERMAN(P1R1, P_ref, 0, 2).Item1;
            int R2_ref_start = SMITHWATERMAN(P1R2, P_ref, 0, 2).Item1;
            // Item1 is 200 on no match; one matching read is enough to count the pair.
            if (R1_ref_start == 200 & R2_ref_start == 200)
            {
                A_16.PE_conflicting++;
                A_9[A_8][4]++;
            }
            else
            {
                A_16.PE_ref++;
                A_9[A_8][1]++;
            }
            return;
        }

        // alternative has the same length as the reads
        if (P1R2_count == len_P1R1)
        {
            string P_alt = A_13[A_8].Substring(A_14[A_8][0].Length, P1R2_count);
            int R1_alt_start = SMITHWATERMAN(P1R1, P_alt, 0, 2).Item1;
            int R2_alt_start = SMITHWATERMAN(P1R2, P_alt, 0, 2).Item1;
            if (R1_alt_start == 200 & R2_alt_start == 200)
            {
                A_16.PE_conflicting++;
                A_9[A_8][4]++;
            }
            else
            {
                A_16.PE_alt++;
                A_9[A_8][2]++;
            }
            return;
        }

        // reference against read1
        string P1R1_temp = A_12[A_8].Substring(A_14[A_8][0].Length, P1R1_count);

        var P1R1_obj = NEEDLEMANWUNSCH(P1R1_temp, P1R1);
        string P1R1_primer = P1R1_obj.Item1;
        string P1R1_read = P1R1_obj.Item2;
        int P1R1_primer_start = P1R1_obj.Item3;
        // Gap count is the number of '-' characters in both aligned strings, e.g. "AC-G" and
        // "A-CG" give 2.
        int P1R1_extra_indel = P1R1_primer.Split('-').Length - 1 + P1R1_read.Split('-').Length - 1;

        // alternative against read1
        string P2R1_temp = A_13[A_8].Substring(A_14[A_8][0].Length, P1R2_count);

        var P2R1_obj = NEEDLEMANWUNSCH(P2R1_temp, P1R1);
        string P2R1_primer = P2R1_obj.Item1;
        string P2R1_read = P2R1_obj.Item2;
        int P2R1_primer_start = P2R1_obj.Item3;
        int P2R1_extra_indel = P2R1_primer.Split('-').Length - 1 + P2R1_read.Split('-').Length - 1;

        bool exception = false;
        string R1_found = "";

        // Exceptions time!
        if (A_8 == "Marker4" || A_8 == "Marker17" || A_8 == "Marker23")
        {
            var exception_result1 = ZALMERA.FASTQConverter.Model.ExceptionalReads.CheckExceptionsType2(A_15, A_8, A_10, A_11);
            exception = exception_result1.Item1;
            R1_found = exception_result1.Item2;
        }

        Fill_Haps_Conflict(A_8, A_9,
                           A_10, A_11,
                           A_16, 
                           P1R1_primer_start, P1R1_extra_indel,
                           P2R1_primer_start, P2R1_extra_indel,
                           exception, R1_found);
    }
    /// <summary>
    /// Exception results win first; otherwise the hypothesis with the lower start offset plus gap
    /// score is chosen, unless the two differ by 2 or less, which counts as conflicting.
    /// </summary>
    private static void Fill_Haps_Conflict(string A_0, Dictionary<string, int[]> A_1, 
                                            string A_2, string A_3,
                                            ConversionResultsType1 A_4, 
                                            int A_5, int A_6,
                                            int A_7, int A_8,
                                            bool A_9, string A_10)
    {
        if ((A_10 == "ALT") & (A_9))
        {
            A_4.PE_alt++;
            A_1[A_0][2]++;
        }
        else if ((A_10 == "REF") & (A_9))
        {
            A_4.PE_ref++;
            A_1[A_0][1]++;
        }
        else if (Math.Abs(A_6 + A_5 - (A_8 + A_7)) <= 2)
        {
            A_4.PE_conflicting++;
            A_1[A_0][4]++;
        }
        else if (A_6 + A_5 < A_8 + A_7)
        {
            // The winning score still counts as unknown if it has more than one gap or starts 4 or
            // more bases in.
            if (A_6 > 1 || A_5 >= 4)
            {
                A_4.PE_unk++;
                A_1[A_0][3]++;
            }
            else
            {
                A_4.PE_ref++;
                A_1[A_0][1]++;
            }
        }
        else if (A_6 + A_5 > A_8 + A_7)
        {
            if (A_8 > 1 || A_7 >= 4)
            {
                A_4.PE_unk++;
                A_1[A_0][3]++;
            }
            else
            {
                A_4.PE_alt++;
                A_1[A_0][2]++;
            }
        }
    }
}
