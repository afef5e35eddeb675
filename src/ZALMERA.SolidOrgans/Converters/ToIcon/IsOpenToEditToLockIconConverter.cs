/*
 * Picks one of two application-level resources, an open or a closed lock icon, from a bound bool
 * that says whether an item may be edited.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace ZALMERA.SolidOrgans.Converters.ToIcon
{
    

    public class IsOpenToEditToLockIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;

            bool isOpenToEdit = (bool)value;
            // Both keys are read from the current application's resources on each call, so the
            // icons themselves are defined outside this converter.
            var iconForClosedLock = System.Windows.Application.Current.Resources["IconForClosedLock"];
            var iconForOpenlock = System.Windows.Application.Current.Resources["IconForOpenlock"];
            object result;
            if (isOpenToEdit)
                result = iconForOpenlock;
            else
                result = iconForClosedLock;

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
