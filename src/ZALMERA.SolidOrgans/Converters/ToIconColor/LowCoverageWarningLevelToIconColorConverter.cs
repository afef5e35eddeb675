/*
 * Chooses an icon brush from the application resources for a low-coverage WarningLevel: Error maps
 * to EvreraError, Warning maps to EvreraWarningForIcon, and anything else maps to
 * EvreraCheckGreen.
 */
using ZALMERA.Model.Enums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToIconColor
{
    public class LowCoverageWarningLevelToIconColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object res = null;
            try
            {
                // A null value, or one that can't be unboxed as WarningLevel, throws here and the
                // catch returns EvreraError, so unlike HasWarningToColorConverter a null binding
                // shows the error colour.
                WarningLevel val = (WarningLevel)value;
                bool v = val == WarningLevel.Error;
                if (v)
                {
                    res = Application.Current.Resources["EvreraError"];
                }
                else
                {
                    // Every level other than Error and Warning, including any added later, falls
                    // through to EvreraCheckGreen.
                    bool v2 = val == WarningLevel.Warning;
                    if (v2)
                    {
                        res = Application.Current.Resources["EvreraWarningForIcon"];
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

        /// <summary>
        /// ConvertBack throws, so bindings that use this converter have to be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
