/*
 * Maps a monitoring sample to a status icon by checking rules in order: no used markers, then
 * error thresholds, then warning thresholds, then OK. The rules and their order are the same as in
 * TimepointWarningToStringConverter, so icon and code agree: question mark means W1, alert circle
 * means E1, the alert means W2, and the check means no code.
 */
using ZALMERA.Model;
using Material.Icons;
using Material.Icons.WPF;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ALLETRO.UI.WPF.Reporting.Reports.TimepointReport
{
    public class TimepointWarningToIconConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var okIcon = new MaterialIcon
            {
                Kind = MaterialIconKind.Check,
                Foreground = Brushes.ForestGreen
            };

            var warningIcon = new MaterialIcon
            {
                Kind = MaterialIconKind.Alert,
                Foreground = Brushes.DarkOrange
            };

            var errorIcon = new MaterialIcon
            {
                Kind = MaterialIconKind.AlertCircle,
                Foreground = Brushes.OrangeRed
            };

            var noUsedMarkersIcon = new MaterialIcon
            {
                Kind = MaterialIconKind.QuestionMarkCircle,
                Foreground = Brushes.Gray
            };

            // A null value passes through unchanged, so the binding shows nothing.
            if (value == null)
                return value;

            try
            {
                var sample = (MonitoringSampleV3)value;


                var hasNoUsedMarkers = !sample.SampleHasUsedMarkers;

                // The marker check comes first, so a sample with no used markers gets the question
                // mark even if its read counts would mean an error.
                if (hasNoUsedMarkers)
                {
                    return noUsedMarkersIcon;
                }

                else if (sample.SampleAVGTotalReads < 1000.00d
                    || sample.SampleAVGNoisyReads > 2d
                    || sample.HasPossibleMixup == true
                    )
                {
                    // Error: average total reads below 1000, average noisy reads above 2, or a
                    // possible mixup. For example, noisy reads of 2.5 give this icon even with
                    // 50000 total reads.
                    return errorIcon;
                }

                else if(sample.SampleAVGTotalReads < 10000 || sample.SampleAVGNoisyReads > 1d)
                { return warningIcon;}

                else
                {
                    // This is reached only with at least 10000 average total reads and at most 1
                    // average noisy read; for example, 5000 reads with 0.5 noisy gets the warning
                    // instead, and 20000 with 1.5 noisy gets it too.
                    return okIcon;
                }

            }
            catch (Exception)
            {
                // A value that is not a MonitoringSampleV3 fails the cast and shows no icon.
                return ( null);
            }

            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
