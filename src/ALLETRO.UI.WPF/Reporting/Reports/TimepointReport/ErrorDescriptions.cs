/*
 * Holds the display text for the status codes W1, W2 and E1, which the timepoint status converters
 * return.
 */
namespace ALLETRO.UI.WPF.Reporting.Reports.TimepointReport
{
    public class ErrorDescriptions
    {
        /// <summary>
        /// The code at the start of each string is the same text that
        /// TimepointWarningToStringConverter returns.
        /// </summary>
        public const string W1 = "W1: Check monitoring sample details for not-used markes-at least 1 informative marker should be selected";
        public const string W2 = "W2: Check monitoring sample details for coverage/noise warnings";
        public const string E1 = "E1: Check monitoring sample details for coverage/noise error";
    }
}
