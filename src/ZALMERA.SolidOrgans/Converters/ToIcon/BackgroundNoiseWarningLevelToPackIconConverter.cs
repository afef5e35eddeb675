/*
 * Maps a bound WarningLevel to a MaterialDesign pack icon for one-way bindings: Error shows Close,
 * Warning shows Warning, and any other value, including null or a non-WarningLevel object, shows
 * Minus.
 */
using ZALMERA.Model.Enums;
using MaterialDesignThemes.Wpf;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToIcon
{
    public class BackgroundNoiseWarningLevelToPackIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is WarningLevel p_WarningLevel && p_WarningLevel == WarningLevel.Error)
            {
                return PackIconKind.Close;
            }
            else if(value is WarningLevel p_WarningLevel2 && p_WarningLevel2 == WarningLevel.Warning)
            {
                return PackIconKind.Warning;
            }
            return PackIconKind.Minus;
        }

        /// <summary>
        /// Throws unconditionally, so any binding that uses this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
