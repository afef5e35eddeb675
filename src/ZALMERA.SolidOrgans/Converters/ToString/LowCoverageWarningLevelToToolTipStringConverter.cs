/*
 * Picks tooltip text for a coverage WarningLevel from application-wide resources: Error uses
 * "MinimumLowCoverageWarning", Warning uses "LowCoverageWarning", and any other value yields null.
 */
using ZALMERA.Model.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToString
{
    public class LowCoverageWarningLevelToToolTipStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is WarningLevel p_WarningLevel && p_WarningLevel == WarningLevel.Error)
            {
                // The resource is returned as the stored object, whatever its type; a missing key
                // gives null rather than an exception.
                var l_FailedMessage = System.Windows.Application.Current.Resources["MinimumLowCoverageWarning"];

                return l_FailedMessage;
            }
            else if (value is WarningLevel p_WarningLevel2 && p_WarningLevel2 == WarningLevel.Warning)
            {
                var l_FailedMessage = System.Windows.Application.Current.Resources["LowCoverageWarning"];
                return l_FailedMessage;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
