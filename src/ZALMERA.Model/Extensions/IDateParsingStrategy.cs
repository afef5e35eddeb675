 using System;

namespace ZALMERA.Model.Extensions;

public interface IDateParsingStrategy
{
    /// <summary>
    /// The format to try is passed in, and the method reports success through its return value
    /// instead of throwing.
    /// </summary>
    bool TryParseDate(string selectedDateFormat, string dateString, out DateTime dateTime);
}
