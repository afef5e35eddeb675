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
        /// <summary>
        /// Checks run in order and the first match wins: no used markers gives the grey question
        /// mark even when reads are poor.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var warnOK = new MaterialIcon
            {
                Kind = MaterialIconKind.Check,
                Foreground = Brushes.ForestGreen
            };

            var warn1 = new MaterialIcon
            {
                Kind = MaterialIconKind.Alert,
                Foreground = Brushes.DarkOrange
            };

            var warn2 = new MaterialIcon
            {
                Kind = MaterialIconKind.AlertCircle,
                Foreground = Brushes.OrangeRed
            };

            var warnUnknown = new MaterialIcon
            {
                Kind = MaterialIconKind.QuestionMarkCircle,
                Foreground = Brushes.Gray
            };

            if (value == null)
                return value;

            try
            {
                var msi = (MonitoringSampleV3)value;


                var isWarnA = !msi.SampleHasUsedMarkers;

                if (isWarnA)
                {
                    return warnUnknown;
                }

                else if (msi.SampleAVGTotalReads < 1000.00d
                    || msi.SampleAVGNoisyReads > 2d
                    || msi.HasPossibleMixup == true
                    )
                {
                    return warn2;
                }

                else if(msi.SampleAVGTotalReads < 10000 || msi.SampleAVGNoisyReads > 1d)
                { return warn1;}

                else
                {
                    return warnOK;
                }

            }
            catch (Exception)
            {
                return ( null);
            }

            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
