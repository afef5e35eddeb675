/*
 * Converts a bool into a border brush from application resources. True picks the dual-donor colour
 * and false the single-donor colour. Null gives null, and a non-bool value falls back to the
 * single-donor brush. Conversion is one way only.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.View.OverviewTab.Resources;

public class TimepointStatusToBorderBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        object brush = default!;
        try
        {
            if (value is not null)
            {
                // A non-bool value makes this cast throw, which sends control to the catch block's
                // fallback.
                bool dualDonor = (bool)value;
                brush = dualDonor ? Application.Current.Resources["DualDonorBorderItemColor"] : Application.Current.Resources["SingleDonorBorderItemColor"];
            }
        }
        catch (Exception e)
        {
            brush = Application.Current.Resources["SingleDonorBorderItemColor"];
        }
        return brush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Converting a brush back to a flag is not supported, so this binding must be one-way.
        throw new NotSupportedException();
    }
}
