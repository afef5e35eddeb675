/*
 * Gives a brush for an icon from whether a bound string has any characters. Non-empty text gets
 * the EvreraCheckGreen colour and empty text gets the EvreraError colour. Both colours are parsed
 * from the text of their application resources on every call.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    public class StringLengthToIconColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Despite the variable names, green holds EvreraError and is used for empty text,
            // while orangeErrorResource holds EvreraCheckGreen and is used for non-empty text.
            var green = Application.Current.Resources["EvreraError"];
            var ergb = (Color)ColorConverter.ConvertFromString(green.ToString());

            var orangeErrorResource = Application.Current.Resources["EvreraCheckGreen"];
            var orgb = (Color)ColorConverter.ConvertFromString(orangeErrorResource.ToString());

            // The resource lookups above are outside the try, so an exception from them leaves
            // Convert uncaught.
            try
            {
                if (value == null)
                    return null;

                // A value that is not a string becomes null through the as cast and throws here;
                // the catch then returns null.
                var hasText = (value as string).Length > 0;

                if (hasText)
                    return new SolidColorBrush(orgb);

                return new SolidColorBrush(ergb);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
