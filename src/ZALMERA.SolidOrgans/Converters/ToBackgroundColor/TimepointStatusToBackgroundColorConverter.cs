/*
 * Maps a bool flag onto one of two application resources, DualDonorItemColorLight for true and
 * SingleDonorItemColorLight for false. The converter is one-way because ConvertBack throws.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans.Converters.ToBackgroundColor;

public class TimepointStatusToBackgroundColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            // A null value yields null rather than the single-donor fallback.
            if (value == null)
                return null;

            // A value that is not a bool makes this cast throw InvalidCastException, and the catch
            // below handles it.
            var isDualDonor = (bool)value;

            return isDualDonor
                ? Application.Current.Resources["DualDonorItemColorLight"]
                : Application.Current.Resources["SingleDonorItemColorLight"];
        }
        catch (Exception)
        {
            // Default to single donor color if there's an error
            return Application.Current.Resources["SingleDonorItemColorLight"];
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
