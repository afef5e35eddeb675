using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace ZALMERA.SolidOrgans.Converters.ToBackgroundColor
{
    /// <summary>
    /// True gives a white background, anything else the EvreraWarningRed2 colour.
    /// </summary>
    public class BooleanToBackgroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object backgroundColor;

            var orange = Application.Current.Resources["EvreraWarningRed2"];
            // The resource is turned into a Color through its string form, so it must render as a
            // colour string.
            var rgb = (Color)ColorConverter.ConvertFromString(orange.ToString());

            // Unparsable text or a null value leaves castedValue false and so gets the warning
            // colour.
            bool.TryParse(value?.ToString(), out bool castedValue);

            if (castedValue)
                backgroundColor = new SolidColorBrush(Colors.White);
            else
                backgroundColor = new SolidColorBrush(rgb);

            return backgroundColor;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
