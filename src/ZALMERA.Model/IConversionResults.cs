 using System.Collections.Generic;

namespace ZALMERA.Model;

/// <summary>
/// The counters group reads by matching stage. Each primer member counts reads where exactly that
/// combination of forward and reverse primers was found.
/// </summary>
public interface IConversionResults
{
    #region Haplotypes
    /// <summary>
    /// Each haplotype string maps to an int array of counts.
    /// </summary>
    Dictionary<string, int[]> haplotypes { get; set; }

    #endregion
    #region Reads
    int number_pe { get; set; }
    int QC_passed { get; set; }
    int QC_discarded { get; set; }

    #endregion
    #region PE Matching
    int PE_matched_on_amplicon { get; set; }
    int PE_not_matched_on_amplicon { get; set; }
    int PE_different_markers { get; set; }
    int PE_wrong_orientation { get; set; }

    int PE_same_length { get; set; }
    int PE_diff_length { get; set; }

    int PE_ref { get; set; }
    int PE_alt { get; set; }
    int PE_unk { get; set; }
    int PE_conflicting { get; set; }
    #endregion

    #region Primers
    int primer_absent { get; set; }
    int primer_P1R1_found { get; set; }
    int primer_P2R1_found { get; set; }
    int primer_P1R2_found { get; set; }
    int primer_P2R2_found { get; set; }
    int primer_P1R1_P2R1_found { get; set; }
    int primer_P2R1_P1R2_found { get; set; }
    int primer_P1R2_P2R2_found { get; set; }
    int primer_P1R1_P1R2_found { get; set; }
    int primer_P1R1_P2R2_found { get; set; }
    int primer_P2R1_P2R2_found { get; set; }
    int primer_P1R1_P2R1_P1R2_found { get; set; }
    int primer_P1R1_P2R1_P2R2_found { get; set; }
    int primer_P1R1_P1R2_P2R2_found { get; set; }
    int primer_P2R1_P1R2_P2R2_found { get; set; }
    int primer_P1R1_P2R1_P1R2_P2R2_found { get; set; }

    #endregion

    /// <summary>
    /// This method clears the counters so one instance can be reused for the next conversion.
    /// </summary>
    void ResetVariables();
}
