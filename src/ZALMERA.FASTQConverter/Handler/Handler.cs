/*
 * Chains request handlers and provides static sequence helpers for converting paired reads. Handle
 * passes the request and results to the next handler and returns the results object the caller
 * passed in. The helpers reverse-complement sequences, align sequences in two ways, count k-mers
 * through a similarity map and test mean read quality. FindSequenceAlignment combines both
 * aligners to locate a start pattern near the head of a read and an end pattern near its tail. It
 * uses 200 as the not-found position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALMERA.FASTQConverter.Handler
{
    public abstract class Handler<T, P> : IHandler<T, P>
    where T : class
    {
        /// <summary>
        /// Holds the single successor in the chain. It stays null on the last handler, and Handle
        /// stops forwarding there.
        /// </summary>
        private IHandler<T, P> m_Next = default;
        private IHandler<T, P> Next
        {
            get
            {
                return this.m_Next;
            }
            set
            {
                this.m_Next = value;
            }
        }

        /// <summary>
        /// Returns the handler it was given so a chain can be built fluently, as
        /// a.SetNext(b).SetNext(c). Calling it again replaces the successor rather than appending
        /// one.
        /// </summary>
        public IHandler<T, P> SetNext(IHandler<T, P> next)
        {
            this.Next = next;

            return this.Next;
        }

        /// <summary>
        /// Overrides do their own work and call base.Handle to continue down the chain. The
        /// successor's return value is ignored, so changes reach the caller only through the shared
        /// results argument.
        /// </summary>
        public virtual P Handle(T request, P results)
        {
            if (this.Next != null)
            {
                this.Next.Handle(request, results);
            }

            return results;
        }

        #region "METHODS"

        /// <summary>
        /// Uppercases first, complements A/T and C/G, and leaves N and any other character
        /// unchanged, then reverses the array. For example, "acgN" becomes "ACGN", then "TGCN",
        /// then "NCGT".
        /// </summary>
        internal static string ReverseComplement(string sequence)
        {
            char[] _NewSequenceArray = sequence.ToUpper().ToCharArray();

            for (int _NucleotideIndex = 0; _NucleotideIndex < _NewSequenceArray.Length; _NucleotideIndex++)
            {
                switch (_NewSequenceArray[_NucleotideIndex])
                {
                    case 'A':
					{
						_NewSequenceArray[_NucleotideIndex] = 'T';

						break;
					}
					case 'C':
					{
						_NewSequenceArray[_NucleotideIndex] = 'G';

						break;
					}
					case 'G':
					{
						_NewSequenceArray[_NucleotideIndex] = 'C';

						break;
					}
					case 'T':
					{
						_NewSequenceArray[_NucleotideIndex] = 'A';

						break;
					}
					case 'N':
					{
						_NewSequenceArray[_NucleotideIndex] = 'N';

						break;
					}
					default:
					{
						_NewSequenceArray[_NucleotideIndex] = _NewSequenceArray[_NucleotideIndex];

						break;
					}
                }
            }

            Array.Reverse(_NewSequenceArray);

            return new string(_NewSequenceArray);
        }

        #endregion

        #region "NEEDLEMAN-WUNSCH-ALGORITHM"

        /// <summary>
        /// Runs a banded global alignment with A along the columns and B along the rows. A match
        /// scores +2, a mismatch -1 and a gap -2. It returns the gapped A, the gapped B, the
        /// mismatch count, the count of interior gaps, and whether the alignment ended before the
        /// bottom-right corner.
        /// </summary>
        internal static (string, string, int, int, bool) NEEDLEMANWUNSCH(string A, string B)
        {
            int
                columns = A.Length + 1,
                rows = B.Length + 1,
                band,
                j,
                k,
                bestRow,
                bestColumn,
                bestScore,
                numOfMismatches = 0,
                numOfGaps = 0;

            bool isClipped = false;

            int[,] matrix = new int[rows, columns];

            //GLOBALNE VREDNOSTI
            for (int a = 0; a < rows; a++)
            {
                matrix[a, 0] = -a * 2; //treba da se &(-2) na sekoe pomestuvanje dole
            }

            for (int a = 0; a < columns; a++)
            {
                matrix[0, a] = -a * 2; //treba da se &(-2) na sekoe pomestuvanje nadesno
            }

            for (int row = 1; row < rows; row++)
            {
                for (int column = 1; column < columns; column++)
                {
                    // Cells outside the band keep -1000, so they never win the Math.Max against a
                    // scored neighbour inside the band.
                    matrix[row, column] = -1000;
                }
            }

            // Only cells within the band around the diagonal are scored
            band = Math.Abs(rows - columns) + 7;

            // The band is clamped to both dimensions. For A of length 20 and B of length 18,
            // columns is 21, rows is 19, and the band is 2 + 7 = 9.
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
                int first = row - band;

                if (first < 1)
                {
                    first = 1;
                }

                int last = row + band;

                if (last > columns)
                {
                    last = columns;
                }

                // The upper bound is exclusive, so row r scores columns max(1, r-band) through
                // min(columns, r+band) - 1. With band 9, row 1 scores columns 1 to 9.
                for (int column = first; column < last; column++)
                {
                    int c = 0;

                    // The comparison is case-sensitive. Callers that mix cases get mismatches.
                    if (A.Substring(column - 1, 1) == B.Substring(row - 1, 1))
                    {
                        c = matrix[row - 1, column - 1] + 2;
                    }
                    else
                    {
                        c = matrix[row - 1, column - 1] + -1;
                    }

                    int a = matrix[row, column - 1] - 2; //KJE NASTANE GLUVTEZBA
                    int b = matrix[row - 1, column] - 2; //KJE NASTANE BRISENJE

                    matrix[row, column] = Math.Max(Math.Max(c, a), b);
                }
            }

            char[]
                bChars = B.ToCharArray(),
                aChars = A.ToCharArray();

            string
                sA = string.Empty,
                sB = string.Empty;

            // The traceback cursors start at the corner, while the best end point is searched
            // separately below.
            j = rows - 1;
            k = columns - 1;
            bestRow = rows - 1;
            bestColumn = columns - 1;
            bestScore = matrix[bestRow, bestColumn];

            // The alignment may end anywhere in the last column or the last row
            for (int row = rows - band; row < rows; row++)
            {
                // The strict comparison keeps the corner on ties, so clipping happens only when
                // another end point scores strictly higher.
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

            // The best end point lies higher in the last column, so the trailing characters of B
            // are emitted against gaps first. These trailing gaps are not added to numOfGaps.
            if (bestRow != rows - 1)
            {
                isClipped = true;

                while (bestRow != j)
                {
                    sA = "-" + sA;
                    sB = bChars[j - 1] + sB;

                    j--;
                }
            }

            // The same applies when the best end point lies earlier in the last row: the trailing
            // characters of A are emitted against gaps without being counted.
            if (bestColumn != columns - 1)
            {
                isClipped = true;

                while (bestColumn != k)
                {
                    sA = aChars[k - 1] + sA;
                    sB = "-" + sB;

                    k--;
                }
            }

            // The traceback prefers the diagonal, then a left move (a gap in B), then an up move
            // (a gap in A). Once either index reaches 0, the rest is leading gaps, which are not
            // counted.
            while (j != 0 || k != 0)
            {
                if (j == 0)
                {
                    sA = aChars[k - 1] + sA;
                    sB = "-" + sB;

                    k--;
                }
                else if (k == 0)
                {
                    sA = "-" + sA;
                    sB = bChars[j - 1] + sB;

                    j--;
                }
                else
                {
                    // The score is recomputed from the characters so that a diagonal step is taken
                    // only when it reproduces the stored cell value exactly.
                    int score = bChars[j - 1] == aChars[k - 1] ? 2 : -1;

                    if (matrix[j, k] == matrix[j - 1, k - 1] + score)
                    {
                        sA = aChars[k - 1] + sA;
                        sB = bChars[j - 1] + sB;

                        j--;
                        k--;

                        if (score == -1)
                        {
                            numOfMismatches++;
                        }
                    }
                    else if (matrix[j, k] == matrix[j, k - 1] - 2)
                    {
                        sA = aChars[k - 1] + sA;
                        sB = "-" + sB;

                        k--;

                        // A horizontal move on the bottom row is an end gap and is excluded. Only
                        // gaps inside the alignment raise numOfGaps.
                        if (j != rows - 1)
                        {
                            numOfGaps++;
                        }
                    }
                    else
                    {
                        sA = "-" + sA;
                        sB = bChars[j - 1] + sB;

                        j--;

                        if (k != columns - 1)
                        {
                            numOfGaps++;
                        }
                    }
                }
            }

            return (sA, sB, numOfMismatches, numOfGaps, isClipped);
        }

        #endregion

        #region "SMITH-WATERMAN-ALGORITHM"

        /// <summary>
        /// Counts mismatches without gaps and returns the best (start, end) span in seq, or (200,
        /// 200) when no placement has at most maxMismatches mismatches. bestScore starts at 100 as
        /// a sentinel.
        /// </summary>
        internal static (int, int) SMITHWATERMAN(string refSeq, string seq, int maxShift = 5, int maxMismatches = 2)
        {
            int startAlign = 0,
                endAlign = 0,
                bestScore = 100,
                currScore = 0,
                windowCurrIndex = 0;

            // Shift the reference over the start of the sequence
            //
            for (int refSeqIndex = 1; refSeqIndex <= maxShift; refSeqIndex++)
            {
                currScore = 0;

                // The scan stops as soon as the count reaches the best so far or exceeds the
                // limit, so a poor placement is abandoned early. An empty comparison counts as
                // zero mismatches.
                for (windowCurrIndex = 0;
                    refSeqIndex + windowCurrIndex < refSeq.Length && windowCurrIndex < seq.Length &&
                    currScore < bestScore && currScore <= maxMismatches;
                    windowCurrIndex++)
                {
                    // The scan also stops at the end of seq, so a shorter sequence is compared
                    // only over its own length.
                    if (refSeq[refSeqIndex + windowCurrIndex] != seq[windowCurrIndex])
                    {
                        currScore++;
                    }
                }

                // This phase matches refSeq with its first refSeqIndex characters dropped against
                // the start of seq. For example, refSeq "ACGTACGT" at shift 1 compares "CGTACGT"
                // with seq "CGTACGTTT", finds 0 mismatches, and returns (0, 7).
                if (currScore == 0)
                {
                    startAlign = 0;
                    endAlign = windowCurrIndex;
                    bestScore = 0;

                    break;
                }

                if (currScore < bestScore)
                {
                    bestScore = currScore;
                    startAlign = 0;
                    endAlign = windowCurrIndex;
                }
            }

            // A phase-one hit with up to maxMismatches mismatches is accepted without trying the
            // sliding phase.
            if (bestScore <= maxMismatches)
            {
                return new(startAlign, endAlign);
            }

            // Slide the whole reference along the sequence
            //
            for (int seqIndex = 0; seqIndex <= seq.Length - refSeq.Length + maxShift; seqIndex++)
            {
                // seqIndex runs up to seq.Length - refSeq.Length + maxShift, so the reference may
                // run up to maxShift characters past the end of seq. For a seq of 10 and a ref of
                // 6 with shift 5, seqIndex runs from 0 to 9.
                currScore = 0;

                for (windowCurrIndex = 0;
                    seqIndex + windowCurrIndex < seq.Length && windowCurrIndex < refSeq.Length &&
                    currScore < bestScore && currScore <= maxMismatches;
                    windowCurrIndex++)
                {
                    if (refSeq[windowCurrIndex] != seq[seqIndex + windowCurrIndex])
                    {
                        currScore++;
                    }
                }

                if (currScore == 0)
                {
                    startAlign = seqIndex;
                    endAlign = seqIndex + windowCurrIndex;
                    bestScore = 0;

                    break;
                }

                if (currScore < bestScore)
                {
                    bestScore = currScore;
                    startAlign = seqIndex;
                    endAlign = seqIndex + windowCurrIndex;
                }
            }

            // The 200 pair is the not-found marker, and FindSequenceAlignment tests for it.
            if (bestScore > maxMismatches)
            {
                return new(200, 200);
            }

            return new(startAlign, endAlign);
        }

        #endregion

        #region "REPEATS"

        /// <summary>
        /// Slides a window of length k over the text. Each window found as a key in simMap adds one
        /// to every k-mer in its similarity set, and windows with no key are skipped. For "ACGA"
        /// with k 3 and simMap["ACG"] = {ACG, ACT}, the counts are ACG:1 and ACT:1. A text shorter
        /// than k gives an empty dictionary.
        /// </summary>
        internal static Dictionary<string, int> CountKmers(string text, int k, Dictionary<string, HashSet<string>> simMap)
        {
            Dictionary<string, int> kmerCounts = new Dictionary<string, int>();

            for (int i = 0; i + k <= text.Length; i++)
            {
                string kmer = text.Substring(i, k);

                if (!simMap.TryGetValue(kmer, out HashSet<string> similarKmers))
                {
                    continue;
                }

                foreach (string similar in similarKmers)
                {
                    if (!kmerCounts.ContainsKey(similar))
                    {
                        kmerCounts[similar] = 1;
                    }
                    else
                    {
                        kmerCounts[similar]++;
                    }
                }
            }

            return kmerCounts;
        }

        #endregion

        #region "MASKED CHECK FILTER"

        /// <summary>
        /// Treats each argument as a quality string with an offset of 33 and returns true only when
        /// every mean is strictly above 26. For example, "IIII" ('I' is 73) has a mean of 40.
        /// </summary>
        internal static bool MaskedCheckFilter(
            string sequence1, string sequence2, 
            string sequence1AfterDegenerateRegion, string sequence2AfterDegenerateRegion)
        {
            string seq = default;
            int seqIndex = 0;

            double meanQuality1 = 100.0,
                meanQuality2 = 100.0,
                meanQualityAfterDeg1 = 0.0,
                meanQualityAfterDeg2 = 0.0;

            // If either of the first two strings is empty, both first means stay at 100 and pass.
            // Only the after-degenerate pair is then tested.
            if (sequence1 != "" && sequence2 != "")
            {
                meanQuality1 = 0.0;
                meanQuality2 = 0.0;

                seq = sequence1;
                seqIndex = 0;

                foreach (char char1 in seq)
                {
                    char quality = seq[seqIndex];

                    meanQuality1 += (quality - 33);

                    seqIndex++;
                }

                meanQuality1 /= sequence1.Length;
                seq = sequence2;
                seqIndex = 0;

                foreach (char char1 in seq)
                {
                    char quality = seq[seqIndex];

                    meanQuality2 += (quality - 33);

                    seqIndex++;
                }

                meanQuality2 /= sequence2.Length;
            }

            seq = sequence1AfterDegenerateRegion;
            seqIndex = 0;

            foreach (char char1 in seq)
            {
                char quality = seq[seqIndex];

                meanQualityAfterDeg1 += (quality - 33);

                seqIndex++;
            }

            // An empty after-degenerate string gives 0.0 / 0, which is NaN. NaN fails the > 26
            // test, so the method returns false.
            meanQualityAfterDeg1 /= sequence1AfterDegenerateRegion.Length;
            seq = sequence2AfterDegenerateRegion;
            seqIndex = 0;

            foreach (char char1 in seq)
            {
                char quality = seq[seqIndex];

                meanQualityAfterDeg2 += (quality - 33);

                seqIndex++;
            }

            meanQualityAfterDeg2 /= sequence2AfterDegenerateRegion.Length;

            if (meanQuality1 > 26 && meanQuality2 > 26 &&
                    meanQualityAfterDeg1 > 26 && meanQualityAfterDeg2 > 26)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region "RC EXTENSION"

        /// <summary>
        /// Exactly one read is reverse-complemented. When isRead1forward is true, that read is
        /// forwardSequence; otherwise it is reverseSequence.
        /// </summary>
        internal void GetRCNucletoideSequence(string forwardSequence, string reverseSequence, bool isRead1forward,
            out string forwardRead, out string reverseRead)
        {
            forwardRead = isRead1forward? Handler<T, P>.ReverseComplement(forwardSequence) : forwardSequence;

            reverseRead = isRead1forward ? reverseSequence : Handler<T, P>.ReverseComplement(reverseSequence);
        }


        /// <summary>
        /// Returns (startA, endA, startC, endC). The A span locates startSequence in the head of
        /// sequence, and the C span locates endSequence in its tail. A position of 200 marks a
        /// pattern that was not found.
        /// </summary>
        internal static (int, int, int, int) FindSequenceAlignment(int tolerance, string sequence,
            string startSequence, string endSequence)
        {
            string
                alignedSequence = "",
                alignedPattern = "";
            int
                startA = 200,
                endA = 200,
                startC = 200,
                endC = 200,
                numOfMismatches = 0,
                numOfGaps = 0,
                lowBound,
                index = startSequence.Length + tolerance;

            const int maxMismatches = 3, maxGaps = 2;

            // The head window covers startSequence.Length + tolerance characters, clamped to the
            // read. A pattern of 20 with tolerance 5 searches the first 25 characters.
            if (index > sequence.Length)
            {
                index = sequence.Length;
            }

            // quick match of the start sequence, global alignment as fallback

            (startA, endA) = Handler<T, P>.SMITHWATERMAN(startSequence, sequence.Substring(0, index), 5, 2);

            // The read is passed as A, so alignedSequence is the gapped read and alignedPattern is
            // the gapped pattern. The result is rejected above 3 mismatches or 2 interior gaps.
            if (startA == 200)
            {
                (alignedSequence, alignedPattern, numOfMismatches, numOfGaps, _) =
                    Handler<T, P>.NEEDLEMANWUNSCH(sequence.Substring(0, index), startSequence);

                if (numOfMismatches > maxMismatches || numOfGaps > maxGaps)
                {
                    // endA keeps the 200 that SMITHWATERMAN returned, so both parts of the A span
                    // read as not found.
                    startA = 200;
                }
                else
                {
                    // Columns before the first pattern character hold read characters, so startA
                    // is also a read index. endA starts one past the last pattern column.
                    startA = 0;

                    while (alignedPattern[startA] == '-')
                    {
                        startA++;
                    }

                    endA = alignedSequence.Length;

                    while (endA - 1 > 0 && alignedPattern[endA - 1] == '-')
                    {
                        endA--;
                    }

                    int alignedEnd = endA;

                    // Each gap in the read before the last pattern column is subtracted to turn
                    // alignment columns into read positions. For read "AC-GT" against pattern
                    // "ACTGT", endA goes from 5 to 4, which is the length of "ACGT".
                    for (int gapIndex = startA; gapIndex < alignedEnd - 1; gapIndex++)
                    {
                        if (alignedSequence[gapIndex] == '-')
                        {
                            endA--;
                        }
                    }
                }
            }

            // the end sequence is searched in the tail of the sequence

            lowBound = sequence.Length - endSequence.Length - tolerance;

            // Clamps the tail window to the start of the sequence. The offset added to startC and
            // endC further down is position, the actual window start.
            int position = lowBound < 0 ? 0 : lowBound;

            (startC, endC) = Handler<T, P>.SMITHWATERMAN(endSequence, sequence.Substring(position), 5, 2);

            // The fallback first aligns forward, then retries with both strings
            // reverse-complemented. A retry within the limits is reverse-complemented back so its
            // columns run in the forward direction. '-' passes through ReverseComplement
            // unchanged.
            if (startC == 200)
            {
                (alignedSequence, alignedPattern, numOfMismatches, numOfGaps, _) =
                    Handler<T, P>.NEEDLEMANWUNSCH(sequence.Substring(position), endSequence);

                if (numOfMismatches > maxMismatches || numOfGaps > maxGaps)
                {
                    (alignedSequence, alignedPattern, numOfMismatches, numOfGaps, _) =
                        Handler<T, P>.NEEDLEMANWUNSCH(
                            Handler<T, P>.ReverseComplement(sequence.Substring(position)),
                            Handler<T, P>.ReverseComplement(endSequence));

                    if (numOfMismatches > maxMismatches || numOfGaps > maxGaps)
                    {
                        // The start span is still reported when only the end pattern fails.
                        return new(startA, endA, 200, 200);
                    }

                    alignedSequence = Handler<T, P>.ReverseComplement(alignedSequence);
                    alignedPattern = Handler<T, P>.ReverseComplement(alignedPattern);
                }

                startC = 0;

                while (alignedPattern[startC] == '-')
                {
                    startC++;
                }

                // Unlike endA, endC is the index of the last pattern column rather than one past
                // it, and it is not adjusted for gaps in the read.
                endC = alignedSequence.Length - 1;

                while (endC > 0 && alignedPattern[endC] == '-')
                {
                    endC--;
                }
            }

            // The tail spans are relative to the window, so position is added to convert them to
            // read coordinates. For example, a read of 150 with a pattern of 20 and tolerance 5
            // gives position 125, and a hit at (3, 23) becomes (128, 148).
            if (startC != 200)
            {
                startC = position + startC;
                endC = position + endC;
            }

            return new(startA, endA, startC, endC);
        }

        #endregion
    }
}
