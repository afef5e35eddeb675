/*
 * Stores the counters and the haplotype table for one conversion run, with each private field
 * exposed through a get/set property that does no checking, so callers read and update values
 * directly. The constructor creates an empty haplotypes dictionary and sets all 29 integer
 * counters to zero. ResetVariables sets those same 29 counters back to zero but leaves the
 * haplotypes dictionary as it is, so an instance reused across runs keeps earlier haplotype
 * entries unless a new dictionary is assigned. Nothing here computes a counter: every value is
 * whatever code outside this class writes through the properties.
 */
using ZALMERA.Model;
using ZALMERA.Common;
using System.Collections.Generic;

namespace ZALMERA.Model {
    /// <summary>
    /// Holds the results of a conversion run: the haplotype table plus counters
    /// for quality control, paired-end matching and primer combinations found.
    /// </summary>
    public class ConversionResultsType1 : IConversionResults {
        /// <summary>
        /// Maps a string key to an int array; the constructor starts it empty, and ResetVariables
        /// never touches it, so entries survive a reset.
        /// </summary>
        private Dictionary<string, int[]> _haplotypes;
        /// <summary>
        /// One of the 29 counters; unlike haplotypes, every counter is zeroed by both the
        /// constructor and ResetVariables.
        /// </summary>
        private int _number_pe;
        private int _QC_passed;
        private int _QC_discarded;
        /// <summary>
        /// Ten paired-end counters follow; each is a plain int, so nothing here ties them together,
        /// for example matched plus not-matched equalling a total.
        /// </summary>
        private int _PE_matched_on_amplicon;
        private int _PE_not_matched_on_amplicon;
        private int _PE_different_markers;
        private int _PE_wrong_orientation;
        private int _PE_same_length;
        private int _PE_diff_length;
        private int _PE_ref;
        private int _PE_alt;
        private int _PE_unk;
        private int _PE_conflicting;
        /// <summary>
        /// The primer counter names cover every combination of the four primers P1R1, P2R1, P1R2
        /// and P2R2: primer_absent for none, then 4 singles, 6 pairs, 4 triples and 1 with all
        /// four, 16 names in all, or 2 to the power 4.
        /// </summary>
        private int _primer_absent;
        private int _primer_P1R1_found;
        private int _primer_P2R1_found;
        private int _primer_P1R2_found;
        private int _primer_P2R2_found;
        private int _primer_P1R1_P2R1_found;
        private int _primer_P2R1_P1R2_found;
        private int _primer_P1R2_P2R2_found;
        private int _primer_P1R1_P1R2_found;
        private int _primer_P1R1_P2R2_found;
        private int _primer_P2R1_P2R2_found;
        private int _primer_P1R1_P2R1_P1R2_found;
        private int _primer_P1R1_P2R1_P2R2_found;
        private int _primer_P1R1_P1R2_P2R2_found;
        private int _primer_P2R1_P1R2_P2R2_found;
        private int _primer_P1R1_P2R1_P1R2_P2R2_found;

        /// <summary>
        /// Returns the stored reference itself, so changes a caller makes to the dictionary show up
        /// here; the setter also accepts null, which would replace the empty dictionary made by the
        /// constructor.
        /// </summary>
        public Dictionary<string, int[]> haplotypes {
            get { return _haplotypes; }
            set { _haplotypes = value; }
        }

        /// <summary>
        /// Like every counter property below, this is a direct pass-through: any int, including a
        /// negative one, is stored unchanged, and int arithmetic done by callers wraps on overflow
        /// unless run in a checked context.
        /// </summary>
        public int number_pe {
            get { return _number_pe; }
            set { _number_pe = value; }
        }

        public int QC_passed {
            get { return _QC_passed; }
            set { _QC_passed = value; }
        }

        public int QC_discarded {
            get { return this._QC_discarded; }
            set {_QC_discarded  = value; }
        }

        public int PE_matched_on_amplicon {
            get { return this._PE_matched_on_amplicon; }
            set {_PE_matched_on_amplicon  = value; }
        }

        public int PE_not_matched_on_amplicon {
            get { return _PE_not_matched_on_amplicon; }
            set { _PE_not_matched_on_amplicon = value; }
        }

        public int PE_different_markers {
            get { return _PE_different_markers; }
            set { _PE_different_markers = value; }
        }

        public int PE_wrong_orientation {
            get { return _PE_wrong_orientation; }
            set { _PE_wrong_orientation = value; }
        }

        public int PE_same_length {
            get { return _PE_same_length; }
            set { _PE_same_length = value; }
        }

        public int PE_diff_length {
            get { return _PE_diff_length; }
            set { _PE_diff_length = value; }
        }

        public int PE_ref {
            get { return _PE_ref; }
            set { _PE_ref = value; }
        }

        public int PE_alt {
            get { return _PE_alt; }
            set { _PE_alt = value; }
        }

        public int PE_unk {
            get { return _PE_unk; }
            set { _PE_unk = value; }
        }

        public int PE_conflicting {
            get { return _PE_conflicting; }
            set { _PE_conflicting = value; }
        }

        public int primer_absent {
            get { return _primer_absent; }
            set { _primer_absent = value; }
        }

        public int primer_P1R1_found {
            get { return _primer_P1R1_found; }
            set { _primer_P1R1_found = value; }
        }

        public int primer_P2R1_found {
            get { return _primer_P2R1_found; }
            set { _primer_P2R1_found = value; }
        }

        public int primer_P1R2_found {
            get { return _primer_P1R2_found; }
            set { _primer_P1R2_found = value; }
        }

        public int primer_P2R2_found {
            get { return _primer_P2R2_found; }
            set { _primer_P2R2_found = value; }
        }

        public int primer_P1R1_P2R1_found {
            get { return _primer_P1R1_P2R1_found; }
            set { _primer_P1R1_P2R1_found = value; }
        }

        public int primer_P2R1_P1R2_found {
            get { return _primer_P2R1_P1R2_found; }
            set { _primer_P2R1_P1R2_found = value; }
        }

        public int primer_P1R2_P2R2_found {
            get { return _primer_P1R2_P2R2_found; }
            set { _primer_P1R2_P2R2_found = value; }
        }

        public int primer_P1R1_P1R2_found {
            get { return _primer_P1R1_P1R2_found; }
            set { _primer_P1R1_P1R2_found = value; }
        }

        public int primer_P1R1_P2R2_found {
            get { return _primer_P1R1_P2R2_found; }
            set { _primer_P1R1_P2R2_found = value; }
        }

        public int primer_P2R1_P2R2_found {
            get { return _primer_P2R1_P2R2_found; }
            set { _primer_P2R1_P2R2_found = value; }
        }

        public int primer_P1R1_P2R1_P1R2_found {
            get { return _primer_P1R1_P2R1_P1R2_found; }
            set { _primer_P1R1_P2R1_P1R2_found = value; }
        }

        public int primer_P1R1_P2R1_P2R2_found {
            get { return _primer_P1R1_P2R1_P2R2_found; }
            set { _primer_P1R1_P2R1_P2R2_found = value; }
        }

        public int primer_P1R1_P1R2_P2R2_found {
            get { return _primer_P1R1_P1R2_P2R2_found; }
            set { _primer_P1R1_P1R2_P2R2_found = value; }
        }

        public int primer_P2R1_P1R2_P2R2_found {
            get { return _primer_P2R1_P1R2_P2R2_found; }
            set { _primer_P2R1_P1R2_P2R2_found = value; }
        }

        /// <summary>
        /// The four-primer counter is the last one; the constructor and ResetVariables both end by
        /// zeroing it.
        /// </summary>
        public int primer_P1R1_P2R1_P1R2_P2R2_found {
            get { return this._primer_P1R1_P2R1_P1R2_P2R2_found; }
            set {_primer_P1R1_P2R1_P1R2_P2R2_found  = value; }
        }

        /// <summary>
        /// Gives a new instance a usable starting state: haplotypes is non-null and every counter
        /// reads zero.
        /// </summary>
        public ConversionResultsType1()
        {
            // Without this line haplotypes would start as null, and a caller adding entries
            // straight away would hit a NullReferenceException.
            this.haplotypes = new Dictionary<string, int[]>();
            // C# already starts int fields at zero, so these assignments give the same state as
            // the defaults, written out one by one through the properties.
            this.number_pe = 0;
            this.QC_passed = 0;
            this.QC_discarded = 0;
            this.PE_matched_on_amplicon = 0;
            this.PE_not_matched_on_amplicon = 0;
            this.PE_different_markers = 0;
            this.PE_wrong_orientation = 0;
            this.PE_same_length = 0;
            this.PE_diff_length = 0;
            this.PE_ref = 0;
            this.PE_alt = 0;
            this.PE_unk = 0;
            this.PE_conflicting = 0;
            this.primer_absent = 0;
            this.primer_P1R1_found = 0;
            this.primer_P2R1_found = 0;
            this.primer_P1R2_found = 0;
            this.primer_P2R2_found = 0;
            this.primer_P1R1_P2R1_found = 0;
            this.primer_P2R1_P1R2_found = 0;
            this.primer_P1R2_P2R2_found = 0;
            this.primer_P1R1_P1R2_found = 0;
            this.primer_P1R1_P2R2_found = 0;
            this.primer_P2R1_P2R2_found = 0;
            this.primer_P1R1_P2R1_P1R2_found = 0;
            this.primer_P1R1_P2R1_P2R2_found = 0;
            this.primer_P1R1_P1R2_P2R2_found = 0;
            this.primer_P2R1_P1R2_P2R2_found = 0;
            this.primer_P1R1_P2R1_P1R2_P2R2_found = 0;
        }

        /// <summary>
        /// Zeroes the same 29 counters, in the same order, as the constructor, so a reset instance
        /// reports the same counts as a new one; haplotypes keeps its current dictionary and
        /// contents.
        /// </summary>
        public void ResetVariables() {
            // Assignments go through the properties rather than the fields, though both lead to
            // the same store because the setters do nothing else.
            number_pe = 0;
            QC_passed = 0;
            QC_discarded = 0;
            PE_matched_on_amplicon = 0;
            PE_not_matched_on_amplicon = 0;
            PE_different_markers = 0;
            PE_wrong_orientation = 0;
            PE_same_length = 0;
            PE_diff_length = 0;
            PE_ref = 0;
            PE_alt = 0;
            PE_unk = 0;
            PE_conflicting = 0;
            primer_absent = 0;
            primer_P1R1_found = 0;
            primer_P2R1_found = 0;
            primer_P1R2_found = 0;
            primer_P2R2_found = 0;
            primer_P1R1_P2R1_found = 0;
            primer_P2R1_P1R2_found = 0;
            primer_P1R2_P2R2_found = 0;
            primer_P1R1_P1R2_found = 0;
            primer_P1R1_P2R2_found = 0;
            primer_P2R1_P2R2_found = 0;
            primer_P1R1_P2R1_P1R2_found = 0;
            primer_P1R1_P2R1_P2R2_found = 0;
            primer_P1R1_P1R2_P2R2_found = 0;
            primer_P2R1_P1R2_P2R2_found = 0;
            // A counter added to the class must also be zeroed here and in the constructor, or it
            // would carry its value over from one run to the next after a reset.
            primer_P1R1_P2R1_P1R2_P2R2_found = 0;
        }
    }
}
