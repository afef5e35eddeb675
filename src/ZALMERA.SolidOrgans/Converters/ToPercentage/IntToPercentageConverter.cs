/*
 * Formats a bound number as a percentage string by converting it to an int and appending a percent
 * sign; null or an unconvertible value gives "0%".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToPercentage
{
    public class IntToPercentageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // Fractions round half to even, so 12.5 shows "12%"; a non-numeric string
                    // throws and shows "0%".
                    var intValue = System.Convert.ToInt32(value);

                    return $"{intValue}%";
                }
            }
            catch (Exception)
            {
                return "0%";             
            }

            return "0%"; ;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
