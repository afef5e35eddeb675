/*
 * Converts a WarningLevel value into an icon colour resource from the application's resources.
 * Error maps to "EvreraError", Warning maps to "EvreraWarningForIcon", and every other level maps
 * to "EvreraCheckGreen". The conversion works in one direction only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ZALMERA.Model.Enums;

namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    public class BackgroundNoiseWarningLevelToIconColorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object val = null;
            try
            {
                // This cast throws on null or on any non-WarningLevel value, and the catch below
                // turns that into the error resource.
                var warningLevel = (WarningLevel)value;
                if (warningLevel == WarningLevel.Error)
                {
                    val = Application.Current.Resources["EvreraError"];
                }
                else if (warningLevel == WarningLevel.Warning)
                {
                    val = Application.Current.Resources["EvreraWarningForIcon"];
                }
                else
                {
                    // This branch also catches any numeric enum value that has no name, so such a
                    // value shows as green.
                    val = Application.Current.Resources["EvreraCheckGreen"];
                }
            }
            catch (Exception)
            {
                val = Application.Current.Resources["EvreraError"];
            }
            return val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use this converter, because a TwoWay binding would throw
            // here whenever the target changes.
            throw new NotImplementedException();
        }

        #endregion
    }
}
