/*
 * Builds two output sequences from both reads' bases and the Read1_is_reverse flag, stores them on
 * the read, then passes it down the chain.
 */
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Handler.Common
{
    public class SequenceReverseHandler : Handler<ReadObject,ConversionResultsType1>
    {
        public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult)
        {
            string sequence1;
            string sequence2;
            GetRCNucletoideSequence(request.Read1_bases, request.Read2_bases, request.Read1_is_reverse,out sequence1,out sequence2);

            // Set before forwarding so later handlers can read these sequences.
            request.Sequence2 = sequence2;
            request.Sequence1 = sequence1;

            base.Handle(request, conversionResult);

            return conversionResult;
        }
    }
}
