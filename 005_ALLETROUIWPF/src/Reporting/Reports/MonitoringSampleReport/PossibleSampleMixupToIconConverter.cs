using Material.Icons;
using Material.Icons.WPF;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ALLETRO.UI.WPF.Reporting.Reports.MonitoringSampleReport
{
    class PossibleSampleMixupToIconConverter : IValueConverter
    {

        /// <summary>
        /// true gives the red alert circle, and false gives the green check.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var OK = new MaterialIcon
            {
                Kind = MaterialIconKind.Check,
                Foreground = Brushes.ForestGreen
            };

            var warn1 = new MaterialIcon
            {
                Kind = MaterialIconKind.AlertCircle,
                Foreground = Brushes.OrangeRed
            };

           
            try
            {
                var v = (bool)value;
                switch (v)
                {
                    case true:
                        return warn1;
                    default:
                        return OK;
                }

            }
            catch (Exception)
            {
                return (warn1);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
