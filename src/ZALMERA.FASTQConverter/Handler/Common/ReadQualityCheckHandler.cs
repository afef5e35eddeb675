using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Handler.Common
{
    public class ReadQualityCheckHandler : Handler<ReadObject, ConversionResultsType1>
    {
        /// <summary>
        /// Every pair is counted in number_pe before the check, so number_pe always equals
        /// QC_discarded plus QC_passed.
        /// </summary>
        public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 results)
        {

            results.number_pe += 1;
            if (!MaskedCheckFilter(request.Index1_quality, request.Index2_quality, request.Read1_quality, request.Read2_quality))
            {
                // If reads base sequence at least once go under desirable quality,
                // the entire read is discarded
                results.QC_discarded += 1;
                // Returning without calling base.Handle drops the pair, so later steps never see
                // it.
                return results;
            }

            results.QC_passed += 1;
            base.Handle(request, results);
            return results;
        }
    }
}
