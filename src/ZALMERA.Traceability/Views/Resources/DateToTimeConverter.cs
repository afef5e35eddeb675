/*
 * One-way WPF converter that shows only the 24-hour time of a DateTime, for example 14:05:09. The
 * culture argument is not used.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.Traceability.Views.Resources
{
    public class DateToTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Null shows as 00:00:00, the time part of default(DateTime). Through the catch,
                // so does any value that is not a DateTime.
                if (value == null)
                    return default(DateTime).ToString("HH:mm:ss");

                var date = (DateTime)value;

                return date.ToString("HH:mm:ss");
            }
            catch (Exception)
            {
                return default(DateTime).ToString("HH:mm:ss");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
