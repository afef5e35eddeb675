/*
 * One-way display converter for a transplant label; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.View.MonitoringDetails;

public class MultiTransplantToStringConverter : IValueConverter
{
    /// <summary>
    /// Parses the value's text, so a boxed true or a "TRUE" string both count; unparsable text
    /// gives the single label.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        bool.TryParse(value.ToString(), out var flag) && flag ? "Multi transplant" : "Single transplant";

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
