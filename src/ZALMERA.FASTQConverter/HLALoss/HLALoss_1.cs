/*
 * Checks paired reads for HLA loss against the marker data of a kit. The constructor loads
 * settings and the FASTA and BED tables from the kit, and the haplotype table goes into one shared
 * results object. Each CheckRead call builds a fresh handler chain and passes the read pair and
 * that results object through it, so results accumulate across calls.
 */
using ZALMERA.FASTQConverter.Handler.Common;
using ZALMERA.FASTQConverter.Handler.HLALossHandlers;
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.HLALoss;

public class HLALoss_1 : PipelineBase, IPipeline
{
    /// <summary>
    /// Every CheckRead call writes into this same instance, and GetConversionResults returns it.
    /// </summary>
    private ConversionResultsType1 r = new ConversionResultsType1();
    public IConversionResults GetConversionResults()
    {
        return r;
    }
    public HLALoss_1(KitObject kit)
    {
        InitializeVariablesFromKit(kit);
        r.haplotypes = InitFASTATable(kit);

        InitBEDTable(kit);
    }

    //リード 1 つあたりの確認処理チェインの大元
    public void CheckRead(string read1_header, string read1_bases, string read1_comment, string read1_quality,
                          string read2_header, string read2_bases, string read2_comment, string read2_quality,
                          string index1_quality, string index2_quality)
    {
        // The chain is rebuilt on each call. The head handler starts it, and the others run in the
        // order they are linked.
        ReadQualityCheckHandler nHandler = new ReadQualityCheckHandler();
        // Because KMERS, RKMERS and MARKER_LENGTH are passed by ref, the handler works on these
        // fields themselves and not on copies.
        nHandler.SetNext(new FindAmpliconHandler(ref KMERS, ref RKMERS, ref MARKER_LENGTH, KMER_LENGTH))
                .SetNext(new SequenceReverseHandler())
                .SetNext(new ExceptionalReadsHandler(markerExceptionObject))
                .SetNext(new SetAllowanceHandler(markerAllowances, STANDARD_ALLOWANCE))
                .SetNext(new AlignCandidatePrimerOnReadHandler(ref BEDS))
                .SetNext(new PrimerFlagHandler())
                .SetNext(new HLALossHaplotypeFlagHandler(MARKER_WT, RMARKER_WT, BEDS, markerExceptionObject));

        // The ten raw FASTQ fields are bundled into one ReadObject that moves along the chain.
        nHandler.Handle(new ReadObject(read1_header, read1_bases, read1_comment, read1_quality,
                                       read2_header, read2_bases, read2_comment, read2_quality,
                                       index1_quality, index2_quality), r);
    }
}
