/*
 * Decides whether a read pair carries the reference or the alternative allele of its marker, using
 * primer positions set earlier in the chain. It runs only when all four primer starts differ from
 * 200. It cuts out the insert between the primers in each read and compares it with the reference
 * and alternative inserts, which are the FASTA sequences with both primer lengths removed. Inserts
 * whose length matches an allele are checked with SMITHWATERMAN. Otherwise read 1 is aligned
 * globally against both alleles, and Fill_Haps_Conflict scores the result. Every pair that is
 * classified adds one to haplotypes slot 0 and one to exactly one of slots 1 to 4: reference,
 * alternative, unknown, or different-length/conflicting.
 */
using ZALMERA.Model;
using ZALMERA.FASTQConverter.Model;

namespace ZALMERA.FASTQConverter.Handler.HLALossHandlers;
public class HLALossHaplotypeFlagHandler : Handler<ReadObject, ConversionResultsType1>
{
    /// <summary>
    /// Full amplicon sequences per marker, including both primers, for the reference and
    /// alternative alleles.
    /// </summary>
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
        // This uses non-short-circuit '&', but the meaning is the same: if any primer start is
        // still 200, no counts are touched and the read simply moves on.
        if (request.Start_P1_R1 != 200 & request.Start_P2_R1 != 200 & 
            request.Start_P1_R2 != 200 & request.Start_P2_R2 != 200)
        {
        	// The handler's fields are passed in explicitly, so the method only works on its
        	// arguments.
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

        // Reached for every read, classified or not.
        base.Handle(request, conversionResult);
        return conversionResult;
    }

    private void Parse_Primer_Sequences(
                int startP1R1, int endP1R1, 
                int startP2R1, int endP2R1, 
                int startP1R2, int endP1R2, 
                int startP2R2, int endP2R2,
                string markerId, Dictionary<string, int[]> haplotypeCounts, 
                string sequence1, string sequence2,
                Dictionary<string, string> refSequences, Dictionary<string, string> altSequences, 
                Dictionary<string, string[]> primerPairs,
                MarkerReadExceptions markerExceptions,
                ConversionResultsType1 conversionResult)
    {
        // read1, between the primers
        string insertR1;
        int refInsertLength;

        // read2, between the primers
        string insertR2;
        int altInsertLength;

        // The total is counted before any early return, so rejected pairs still count toward the
        // marker total.
        haplotypeCounts[markerId][0]++;

        // lengthwise cross-verification, not needed for Marker22
        if (markerId != "Marker22")
        {
            // A gap of 10 or less in either read is counted as unknown. For example, primer 1
            // ending at 25 and primer 2 starting at 33 leaves 8. Marker22 skips this check.
            if (startP2R1 - endP1R1 <= 10 || startP2R2 - endP1R2 <= 10)
            {
                conversionResult.PE_unk++;
                haplotypeCounts[markerId][3]++;
                return;
            }
        }

        // read1
        insertR1 = sequence1.Substring(endP1R1, startP2R1 - endP1R1);
        // read2
        insertR2 = sequence2.Substring(endP1R2, startP2R2 - endP1R2);
        // The insert runs from the end of primer 1 up to the start of primer 2, so each length
        // equals startP2 minus endP1.
        int len_P1R1 = insertR1.Length;
        int len_P1R2 = insertR2.Length;

        // Expected insert length is the whole reference minus both primers, e.g. 120 - 20 - 22 =
        // 78.
        refInsertLength = refSequences[markerId].Length - primerPairs[markerId][0].Length - primerPairs[markerId][1].Length;
        // This is the same subtraction for the alternative allele, whose length can differ from
        // the reference's when the variant is an indel.
        altInsertLength = altSequences[markerId].Length - primerPairs[markerId][0].Length - primerPairs[markerId][1].Length;

        // Differing insert lengths between the two reads go into slot 4, the same slot as
        // conflicting pairs.
        if (len_P1R1 != len_P1R2)
        {
            conversionResult.PE_diff_length++;
            haplotypeCounts[markerId][4]++;
            return;
        }

        conversionResult.PE_same_length++;

        // reference has the same length as the reads; if the alternative has it too, the allele
        // with fewer base differences over both reads is tried, reference on a tie
        if (refInsertLength == len_P1R1 && (refInsertLength != altInsertLength ||
            !PipelineBase.CloserToAlt(insertR1, insertR2,
                refSequences[markerId].Substring(primerPairs[markerId][0].Length, refInsertLength),
                altSequences[markerId].Substring(primerPairs[markerId][0].Length, altInsertLength))))
        {
            // A SMITHWATERMAN Item1 of 200 is taken as no alignment. The pair is conflicting only
            // when both reads fail, so one aligning read is enough to call reference.
            string P_ref = refSequences[markerId].Substring(primerPairs[markerId][0].Length, refInsertLength);
            int R1_ref_start = SMITHWATERMAN(insertR1, P_ref, 0, 2).Item1;
            int R2_ref_start = SMITHWATERMAN(insertR2, P_ref, 0, 2).Item1;
            if (R1_ref_start == 200 & R2_ref_start == 200)
            {
                conversionResult.PE_conflicting++;
                haplotypeCounts[markerId][4]++;
            }
            else
            {
                conversionResult.PE_ref++;
                haplotypeCounts[markerId][1]++;
            }
            return;
        }

        // alternative has the same length as the reads
        if (altInsertLength == len_P1R1)
        {
            // This is reached when only the alternative length matches, or when both lengths match
            // and CloserToAlt preferred the alternative. The same rule applies: at least one read
            // must align.
            string P_alt = altSequences[markerId].Substring(primerPairs[markerId][0].Length, altInsertLength);
            int R1_alt_start = SMITHWATERMAN(insertR1, P_alt, 0, 2).Item1;
            int R2_alt_start = SMITHWATERMAN(insertR2, P_alt, 0, 2).Item1;
            if (R1_alt_start == 200 & R2_alt_start == 200)
            {
                conversionResult.PE_conflicting++;
                haplotypeCounts[markerId][4]++;
            }
            else
            {
                conversionResult.PE_alt++;
                haplotypeCounts[markerId][2]++;
            }
            return;
        }

        // reference against read1
        string P1R1_temp = refSequences[markerId].Substring(primerPairs[markerId][0].Length, refInsertLength);

        // Neither allele length matches the reads, so read 1 alone is aligned globally against
        // each allele; read 2 is not scored.
        var P1R1_obj = NEEDLEMANWUNSCH(P1R1_temp, insertR1);
        string P1R1_primer = P1R1_obj.Item1;
        string P1R1_read = P1R1_obj.Item2;
        int refMismatches = P1R1_obj.Item3;
        // Each '-' splits off one more piece, so pieces minus one is the number of gap characters.
        // For example, "AC-G-T" gives 3 pieces, which is 2 gaps, summed over both aligned strings.
        int P1R1_extra_indel = P1R1_primer.Split('-').Length - 1 + P1R1_read.Split('-').Length - 1;

        // alternative against read1
        string P2R1_temp = altSequences[markerId].Substring(primerPairs[markerId][0].Length, altInsertLength);

        var P2R1_obj = NEEDLEMANWUNSCH(P2R1_temp, insertR1);
        string P2R1_primer = P2R1_obj.Item1;
        string P2R1_read = P2R1_obj.Item2;
        int altMismatches = P2R1_obj.Item3;
        int P2R1_extra_indel = P2R1_primer.Split('-').Length - 1 + P2R1_read.Split('-').Length - 1;

        bool exception = false;
        string R1_found = "";

        // Exceptions time!
        if (markerId == "Marker4" || markerId == "Marker17" || markerId == "Marker23")
        {
            // Only these three markers consult the type-2 exceptions. For all others, exception
            // stays false and the scores alone decide.
            var exception_result1 = ZALMERA.FASTQConverter.Model.ExceptionalReads.CheckExceptionsType2(markerExceptions, markerId, sequence1, sequence2);
            exception = exception_result1.Item1;
            R1_found = exception_result1.Item2;
        }

        Fill_Haps_Conflict(markerId, haplotypeCounts,
                           sequence1, sequence2,
                           conversionResult, 
                           refMismatches, P1R1_extra_indel,
                           altMismatches, P2R1_extra_indel,
                           exception, R1_found);
    }
    /// <summary>
    /// Exception results win first; otherwise the hypothesis with the lower mismatch plus gap
    /// count is chosen, unless the two differ by 2 or less, which counts as conflicting.
    /// </summary>
    private static void Fill_Haps_Conflict(string markerId, Dictionary<string, int[]> haplotypeCounts, 
                                            string sequence1, string sequence2,
                                            ConversionResultsType1 conversionResult, 
                                            int refMismatches, int refGaps,
                                            int altMismatches, int altGaps,
                                            bool exceptionMatched, string exceptionStatus)
    {
        // An exception decides only when it matched and its status is exactly "ALT" or "REF".
        if ((exceptionStatus == "ALT") & (exceptionMatched))
        {
            conversionResult.PE_alt++;
            haplotypeCounts[markerId][2]++;
        }
        else if ((exceptionStatus == "REF") & (exceptionMatched))
        {
            conversionResult.PE_ref++;
            haplotypeCounts[markerId][1]++;
        }
        else if (Math.Abs(refGaps + refMismatches - (altGaps + altMismatches)) <= 2)
        {
            // Example: reference with 3 mismatches and 1 gap scores 4, alternative with 5 and 1
            // scores 6; a difference of 2 means conflicting. Equal scores also land here, so the
            // two branches below always see a difference of at least 3.
            conversionResult.PE_conflicting++;
            haplotypeCounts[markerId][4]++;
        }
        else if (refGaps + refMismatches < altGaps + altMismatches)
        {
            // The winning score still counts as unknown if it has more than one gap or 4 or more
            // mismatches.
            if (refGaps > 1 || refMismatches >= 4)
            {
                conversionResult.PE_unk++;
                haplotypeCounts[markerId][3]++;
            }
            else
            {
                conversionResult.PE_ref++;
                haplotypeCounts[markerId][1]++;
            }
        }
        else if (refGaps + refMismatches > altGaps + altMismatches)
        {
            // Example: alternative with 0 gaps and 3 mismatches against a reference score of 8 is
            // alternative. With 4 mismatches it becomes unknown, even though it still wins on
            // score.
            if (altGaps > 1 || altMismatches >= 4)
            {
                conversionResult.PE_unk++;
                haplotypeCounts[markerId][3]++;
            }
            else
            {
                conversionResult.PE_alt++;
                haplotypeCounts[markerId][2]++;
            }
        }
    }
}
