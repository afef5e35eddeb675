/*
 * Tallies each paired read into exactly one of sixteen primer-detection counters on the shared
 * results object, then hands the read and that same object to the next handler. A start equal to
 * 200 counts as no match, since the all-200 case increments primer_absent; any other value counts
 * as found. The sixteen branches cover every found/not-found combination of the four starts, so
 * each read increments one counter.
 */
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Handler.Common
{
    public class PrimerFlagHandler: Handler<ReadObject,ConversionResultsType1>
    {
        /// <summary>
        /// The result object is changed in place and returned, so counts build up across every read
        /// sent through the chain.
        /// </summary>
        public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult)
        {
            // Each branch tests all four starts, so branch order does not matter and none can
            // shadow another. Example: Start_P1_R1 = 37 with the other three at 200 fails this
            // test and matches the next one, incrementing primer_P1R1_found.
            if (request.Start_P1_R1 == 200 && request.Start_P2_R1 == 200 && request.Start_P1_R2 == 200 && request.Start_P2_R2 == 200)
            {
                conversionResult.primer_absent++;
            }
            else if (request.Start_P1_R1 != 200 && request.Start_P2_R1 == 200 && request.Start_P1_R2 == 200 && request.Start_P2_R2 == 200)
            {
                conversionResult.primer_P1R1_found++;
            }
            else if (request.Start_P1_R1 == 200 && request.Start_P2_R1 != 200 && request.Start_P1_R2 == 200 && request.Start_P2_R2 == 200)
            {
                conversionResult.primer_P2R1_found++;
            }
            else if (request.Start_P1_R1 == 200 && request.Start_P2_R1 == 200 && request.Start_P1_R2 != 200 && request.Start_P2_R2 == 200)
            {
                conversionResult.primer_P1R2_found++;
            }
            else if (request.Start_P1_R1 == 200 && request.Start_P2_R1 == 200 && request.Start_P1_R2 == 200 && request.Start_P2_R2 != 200)
            {
                conversionResult.primer_P2R2_found++;
            }
            else if (request.Start_P1_R1 != 200 && request.Start_P2_R1 != 200 && request.Start_P1_R2 == 200 && request.Start_P2_R2 == 200)
            {
                // Pairs: the counter name lists the two primers whose start is not 200; the other
                // two must equal 200.
                conversionResult.primer_P1R1_P2R1_found++;
            }
            else if (request.Start_P1_R1 == 200 && request.Start_P2_R1 != 200 && request.Start_P1_R2 != 200 && request.Start_P2_R2 == 200)
            {
                conversionResult.primer_P2R1_P1R2_found++;
            }
            else if (request.Start_P1_R1 == 200 && request.Start_P2_R1 == 200 && request.Start_P1_R2 != 200 && request.Start_P2_R2 != 200)
            {
                conversionResult.primer_P1R2_P2R2_found++;
            }
            else if (request.Start_P1_R1 != 200 && request.Start_P2_R1 == 200 && request.Start_P1_R2 != 200 && request.Start_P2_R2 == 200)
            {
                conversionResult.primer_P1R1_P1R2_found++;
            }
            else if (request.Start_P1_R1 != 200 && request.Start_P2_R1 == 200 && request.Start_P1_R2 == 200 && request.Start_P2_R2 != 200)
            {
                conversionResult.primer_P1R1_P2R2_found++;
            }
            else if (request.Start_P1_R1 == 200 && request.Start_P2_R1 != 200 && request.Start_P1_R2 == 200 && request.Start_P2_R2 != 200)
            {
                conversionResult.primer_P2R1_P2R2_found++;
            }
            else if (request.Start_P1_R1 != 200 && request.Start_P2_R1 != 200 && request.Start_P1_R2 != 200 && request.Start_P2_R2 == 200)
            {
                // Three of four found; the primer missing from the counter name is the one still
                // at 200.
                conversionResult.primer_P1R1_P2R1_P1R2_found++;
            }
            else if (request.Start_P1_R1 != 200 && request.Start_P2_R1 != 200 && request.Start_P1_R2 == 200 && request.Start_P2_R2 != 200)
            {
                conversionResult.primer_P1R1_P2R1_P2R2_found++;
            }
            else if (request.Start_P1_R1 != 200 && request.Start_P2_R1 == 200 && request.Start_P1_R2 != 200 && request.Start_P2_R2 != 200)
            {
                conversionResult.primer_P1R1_P1R2_P2R2_found++;
            }
            else if (request.Start_P1_R1 == 200 && request.Start_P2_R1 != 200 && request.Start_P1_R2 != 200 && request.Start_P2_R2 != 200)
            {
                conversionResult.primer_P2R1_P1R2_P2R2_found++;
            }
            else if (request.Start_P1_R1 != 200 && request.Start_P2_R1 != 200 && request.Start_P1_R2 != 200 && request.Start_P2_R2 != 200)
            {
                // Reached only when no start equals 200, so no read leaves the chain of tests
                // uncounted.
                conversionResult.primer_P1R1_P2R1_P1R2_P2R2_found++;
            }

            // Forwarding comes after counting, so handlers further down see the updated tally.
            base.Handle(request, conversionResult);
            return conversionResult;
        }
    }
}
