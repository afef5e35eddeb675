/*
 * Turns a possible-mixup flag into an icon: a green check when the flag is false, an orange-red
 * alert circle when it is true. Both icons are created fresh on every call, so each binding gets
 * its own element. The conversion works in one direction only.
 */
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

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var noMixupIcon = new MaterialIcon
            {
                Kind = MaterialIconKind.Check,
                Foreground = Brushes.ForestGreen
            };

            var mixupIcon = new MaterialIcon
            {
                Kind = MaterialIconKind.AlertCircle,
                Foreground = Brushes.OrangeRed
            };

           
            // A null or non-bool value makes the unboxing cast throw, and that case falls through
            // to the catch.
            try
            {
                var hasPossibleMixup = (bool)value;
                switch (hasPossibleMixup)
                {
                    case true:
                        return mixupIcon;
                    default:
                        return noMixupIcon;
                }

            }
            catch (Exception)
            {
                // When the value cannot be read, the alert icon is shown rather than the check.
                return (mixupIcon);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
