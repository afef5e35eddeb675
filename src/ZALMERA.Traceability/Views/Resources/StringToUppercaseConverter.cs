/*
 * One-way WPF converter returning the invariant-culture uppercase of a string. Null stays null,
 * and a value that is not a string throws InvalidCastException from the cast.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.Traceability.Views.Resources
{
    public class StringToUppercaseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((string)value)?.ToUpperInvariant();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
