/*
 * Extension methods that format a DateTime as text, using a caller-supplied pattern and an
 * optional culture, and that reshape a date pattern string for display. The pattern can be
 * stripped of its separators or upper-cased inside parentheses.
 */
using System;

namespace ZALMERA.Model
{
    public static class DateFormatExtension
    {
        /// <summary>
        /// Convert date to string based on date format and, when given, culture info.
        /// </summary>
        /// <param name="date"></param>
        /// <param name="_stringDateFormat"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static string ToEvreraDate(this DateTime date, string _stringDateFormat, System.Globalization.CultureInfo cultureInfo=null)
        {
            string lstrResult = null;
            try
            {
                // A null pattern throws here on purpose. The catch below turns it into the
                // "dd/MM/yyyy" fallback, so the caller still gets a formatted date.
                if (_stringDateFormat == null)
                {
                    throw new ArgumentOutOfRangeException("Settings for date format missing");
                }
                // With no culture given, the pattern is applied using the current thread's
                // culture.
                if (cultureInfo==null)
                {
                    lstrResult = date.ToString(_stringDateFormat);
                }
                else
                {
                    lstrResult = date.ToString(_stringDateFormat, cultureInfo);
                }
            }
            catch(ArgumentOutOfRangeException nfe)
            {
                lstrResult = date.ToString("dd/MM/yyyy");
            }
            catch(ArgumentNullException ane)
            {
                lstrResult = "Not available";
            }
            return lstrResult;
        }

        public static string SelectedDateFormatWithoutSeparators(this string selectedDateFormat)
        {
            // Removes every '/', '-' and '.', so "dd/MM/yyyy" and "dd.MM.yyyy" both become
            // "ddMMyyyy".
            return selectedDateFormat.Replace("/", "").Replace("-", "").Replace(".", "");
        }
        
        public static string SelectedDateFormatInParenthesis(this string selectedDateFormat)
        {
            // "dd/MM/yyyy" becomes "(DD/MM/YYYY)".
            return string.Format("({0})", selectedDateFormat.ToUpperInvariant());
        }


    }
    
        
}
