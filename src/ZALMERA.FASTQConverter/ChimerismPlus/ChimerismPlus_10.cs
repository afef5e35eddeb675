/*
 * Sends each paired-end read through a fixed chain of handlers, starting with a quality check and
 * ending with primer and haplotype flagging. Every read adds its outcome to one shared
 * ConversionResultsType1, whose haplotypes come from the kit's FASTA table.
 */
using ZALMERA.FASTQConverter.Handler.Common;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.ChimerismPlus;

public class ChimerismPlus_10 : PipelineBase, IPipeline
{
    private ConversionResultsType1 conversionResult = new();

    public ChimerismPlus_10(KitObject kit)
    {
        InitializeVariablesFromKit(kit);
        conversionResult.haplotypes = InitFASTATable(kit);
        InitBEDTable(kit);
    }

    /// <summary>
    /// Declared with new, so a call through a PipelineBase-typed reference reaches the base method,
    /// not this one.
    /// </summary>
    public new IConversionResults GetConversionResults()
    {
        return conversionResult;
    }


    public void CheckRead(string read1_header, string read1_bases, string read1_comment, string read1_quality,
        string read2_header, string read2_bases, string read2_comment, string read2_quality,
        string index1_quality, string index2_quality)
    {
        // The chain is rebuilt for every read, with QC as its entry point.
        var QC = new ReadQualityCheckHandler();

        QC.SetNext(new FindAmpliconHandler(ref KMERS, ref RKMERS, ref MARKER_LENGTH, KMER_LENGTH))

            .SetNext(new SequenceReverseHandler())

            .SetNext(new ExceptionalReadsHandler(markerExceptionObject))

            .SetNext(new SetAllowanceHandler(markerAllowances, STANDARD_ALLOWANCE))

            .SetNext(new AlignCandidatePrimerOnReadHandler(ref BEDS))

            .SetNext(new PrimerFlagHandler())
            .SetNext(new HapplotypeFlagHandler(MARKER_WT, RMARKER_WT, BEDS, markerExceptionObject));

        // The ten strings become one read record, and results build up in conversionResult instead
        // of being returned.
        QC.Handle(new(read1_header, read1_bases, read1_comment, read1_quality, read2_header, read2_bases, read2_comment, read2_quality, index1_quality, index2_quality), conversionResult);
    }
}
