/*
 * Classifies each read pair that reaches it as reference, alternative, unknown or conflicting for
 * its marker. It counts the outcome twice: in the result's pipeline-wide counters and in the
 * marker's array in haplotypes, where slot 0 is the total, 1 ref, 2 alt, 3 unknown and 4
 * conflicting or differing length. Handle picks the path: GAPDH reads go to CountGapdhRead and the
 * SE helpers, reads with all four primer starts other than 200 go to ClassifyPairedEndRead, and
 * any other read is left uncounted. ClassifyPairedEndRead cuts out the insert between the primers,
 * compares lengths and then alignment scores to decide.
 */
using System;
using System.Collections.Generic;
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Handler.AcceptHandlers
{
    // Handles accepting a read by checking its validity against references and primers.
    public class AcceptHaplotypeFlagHandler : Handler<ReadObject, ConversionResultsType1>
    {
        // HANDLERS (STATE)
        private Dictionary<string, string> fasta_sequences_ref = new Dictionary<string, string>();
        private Dictionary<string, string> fasta_sequences_alt = new Dictionary<string, string>();
        /// <summary>
        /// Index 0 is the primer whose length gives the offset where the insert starts; the lengths
        /// of both entries are subtracted to get the expected insert length.
        /// </summary>
        private Dictionary<string, string[]> primer_sequences = new Dictionary<string, string[]>();
        public MarkerReadExceptions markerExceptionObject = new MarkerReadExceptions();

        /// <summary>
        /// Stores the caller's dictionaries by reference, so later changes made by the caller are
        /// seen here.
        /// </summary>
        public AcceptHaplotypeFlagHandler(Dictionary<string, string> _fasta_sequences_ref,
                                          Dictionary<string, string> _fasta_sequences_alt,
                                          Dictionary<string, string[]> _primer_sequences,
                                          MarkerReadExceptions _markerExceptionObject)
        {
            fasta_sequences_ref = _fasta_sequences_ref;
            fasta_sequences_alt = _fasta_sequences_alt;
            primer_sequences = _primer_sequences;
            markerExceptionObject = _markerExceptionObject;
        }

        // Main handling: check if read should be accepted and update counters.
        public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult)
        {
            // GAPDH reads are counted by their primer hits only
            if (request.Read_rsID_Max == "GAPDH")
            {
                CountGapdhRead(request, conversionResult.haplotypes, conversionResult);
            }
            else if (IsPairedEndRead(request))
            {
                ClassifyPairedEndRead(request.Start_P1_R1, request.End_P1_R1, request.Start_P2_R1, request.End_P2_R1,
                                       request.Start_P1_R2, request.End_P1_R2, request.Start_P2_R2, request.End_P2_R2,
                                       request.Read_rsID_Max, conversionResult.haplotypes,
                                       request.Sequence1, request.Sequence2, fasta_sequences_ref, fasta_sequences_alt,
                                       primer_sequences, markerExceptionObject, conversionResult);
            }

            // Counting is done before the request is passed on through base.Handle, and the
            // request is passed on even when neither branch matched.
            base.Handle(request, conversionResult);
            return conversionResult;
        }

        // WORKER FUNCTIONS
        // active on PE read
        // check if the region between the primers matches the reference or alt region of interest
        // and update counting accordingly
        private void ClassifyPairedEndRead(int read1Start, int read1End, int read2Start, int read2End,
                               int read3Start, int read3End, int read4Start, int read4End, string read_rsID_Max,
                               Dictionary<string, int[]> haplotypes, string read1,
                               string read2, Dictionary<string, string> fasta_sequences_ref,
                               Dictionary<string, string> fasta_sequences_alt,
                               Dictionary<string, string[]> primer_sequences,
                               MarkerReadExceptions markerExceptionObject, ConversionResultsType1 conversionResult)
        {
            // Slot 0 is raised before any early return. Each path below then raises exactly one of
            // slots 1 to 4.
            haplotypes[read_rsID_Max][0]++;

            // Too little sequence between the primers of either read
            if (read2Start - read1End <= 10)
            {
                conversionResult.PE_unk++;
                haplotypes[read_rsID_Max][3]++;
                return;
            }
            if (read4Start - read3End <= 10)
            {
                conversionResult.PE_unk++;
                haplotypes[read_rsID_Max][3]++;
                return;
            }

            // Substring(start, length) throws if the span runs past the end of the read; the
            // checks above only ensure that the span is longer than 10.
            string insertR1 = read1.Substring(read1End, read2Start - read1End);
            string insertR2 = read2.Substring(read3End, read4Start - read3End);
            // Expected insert = full allele sequence minus both primers, for example 120 - 20 - 22
            // = 78.
            int refInsertLength = fasta_sequences_ref[read_rsID_Max].Length - primer_sequences[read_rsID_Max][0].Length - primer_sequences[read_rsID_Max][1].Length;
            int altInsertLength = fasta_sequences_alt[read_rsID_Max].Length - primer_sequences[read_rsID_Max][0].Length - primer_sequences[read_rsID_Max][1].Length;

            // Mates that disagree in length go to slot 4 but are counted as PE_diff_length, not as
            // conflicting.
            if (insertR1.Length != insertR2.Length)
            {
                conversionResult.PE_diff_length++;
                haplotypes[read_rsID_Max][4]++;
                return;
            }
            // Counts every pair that passes the length check, whatever outcome follows.
            conversionResult.PE_same_length++;

            // Region has the length of the reference region. If ref and alt lengths are equal, the
            // allele with fewer base differences over both mates is tried, ref on a tie.
            if (insertR1.Length == refInsertLength && (refInsertLength != altInsertLength ||
                !PipelineBase.CloserToAlt(insertR1, insertR2,
                    fasta_sequences_ref[read_rsID_Max].Substring(primer_sequences[read_rsID_Max][0].Length, refInsertLength),
                    fasta_sequences_alt[read_rsID_Max].Substring(primer_sequences[read_rsID_Max][0].Length, altInsertLength))))
            {
                string ref_region = fasta_sequences_ref[read_rsID_Max].Substring(primer_sequences[read_rsID_Max][0].Length, refInsertLength);
                // Only Item1 of each Smith-Waterman result is used. The pair is counted as ref
                // unless both mates give 200, which makes it conflicting; read 1 at 200 with read
                // 2 not at 200 is still ref.
                int read1RefMatch = Handler<ReadObject, ConversionResultsType1>.SMITHWATERMAN(insertR1, ref_region, 0, 2).Item1;
                int read2RefMatch = Handler<ReadObject, ConversionResultsType1>.SMITHWATERMAN(insertR2, ref_region, 0, 2).Item1;
                if (read1RefMatch != 200)
                {
                    conversionResult.PE_ref++;
                    haplotypes[read_rsID_Max][1]++;
                    return;
                }
                if (read2RefMatch == 200)
                {
                    conversionResult.PE_conflicting++;
                    haplotypes[read_rsID_Max][4]++;
                    return;
                }
                conversionResult.PE_ref++;
                haplotypes[read_rsID_Max][1]++;
                return;
            }

            // Region has the length of the alternative region
            if (insertR1.Length == altInsertLength)
            {
                // Same rule as the ref branch, applied to the alt region.
                string alt_region = fasta_sequences_alt[read_rsID_Max].Substring(primer_sequences[read_rsID_Max][0].Length, altInsertLength);
                int read1AltMatch = Handler<ReadObject, ConversionResultsType1>.SMITHWATERMAN(insertR1, alt_region, 0, 2).Item1;
                int read2AltMatch = Handler<ReadObject, ConversionResultsType1>.SMITHWATERMAN(insertR2, alt_region, 0, 2).Item1;
                if (read1AltMatch != 200)
                {
                    conversionResult.PE_alt++;
                    haplotypes[read_rsID_Max][2]++;
                    return;
                }
                if (read2AltMatch == 200)
                {
                    conversionResult.PE_conflicting++;
                    haplotypes[read_rsID_Max][4]++;
                    return;
                }
                conversionResult.PE_alt++;
                haplotypes[read_rsID_Max][2]++;
                return;
            }

            // Neither length matched exactly; fall back to scoring the first read's insert against
            // both alleles by mismatches and gaps.
            string ref_read_region = fasta_sequences_ref[read_rsID_Max].Substring(primer_sequences[read_rsID_Max][0].Length, refInsertLength);
            var (alignedRef, alignedInsertVsRef, refMismatches, refGaps, _) = Handler<ReadObject, ConversionResultsType1>.NEEDLEMANWUNSCH(ref_read_region, insertR1);
            // Count gaps in both aligned strings
            refGaps = alignedRef.Split('-').Length - 1 + alignedInsertVsRef.Split('-').Length - 1;

            string alt_read_region = fasta_sequences_alt[read_rsID_Max].Substring(primer_sequences[read_rsID_Max][0].Length, altInsertLength);
            var (alignedAlt, alignedInsertVsAlt, altMismatches, altGaps, _) = Handler<ReadObject, ConversionResultsType1>.NEEDLEMANWUNSCH(alt_read_region, insertR1);
            // Count gaps in both aligned strings
            altGaps = alignedAlt.Split('-').Length - 1 + alignedInsertVsAlt.Split('-').Length - 1;

            bool Marker_exception = false;
            string Marker_allele = "";

            // Only Marker19 checks the exception table, and it uses the full reads rather than the
            // inserts.
            if (read_rsID_Max == "Marker19")
            {
                var (exceptions, allele) = ExceptionalReads.CheckExceptionsType2(markerExceptionObject, read_rsID_Max, read1, read2);
                Marker_exception = exceptions;
                Marker_allele = allele;
            }

            // An exception flag together with "ALT" or "REF" decides the pair before any scoring.
            // Any other combination falls through to the score comparison.
            if (Marker_allele == "ALT" & Marker_exception)
            {
                conversionResult.PE_alt++;
                haplotypes[read_rsID_Max][2]++;
                return;
            }
            if (Marker_allele == "REF" & Marker_exception)
            {
                conversionResult.PE_ref++;
                haplotypes[read_rsID_Max][1]++;
                return;
            }

            int refScore = refGaps + refMismatches;
            int altScore = altGaps + altMismatches;

            // Scores within 2 of each other, ties included, are conflicting: ref 3 and alt 5 is
            // conflicting, while ref 1 and alt 6 goes on to the ref thresholds.
            if (Math.Abs(refScore - altScore) <= 2)
            {
                conversionResult.PE_conflicting++;
                haplotypes[read_rsID_Max][4]++;
                return;
            }

            // The lower score wins. The else branch is reached only when alt is lower by more than
            // 2.
            if (refScore < altScore)
            {
                // Accepted only with at most one gap and fewer than 4 mismatches;
                // otherwise unknown.
                if (refGaps <= 1 && refMismatches < 4)
                {
                    conversionResult.PE_ref++;
                    haplotypes[read_rsID_Max][1]++;
                    return;
                }
                // Marker19 tolerates two gaps, but only when there is no mismatch.
                if (refGaps <= 2 && refMismatches == 0 && read_rsID_Max == "Marker19")
                {
                    conversionResult.PE_ref++;
                    haplotypes[read_rsID_Max][1]++;
                    return;
                }
                conversionResult.PE_unk++;
                haplotypes[read_rsID_Max][3]++;
                return;
            }
            else
            {
                // Same thresholds as the ref side, applied to the alt alignment.
                if (altGaps <= 1 && altMismatches < 4)
                {
                    conversionResult.PE_alt++;
                    haplotypes[read_rsID_Max][2]++;
                    return;
                }
                if (altGaps <= 2 && altMismatches == 0 && read_rsID_Max == "Marker19")
                {
                    conversionResult.PE_alt++;
                    haplotypes[read_rsID_Max][2]++;
                    return;
                }
                conversionResult.PE_unk++;
                haplotypes[read_rsID_Max][3]++;
                return;
            }
        }

        // Handles reads that carry one primer on each read only.
        private void CountGapdhRead(ReadObject request, Dictionary<string, int[]> haplotypes,
                           ConversionResultsType1 conversionResult)
        {
            // A GAPDH read with both primers found on both mates counts as unknown.
            if (IsPairedEndRead(request))
            {
                SE_unk(request.Read_rsID_Max, conversionResult.haplotypes, conversionResult);
                return;
            }

            // The forward or reverse single-primer shapes count as ref. Any other shape is not
            // counted at all, not even in slot 0.
            if (IsSingleEndReadReverse(request) || IsSingleEndReadForward(request))
            {
                SE_ref(request.Read_rsID_Max, haplotypes, conversionResult);
            }
        }

        private static void SE_ref(string read_rsID_Max, Dictionary<string, int[]> haplotypes, ConversionResultsType1 conversionResult)
        {
            // Accept as R: GAPDH has only one reference sequence
            conversionResult.PE_ref++;
            // SE helpers bump the total slot themselves because they skip ClassifyPairedEndRead.
            haplotypes[read_rsID_Max][0]++;
            haplotypes[read_rsID_Max][1]++;
        }

        /// <summary>
        /// Counterpart of SE_ref for the unknown outcome, raising slots 0 and 3.
        /// </summary>
        private static void SE_unk(string read_rsID_Max, Dictionary<string, int[]> haplotypes, ConversionResultsType1 conversionResult)
        {
            conversionResult.PE_unk++;
            haplotypes[read_rsID_Max][0]++;
            haplotypes[read_rsID_Max][3]++;
        }

        private static bool IsPairedEndRead(ReadObject request)
        {
            // Uses the non-short-circuit &, so all four fields are read; the result is the same as
            // with &&.
            return request.Start_P1_R1 != 200 & request.Start_P1_R2 != 200 & request.Start_P2_R1 != 200 & request.Start_P2_R2 != 200;
        }

        private static bool IsSingleEndReadForward(ReadObject request)
        {
            // Forward shape: the start of P1 on read 1 and of P2 on read 2 are other than 200, and
            // the other two are 200. IsSingleEndReadReverse checks the opposite pattern.
            return request.Start_P1_R1 != 200 && request.Start_P2_R1 == 200 && request.Start_P1_R2 == 200 && request.Start_P2_R2 != 200;
        }

        private static bool IsSingleEndReadReverse(ReadObject request)
        {
            return request.Start_P1_R1 == 200 && request.Start_P2_R1 != 200 && request.Start_P1_R2 != 200 && request.Start_P2_R2 == 200;
        }
    }
}   
