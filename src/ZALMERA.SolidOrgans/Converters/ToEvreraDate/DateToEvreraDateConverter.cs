/*
 * Formats a bound DateTime as text using the date format chosen in the culture settings. A null
 * value or default(DateTime) gives null, so an unset date shows as blank. If the settings lookup
 * or the formatting throws, the fixed "dd/MM/yyyy" pattern is used instead.
 */
using ZALMERA.Model;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToEvreraDate
{
    public class DateToEvreraDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return null;

                DateTime deviceDateTime = (DateTime)value;

                if (deviceDateTime == default(DateTime))
                    return null;

                return deviceDateTime.ToEvreraDate(ConfigurationProvider.GetApplicationSettings().CultureSettings.SelectedDateFormat);
            }
            catch (Exception)
            {
                DateTime dateTime = (DateTime)value;
                return dateTime.ToEvreraDate("dd/MM/yyyy");
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
