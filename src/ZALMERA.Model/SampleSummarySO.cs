namespace ZALMERA.Model
{
    /// <summary>
    /// Solid-organ sample summary: the common fields of <see cref="SampleSummaryBase"/> plus cfDNA,
    /// standard deviation and coefficient of variation for the recipient and both donors, all
    /// preformatted text.
    /// </summary>
    public class SampleSummarySO : SampleSummaryBase
    {
        public string cfDNARecipient { get; set; }
        public string StandardDeviationRecipient { get; set; }
        public string CoefficientOfVariationRecipient { get; set; }
        public string cfDNADonor1 { get; set; }
        public string StandardDeviationDonor1 { get; set; }
        public string CoefficientOfVariationDonor1 { get; set; }
        public string cfDNADonor2 { get; set; }
        public string StandardDeviationDonor2 { get; set; }
        public string CoefficientOfVariationDonor2 { get; set; }
    }

    /// <summary>
    /// ChimPlus and HLALoss timepoint exports list their samples in the fields of
    /// <see cref="SampleSummary"/>.
    /// </summary>
    public class SampleSummaryChimPlus : SampleSummary
    {
    }

    public class SampleSummaryHLALoss : SampleSummary
    {
    }
}
