/*
 * Builds a chain of read handlers from tables loaded from the kit and runs each read pair through
 * it. Every call adds to one ConversionResultsType1 that lives as long as the pipeline object. The
 * constructor fills the inherited tables and points the result's haplotypes at the FASTA table, so
 * every CheckRead call adds to the counters that GetConversionResults returns.
 */
using ZALMERA.FASTQConverter.Handler.AcceptHandlers;
using ZALMERA.FASTQConverter.Handler.Common;
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Envisage_1
{
    public class Envisage_1: PipelineBase, IPipeline
    {
        private ConversionResultsType1 result = new ConversionResultsType1();
        
        /// <summary>
        /// Loads the kit's tables the same way as the other pipelines.
        /// </summary>
        public Envisage_1(KitObject kit)
        {
            InitializeVariablesFromKit(kit);
            result.haplotypes = InitFASTATable(kit);
            InitBEDTable(kit);
        }
        
        /// <summary>
        /// Declared with new, so it hides the base member: a call made through a PipelineBase
        /// reference reaches the base method instead.
        /// </summary>
        public new IConversionResults GetConversionResults()
        {
            return result;
        }

        public void CheckRead(string read1_header, string read1_bases, string read1_comment, string read1_quality,
            string read2_header, string read2_bases, string read2_comment, string read2_quality,
            string index1_quality, string index2_quality)
        {
            // A new chain is built for each read pair. The last handler looks up haplotypes by
            // marker name, so the FASTA table needs an entry with at least five slots for every
            // marker that can reach it.
            var handler = new ReadQualityCheckHandler();

            handler.SetNext(new AcceptFindAmpliconHandler(ref KMERS, ref RKMERS, ref MARKER_LENGTH, KMER_LENGTH))
                   .SetNext(new SequenceReverseHandler())
                   .SetNext(new ExceptionalReadsHandler(markerExceptionObject))
                   .SetNext(new SetAllowanceHandler(markerAllowances, STANDARD_ALLOWANCE))
                   .SetNext(new AlignCandidatePrimerOnReadHandler(ref BEDS))
                   .SetNext(new PrimerFlagHandler())
                   .SetNext(new AcceptHaplotypeFlagHandler(MARKER_WT, RMARKER_WT, BEDS, markerExceptionObject));

            handler.Handle(new ReadObject(read1_header, read1_bases, read1_comment, read1_quality,
                                          read2_header, read2_bases, read2_comment, read2_quality,
                                          index1_quality, index2_quality), result);
        }
    }
}
