/*
 * One-way WPF multi-binding converter that formats the DateTime in values[0] with the format
 * string in values[1] through the ToEvreraDate extension. ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ZALMERA.Model;

namespace ZALMERA.Traceability.Views.Resources
{
    public class DateAndDateFormatToEvreraDateConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] == null || values[1] == null)
                return null;

            try
            {
                DateTime dateValue = (DateTime)values[0];
                string format = (string)values[1];

                // default(DateTime), which is DateTime.MinValue, stands for no date and shows as
                // empty.
                bool isEmpty = dateValue == default(DateTime);

                if (isEmpty)
                    return null;

                return dateValue.ToEvreraDate(format);
            }
            catch (Exception)
            {
                // Reached when a cast or the formatted call throws. It retries with a null format
                // and throws again if values[0] is not a DateTime.
                var dateValue = (DateTime)values[0];
                return dateValue.ToEvreraDate(null);
            }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
