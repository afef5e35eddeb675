/*
 * Runs paired FASTQ reads through a fixed chain of handlers driven by data loaded from a kit. The
 * constructor must load the kit values first, because the chain built in CheckRead reads KMERS,
 * MARKER_WT, BEDS and related values. Every CheckRead call writes into the one
 * conversionResultsType1 object, which GetConversionResults hands out.
 */
using ZALMERA.FASTQConverter.Handler;
using ZALMERA.FASTQConverter.Handler.AcceptHandlers;
using ZALMERA.FASTQConverter.Handler.Common;
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Accept
{
        public class Accept : PipelineBase, IPipeline
        {
            /// <summary>
            /// A single instance lasts for the object's lifetime, so the results of all reads
            /// collect here, and GetConversionResults returns this same instance.
            /// </summary>
            ConversionResultsType1 conversionResultsType1 = new ConversionResultsType1();

            public IConversionResults GetConversionResults()
            {
                return conversionResultsType1;
            }
            //初期化処理をコンストラクタに記述
            public Accept(KitObject kit)
            {
                InitializeVariablesFromKit(kit);
                // Of the setup calls, only the FASTA table's return value is kept, stored as the
                // results' haplotypes.
                conversionResultsType1.haplotypes = InitFASTATable(kit);
                InitBEDTable(kit);
            }
            //本体処理では受け取ったFATSQリードを処理パイプラインに投入
            public void CheckRead(string read1_header, string read1_bases, string read1_comment, string read1_quality, string read2_header, string read2_bases, string read2_comment, string read2_quality, string index1_quality, string index2_quality)
            {
                // The chain is rebuilt for each read. The order of the SetNext calls sets the
                // order in which handlers see the read, starting with the quality check.
                var handler0 = new ReadQualityCheckHandler(); 

                handler0.SetNext(new AcceptFindAmpliconHandler(ref KMERS, ref RKMERS, 
                    ref MARKER_LENGTH, KMER_LENGTH))
                       .SetNext(new SequenceReverseHandler( ))
                       .SetNext(new ExceptionalReadsHandler(markerExceptionObject))
                       .SetNext(new SetAllowanceHandler(markerAllowances, STANDARD_ALLOWANCE))
                       .SetNext(new AlignCandidatePrimerOnReadHandler(ref BEDS))
                       .SetNext(new PrimerFlagHandler())
                       .SetNext(new AcceptHaplotypeFlagHandler(MARKER_WT, RMARKER_WT, 
                       BEDS, markerExceptionObject));

                // The strings reach ReadObject in the order CheckRead received them: read 1
                // fields, then read 2 fields, then both index qualities.
                var read = new ReadObject(read1_header, read1_bases, read1_comment, read1_quality, read2_header, read2_bases, read2_comment, read2_quality, index1_quality, index2_quality);

                // パイプライン開始
                handler0.Handle(read, conversionResultsType1);
            }

            /// <summary>
            /// Hidden-string call of the protection runtime; gives the verifier arguments.
            /// </summary>
            public static string DecryptString(string encoded, int seed, string key)
            {
                return GardaVia.SoS.Runtime.NativeMethods.b(encoded, seed, key);
            }
        }

}
