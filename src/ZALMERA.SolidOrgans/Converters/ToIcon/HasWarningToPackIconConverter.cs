/*
 * Turns a bound bool into a Material Design icon kind for one-way bindings: an error outline when
 * a warning is present and a check outline when it is not.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using MaterialDesignThemes.Wpf;

namespace ZALMERA.SolidOrgans.Converters.ToIcon
{
    

    public class HasWarningToPackIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {   
            // A null binding value yields null, so no icon kind is supplied.
            if (value == null) return null;

            PackIconKind result;

            bool hasWarning = (bool)value;

            if (hasWarning) result = PackIconKind.ErrorOutline;
            
            else result = PackIconKind.CheckOutline;
          
            
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
