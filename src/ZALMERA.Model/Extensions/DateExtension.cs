/*
 * Turns a date string into a DateTime for a selected format, choosing a parsing strategy by the
 * string's length once separators are discounted.
 */
namespace ZALMERA.Model.Extensions;

public static class DateExtension
{
    public static DateTime ParseTimepointDate(this string selectedDateFormat, string dateString)
    {
        var parsingStrategy = CreateParsingStrategy(selectedDateFormat, dateString);
        // The success flag is dropped, so unparsable input returns default(DateTime) instead of
        // throwing.
        parsingStrategy.TryParseDate(selectedDateFormat, dateString, out DateTime result);

        return result;
    }



    public static bool IsDateValid(this string selectedDateFormat, string dateString)
    {
        IDateParsingStrategy parsingStrategy = CreateParsingStrategy(selectedDateFormat, dateString);

        return parsingStrategy.TryParseDate(selectedDateFormat, dateString, out DateTime result);
    }

    private static IDateParsingStrategy CreateParsingStrategy(string selectedDateFormat, string dateString)
    {
        // The length is measured on the input, not the format: "120324" counts six and takes the
        // six-digit path.
        if (dateString.GetDateFormatLengthWithoutSeparators() == 6)
        {
            return new DateParsingStrategy.SixDigitDateParsingStrategy();
        }

        return new DateParsingStrategy.DefaultDateParsingStrategy();
    }

}
