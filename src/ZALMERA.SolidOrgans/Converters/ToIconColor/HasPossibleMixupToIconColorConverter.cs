/*
 * Converts a boolean mixup flag into an icon colour resource. True and null both give
 * "EvreraError", and false gives "EvreraCheckGreen". There is no reverse conversion.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    public class HasPossibleMixupToIconColorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object val = null;
            try
            {
                // Null is checked before the cast, because unboxing null to bool would throw.
                if (value == null)
                    return Application.Current.Resources["EvreraError"];
                var hasMixups = (bool)value;
                if (hasMixups)
                {
                    return Application.Current.Resources["EvreraError"];
                }
                else
                {
                    return Application.Current.Resources["EvreraCheckGreen"];
                }
            }
            catch (Exception)
            {
                // This runs when the value is not a boxed bool; because each branch above returns
                // directly, val is only ever assigned here.
                val = Application.Current.Resources["EvreraError"];
            }
            return val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
