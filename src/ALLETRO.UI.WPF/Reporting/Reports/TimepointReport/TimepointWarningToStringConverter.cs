/*
 * Maps a monitoring sample to a short status code: W1, E1, W2, or empty. The rules, the thresholds
 * and their order are the same as in TimepointWarningToIconConverter. The codes are the prefixes
 * of the ErrorDescriptions texts.
 */
using ZALMERA.Model;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ALLETRO.UI.WPF.Reporting.Reports.TimepointReport
{
    public class TimepointWarningToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value is returned as null.
            if (value == null)
                return value;
            string returnStatus;
            try
            {
                var sample = (MonitoringSampleV3)value;

                var hasNoUsedMarkers = !sample.SampleHasUsedMarkers;

                if (hasNoUsedMarkers)
                {
                    // This comes before the threshold checks, so W1 wins over E1.
                    return "W1";
                }

                else if (sample.SampleAVGTotalReads < 1000.00d
                    || sample.SampleAVGNoisyReads > 2d
                    || sample.HasPossibleMixup == true
                    )
                {
                    // E1 is returned for fewer than 1000 average total reads, more than 2 average
                    // noisy reads, or a possible mixup.
                    returnStatus = "E1";
                    return returnStatus;
                }

                else if (sample.SampleAVGTotalReads < 10000 || sample.SampleAVGNoisyReads > 1d
                    )
                { return "W2"; }

                else
                {
                    // An empty string means the sample passed all checks; it is different from the
                    // null returned on failure.
                    return string.Empty;
                }

            }
            catch (Exception)
            {
                // A value that is not a MonitoringSampleV3 gives null.
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
