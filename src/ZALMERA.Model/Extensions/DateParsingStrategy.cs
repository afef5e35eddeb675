/*
 * Holds the two IDateParsingStrategy implementations that DateExtension chooses between. One
 * parses exactly against the format returned by SelectedDateFormatWithoutSeparators. The other
 * handles only six-character input under a dd/MM/yyyy selection.
 */
using System.Globalization;
using System.Runtime.Versioning;
using static ZALMERA.Model.DateFormatExtension;


namespace ZALMERA.Model.Extensions
{
    public class DateParsingStrategy
    {
        public class DefaultDateParsingStrategy : IDateParsingStrategy
        {
            public bool TryParseDate(string selectedDateFormat, string dateString, out DateTime dateTime)
            {
                string format = selectedDateFormat.SelectedDateFormatWithoutSeparators();

                return DateTime.TryParseExact(dateString, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);

            }
        }

        public class SixDigitDateParsingStrategy : IDateParsingStrategy
        {
            public bool TryParseDate(string selectedDateFormat, string dateString, out DateTime dateTime)
            {
                if (selectedDateFormat == "dd/MM/yyyy" && dateString.Length == 6)
                {
                    // The invariant culture maps the two-digit year through its TwoDigitYearMax,
                    // so "120324" becomes 12 March 2024.
                    return DateTime.TryParseExact(dateString, "ddMMyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);

                }

                // Every other format or length fails, with the out value reset to default.
                dateTime = default;
                return false;
            }
        }
    }
}
