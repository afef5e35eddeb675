/*
 * Maps a bool edit state to an icon from the application resources. True gives the "LockTimepoint"
 * resource, false gives "UnLockTimepoint", and null gives null.
 */
#region

using System;
using System.Windows;
using System.Windows.Data;

#endregion

namespace ZALMERA.SolidOrgans.Converters.ToString;

public class IsOpenToEditToStringConverter : IValueConverter
{
    #region Conversion

    public object? Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        object? returnValue;
        // Both resources are looked up on every call, even when the value turns out to be null.
        var unLockIcon = Application.Current.Resources["UnLockTimepoint"];
        var lockedIcon = Application.Current.Resources["LockTimepoint"];

        if (value is null)
        {
            returnValue = null;
        }
        else
        {
            // Any non-null value must be a bool, or this cast throws.
            var castValue = (bool)value;
            returnValue = castValue ? lockedIcon : unLockIcon;
        }

        return returnValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}
