/*
 * Builds the kit's lookup tables once in the constructor, then runs each read pair through a
 * handler chain that is built fresh on every call, in a fixed order, with all calls writing into
 * one shared results object.
 */
using ZALMERA.Model;
using ZALMERA.FASTQConverter.Handler.Common;
using ZALMERA.FASTQConverter.Model;

namespace ZALMERA.FASTQConverter;

public class Chimerism_16 : PipelineBase, IPipeline
{
    /// <summary>
    /// The same instance goes to every chain, so results build up across reads, and
    /// GetConversionResults hands back this live object.
    /// </summary>
    private ConversionResultsType1 results = new ConversionResultsType1();
    public IConversionResults GetConversionResults() { return results; }

    public Chimerism_16(KitObject kit)
    {
        // Kit-derived fields and tables are set up once here and reused by every CheckRead call.
        InitializeVariablesFromKit(kit);
        results.haplotypes = InitFASTATable(kit);

        InitBEDTable(kit);
    }

    public void CheckRead(
        string read1_header, string read1_bases, string read1_comment, string read1_quality,
        string read2_header, string read2_bases, string read2_comment, string read2_quality,
        string index1_quality, string index2_quality)
    {
        ReadQualityCheckHandler chain = new ReadQualityCheckHandler();

        chain
            .SetNext(new FindAmpliconHandler(ref KMERS, ref RKMERS, ref MARKER_LENGTH, KMER_LENGTH))
            .SetNext(new SequenceReverseHandler())
            .SetNext(new ExceptionalReadsHandler(markerExceptionObject))
            .SetNext(new SetAllowanceHandler(markerAllowances, STANDARD_ALLOWANCE))
            .SetNext(new AlignCandidatePrimerOnReadHandler(ref BEDS))
            .SetNext(new PrimerFlagHandler())
            .SetNext(new HapplotypeFlagHandler(MARKER_WT, RMARKER_WT, BEDS, markerExceptionObject))

        // Send a read to the chain
        ;  chain.Handle(new ReadObject(
            read1_header, read1_bases, read1_comment, read1_quality,
            read2_header, read2_bases, read2_comment, read2_quality,
            index1_quality, index2_quality), results);
    }
}
