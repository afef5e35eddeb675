/*
 * Builds a display string by prefixing the bound value's ToString result with a percent sign, and
 * returns null when the value is null or ToString throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToString
{
    public class SelectedIndividualToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }

                // For example, a bound value of 42 becomes "%42".
                var tempString = "%" + value.ToString();
                return tempString;
            }
            catch (Exception)
            {

                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
