using System.Globalization;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.View.OverviewTab.Resources;

/// <summary>
/// Hands a sample and its timepoint to the RemoveSample command as one object array, the sample at
/// index 0 and the timepoint at index 1, the form RemoveSampleExecute reads.
/// </summary>
public class SampleAndTimepointToArrayConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // A copy, since the binding reuses its values array.
        return values.ToArray();
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
