/*
 * A WPF converter that turns a bound value's text into an evrera float, using the decimal-point
 * setting. When conversion fails, the converter returns the input unchanged. ConvertBack throws,
 * so bindings must be one-way.
 */
using System.Globalization;
using System.Windows.Data;
using ZALMERA.DataServices;
using ZALMERA.Model;

namespace ZALMERA.SolidOrgans.Converters.FloatFormatConverters;

public class FloatFormatConverterSO : IValueConverter
{
    private ISettingsRepositorySO settingsRepository { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The repository is resolved from the container on every call, before the null check, so
        // even a null value causes a lookup and a settings read.
        settingsRepository = ContainerHelper.GetIt<SettingsRepositorySO>();

        var decimalPointValue = settingsRepository.GetDecimalPointValue();

        if (value == null)
        {
            return null;
        }

        object evreraFloat;
        try
        {
            evreraFloat = value.ToString().ToEvreraFloat(decimalPointValue);
        }
        catch (Exception)
        {
            // On any exception, the original object is passed through, so the binding shows the
            // raw value.
            evreraFloat = value;
        }

        return evreraFloat;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
