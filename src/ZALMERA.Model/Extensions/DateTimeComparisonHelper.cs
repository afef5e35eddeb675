/*
 * Returns true only when the first value's day is strictly earlier than the second's, ignoring
 * time of day.
 */
namespace ZALMERA.Model.Extensions;

public static class DateTimeComparisonHelper
{
    public static bool CompareDateTimesByDateOnly(this DateTime dateTime1, DateTime dateTime2)
    {

        return DateTime.Compare(dateTime1.Date, dateTime2.Date) < 0;
    }
}
