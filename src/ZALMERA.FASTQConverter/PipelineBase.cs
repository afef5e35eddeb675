/*
 * Builds per-marker lookup tables from a KitObject and provides static sequence helpers for code
 * that processes reads. InitializeVariablesFromKit copies the kit's settings, including the static
 * k-mer length, so it has to run before InitFASTATable, whose k-mer indexing reads that length.
 * InitFASTATable fills the length, wild-type, alternate-sequence, flank-probe, position and k-mer
 * tables keyed by marker ID, and InitBEDTable adds each marker's primer pair. The helpers cover
 * reverse complementing, banded global alignment, locating a primer in a read, counting k-mer
 * hits, checking mean base quality and converting orientation. The fields ID, Ref, Alt, Fasta and
 * FastaPosition are scratch state, overwritten for every line processed.
 */
using System;
using System.Collections.Generic;
using ZALMERA.Model;
using ZALMERA.Model.V2;

namespace ZALMERA.FASTQConverter
{
    /// <summary>
    /// The three initialisers are virtual and every table is protected, so derived classes can
    /// change how the tables are filled and can read them directly.
    /// </summary>
    public class PipelineBase
    {
        // Fields    
        protected Dictionary<string, int[]> MARKER_POSITION = new Dictionary<string, int[]>();

        /// <summary>
        /// Default instance that InitializeVariablesFromKit replaces with the kit's own.
        /// </summary>
        protected MarkerAllowances markerAllowances = new MarkerAllowances();

        protected MarkerReadExceptions markerExceptionObject = new MarkerReadExceptions();

        /// <summary>
        /// Marker ID to the length of the uppercased, trimmed sequence. A repeated ID overwrites
        /// the earlier value.
        /// </summary>
        protected Dictionary<string, int> MARKER_LENGTH = new Dictionary<string, int>();

        protected Dictionary<string, string> MARKER_WT = new Dictionary<string, string>();

        /// <summary>
        /// Marker ID to the sequence with Alt spliced in, or "-" for the GAPDH entry.
        /// </summary>
        protected Dictionary<string, string> RMARKER_WT = new Dictionary<string, string>();

        /// <summary>
        /// k-mer to the set of marker IDs whose sequence contains it. A set is used because one
        /// k-mer can occur in several markers.
        /// </summary>
        protected Dictionary<string, HashSet<string>> KMERS = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// Same index, but keyed by the reverse complement of each k-mer, so a read from the
        /// opposite strand can be looked up without reversing the read.
        /// </summary>
        protected Dictionary<string, HashSet<string>> RKMERS = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// Marker ID to {ref flank probe, alt flank probe}, or {"-", "-"} for GAPDH.
        /// </summary>
        protected Dictionary<string, string[]> PRIMERS = new Dictionary<string, string[]>();

        /// <summary>
        /// Marker ID to {forward primer, reverse complement of the reverse primer}. Only the first
        /// line for each ID is kept.
        /// </summary>
        protected Dictionary<string, string[]> BEDS = new Dictionary<string, string[]>();


        /// <summary>
        /// The current line's marker ID. After the init loops it holds the last line's value.
        /// </summary>
        protected string ID;

        protected string Ref;

        protected string Alt;

        /// <summary>
        /// Filled by int.TryParse. It is not set for GAPDH lines, so it keeps the previous line's
        /// value.
        /// </summary>
        protected int FastaPosition;

        protected string Fasta;

        protected static int STANDARD_ALLOWANCE = 0; // length of standard allowance to allow reads before and after marker

        protected static int KMER_LENGTH;             // length of Markerspecific kmer

        // Methods    
        protected virtual void InitializeVariablesFromKit (KitObject kit)
        {
            // These two are static, so this assignment changes the values seen by every
            // PipelineBase instance, not just this one.
            PipelineBase.STANDARD_ALLOWANCE = kit.STANDARD_ALLOWANCE;
            PipelineBase.KMER_LENGTH = kit.KMER_LENGTH;
            this.markerAllowances = kit.markerAllowances;
            this.markerExceptionObject = kit.markerExceptionObject;
        }

        /// <summary>
        /// Indexes each FASTA line of the kit. KMER_LENGTH must already be set, because it starts
        /// at 0 and the k-mer loop depends on it.
        /// </summary>
        protected virtual Dictionary<string, int[]> InitFASTATable (KitObject kit)
        {
            foreach (FastaLine fastaLine in kit.GetFastaLines())
            {
                this.ID = fastaLine.ID;
                // GAPDH is given no variant. Its position is not parsed, and its alt sequence and
                // probes are "-" placeholders, but its k-mers are still indexed below.
                if (fastaLine.ID == "GAPDH")
                {
                    this.Ref = fastaLine.Ref;
                    this.Alt = fastaLine.Alt;
                    this.Fasta = fastaLine.Fasta.ToUpper().Trim();
                    this.MARKER_LENGTH[this.ID] = this.Fasta.Length;
                    this.MARKER_WT[this.ID] = this.Fasta;
                    this.RMARKER_WT[this.ID] = "-";
                    this.PRIMERS[this.ID] = new string[]
                    {
                        "-",
                        "-"
                    };
                    this.MARKER_POSITION[this.ID] = new int[5];
                }
                else
                {
                    // Any non-GAPDH line whose relative position is not an integer stops the whole
                    // initialisation with an exception.
                    if (!int.TryParse(fastaLine.RelativPosition, out this.FastaPosition))
                    {
                        throw new Exception("Could not parse {0}" + fastaLine.RelativPosition);
                    }
                    this.Ref = fastaLine.Ref;
                    this.Alt = fastaLine.Alt;
                    this.Fasta = fastaLine.Fasta.ToUpper().Trim();
                    this.MARKER_LENGTH[this.ID] = this.Fasta.Length;
                    this.MARKER_WT[this.ID] = this.Fasta;
                    string altMarkerSequence;
                    string refFlank;
                    string altFlank;
                    // altMarkerSequence is the reference with Alt spliced in at FastaPosition.
                    // refFlank and altFlank are 10-base probes, 5 bases either side of the site,
                    // holding Ref and Alt. For Fasta "AAAAACGTTT", position 5, Ref "C", Alt "T":
                    // altMarkerSequence = "AAAAATGTTT", refFlank = "AAAAACGTTT",
                    // altFlank = "AAAAATGTTT". FastaPosition must be at least 5
                    // and leave 5 bases after the variant, or Substring throws.
                    if (this.Ref.Length >= this.Alt.Length)
                    {
                        altMarkerSequence = this.Fasta.Substring(0, this.FastaPosition) + this.Alt + this.Fasta.Substring(this.FastaPosition + this.Ref.Length);
                        refFlank = this.Fasta.Substring(this.FastaPosition - 5, 5) + this.Fasta.Substring(this.FastaPosition, 5);
                        altFlank = this.Fasta.Substring(this.FastaPosition - 5, 5) + this.Alt + this.Fasta.Substring(this.FastaPosition + this.Ref.Length, 5);
                    }
                    else
                    {
                        // When Alt is longer than Ref, only one reference base is replaced. For
                        // Fasta "AAAAACGTTTTT", position 5, Ref "C", Alt "CA" this gives
                        // "AAAAACAGTTTTT". This branch needs at least six bases from FastaPosition
                        // to the end.
                        altMarkerSequence = this.Fasta.Substring(0, this.FastaPosition) + this.Alt + this.Fasta.Substring(this.FastaPosition + 1);
                        refFlank = this.Fasta.Substring(this.FastaPosition - 5, 5) + this.Fasta.Substring(this.FastaPosition, 5);
                        // In the same example altFlank is "AAAAA" + "CA" + "GTTTT" =
                        // "AAAAACAGTTTT", which is longer than refFlank by Alt.Length - 1.
                        altFlank = this.Fasta.Substring(this.FastaPosition - 5, 5) + this.Alt + this.Fasta.Substring(this.FastaPosition + 1, 5);
                    }
                    this.RMARKER_WT[this.ID] = altMarkerSequence;
                    this.PRIMERS[this.ID] = new string[] { refFlank, altFlank };
                    this.MARKER_POSITION[this.ID] = new int[5];
                }
                // Every window of KMER_LENGTH bases is indexed. For Fasta "ACGTA" with length 3
                // the windows are ACG, CGT and GTA, and their RKMERS keys are CGT, ACG and TAC. A
                // sequence shorter than KMER_LENGTH adds nothing.
                for (int num = 0; num < this.Fasta.Length - PipelineBase.KMER_LENGTH + 1; num++)
                {
                    string text = this.Fasta.Substring(num, PipelineBase.KMER_LENGTH);
                    string key = PipelineBase.calculateReverseComplement(text);
                    // Unlike the per-ID tables, the k-mer sets grow. A repeated ID or k-mer only
                    // adds to the existing set.
                    if (!this.KMERS.ContainsKey(text))
                    {
                        this.KMERS.Add(text, new HashSet<string>
                        {
                            this.ID
                        });
                    }
                    else
                    {
                        this.KMERS[text].Add(this.ID);
                    }
                    if (!this.RKMERS.ContainsKey(key))
                    {
                        this.RKMERS.Add(key, new HashSet<string>
                        {
                            this.ID
                        });
                    }
                    else
                    {
                        this.RKMERS[key].Add(this.ID);
                    }
                }
            }
            return this.MARKER_POSITION;
        }

        /// <summary>
        /// Reads the kit's BED lines into BEDS. The reverse primer is stored reverse-complemented,
        /// so "AACG" is stored as "CGTT".
        /// </summary>
        protected virtual void InitBEDTable (KitObject kit)
        {
            foreach (MarkerLine markerLine in kit.GetBedLines())
            {
                this.ID = markerLine.SNP_name;
                string forward_primer = markerLine.Forward_primer;
                string reverse_primer = PipelineBase.calculateReverseComplement(markerLine.Reverse_primer);
                // If an ID repeats, the first line wins. This is the opposite of the FASTA tables,
                // where the last line wins.
                if (!this.BEDS.ContainsKey(this.ID))
                {
                    this.BEDS.Add(this.ID, new string[] { forward_primer, reverse_primer });
                }
            }
        }

        /// <summary>
        /// Uppercases the sequence, swaps A/T and C/G, and leaves every other character unchanged
        /// (N included). It then reverses the result, so "acgN" becomes "NCGT". A null sequence
        /// fails at ToUpper.
        /// </summary>
        protected static string calculateReverseComplement(string sequence)
        {
            char[] array = sequence.ToUpper().ToCharArray();
            for (int num = 0; num < array.Length; num++)
            {
                if (array[num] == 'A')
                {
                    array[num] = 'T';
                }
                else if (array[num] == 'C')
                {
                    array[num] = 'G';
                }
                else if (array[num] == 'G')
                {
                    array[num] = 'C';
                }
                else if (array[num] == 'T')
                {
                    array[num] = 'A';
                }
                else if (array[num] == 'N')
                {
                    array[num] = 'N';
                }
                else
                {
                    array[num] = array[num];
                }
            }
            Array.Reverse(array);
            return new string(array);
        }

        /// <summary>
        /// Global alignment of s1 (columns) against s2 (rows), scoring +2 for a match, -1 for a
        /// mismatch and -2 per gap. It returns (aligned s1, aligned s2, mismatches, internal gaps,
        /// whether the end was trimmed). For "ACGT" against "ACT" the result is ("ACGT", "AC-T", 0,
        /// 1, false).
        /// </summary>
        protected static (string, string, int, int, bool) pairwiseAlignment(string s1, string s2)
        {
            int columns = s1.Length + 1;
            int rows = s2.Length + 1;
            int[,] matrix = new int[rows, columns];
            for (int row = 0; row < rows; row++)
            {
                // The leading edges cost 2 per skipped base, so a leading overhang is charged like
                // any other gap.
                matrix[row, 0] = -row * 2;
            }
            for (int column = 0; column < columns; column++)
            {
                matrix[0, column] = -column * 2;
            }
            for (int row = 1; row < rows; row++)
            {
                for (int column = 1; column < columns; column++)
                {
                    // Cells outside the band keep -1000, which makes paths through them lose to
                    // any path inside the band.
                    matrix[row, column] = -1000;
                }
            }

            // The band is the length difference plus 7, capped at both dimensions. For lengths 10
            // and 8 it is min(2 + 7, 9, 11) = 9.
            int band = Math.Abs(rows - columns) + 7;
            if (band > rows)
            {
                band = rows;
            }
            if (band > columns)
            {
                band = columns;
            }

            for (int row = 1; row < rows; row++)
            {
                int firstColumn = row - band;
                if (firstColumn < 1)
                {
                    firstColumn = 1;
                }
                // lastColumn is exclusive, so on each row only columns from row - band to row +
                // band - 1 are scored.
                int lastColumn = row + band;
                if (lastColumn > columns)
                {
                    lastColumn = columns;
                }
                for (int column = firstColumn; column < lastColumn; column++)
                {
                    int diagonal;
                    if (s1.Substring(column - 1, 1) == s2.Substring(row - 1, 1))
                    {
                        diagonal = matrix[row - 1, column - 1] + 2;
                    }
                    else
                    {
                        diagonal = matrix[row - 1, column - 1] + -1;
                    }
                    int left = matrix[row, column - 1] - 2;
                    int up = matrix[row - 1, column] - 2;
                    matrix[row, column] = Math.Max(Math.Max(diagonal, left), up);
                }
            }

            char[] chars2 = s2.ToCharArray();
            char[] chars1 = s1.ToCharArray();
            string aligned1 = string.Empty;
            string aligned2 = string.Empty;
            int i = rows - 1;
            int j = columns - 1;
            int bestRow = rows - 1;
            int bestColumn = columns - 1;
            // The bottom-right cell is the default end point. The scans below move the end only
            // when a cell is strictly higher, so a full global alignment wins ties.
            int bestScore = matrix[bestRow, bestColumn];

            // Checks the last column and the last row within the band. Ending there lets one
            // sequence run past the other's end without paying for the trailing gap.
            for (int row = rows - band; row < rows; row++)
            {
                if (matrix[row, columns - 1] > bestScore)
                {
                    bestScore = matrix[row, columns - 1];
                    bestRow = row;
                    bestColumn = columns - 1;
                }
            }
            for (int column = columns - band; column < columns; column++)
            {
                if (matrix[rows - 1, column] > bestScore)
                {
                    bestScore = matrix[rows - 1, column];
                    bestRow = rows - 1;
                    bestColumn = column;
                }
            }

            bool hasEndGap = false;
            // If the best end is above the bottom row, the leftover s2 bases are emitted against
            // gaps in s1. They set hasEndGap and are not counted in gaps.
            if (bestRow != rows - 1)
            {
                hasEndGap = true;
                while (bestRow != i)
                {
                    aligned1 = "-" + aligned1;
                    aligned2 = chars2[i - 1] + aligned2;
                    i--;
                }
            }
            // If the best end is left of the last column, the leftover s1 bases are emitted
            // against gaps in s2 in the same way.
            if (bestColumn != columns - 1)
            {
                hasEndGap = true;
                while (bestColumn != j)
                {
                    aligned1 = chars1[j - 1] + aligned1;
                    aligned2 = "-" + aligned2;
                    j--;
                }
            }

            int mismatches = 0;
            int gaps = 0;
            // Traces back until both indices reach 0. When one index is already 0, the remaining
            // bases of the other sequence are emitted against gaps and are not counted.
            while (i != 0 || j != 0)
            {
                int score = 0;
                if (i != 0)
                {
                    if (j != 0)
                    {
                        score = chars2[i - 1] == chars1[j - 1] ? 2 : -1;
                    }
                    else
                    {
                        aligned1 = "-" + aligned1;
                        aligned2 = chars2[i - 1] + aligned2;
                        i--;
                    }
                }
                else
                {
                    aligned1 = chars1[j - 1] + aligned1;
                    aligned2 = "-" + aligned2;
                    j--;
                }

                // When scores tie, the traceback prefers the diagonal, then a gap in s2, then a
                // gap in s1. Only diagonal steps whose score is -1 count as mismatches.
                if (i > 0 && j > 0 && matrix[i, j] == matrix[i - 1, j - 1] + score)
                {
                    aligned1 = chars1[j - 1] + aligned1;
                    aligned2 = chars2[i - 1] + aligned2;
                    i--;
                    j--;
                    if (score == -1)
                    {
                        mismatches++;
                    }
                }
                else if (i > 0 && j > 0 && matrix[i, j] == matrix[i, j - 1] - 2)
                {
                    aligned1 = chars1[j - 1] + aligned1;
                    aligned2 = "-" + aligned2;
                    j--;
                    // A gap taken along the bottom row is a trailing overhang, so it is not
                    // counted. The column check below does the same for the last column.
                    if (i != rows - 1)
                    {
                        gaps++;
                    }
                }
                else if (i > 0 && j > 0)
                {
                    aligned1 = "-" + aligned1;
                    aligned2 = chars2[i - 1] + aligned2;
                    i--;
                    if (j != columns - 1)
                    {
                        gaps++;
                    }
                }
            }
            return (aligned1, aligned2, mismatches, gaps, hasEndGap);
        }

        /// <summary>
        /// For ref and alt regions of equal length, tells whether both mates together differ from
        /// alt at fewer positions than from ref.
        /// </summary>
        internal static bool CloserToAlt(string hapR1, string hapR2, string refHaplotype, string altHaplotype)
        {
            var refDiff = 0;
            var altDiff = 0;
            for (int i = 0; i < hapR1.Length && i < hapR2.Length && i < refHaplotype.Length && i < altHaplotype.Length; i++)
            {
                refDiff += (hapR1[i] != refHaplotype[i] ? 1 : 0) + (hapR2[i] != refHaplotype[i] ? 1 : 0);
                altDiff += (hapR1[i] != altHaplotype[i] ? 1 : 0) + (hapR2[i] != altHaplotype[i] ? 1 : 0);
            }
            // Positions past the shortest of the four strings are ignored, and a tie counts as not
            // closer. For reads "AC" and "AT" against ref "AC" and alt "AT", both totals are 1, so
            // the result is false.
            return altDiff < refDiff;
        }

        /// <summary>
        /// Returns the start and exclusive end of the primer match in the read, or (200, 200) if no
        /// placement has at most maxMismatches mismatches.
        /// </summary>
        protected static (int, int) findPrimerPosition(string primer, string read, int maxShift = 5, int maxMismatches = 2)
        {
            int start = 0;
            int end = 0;
            int bestMismatches = 100;
            int mismatches = 0;

            // First pass: assumes the read starts inside the primer, with the primer's first 1 to
            // maxShift bases missing. For primer "GATTACA" and a read starting "ATTACA", shift 1
            // matches exactly and returns (0, 6). Shift 0 is not tried here.
            for (int shift = 1; shift <= maxShift; shift++)
            {
                mismatches = 0;
                int length = 0;
                // A comparison stops once it reaches the best mismatch count so far, or goes over
                // maxMismatches. A placement that only ties the best is therefore never recorded.
                while (shift + length < primer.Length && length < read.Length && mismatches < bestMismatches && mismatches <= maxMismatches)
                {
                    if (primer[shift + length] != read[length])
                    {
                        mismatches++;
                    }
                    length++;
                }
                // A comparison of zero length also counts as exact. A primer of at most one base,
                // or an empty read, returns (0, 0).
                if (mismatches == 0)
                {
                    start = 0;
                    end = length;
                    bestMismatches = 0;
                    break;
                }
                if (mismatches < bestMismatches)
                {
                    bestMismatches = mismatches;
                    start = 0;
                    end = length;
                }
            }

            if (bestMismatches > maxMismatches)
            {
                // Second pass, used only when the first found nothing acceptable: it slides the
                // whole primer along the read and lets it run up to maxShift bases past the read's
                // end. An exact match at offset 2 of a 7-base primer gives (2, 9).
                for (int offset = 0; offset <= read.Length - primer.Length + maxShift; offset++)
                {
                    mismatches = 0;
                    int length = 0;
                    while (offset + length < read.Length && length < primer.Length && mismatches < bestMismatches && mismatches <= maxMismatches)
                    {
                        if (primer[length] != read[offset + length])
                        {
                            mismatches++;
                        }
                        length++;
                    }
                    if (mismatches == 0)
                    {
                        start = offset;
                        end = offset + length;
                        bestMismatches = 0;
                        break;
                    }
                    if (mismatches < bestMismatches)
                    {
                        bestMismatches = mismatches;
                        start = offset;
                        end = offset + length;
                    }
                }
                if (bestMismatches > maxMismatches)
                {
                    return (200, 200);
                }
            }
            return (start, end);
        }

        /// <summary>
        /// For each window of kmerLength bases in the sequence, adds one to every marker ID that
        /// the table lists for that window. The result is the number of window hits per marker, and
        /// is empty if the sequence is shorter than kmerLength.
        /// </summary>
        protected static Dictionary<string, int> convertTupleToDict (string kmer, int kmerLength, Dictionary<string, HashSet<string>> KMER_TABLE)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            for (int num = 0; num < kmer.Length - kmerLength + 1; num++)
            {
                string text = kmer.Substring(num, kmerLength);
                if (KMER_TABLE.TryGetValue(text, out HashSet<string> hashSet))
                {
                    foreach (string key in hashSet)
                    {
                        if (!result.ContainsKey(key))
                        {
                            result[key] = 1;
                        }
                        else
                        {
                            result[key]++;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Converts each string to a mean Phred score (character code minus 33) and passes only if
        /// all four means are above 26. For example, "??" averages 30 and passes, while "55"
        /// averages 20 and fails.
        /// </summary>
        protected static bool evaluateString(string firstQuality, string secondQuality, string thirdQuality, string fourthQuality)
        {
            double num = 100;
            double num2 = 100;
            double num3 = 0;
            double num4 = 0;

            // The first pair is scored only when both strings are non-empty. Otherwise both keep
            // 100 and cannot cause a failure.
            if (firstQuality != "" && secondQuality != "")
            {
                num = 0;
                num2 = 0;
                foreach (char c in firstQuality)
                {
                    num += c - 33f;
                }
                num /= firstQuality.Length;
                foreach (char c in secondQuality)
                {
                    num2 += c - 33f;
                }
                num2 /= secondQuality.Length;
            }
            foreach (char c in thirdQuality)
            {
                num3 += c - 33f;
            }
            // An empty third or fourth string gives 0/0 = NaN. NaN > 26 is false, so the check
            // fails.
            num3 /= thirdQuality.Length;
            foreach (char c in fourthQuality)
            {
                num4 += c - 33f;
            }
            num4 /= fourthQuality.Length;

            if (num > 26 && num2 > 26 && num3 > 26 && num4 > 26)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exactly one output is reverse-complemented. When hasReversecomplement is true it is the
        /// sequence, and when it is false it is the orientation string. Characters other than A, C,
        /// G, T pass through the complement unchanged.
        /// </summary>
        protected void convertResultMapSAMtoModified(string readSequence, string strandOrientation, bool hasReversecomplement, out string sequenceAsFound, out string strandOrientationAsFound)
        {
            sequenceAsFound = (hasReversecomplement ? calculateReverseComplement(readSequence) : readSequence);
            strandOrientationAsFound = (hasReversecomplement ? strandOrientation : calculateReverseComplement(strandOrientation));
        }
    }
}
