/*
 * Classifies read pairs for markers listed in a MarkerReadExceptions object directly from their
 * raw sequences, before any primer-based scoring. A "REF" or "ALT" result from
 * ExceptionalReads.CheckExceptions is counted and ends the chain for that read. Any other result,
 * or a marker with no exception, passes the read on unchanged.
 */
using ZALMERA.Model;
using ZALMERA.FASTQConverter.Model;

namespace ZALMERA.FASTQConverter.Handler.Common;
// for markers requiring extra strand filtering, listed in MarkerReadExceptions
public class ExceptionalReadsHandler : Handler<ReadObject, ConversionResultsType1>
{
    /// <summary>
    /// Static, so every instance shares one object, and each new handler replaces it for all of
    /// them.
    /// </summary>
    public static MarkerReadExceptions markerExceptionObject = new MarkerReadExceptions();
    public ExceptionalReadsHandler(MarkerReadExceptions _markerExceptionObject)
    {
        markerExceptionObject = _markerExceptionObject;
    }
    public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult)
    {
        string read_type = "";

        if (ExceptionalReads.HasMarkerException(markerExceptionObject, request.Read_rsID_Max))
        {
            read_type = ExceptionalReads.CheckExceptions(markerExceptionObject, request.Read_rsID_Max, request.Sequence1, request.Sequence2);
            if (read_type == "REF")
            {
                // The pair counts as same-length and as having all four primers found, without any
                // primer alignment being checked.
                conversionResult.PE_ref++; conversionResult.PE_same_length++; conversionResult.primer_P1R1_P2R1_P1R2_P2R2_found++;
                // Haplotype slots: 0 is the marker's total, 1 is reference and 2 is alternative.
                conversionResult.haplotypes[request.Read_rsID_Max][1]++;
                conversionResult.haplotypes[request.Read_rsID_Max][0]++;

                // Returning without base.Handle means no later handler sees this read.
                return conversionResult;
            }
            else if (read_type == "ALT")
            {
                conversionResult.PE_alt++; conversionResult.PE_same_length++; conversionResult.primer_P1R1_P2R1_P1R2_P2R2_found++;
                conversionResult.haplotypes[request.Read_rsID_Max][2]++;
                conversionResult.haplotypes[request.Read_rsID_Max][0]++;

                return conversionResult;
            }
        }

        // Reached for unlisted markers and for any exception result other than "REF" or "ALT".
        base.Handle(request, conversionResult);
        return conversionResult;
    }
}
