/*
 * Yields true only when the first two bound values are both present and true, for example to
 * enable a check box under two conditions.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.View.Converter.Resources
{
    public class CheckBoxEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            object result = false;
            // Fewer than two values, a null value or an unset value gives false, and values after
            // the second are ignored.
            if (values == null || values.Length < 2)
            {
                return result;
            }
            if (values[0] == null || values[0] == DependencyProperty.UnsetValue)
            {
                return result;
            }
            if (values[1] == null || values[1] == DependencyProperty.UnsetValue)
            {
                return result;
            }
            // A non-null value that is not a bool makes these casts throw InvalidCastException.
            bool valOne = (bool)values[0];
            bool valTwo = (bool)values[1];
            result = valOne && valTwo;

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Conversion works in one direction only, so the binding cannot write back to its
            // sources.
            throw new NotSupportedException();
        }
    }
}
