/*
 * Shows a check icon for a non-empty string and an error icon for an empty one, so a text value
 * can be flagged when nothing has been entered.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using MaterialDesignThemes.Wpf;

namespace ZALMERA.SolidOrgans.Converters.ToIcon
{
    public class StringLengthToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {   
            object result;
            bool isLengthGreaterThanZero;
            bool isInputValueNull;

            try
            {
                isInputValueNull = value == null;
                if (isInputValueNull) return null;

                // A value that is not a string makes this cast throw, and the catch returns null.
                // For example "abc" has length 3 and gives CheckOutline, while "" gives
                // ErrorOutline.
                isLengthGreaterThanZero = ((string)value).Length > 0;

                if (isLengthGreaterThanZero)
                {
                    result = PackIconKind.CheckOutline;
                    return result;
                }
                else
                {
                    result = PackIconKind.ErrorOutline;
                    return result;
                }
            }
            catch (Exception)
            {
                result = null;
                return result;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
