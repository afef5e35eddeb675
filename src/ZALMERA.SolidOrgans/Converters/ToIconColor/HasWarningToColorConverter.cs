/*
 * Picks a theme brush from the application resources for a warning flag bound in XAML, so an icon
 * shows an error colour or a check colour; the resource is looked up again on every conversion.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    /// <summary>
    /// Maps a bool warning flag to an icon brush resource: true gives EvreraError, false gives
    /// EvreraCheckGreen, null gives null.
    /// </summary>
    public class HasWarningToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object res = null;
            try
            {
                if (value != null)
                {
                    // A non-null value that is not a boxed bool fails this cast and lands in the
                    // catch, which returns EvreraError rather than leaving the icon without a
                    // brush.
                    bool v = (bool)value;
                    if (v)
                    {
                        res = Application.Current.Resources["EvreraError"];
                    }
                    else
                    {
                        res = Application.Current.Resources["EvreraCheckGreen"];
                    }
                }
            }
            catch (Exception)
            {
                res = Application.Current.Resources["EvreraError"];
            }

            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
