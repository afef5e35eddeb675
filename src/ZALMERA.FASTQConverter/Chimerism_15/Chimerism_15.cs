/*
 * Reads paired, gzip-compressed FASTQ files four lines per record and sorts each read pair against
 * a kit's marker amplicons, adding to one shared result object. Setup turns the kit's FASTA lines
 * into k-mer indexes (each window and its reverse complement mapped to marker IDs) and ref and alt
 * sequences, and turns BED lines into primer pairs; all of this must exist before StartConversion
 * runs. For each pair, AnalyzeRead checks quality, picks a marker by k-mer votes in RefMatch, and
 * derives the working read strings. It then either settles the pair through a marker exception or
 * locates both primers in both mates, tallies which primers were found, and calls the allele in
 * CountAlleles. Every counter lives in conversionResultsV2, which StartConversion returns cast to
 * the requested type.
 */
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ZALMERA.FASTQConverter.Chimerism_15
{

    /// <summary>
    /// Lookup tables are instance state, but the k-mer length, allowance and kit rule objects are
    /// static, so every instance shares them and whichever instance initializes last sets them.
    /// </summary>
    public class Chimerism_15 : PipelineBase, IPipelineRepository
    {

        /// <summary>
        /// Marker ID to the length of its upper-cased, trimmed FASTA; RefMatch uses it to work out
        /// how many k-mers a full-length match would give.
        /// </summary>
        private Dictionary<string, int> references = new Dictionary<string, int>();
        /// <summary>
        /// Marker ID to its upper-cased, trimmed FASTA; CountAlleles receives it as the ref
        /// sequences.
        /// </summary>
        private Dictionary<string, string> references2Fasta = new Dictionary<string, string>();
        /// <summary>
        /// Marker ID to the FASTA with the alt allele spliced in at the parsed position;
        /// CountAlleles receives it as the alt sequences.
        /// </summary>
        private Dictionary<string, string> haplotypesRegEx = new Dictionary<string, string>();

        /// <summary>
        /// These scratch fields are overwritten on every FASTA or BED line, so after setup they
        /// hold the values of the last line processed.
        /// </summary>
        private string reference;
        /// <summary>
        /// Window size for every k-mer index and for the read decomposition in RefMatch; being
        /// static, a later kit changes it for all instances.
        /// </summary>
        private static int MAXIMAL_KMER;
        private static int STANDARD_ALLOWANCE;
        private string ref_sequence;
        private string alt_sequence;
        private int index;
        private string referenceFasta;

        /// <summary>
        /// Each k-mer of every marker FASTA maps to the set of markers that contain it, so a k-mer
        /// shared by several markers votes for all of them.
        /// </summary>
        private Dictionary<string, HashSet<string>> kmers2referencesPrimer = new Dictionary<string, HashSet<string>>();
        /// <summary>
        /// Keyed by the reverse complement of each FASTA k-mer, so reads from the opposite strand
        /// also hit and can be flagged as reversed.
        /// </summary>
        private Dictionary<string, HashSet<string>> kmers2referencesMarker = new Dictionary<string, HashSet<string>>();


        /// <summary>
        /// Marker ID to [forward primer, reverse complement of the reverse primer]; only the first
        /// BED line for a marker is kept.
        /// </summary>
        private Dictionary<string, string[]> references2Primer = new Dictionary<string, string[]>();
        /// <summary>
        /// Marker ID to two strings: five bases before the variant plus five from it, and the same
        /// five upstream bases followed by the alt allele and the five bases after the replaced
        /// span.
        /// </summary>
        private Dictionary<string, string[]> references2Microsatellite = new Dictionary<string, string[]>();

        /// <summary>
        /// Single accumulator for every pair; counters are only incremented, so repeated
        /// conversions on one instance keep adding to earlier totals.
        /// </summary>
        private ConversionResultsType1 conversionResultsV2 = new ConversionResultsType1();

        public string PipelineId
        {
            get { return "Chimreism_15"; }
        }

        /// <summary>
        /// Replaced by InitializeKitVariables; HaplotypeLength reads each marker's allowed length
        /// from here.
        /// </summary>
        public static ZALMERA.Model.V2.MarkerAllowances markerAllowances = new ZALMERA.Model.V2.MarkerAllowances();
        /// <summary>
        /// Replaced by InitializeKitVariables; AnalyzeRead and CountAlleles consult these marker
        /// exception rules.
        /// </summary>
        public static ZALMERA.Model.MarkerReadExceptions markerExceptionObject = new ZALMERA.Model.MarkerReadExceptions();

        #region FilenameProperties

        private FileInfo fileInfo_read1;
        private FileInfo fileInfo_read2;
        private FileInfo fileInfo_index1;
        private FileInfo fileInfo_index2;

        /// <summary>
        /// Index readers are opened only when their path is non-empty; otherwise they stay null,
        /// and C# allows a using block on a null resource, so the block below still works.
        /// </summary>
        private StreamReader streamReader_Index1;
        private StreamReader streamReader_Index2;
        private ICSharpCode.SharpZipLib.GZip.GZipInputStream gzipInputStream_Index1 = null;
        private ICSharpCode.SharpZipLib.GZip.GZipInputStream gzipInputStream_Index2 = null;

        #endregion FilenameProperties

        /// <summary>
        /// Throws on a null kit. The kit step must run before the FASTA step because the k-mer loop
        /// there reads MAXIMAL_KMER.
        /// </summary>
        public Chimerism_15(KitObject kit)
        {

            if (kit == null)
            {
                throw new Exception("Kit not initialized");
            }

            InitializeKitVariables(kit);
            InitializateFastaVariables(kit);
            InitializeBEDVariables(kit);

            return;
        }

        /// <summary>
        /// Same setup as the constructor, but any exception becomes false. Tables are added to
        /// rather than cleared, so calling it again merges with earlier entries. A FASTA position
        /// that fails to parse ends the process through Environment.Exit, which no catch can
        /// intercept.
        /// </summary>
        public bool Initialize(KitObject kit)
        {
            try
            {
                InitializeKitVariables(kit);
                InitializateFastaVariables(kit);
                InitializeBEDVariables(kit);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only R1's end of stream drives the loop, and R2 and the index files are read in
        /// lockstep, so all files must hold the same records in the same order. The final
        /// Convert.ChangeType succeeds when T is exactly the result object's runtime type; any
        /// other T needs the object to implement IConvertible.
        /// </summary>
        public async Task<T> StartConversion<T>(SampleInFastq sampleInfo) where T : IConversionResults
        {
            fileInfo_read1 = new FileInfo(sampleInfo.R1);
            fileInfo_read2 = new FileInfo(sampleInfo.R2);

            if (sampleInfo.I1 != "")
            {
                fileInfo_index1 = new FileInfo(sampleInfo.I1);
                gzipInputStream_Index1 = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(fileInfo_index1.OpenRead());
                streamReader_Index1 = new StreamReader(gzipInputStream_Index1);
            }

            if (sampleInfo.I2 != "")
            {
                fileInfo_index2 = new FileInfo(sampleInfo.I2);
                gzipInputStream_Index2 = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(fileInfo_index2.OpenRead());
                streamReader_Index2 = new StreamReader(gzipInputStream_Index2);
            }

            using (var gzipInputStream_Read1 = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(fileInfo_read1.OpenRead()))
            using (var gzipInputStream_Read2 = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(fileInfo_read2.OpenRead()))
            using (gzipInputStream_Index1)
            using (gzipInputStream_Index2)
            using (var streamReader_Read1 = new StreamReader(gzipInputStream_Read1))
            using (var streamReader_Read2 = new StreamReader(gzipInputStream_Read2))
            using (streamReader_Index1)
            using (streamReader_Index2)
            {
                #region read data

                // Each pass takes one four-line record from each mate; a file with a trailing
                // partial record makes ReadLine return null and the Replace call throw.
                while (!streamReader_Read1.EndOfStream)
                {
                    var read_header = streamReader_Read1.ReadLine();
                    var read_seq = streamReader_Read1.ReadLine();
                    var read_comma = streamReader_Read1.ReadLine();
                    // ReadLine already strips line terminators, so the quality string enters
                    // AnalyzeRead as it is stored.
                    var read_qual = streamReader_Read1.ReadLine().Replace("\n", String.Empty);

                    var read_header2 = streamReader_Read2.ReadLine();
                    var read_seq2 = streamReader_Read2.ReadLine();
                    var read_comma2 = streamReader_Read2.ReadLine();
                    var read_qual2 = streamReader_Read2.ReadLine().Replace("\n", String.Empty);

                    var indef_qual = "";
                    var indef_qual2 = "";

                    // Index qualities are read only when both index paths are given; with a single
                    // index file its reader is opened but never advanced, and both quality strings
                    // stay empty for the check.
                    if (sampleInfo.I1 != "" && sampleInfo.I2 != "")
                    {
                        streamReader_Index1.ReadLine(); // read header
                        streamReader_Index1.ReadLine().Replace("\n", String.Empty); //read seq
                        streamReader_Index1.ReadLine(); // read ||
                        indef_qual = streamReader_Index1.ReadLine().Replace("\n", String.Empty); // read qual

                        streamReader_Index2.ReadLine(); // read header
                        streamReader_Index2.ReadLine().Replace("\n", String.Empty); //read seq
                        streamReader_Index2.ReadLine(); // read ||
                        indef_qual2 = streamReader_Index2.ReadLine().Replace("\n", String.Empty); // read qual
                    }

                    // Every pair is processed synchronously here, in file order.
                    AnalyzeRead(read_header, read_seq, read_comma, read_qual, read_header2, read_seq2, read_comma2, read_qual2, indef_qual, indef_qual2);
                }

                #endregion read data
            }

            // Task.FromResult is already complete, so the await returns at once; all the work was
            // done above.
            return await Task.FromResult((T)Convert.ChangeType(conversionResultsV2, typeof(T)));
        }

        /// <summary>
        /// Counters are updated in pipeline order: every pair adds to number_pe, then passes or
        /// fails QC, then RefMatch counts why it went unassigned. Assigned pairs either end through
        /// a marker exception or go through primer location, the primer tally and, only with all
        /// four primers found, the allele call.
        /// </summary>
        private void AnalyzeRead(
            string read_header,
            string read_seq,
            string read_comma,
            string read_qual,
            string read_header2,
            string read_seq2,
            string read_comma2,
            string read_qual2,
            string indef_qual,
            string indef_qual2)
        {

            var R1_ref_status = "";
            var microsatellitePCR = false;

            conversionResultsV2.number_pe++;

            // The check sees both index qualities, which may be empty, and both read qualities;
            // false drops the pair before any matching.
            if (!PipelineBase.evaluateString(indef_qual, indef_qual2, read_qual, read_qual2))
            {
                conversionResultsV2.QC_discarded++;
                return;
            }

            conversionResultsV2.QC_passed++;

            (R1_ref_status, microsatellitePCR) = RefMatch(read_seq, read_seq2, kmers2referencesPrimer, kmers2referencesMarker, references);

            // An empty marker means no assignment; RefMatch has already counted the reason, so
            // nothing more is counted here.
            if (R1_ref_status == "")
            {
                return;
            }

            conversionResultsV2.PE_matched_on_amplicon++;

            // Builds the two strings used for all later matching from the raw sequences and R1's
            // orientation flag.
            convertResultMapSAMtoModified(read_seq, read_seq2, microsatellitePCR, out string hap_R1, out string hap_R2);

            // A REF or ALT exception result skips primer location, yet still adds to
            // PE_same_length and the all-four-primers counter. Any other result falls through to
            // the normal path.
            if (ExceptionalReads.HasMarkerException(markerExceptionObject, R1_ref_status))
            {
                var exceptionStatus = ExceptionalReads.CheckExceptions(markerExceptionObject, R1_ref_status, hap_R1, hap_R2);

                if (exceptionStatus == "REF")
                {
                    conversionResultsV2.PE_ref++;
                    conversionResultsV2.PE_same_length++;
                    conversionResultsV2.primer_P1R1_P2R1_P1R2_P2R2_found++;
                    conversionResultsV2.haplotypes[R1_ref_status][1]++;
                    conversionResultsV2.haplotypes[R1_ref_status][0]++;
                    return;
                }

                if (exceptionStatus == "ALT")
                {
                    conversionResultsV2.PE_alt++;
                    conversionResultsV2.PE_same_length++;
                    conversionResultsV2.primer_P1R1_P2R1_P1R2_P2R2_found++;
                    conversionResultsV2.haplotypes[R1_ref_status][2]++;
                    conversionResultsV2.haplotypes[R1_ref_status][0]++;
                    return;
                }
            }

            // Fails with an exception if the marker is missing from the kit allowances or listed
            // there more than once.
            var haplotypeLength = HaplotypeLength(R1_ref_status);

            // Both mates are searched with the same primer pair; a marker with a FASTA line but no
            // BED line makes this lookup throw KeyNotFoundException.
            var (R1_fwd_start, R1_fwd_end, R1_rev_start, R1_rev_end) = LocatePrimers(haplotypeLength, hap_R1, references2Primer[R1_ref_status][0], references2Primer[R1_ref_status][1]);
            var (R2_fwd_start, R2_fwd_end, R2_rev_start, R2_rev_end) = LocatePrimers(haplotypeLength, hap_R2, references2Primer[R1_ref_status][0], references2Primer[R1_ref_status][1]);

            CountPrimers(R1_fwd_start, R1_fwd_end, R1_rev_start, R1_rev_end, R2_fwd_start, R2_fwd_end, R2_rev_start, R2_rev_end);

            // 200 is the not-found value from LocatePrimers, so a pair missing any of its four
            // primers stops here after the tally and never reaches the allele call.
            if (R1_fwd_start == 200 || R1_rev_start == 200 || R2_fwd_start == 200 || R2_rev_start == 200)
            {
                return;
            }

            CountAlleles(R1_fwd_start, R1_fwd_end, R1_rev_start, R1_rev_end, R2_fwd_start, R2_fwd_end, R2_rev_start, R2_rev_end,
                         R1_ref_status, conversionResultsV2.haplotypes, hap_R1, hap_R2,
                         references2Fasta, haplotypesRegEx, references2Primer, markerExceptionObject);
        }

        /// <summary>
        /// Single throws when no allowance entry, or more than one, matches the marker name; Item2
        /// is the length added to the primer length when searching for primers.
        /// </summary>
        private static int HaplotypeLength(string markerOnly)
        {
            return markerAllowances.Markers.Single(marker => marker.Item1 == markerOnly).Item2;
        }

        /// <summary>
        /// Writes static fields, so any other live instance sees this kit's k-mer length and rules
        /// from now on.
        /// </summary>
        private void InitializeKitVariables(KitObject kit)
        {
            MAXIMAL_KMER = kit.KMER_LENGTH;
            STANDARD_ALLOWANCE = kit.STANDARD_ALLOWANCE;

            markerAllowances = kit.markerAllowances;

            markerExceptionObject = kit.markerExceptionObject;
        }

        /// <summary>
        /// Each FASTA line fills the length, ref, alt, context and counter tables and indexes every
        /// k-mer. A position that fails to parse prints a message and exits the process. The
        /// Substring calls need the position to be at least 5 and at least five bases to follow the
        /// replaced span; otherwise they throw ArgumentOutOfRangeException.
        /// </summary>
        private void InitializateFastaVariables(KitObject kit)
        {
            #region Fasta input lines to variables

            foreach (var line in kit.GetFastaLines())
            {
                reference = line.ID;

                if (!int.TryParse(line.RelativPosition, out index))
                {
                    Console.WriteLine("Could not parse {0}", line.RelativPosition);
                    Environment.Exit(1);
                }
                ref_sequence = line.Ref;
                alt_sequence = line.Alt;
                referenceFasta = line.Fasta.ToUpper().Trim();

                // Assignment rather than Add, so a repeated marker ID replaces the earlier length
                // and sequence.
                references[reference] = referenceFasta.Length; // speichert die Länger des Markers
                references2Fasta[reference] = referenceFasta; // der Wert zum dazugehörigen key wird gespeichert

                var haplotypeRegEx_alt = "";
                var haplotypeRegEx_ref_marker = "";
                var haplotypeRegEx_alt_marker = "";

                // When ref is shorter than alt, exactly one base at the position is replaced
                // whatever the ref length; otherwise ref's full length is replaced. Example: on
                // ACGTACGTACGT at position 5 with ref C and alt TT, the first branch gives
                // ACGTATTGTACGT.
                if (ref_sequence.Length < alt_sequence.Length)
                {
                    haplotypeRegEx_alt = referenceFasta.Substring(0, index) + alt_sequence +
                                         referenceFasta.Substring(index + 1);
                    haplotypeRegEx_ref_marker = referenceFasta.Substring(index - 5, 5) +
                                                referenceFasta.Substring(index, 5);
                    haplotypeRegEx_alt_marker = referenceFasta.Substring(index - 5, 5) + alt_sequence +
                                                referenceFasta.Substring(index + 1, 5);
                }
                else
                {
                    haplotypeRegEx_alt = referenceFasta.Substring(0, index) + alt_sequence +
                                         referenceFasta.Substring(index + ref_sequence.Length);
                    haplotypeRegEx_ref_marker = referenceFasta.Substring(index - 5, 5) +
                                                referenceFasta.Substring(index, 5);
                    haplotypeRegEx_alt_marker = referenceFasta.Substring(index - 5, 5) + alt_sequence +
                                                referenceFasta.Substring(index + ref_sequence.Length, 5);
                }

                haplotypesRegEx[reference] = haplotypeRegEx_alt;
                references2Microsatellite[reference] = new[]
                {
                    haplotypeRegEx_ref_marker,
                    haplotypeRegEx_alt_marker
                };

                // Slots, as used by the counting code: [0] pairs reaching an allele decision, [1]
                // ref, [2] alt, [3] unknown, [4] differing mate lengths or conflicting. A repeated
                // marker ID resets them.
                conversionResultsV2.haplotypes[reference] = new int[5];

                var pos = 0;

                // Produces length − k + 1 windows; a 150-base FASTA with k = 20 gives 131, and a
                // FASTA shorter than k gives none.
                while (pos < referenceFasta.Length - MAXIMAL_KMER + 1)
                {
                    var kmerPrimer = referenceFasta.Substring(pos, MAXIMAL_KMER);
                    var kmerMarker = PipelineBase.calculateReverseComplement(kmerPrimer);

                    // A k-mer found in several markers keeps every marker in its set; the HashSet
                    // ignores repeats within one marker.
                    if (kmers2referencesPrimer.ContainsKey(kmerPrimer))
                    {
                        kmers2referencesPrimer[kmerPrimer].Add(reference);
                    }
                    else
                    {
                        kmers2referencesPrimer.Add(kmerPrimer, new HashSet<string> { reference });
                    }

                    if (kmers2referencesMarker.ContainsKey(kmerMarker))
                    {
                        kmers2referencesMarker[kmerMarker].Add(reference);
                    }
                    else
                    {
                        kmers2referencesMarker.Add(kmerMarker, new HashSet<string> { reference });
                    }

                    pos++;
                }
            }

            #endregion Fasta input lines to variables

            return;
        }

        /// <summary>
        /// Only the primer table is filled here. The reverse primer is stored reverse-complemented
        /// so LocatePrimers can search for it directly near the read's end, in the same strand as
        /// the forward primer.
        /// </summary>
        private void InitializeBEDVariables(KitObject kit)
        {
            #region Bed input lines to variables

            foreach (var bedline in kit.GetBedLines())
            {
                reference = bedline.SNP_name;
                var forwardPrimer = bedline.Forward_primer;
                var reversePrimer = PipelineBase.calculateReverseComplement(bedline.Reverse_primer);

                // A repeated SNP_name keeps its first primer pair and ignores later lines.
                if (!references2Primer.ContainsKey(reference))
                {
                    references2Primer.Add(reference, new string[2] { forwardPrimer, reversePrimer });
                }
            }

            #endregion Bed input lines to variables
        }

        #region Port for Python Code

        /// <summary>
        /// Each mate's best marker is the one with the highest k-mer count. The forward index is
        /// checked first, and a reverse-index marker replaces it only with a strictly higher count,
        /// which also sets the reversed flag; ties keep the earlier entry. A pair is accepted only
        /// if the mates have opposite orientations, agree on the marker and both exceed the
        /// coverage threshold.
        /// </summary>
        private (string, bool) RefMatch(
            string read1,
            string read2,
            Dictionary<string, HashSet<string>> kmers2referencesFwd,
            Dictionary<string, HashSet<string>> kmers2referencesRev,
            Dictionary<string, int> referenceLengths)
        {
            var result = "";

            var kmersR1_primer = PipelineBase.convertTupleToDict(read1, MAXIMAL_KMER, kmers2referencesFwd);
            var kmersR1_marker = PipelineBase.convertTupleToDict(read1, MAXIMAL_KMER, kmers2referencesRev);
            var kmersR2_primer = PipelineBase.convertTupleToDict(read2, MAXIMAL_KMER, kmers2referencesFwd);
            var kmersR2_marker = PipelineBase.convertTupleToDict(read2, MAXIMAL_KMER, kmers2referencesRev);
            int n_ref = 0;
            var R1_reversed = false;

            // R1 without any hit is rejected and counted before R2 is decomposed any further.
            if (kmersR1_primer.Count == 0 && kmersR1_marker.Count == 0)
            {
                conversionResultsV2.PE_not_matched_on_amplicon++;
                return ("", false);
            }

            foreach (var kmer in kmersR1_primer)
            {
                if (kmer.Value > n_ref)
                {
                    n_ref = kmer.Value;
                    result = kmer.Key;
                }
            }

            foreach (var kmer in kmersR1_marker)
            {
                if (kmer.Value > n_ref)
                {
                    n_ref = kmer.Value;
                    result = kmer.Key;
                    R1_reversed = true;
                }
            }

            var result_R2 = "";
            int n_ref_R2 = 0;
            var R2_reversed = false;

            // An R2 without hits is counted under the same not-matched counter as R1.
            if (kmersR2_primer.Count == 0 && kmersR2_marker.Count == 0)
            {
                conversionResultsV2.PE_not_matched_on_amplicon++;
                return ("", false);
            }

            foreach (var kmer in kmersR2_primer)
            {
                if (kmer.Value > n_ref_R2)
                {
                    n_ref_R2 = kmer.Value;
                    result_R2 = kmer.Key;
                }
            }

            foreach (var kmer in kmersR2_marker)
            {
                if (kmer.Value > n_ref_R2)
                {
                    n_ref_R2 = kmer.Value;
                    result_R2 = kmer.Key;
                    R2_reversed = true;
                }
            }

            // Both mates forward or both reverse is counted as wrong orientation, and this is
            // checked before marker agreement.
            if (R1_reversed == R2_reversed)
            {
                conversionResultsV2.PE_wrong_orientation++;
                return ("", false);
            }

            // A result stays empty only when no marker's count was above zero.
            if (result == "" || result_R2 == "")
            {
                conversionResultsV2.PE_not_matched_on_amplicon++;
                return ("", false);
            }

            if (result != result_R2)
            {
                conversionResultsV2.PE_different_markers++;
                return ("", false);
            }

            // Float keeps the ratio below from being integer division. Example: 150 bases with k =
            // 20 gives 131 k-mers; a mate with 70 hits scores about 0.53, which must exceed
            // readAlignmentOnAmpliconMinValue.
            float referenceKmers = referenceLengths[result] - MAXIMAL_KMER + 1;

            if (n_ref / referenceKmers > StandardValues.FloatValues.readAlignmentOnAmpliconMinValue && n_ref_R2 / referenceKmers > StandardValues.FloatValues.readAlignmentOnAmpliconMinValue)
            {
                // Only R1's flag is returned; R2's orientation is its opposite after the check
                // above.
                return (result, R1_reversed);
            }
            else
            {
                conversionResultsV2.PE_not_matched_on_amplicon++;
                return ("", false);
            }
        }

        /// <summary>
        /// 200 marks a primer as not found. The forward primer is searched in the read's head and
        /// the reverse primer in its tail, each first with findPrimerPosition and then, failing
        /// that, with a pairwise alignment allowing at most three mismatches and two gaps. fwd_end
        /// points one past the primer, while rev_end is the primer's last position.
        /// </summary>
        private static (int, int, int, int) LocatePrimers(
            int haplotypeLength,
            string read,
            string forwardPrimer,
            string reversePrimer)
        {
            int fwd_start = 200;
            int fwd_end = 200;
            int rev_start = 200;
            int rev_end = 200;
            int maxMismatches = 3;
            int maxGaps = 2;

            string alignedRead;
            string alignedPrimer;
            int mismatches;
            int gaps;

            // Example: a 20-base primer with haplotype length 30 searches the first 50 bases,
            // clamped to shorter reads.
            var searchLength = forwardPrimer.Length + haplotypeLength;
            if (searchLength > read.Length)
            {
                searchLength = read.Length;
            }

            (fwd_start, fwd_end) = PipelineBase.findPrimerPosition(forwardPrimer, read.Substring(0, searchLength), 5, 2);

            if (fwd_start == 200)
            {
                (alignedRead, alignedPrimer, mismatches, gaps, _) = PipelineBase.pairwiseAlignment(read.Substring(0, searchLength), forwardPrimer);

                if (mismatches > maxMismatches || gaps > maxGaps)
                {
                    fwd_start = 200;
                }
                else
                {
                    fwd_start = 0;
                    // The start is the first aligned column where the primer has a base. Example:
                    // primer --ACGT against read TTACGT gives start 2 and end 6.
                    while (alignedPrimer[fwd_start] == '-')
                    {
                        fwd_start++;
                    }

                    fwd_end = alignedRead.Length;
                    while (fwd_end - 1 > 0 && alignedPrimer[fwd_end - 1] == '-')
                    {
                        fwd_end--;
                    }

                    // gaps inside the aligned read shift the primer end towards the start
                    var alignmentEnd = fwd_end;
                    // Example: read TTA-GT against primer --ACGT gives end 6, and the gap at
                    // column 3 lowers it to 5.
                    for (int i = fwd_start; i < alignmentEnd - 1; i++)
                    {
                        if (alignedRead[i] == '-')
                        {
                            fwd_end--;
                        }
                    }
                }
            }

            // Example: a 150-base read, 20-base reverse primer and haplotype length 30 start the
            // search at 100; a negative start is clamped to 0.
            var revSearchStart = read.Length - reversePrimer.Length - haplotypeLength;
            if (revSearchStart < 0)
            {
                revSearchStart = 0;
            }

            (rev_start, rev_end) = PipelineBase.findPrimerPosition(reversePrimer, read.Substring(revSearchStart), 5, 2);

            if (rev_start == 200)
            {
                (alignedRead, alignedPrimer, mismatches, gaps, _) = PipelineBase.pairwiseAlignment(read.Substring(revSearchStart), reversePrimer);

                if (mismatches > maxMismatches || gaps > maxGaps)
                {
                    (alignedRead, alignedPrimer, mismatches, gaps, _) = PipelineBase.pairwiseAlignment(
                        PipelineBase.calculateReverseComplement(read.Substring(revSearchStart)),
                        PipelineBase.calculateReverseComplement(reversePrimer));

                    if (mismatches > maxMismatches || gaps > maxGaps)
                    {
                        // The forward result is kept and only the reverse primer is reported
                        // missing.
                        return (fwd_start, fwd_end, 200, 200);
                    }

                    alignedRead = PipelineBase.calculateReverseComplement(alignedRead);
                    alignedPrimer = PipelineBase.calculateReverseComplement(alignedPrimer);
                }

                rev_start = 0;
                while (alignedPrimer[rev_start] == '-')
                {
                    rev_start++;
                }

                // Unlike fwd_end, this index is inclusive and is not corrected for gaps in the
                // read.
                rev_end = alignedRead.Length - 1;
                while (rev_end > 0 && alignedPrimer[rev_end] == '-')
                {
                    rev_end--;
                }
            }

            // Offsets were measured in the tail substring; adding revSearchStart turns them into
            // positions in the whole read.
            if (rev_start != 200)
            {
                rev_start = revSearchStart + rev_start;
                rev_end = revSearchStart + rev_end;
            }

            return (fwd_start, fwd_end, rev_start, rev_end);
        }

        /// <summary>
        /// Each of the 16 present/absent combinations of the four primers adds to exactly one
        /// counter: 15 are spelled out, and the final else covers all four found.
        /// </summary>
        private void CountPrimers(
            int R1_fwd_start,
            int R1_fwd_end,
            int R1_rev_start,
            int R1_rev_end,
            int R2_fwd_start,
            int R2_fwd_end,
            int R2_rev_start,
            int R2_rev_end)
        {
            var P1R1 = R1_fwd_start != 200;
            var P2R1 = R1_rev_start != 200;
            var P1R2 = R2_fwd_start != 200;
            var P2R2 = R2_rev_start != 200;

            if (!P1R1 && !P2R1 && !P1R2 && !P2R2)
            {
                conversionResultsV2.primer_absent++;
            }
            else if (P1R1 && !P2R1 && !P1R2 && !P2R2)
            {
                conversionResultsV2.primer_P1R1_found++;
            }
            else if (!P1R1 && P2R1 && !P1R2 && !P2R2)
            {
                conversionResultsV2.primer_P2R1_found++;
            }
            else if (!P1R1 && !P2R1 && P1R2 && !P2R2)
            {
                conversionResultsV2.primer_P1R2_found++;
            }
            else if (!P1R1 && !P2R1 && !P1R2 && P2R2)
            {
                conversionResultsV2.primer_P2R2_found++;
            }
            else if (P1R1 && P2R1 && !P1R2 && !P2R2)
            {
                conversionResultsV2.primer_P1R1_P2R1_found++;
            }
            else if (P1R1 && !P2R1 && P1R2 && !P2R2)
            {
                conversionResultsV2.primer_P1R1_P1R2_found++;
            }
            else if (P1R1 && !P2R1 && !P1R2 && P2R2)
            {
                conversionResultsV2.primer_P1R1_P2R2_found++;
            }
            else if (!P1R1 && P2R1 && P1R2 && !P2R2)
            {
                conversionResultsV2.primer_P2R1_P1R2_found++;
            }
            else if (!P1R1 && P2R1 && !P1R2 && P2R2)
            {
                conversionResultsV2.primer_P2R1_P2R2_found++;
            }
            else if (!P1R1 && !P2R1 && P1R2 && P2R2)
            {
                conversionResultsV2.primer_P1R2_P2R2_found++;
            }
            else if (P1R1 && P2R1 && P1R2 && !P2R2)
            {
                conversionResultsV2.primer_P1R1_P2R1_P1R2_found++;
            }
            else if (P1R1 && P2R1 && !P1R2 && P2R2)
            {
                conversionResultsV2.primer_P1R1_P2R1_P2R2_found++;
            }
            else if (P1R1 && !P2R1 && P1R2 && P2R2)
            {
                conversionResultsV2.primer_P1R1_P1R2_P2R2_found++;
            }
            else if (!P1R1 && P2R1 && P1R2 && P2R2)
            {
                conversionResultsV2.primer_P2R1_P1R2_P2R2_found++;
            }
            else
            {
                conversionResultsV2.primer_P1R1_P2R1_P1R2_P2R2_found++;
            }

            return;
        }

        /// <summary>
        /// Adds to the marker total first, then cuts out the bases between the primers in each mate
        /// and compares them with the ref and alt regions of the FASTA without their primers. An
        /// exact length match decides by a fuzzy search; otherwise alignment scores decide. Every
        /// path ends in exactly one allele slot.
        /// </summary>
        private void CountAlleles(
            int R1_fwd_start,
            int R1_fwd_end,
            int R1_rev_start,
            int R1_rev_end,
            int R2_fwd_start,
            int R2_fwd_end,
            int R2_rev_start,
            int R2_rev_end,
            string marker_R1_status,
            Dictionary<string, int[]> haplotypes,
            string R1,
            string R2,
            Dictionary<string, string> refSequences,
            Dictionary<string, string> altSequences,
            Dictionary<string, string[]> primers,
            ZALMERA.Model.MarkerReadExceptions markerExceptions)
        {
            haplotypes[marker_R1_status][0]++;

            // Ten bases or fewer between the forward primer end and the reverse primer start in
            // either mate counts as unknown.
            if (R1_rev_start - R1_fwd_end <= 10 || R2_rev_start - R2_fwd_end <= 10)
            {
                conversionResultsV2.PE_unk++;
                haplotypes[marker_R1_status][3]++;
                return;
            }

            var hap_R1 = R1.Substring(R1_fwd_end, R1_rev_start - R1_fwd_end);
            var hap_R2 = R2.Substring(R2_fwd_end, R2_rev_start - R2_fwd_end);
            // Both lengths assume the primers sit at the two ends of the FASTA. Example: a
            // 150-base FASTA with primers of 20 and 22 bases gives 108; an alt one base longer
            // gives 109.
            var refLength = refSequences[marker_R1_status].Length - primers[marker_R1_status][0].Length - primers[marker_R1_status][1].Length;
            var altLength = altSequences[marker_R1_status].Length - primers[marker_R1_status][0].Length - primers[marker_R1_status][1].Length;

            // Mates whose cut-out haplotypes differ in length go to slot 4 without any sequence
            // comparison.
            if (hap_R1.Length != hap_R2.Length)
            {
                conversionResultsV2.PE_diff_length++;
                haplotypes[marker_R1_status][4]++;
                return;
            }

            conversionResultsV2.PE_same_length++;

            // When the length equals ref or alt, one fuzzy hit of either mate with up to 2
            // differences decides. A miss by both mates is counted as conflicting. If ref and alt
            // lengths are equal, the allele with fewer base differences over both mates is tried,
            // ref on a tie.
            if (refLength == hap_R1.Length && (refLength != altLength ||
                !PipelineBase.CloserToAlt(hap_R1, hap_R2,
                    refSequences[marker_R1_status].Substring(primers[marker_R1_status][0].Length, refLength),
                    altSequences[marker_R1_status].Substring(primers[marker_R1_status][0].Length, altLength))))
            {
                // The region starts right after the forward primer and spans refLength bases, so
                // it has the same length as the read haplotype.
                var refHaplotype = refSequences[marker_R1_status].Substring(primers[marker_R1_status][0].Length, refLength);
                var match_R1 = PipelineBase.findPrimerPosition(hap_R1, refHaplotype, 0, 2).Item1;
                var match_R2 = PipelineBase.findPrimerPosition(hap_R2, refHaplotype, 0, 2).Item1;

                if (match_R1 != 200 || match_R2 != 200)
                {
                    conversionResultsV2.PE_ref++;
                    haplotypes[marker_R1_status][1]++;
                }
                else
                {
                    conversionResultsV2.PE_conflicting++;
                    haplotypes[marker_R1_status][4]++;
                }
                return;
            }

            // Reached when the length matches alt only, or when ref and alt lengths are equal and
            // CloserToAlt chose alt.
            if (altLength == hap_R1.Length)
            {
                var altHaplotype = altSequences[marker_R1_status].Substring(primers[marker_R1_status][0].Length, altLength);
                var match_R1 = PipelineBase.findPrimerPosition(hap_R1, altHaplotype, 0, 2).Item1;
                var match_R2 = PipelineBase.findPrimerPosition(hap_R2, altHaplotype, 0, 2).Item1;

                if (match_R1 != 200 || match_R2 != 200)
                {
                    conversionResultsV2.PE_alt++;
                    haplotypes[marker_R1_status][2]++;
                }
                else
                {
                    conversionResultsV2.PE_conflicting++;
                    haplotypes[marker_R1_status][4]++;
                }
                return;
            }

            // Neither length matched, so ref and alt are aligned against R1's haplotype only; R2
            // takes no part.
            var (alignedRef, alignedRefRead, mismatchesRef, _, _) = PipelineBase.pairwiseAlignment(
                refSequences[marker_R1_status].Substring(primers[marker_R1_status][0].Length, refLength), hap_R1);
            // Gaps are the '-' characters in both aligned strings: Split gives one more piece than
            // there are dashes, so AC-GT gives 2 pieces and 1 gap.
            var gapsRef = alignedRef.Split('-').Length - 1 + alignedRefRead.Split('-').Length - 1;

            var (alignedAlt, alignedAltRead, mismatchesAlt, _, _) = PipelineBase.pairwiseAlignment(
                altSequences[marker_R1_status].Substring(primers[marker_R1_status][0].Length, altLength), hap_R1);
            var gapsAlt = alignedAlt.Split('-').Length - 1 + alignedAltRead.Split('-').Length - 1;

            var hasException = false;
            var exceptionStatus = "";

            // This extra exception check runs only for the marker ID Marker19 and looks at the
            // whole working reads, not the cut-out haplotypes.
            if (marker_R1_status == "Marker19")
            {
                (hasException, exceptionStatus) = ExceptionalReads.CheckExceptionsType2(markerExceptions, marker_R1_status, R1, R2);
            }

            if (exceptionStatus == "ALT" && hasException)
            {
                conversionResultsV2.PE_alt++;
                haplotypes[marker_R1_status][2]++;
                return;
            }

            if (exceptionStatus == "REF" && hasException)
            {
                conversionResultsV2.PE_ref++;
                haplotypes[marker_R1_status][1]++;
                return;
            }

            // Scores are gaps plus mismatches; a difference of 2 or less is conflicting. Example:
            // ref 5 and alt 3 is conflicting, while ref 6 and alt 3 goes on to the alt branch.
            if (Math.Abs(gapsRef + mismatchesRef - (gapsAlt + mismatchesAlt)) <= 2)
            {
                conversionResultsV2.PE_conflicting++;
                haplotypes[marker_R1_status][4]++;
                return;
            }

            // The closer allele is accepted with at most one gap and fewer than four mismatches;
            // otherwise it is unknown, except for Marker19 with exactly two gaps and no
            // mismatches, which is still accepted.
            if (gapsRef + mismatchesRef < gapsAlt + mismatchesAlt)
            {
                if (gapsRef <= 1 && mismatchesRef < 4)
                {
                    conversionResultsV2.PE_ref++;
                    haplotypes[marker_R1_status][1]++;
                }
                else if (gapsRef > 2 || mismatchesRef != 0 || marker_R1_status != "Marker19")
                {
                    conversionResultsV2.PE_unk++;
                    haplotypes[marker_R1_status][3]++;
                }
                else
                {
                    conversionResultsV2.PE_ref++;
                    haplotypes[marker_R1_status][1]++;
                }
            }
            else if (gapsRef + mismatchesRef > gapsAlt + mismatchesAlt)
            {
                if (gapsAlt <= 1 && mismatchesAlt < 4)
                {
                    conversionResultsV2.PE_alt++;
                    haplotypes[marker_R1_status][2]++;
                }
                else if (gapsAlt > 2 || mismatchesAlt != 0 || marker_R1_status != "Marker19")
                {
                    conversionResultsV2.PE_unk++;
                    haplotypes[marker_R1_status][3]++;
                }
                else
                {
                    conversionResultsV2.PE_alt++;
                    haplotypes[marker_R1_status][2]++;
                }
            }

            // Equal scores were already caught as conflicting, so any pair reaching the
            // comparisons above took one of the two branches.
            return;
        }

        #endregion Port for Python Code
    }
}
