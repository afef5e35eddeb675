/*
 * Maps a bound bool flag to a pack icon: true shows Close and false shows Check.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToIcon
{
    public class HasPossibleMixupToPackIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool p_HasWarning)
            {
                if (p_HasWarning)
                {
                    return PackIconKind.Close;
                }
                else
                {
                    return PackIconKind.Check;
                }
            }
            // Minus is the fallback whenever the bound value is not a bool, and that includes
            // null.
            return PackIconKind.Minus;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
