/*
 * WPF multi-value converter that returns the first value minus the second value and minus twice
 * the third. If any cast or index fails, it returns the first value unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans;

public class MaxHeightConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var ret = values[0];
        try
        {
            var actHeight = (double)values[0];
            var minusHeight1 = (double)values[1];
            // Example: 600, 100, 20 gives 600 − 100 − 40 = 460.
            var minusHeight2 = (double)values[2] * 2;
            ret = actHeight - minusHeight1 - minusHeight2;
        }
        catch (Exception)
        {
            // ignored
        }
        return ret;
    }
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
