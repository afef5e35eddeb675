/*
 * Finds where the marker's two primers sit in each read of the pair and stores the positions on
 * the request for later handlers. The marker comes from Read_rsID_Max, and both reads are aligned
 * with FindSequenceAlignment against the same primer pair. The four returned values per read
 * become the start and end of primer 1, then primer 2. The HLA-loss flag handler reads these
 * positions and treats 200 as a missing one.
 */
using ZALMERA.Model;
using ZALMERA.FASTQConverter.Model;

namespace ZALMERA.FASTQConverter.Handler.Common;

// Align candidate primer to the Rread for structural verification
public class AlignCandidatePrimerOnReadHandler : Handler<ReadObject, ConversionResultsType1>
{
	/// <summary>
	/// Primer pairs per marker: index 0 is primer 1 and index 1 is primer 2.
	/// </summary>
	Dictionary<string, string[]> primer_sequences = new Dictionary<string, string[]>();
	public AlignCandidatePrimerOnReadHandler(ref Dictionary<string, string[]> _primer_sequences)
	{
		primer_sequences = _primer_sequences;
	}
	public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult)
	{
        // The 200 starting values are overwritten by both alignment results below.
        int start1_1 = 200;  int end1_1 = 200;  int start1_2 = 200; int end1_2 = 200;
        int start2_1 = 200;  int end2_1 = 200; int start2_2 = 200; int end2_2 = 200;

        // A marker missing from primer_sequences throws KeyNotFoundException here.
        var obj1a = FindSequenceAlignment(request.Allowance, request.Sequence1, primer_sequences[request.Read_rsID_Max][0], primer_sequences[request.Read_rsID_Max][1]);
        start1_1 = obj1a.Item1; end1_1 = obj1a.Item2; start1_2 = obj1a.Item3; end1_2 = obj1a.Item4;

        var obj2a = FindSequenceAlignment(request.Allowance, request.Sequence2, primer_sequences[request.Read_rsID_Max][0], primer_sequences[request.Read_rsID_Max][1]);
        start2_1 = obj2a.Item1; end2_1 = obj2a.Item2; start2_2 = obj2a.Item3; end2_2 = obj2a.Item4;

        request.Start_P1_R1 = start1_1; request.End_P1_R1 = end1_1; request.Start_P2_R1 = start1_2; request.End_P2_R1 = end1_2;
        request.Start_P1_R2 = start2_1; request.End_P1_R2 = end2_1; request.Start_P2_R2 = start2_2; request.End_P2_R2 = end2_2;

        // The request always moves on to the next handler, whatever the alignment found.
        base.Handle(request, conversionResult);
        return conversionResult;
    }

}
