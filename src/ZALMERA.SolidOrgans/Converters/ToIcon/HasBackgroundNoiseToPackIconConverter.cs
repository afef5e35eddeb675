/*
 * Turns a background-noise average, bound as a double, into a pack icon using the thresholds in
 * ThresholdCheckHelperSO. NaN, a failed unboxing or a value above the error threshold shows Close.
 * A value above the warning threshold shows Warning, and anything else shows Check.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToIcon
{
    public class HasBackgroundNoiseToPackIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double p_Noise;

            try
            {
                // Unboxing succeeds only when the boxed value is a double; an int, null or any
                // other type throws, and the catch shows Close.
                p_Noise = (double)value;

                if (double.IsNaN(p_Noise))
                {
                    return PackIconKind.Close;
                }

                var l_IsNoiseAverageAboveMaximumValue = Model.Extensions.ThresholdCheckHelperSO.IsNoiseAverageAboveErrorThreshold(p_Noise);
                var l_IsNoiseAverageAboveWarningThreshold = Model.Extensions.ThresholdCheckHelperSO.IsNoiseAverageAboveWarningThreshold(p_Noise);

                // The error check comes first, so a value above both thresholds shows Close rather
                // than Warning.
                if (l_IsNoiseAverageAboveMaximumValue)
                {
                    return PackIconKind.Close;
                }
                else if (l_IsNoiseAverageAboveWarningThreshold)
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
