/*
 * Turns a coverage average, bound as a double, into a pack icon using ThresholdCheckHelperSO. NaN,
 * a failed unboxing or a value below the error threshold shows Close. A value within the warning
 * threshold shows Warning, and any other value shows Check.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToIcon
{
    public class HasLowCoverageToPackIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double p_Coverage;

            try
            {
                // Only a boxed double unboxes here; null or any other boxed type throws, and the
                // catch returns Close.
                p_Coverage = (double)value;

                if (double.IsNaN(p_Coverage))
                {
                    return PackIconKind.Close;
                }

                var l_IsCoverageAverageBelowError = Model.Extensions.ThresholdCheckHelperSO.IsCoverageAverageBelowErrorThreshold(p_Coverage);
                var l_IsWithinWarningThreshold = Model.Extensions.ThresholdCheckHelperSO.IsCoverageAverageWithinWarningThreshold(p_Coverage);
                // The error check runs before the warning check, so a value that meets both
                // conditions shows Close.
                if (l_IsCoverageAverageBelowError)
                {
                    return PackIconKind.Close;
                }
                else if (l_IsWithinWarningThreshold)
                {
                    return PackIconKind.Warning;
                }
                else
                {
                    return PackIconKind.Check;
                }
            }
            catch (Exception)
            {

                return PackIconKind.Close;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
