/*
 * Holds one sample's summary as settable string properties with no logic or validation, so numeric
 * and flag-like values stay text for callers to parse.
 */
namespace ZALMERA.Model
{
    public class SampleSummary
    {
        public string Name { get; set; }
        public string Date { get; set; }
        public string Mode { get; set; }
        public string CelltypeId { get; set; }
        /// <summary>
        /// The recipient and each of the two donors has a chimerism value paired with its standard
        /// deviation.
        /// </summary>
        public string ChimerismRecipient { get; set; }
        public string StandardDeviationRecipient { get; set; }
        public string ChimerismDonor1 { get; set; }
        public string StandardDeviationDonor1 { get; set; }
        public string ChimerismDonor2 { get; set; }
        public string StandardDeviationDonor2 { get; set; }
        public string HasPossibleMixup { get; set; }
        public string AverageNoisyReads { get; set; }
        public string AverageTotalReads { get; set; }
    }
}
