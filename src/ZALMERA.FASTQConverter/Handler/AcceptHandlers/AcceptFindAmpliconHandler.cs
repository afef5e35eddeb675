/*
 * Decides which amplicon marker a paired-end read pair comes from by scoring each read against
 * forward and reverse k-mer tables, then records the winning marker and read 1's orientation on
 * the ReadObject. FindAmplicon picks the highest-count marker for each read. It rejects the pair
 * unless the reads point opposite ways, name the same marker and both cover enough of it, and each
 * rejection increments one counter on the ConversionResultsType1. Handle calls base.Handle only
 * for accepted pairs.
 */
namespace ZALMERA.FASTQConverter.Handler.AcceptHandlers;

using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model.V2;
using ZALMERA.Model;
using System.Collections.Generic;


public class AcceptFindAmpliconHandler: Handler<ReadObject, ConversionResultsType1>
{

    #region STATEMENTS

    /// <summary>
    /// K-mer length; it also sets how many k-mer start positions a marker has, which is the
    /// denominator of the coverage ratio in FindAmplicon.
    /// </summary>
    int kmer_length;

    Dictionary<string, HashSet<string>> kmer_table_fw = new();
    Dictionary<string, HashSet<string>> kmer_table_rv = new();

    /// <summary>
    /// Marker length keyed by marker name; every marker name that wins in FindAmplicon must be
    /// present here, or the indexer lookup throws KeyNotFoundException.
    /// </summary>
    Dictionary<string, int> fasta_sizes = new();
    #endregion

    #region  Constructors

    /// <summary>
    /// Stores the caller's dictionary objects themselves rather than copies, so handlers built from
    /// the same tables share them.
    /// </summary>
    public AcceptFindAmpliconHandler(ref Dictionary<string, HashSet<string>> _kmer_table_fw, ref Dictionary<string, HashSet<string>> _kmer_table_rv, ref Dictionary<string, int> _fasta_sizes, int _kmer_length) 
    {
        this.fasta_sizes = _fasta_sizes;
        this.kmer_table_fw = _kmer_table_fw;
        this.kmer_table_rv = _kmer_table_rv;
        this.kmer_length = _kmer_length;
    }

    #endregion

    #region Public overrides

    public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult) 
    {

        var FindAmplicon = this.FindAmplicon(conversionResult, request.Read1_bases, request.Read2_bases, kmer_table_fw, kmer_table_rv, fasta_sizes);
        request.Read_rsID_Max = FindAmplicon.Item1;

        request.Read1_is_reverse = FindAmplicon.Item2;

        // An empty marker name is FindAmplicon's rejection signal, and the matching failure
        // counter was already incremented there.
        if(request.Read_rsID_Max == "")
        {
            return(conversionResult);
        }

        conversionResult.PE_matched_on_amplicon++;
        base.Handle(request, conversionResult);

        return(conversionResult);
    } 
    #endregion

    #region Private methods
    private (string, bool) FindAmplicon(ConversionResultsType1 conversionResult, string ref1, string ref2, Dictionary<string, HashSet<string>> kmer_table_fw, Dictionary<string, HashSet<string>> kmer_table_rv, Dictionary<string, int> fasta_sizes)
    {
        var max_markers_ref1 = "";

        Dictionary<string, int> ref1_markers = [];
        // Each read is scored twice, once against the forward table and once against the reverse
        // table; the result keys are marker names and the values are their hit counts.
        ref1_markers = CountKmers(ref1, this.kmer_length, kmer_table_fw);

        Dictionary<string, int> ref1_markers_revcomp = [];
        ref1_markers_revcomp = CountKmers(ref1, this.kmer_length, kmer_table_rv);

        Dictionary<string, int> ref2_markers = [];
        ref2_markers = CountKmers(ref2, this.kmer_length, kmer_table_fw);

        Dictionary<string, int> ref2_markers_revcomp = [];
        ref2_markers_revcomp = CountKmers(ref2, this.kmer_length, kmer_table_rv);

        var max_count_ref1 = 0;
        var is_reverse_ref1 = false;

        if(ref1_markers.Count == 0 && ref1_markers_revcomp.Count == 0)
        {
            conversionResult.PE_not_matched_on_amplicon++;
            return(("",false));
        }

        // Strict greater-than keeps the first marker seen on ties, and the forward table is
        // scanned first, so a reverse hit wins only with a strictly higher count; forward 40
        // against reverse 40 leaves read 1 forward.
        if(ref1_markers.Count > 0)
        {
            foreach (var marker in ref1_markers)
            {
                if(marker.Value > max_count_ref1)
                {
                    max_count_ref1 = marker.Value;
                    max_markers_ref1 = marker.Key;
                }
            }
        }

        if(ref1_markers_revcomp.Count > 0)
        {
            foreach (var marker in ref1_markers_revcomp)
            {
                if(marker.Value > max_count_ref1)
                {
                    max_count_ref1 = marker.Value;
                    max_markers_ref1 = marker.Key;
                    is_reverse_ref1 = true;
                }
            }
        }

        var max_markers_ref2 = "";
        var max_count_ref2 = 0;
        var is_reverse_ref2 = false;

        if(ref2_markers.Count == 0 && ref2_markers_revcomp.Count == 0)
        {
            conversionResult.PE_not_matched_on_amplicon++;
            return(("",false));
        }

        if(ref2_markers.Count > 0)
        {
            foreach (var marker in ref2_markers)
            {
                if(marker.Value > max_count_ref2)
                {
                    max_count_ref2 = marker.Value;
                    max_markers_ref2 = marker.Key;
                }
            }
        }

        if(ref2_markers_revcomp.Count > 0)
        {
            foreach (var marker in ref2_markers_revcomp)
            {
                if(marker.Value > max_count_ref2)
                {
                    max_count_ref2 = marker.Value;
                    max_markers_ref2 = marker.Key;
                    is_reverse_ref2 = true;
                }
            }
        }

        // A pair passes only when one read's best hit came from the forward table and the other's
        // from the reverse table; because this runs before the empty-name check, a pair where
        // neither read has a positive count is counted here, since both flags stay false.
        if(is_reverse_ref1 == is_reverse_ref2)
        {
            conversionResult.PE_wrong_orientation++;
            return(("",false));
        }

        if(max_markers_ref1 == "" || max_markers_ref2 == "")
        {
            conversionResult.PE_not_matched_on_amplicon++;
            return(("",false));
        }

        // Mates naming different markers are counted as PE_different_markers rather than as
        // unmatched.
        if(max_markers_ref1 != max_markers_ref2)
        {
            conversionResult.PE_different_markers++;
            return(("",false));
        }

        // Number of k-mer positions in the marker: a 150-base marker with k = 21 gives 150 - 21 +
        // 1 = 130.
        float markerSize = (fasta_sizes[max_markers_ref1] - this.kmer_length) + 1;

        var threshold = StandardValues.FloatValues.readAlignmentOnAmpliconMinValue;
        // GAPDH uses its own threshold constant instead of the general minimum.
        if(max_markers_ref1 == "GAPDH")
        {
            threshold = StandardValues.FloatValues.GAPDHAlignmentOnAmpliconMaxValue;
        }

        // Each read must exceed the threshold on its own; with markerSize 130, counts of 65 and 52
        // give 0.5 and 0.4, so a threshold of 0.45 rejects the pair because of read 2. The
        // orientation returned is read 1's.
        if (((float)max_count_ref1 / markerSize) > threshold && ((float)max_count_ref2 / markerSize) > threshold)
        {

            return(max_markers_ref1, is_reverse_ref1);
        }

        else
        {
            conversionResult.PE_not_matched_on_amplicon++;

            return(("",false));
        }
    }
#endregion
}
