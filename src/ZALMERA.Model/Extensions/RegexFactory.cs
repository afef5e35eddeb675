/*
 * Builds two start-anchored file-name patterns, one underscore-separated and one hyphen-separated,
 * with five fields. The last field is a date with the format's digit count or six digits, followed
 * by .txt.
 */
using System.Text.RegularExpressions;

namespace ZALMERA.Model.Extensions;

public static class RegexFactory
{
    public static (Regex regex1, Regex regex2) GetRegexPatterns(string selectedDateFormat)
    {
        var regex_RB = $@"^[a-zA-Z0-9]+_[a-zA-Z0-9]+_[a-zA-Z0-9]+_[a-zA-Z0-9]+_(\d{{{selectedDateFormat.GetDateFormatLengthWithoutSeparators()}}}|\d{{6}})\.txt";
        var regex_Q7 = $@"^[a-zA-Z0-9]+-[a-zA-Z0-9]+-[a-zA-Z0-9]+-[a-zA-Z0-9]+-(\d{{{selectedDateFormat.GetDateFormatLengthWithoutSeparators()}}}|\d{{6}})\.txt";

        var regex1 = new Regex(regex_RB);
        var regex2 = new Regex(regex_Q7);

        return (regex1, regex2);
    }
}
