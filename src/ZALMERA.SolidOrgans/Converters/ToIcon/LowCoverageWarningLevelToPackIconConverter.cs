/*
 * Maps a WarningLevel value to a Material Design icon kind: Warning gives a warning outline, Error
 * gives an error outline, and any other input gives a help-circle outline.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using MaterialDesignThemes.Wpf;

using ZALMERA.Model.Enums;

namespace ZALMERA.SolidOrgans.Converters.ToIcon
{
  

    public class LowCoverageWarningLevelToPackIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object result;

            WarningLevel warningLevel;

            // Anything that is not a WarningLevel, null included, gets the help icon instead of
            // throwing.
            if ((!(value is WarningLevel)) || (value == null))
            {
                result = PackIconKind.HelpCircleOutline;
                return result;
            }
            else
            {
                warningLevel = (WarningLevel)value;
            }

            if (warningLevel == WarningLevel.Warning)
            {
                result = PackIconKind.WarningOutline;
                return result;
            }

            if (warningLevel == WarningLevel.Error)
            {
                result = PackIconKind.ErrorOutline;
                return result;
            }

            // Levels other than Warning and Error fall through to the same help icon as invalid
            // input.
            result = PackIconKind.HelpCircleOutline;

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
