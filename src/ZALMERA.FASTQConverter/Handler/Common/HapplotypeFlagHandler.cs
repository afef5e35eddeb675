/*
 * Sorts a paired-end read for one marker into REF, ALT, unknown or conflicting, and adds to both
 * the run-wide totals in conversionResult and that marker's counter array. The public Handle skips
 * reads whose start positions hold 200 and passes everything else to the private Handle, which
 * does the sorting. The private Handle cuts out the insert between the two primers in each read.
 * It compares that insert against the inner REF and ALT reference sequences, first by length, then
 * by alignment. base.Handle runs after either path.
 */
using System;
using System.Collections.Generic;
using ZALMERA.Model;
using ZALMERA.FASTQConverter.Model;


namespace ZALMERA.FASTQConverter.Handler.Common;

public class HapplotypeFlagHandler : Handler<ReadObject, ConversionResultsType1>
{       
    /// <summary>
    /// Start as empty maps, but the constructor replaces them with the caller's dictionaries, so
    /// lookups use the caller's data for each marker name.
    /// </summary>
    private Dictionary<string,string> fasta_sequences_ref = new Dictionary<string,string>();
    private Dictionary<string,string> fasta_sequences_alt = new Dictionary<string,string>();
    private Dictionary<string,string[]> primer_sequences = new Dictionary<string,string[]>();
    public MarkerReadExceptions markerExceptionObject = new MarkerReadExceptions();
    public HapplotypeFlagHandler(Dictionary<string,string> _fasta_sequences_ref, Dictionary<string,string> _fasta_sequences_alt, Dictionary<string,string[]> _primer_sequences, MarkerReadExceptions _markerExceptionObject)
    {
        fasta_sequences_ref = _fasta_sequences_ref;
        fasta_sequences_alt = _fasta_sequences_alt;
        primer_sequences = _primer_sequences;  
        markerExceptionObject = _markerExceptionObject;
    }

    public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult)
        {
            // If any of the four primer start positions equals 200, the read is not counted at
            // all, not even in the marker total.
            if(request.Start_P1_R1==200 
                || request.Start_P2_R1==200 
                || request.Start_P1_R2==200 
                || request.Start_P2_R2==200)
            {
                base.Handle(request, conversionResult);
                return conversionResult;
            }

            //flag haplotype one by one
            Handle(request.Start_P1_R1, request.End_P1_R1,
                    request.Start_P2_R1, request.End_P2_R1,
                    request.Start_P1_R2, request.End_P1_R2,
                    request.Start_P2_R2, request.End_P2_R2,
            request.Read_rsID_Max,
                    conversionResult.haplotypes,
                    request.Sequence1,
                    request.Sequence2,
                    fasta_sequences_ref,
                    fasta_sequences_alt,
                    primer_sequences,
                    markerExceptionObject,
                    conversionResult);
            base.Handle(request, conversionResult);
            return conversionResult;
        }

    private void Handle(
        int start_R1_P1, int end_R1_P1, int start_R1_P2, int end_R1_P2, int start_R2_P1, int end_R2_P1, int start_R2_P2, int end_R2_P2, string read_haplotype,
        Dictionary<string,int[]> dictio_haplotype,
        string sequence1, string sequence2, Dictionary<string,string> fasta_sequences_ref,  Dictionary<string,string> fasta_sequences_alt, Dictionary<string,string[]> primer_sequences, MarkerReadExceptions _markerExceptionObject, ConversionResultsType1 conversionResult)
    {
        // Slot 0 of the marker array is its total and is bumped before any check, so it equals the
        // sum of slots 1 to 4 (REF, ALT, unknown, conflicting or length-mismatch). The marker name
        // must already be a key in every dictionary used here, or the lookup throws.
        dictio_haplotype[read_haplotype][0]++;
        // P2 start position must lie more than 10 bases after the end position of P1 in both reads
        if(start_R1_P2 - end_R1_P1 <= 10 
            || start_R2_P2 - end_R2_P1 <= 10)
        {
            // A gap of 10 or fewer bases also covers overlapping or reversed primers, which would
            // make the range slices below invalid or empty.
            conversionResult.PE_unk++;
            dictio_haplotype[read_haplotype][3]++;
            return;
        }
        
        // The range takes indices end up to start minus one. For example, end 20 and start 45 give
        // a 25-base insert. After the gap check it is always at least 11 bases long.
        var insertR1 = sequence1[end_R1_P1..start_R1_P2];
        var insertR2 = sequence2[end_R2_P1..start_R2_P2];

        // sequence in between = marker without its two primers
        var length_between_ref = fasta_sequences_ref[read_haplotype].Length - primer_sequences[read_haplotype][0].Length - primer_sequences[read_haplotype][1].Length;
        // For example, a 120-base ALT with primers of 20 and 22 bases leaves 78 inner bases. The
        // Substring calls below start at the first primer's length to take this middle part.
        var length_between_alt = fasta_sequences_alt[read_haplotype].Length - primer_sequences[read_haplotype][0].Length - primer_sequences[read_haplotype][1].Length;

        if(insertR1.Length != insertR2.Length) // different length pe conflict
        {
            // Slot 4 is shared by length mismatches and conflicting reads, while the run-wide
            // totals keep them apart.
            conversionResult.PE_diff_length++;
            dictio_haplotype[read_haplotype][4]++;
            return;
        }

        conversionResult.PE_same_length++;

        // When REF and ALT inner lengths are equal, the allele with fewer base differences over
        // both reads is tried, REF on a tie.
        if(length_between_ref == insertR1.Length && (length_between_ref != length_between_alt ||
            !PipelineBase.CloserToAlt(insertR1, insertR2,
                fasta_sequences_ref[read_haplotype].Substring(primer_sequences[read_haplotype][0].Length, length_between_ref),
                fasta_sequences_alt[read_haplotype].Substring(primer_sequences[read_haplotype][0].Length, length_between_alt)))) // same length as REF
        {
            // Reached when the insert has the REF length and either ALT has a different length, or
            // the lengths are equal and CloserToAlt returned false. If CloserToAlt returns true,
            // control falls through to the ALT branch, whose length test then also holds.
            var refInsert = fasta_sequences_ref[read_haplotype].Substring(primer_sequences[read_haplotype][0].Length, length_between_ref);
            var position1 = SMITHWATERMAN(insertR1, refInsert, 0, 2).Item1;
            var position2 = SMITHWATERMAN(insertR2, refInsert, 0, 2).Item1;
            // SMITHWATERMAN returning 200 for both reads means neither read matches within the
            // allowed 2 mismatches; one matching read is enough to accept REF.
            if(position1 == 200 && position2 == 200)
            {
                conversionResult.PE_conflicting++;
                dictio_haplotype[read_haplotype][4]++;
                return;
            }
            conversionResult.PE_ref++;
            dictio_haplotype[read_haplotype][1]++;
            return;
        }

        if(length_between_alt == insertR1.Length) // same length as ALT
        {
            // Runs the same two-read check as the REF branch, against the ALT inner sequence.
            var altInsert = fasta_sequences_alt[read_haplotype].Substring(primer_sequences[read_haplotype][0].Length, length_between_alt);
            var position1 = SMITHWATERMAN(insertR1, altInsert, 0, 2).Item1;
            var position2 = SMITHWATERMAN(insertR2, altInsert, 0, 2).Item1;
            if(position1 == 200 && position2 == 200)
            {
                conversionResult.PE_conflicting++;
                dictio_haplotype[read_haplotype][4]++;
                return;
            }
            conversionResult.PE_alt++;
            dictio_haplotype[read_haplotype][2]++;
            return;
        }
        
        // dash conversion (primer2 differences)
        var(ref_sequence_notdash,
            rev_sequence1_notdash_ref,
            diff_count_ref,
            dash_count_ref,
            check1) = NEEDLEMANWUNSCH(fasta_sequences_ref[read_haplotype].Substring(primer_sequences[read_haplotype][0].Length, length_between_ref), insertR1);
        // The dash count returned by NEEDLEMANWUNSCH is replaced by counting '-' in both
        // aligned strings; Split yields one more piece than separators, hence the -1 on each.
        dash_count_ref = ref_sequence_notdash.Split('-').Length-1 + rev_sequence1_notdash_ref.Split('-').Length-1;

        var(alt_sequence_notdash,
            rev_sequence1_notdash_alt,
            diff_count_alt,
            dash_count_alt,
            check2) = NEEDLEMANWUNSCH(fasta_sequences_alt[read_haplotype].Substring(primer_sequences[read_haplotype][0].Length, length_between_alt), insertR1);
        dash_count_alt = alt_sequence_notdash.Split('-').Length-1 + rev_sequence1_notdash_alt.Split('-').Length-1;
        
        bool conflict_exception_check = false;
        // Stays empty for every marker except Marker19, so the two exception branches below can
        // only fire for that marker.
        string read_type = "";
        //Advanced Read Cleaning for specific Marker or specific Read Exceptions
        if(read_haplotype == "Marker19")
        {
            (conflict_exception_check, read_type) = ExceptionalReads.CheckExceptionsType2(_markerExceptionObject, read_haplotype, sequence1, sequence2);
        }

        // An exception result decides the outcome only when its check flag is true. Otherwise the
        // score comparison below applies.
        if((read_type=="ALT" && conflict_exception_check))
        {
            conversionResult.PE_alt++;
            dictio_haplotype[read_haplotype][2]++;   
            return;                                
        }
        else if((read_type=="REF" && conflict_exception_check))
        {
            conversionResult.PE_ref++;
            dictio_haplotype[read_haplotype][1]++;
            return;
        }
        else if(Math.Abs(dash_count_ref + diff_count_ref - (dash_count_alt + diff_count_alt)) <= 2) // compatible either with REF or ALT
        {
            conversionResult.PE_conflicting++;
            dictio_haplotype[read_haplotype][4]++;
            return;
        }
        else if(dash_count_ref + diff_count_ref < dash_count_alt + diff_count_alt) // closer to REF
        {
            // Continuing the example, REF has 1 gap and 1 difference, so it passes the first test
            // and is counted as REF. Marker19 may also have 2 gaps, but only with no differences.
            if((dash_count_ref <= 1 && diff_count_ref < 4)
                || (dash_count_ref <= 2 && diff_count_ref == 0 && read_haplotype == "Marker19"))
            {
                conversionResult.PE_ref++;
                dictio_haplotype[read_haplotype][1]++; 
                return;
            }
            // Closer to REF but with too many gaps or differences, so the read is counted as
            // unknown rather than conflicting.
            conversionResult.PE_unk++;
            dictio_haplotype[read_haplotype][3]++; 
            return;                               
        }
        else if(dash_count_ref + diff_count_ref > dash_count_alt + diff_count_alt) // closer to ALT
        {
            // Applies the same limits as the REF branch, using the ALT alignment counts.
            if((dash_count_alt <= 1 && diff_count_alt < 4)
                || (dash_count_alt <= 2 && diff_count_alt == 0 && read_haplotype == "Marker19"))
            {
                conversionResult.PE_alt++;
                dictio_haplotype[read_haplotype][2]++;
                return;
            }
            conversionResult.PE_unk++;
            dictio_haplotype[read_haplotype][3]++; 
            return;
        } 

    }

    


    
}
