using System.Runtime.CompilerServices;

namespace ZALMERA.Common;

/// <summary>
/// Checks run at the start of a method and throw before any work happens.
/// </summary>
public static class Guard
{
    /// <summary>Provide methods for guarding against conditions</summary>
    public static class Against
    {
        /// <summary>Guard against null.</summary>
        /// <param name="value">The value to check for null.</param>
        /// <param name="argument">The name of the variable being tested to provide context if an exception is thrown.</param>
        public static void IsNull(object? value, [CallerMemberName] string? argument = null)
        {
            if (value == null)
            {
                // With the default argument name the exception reports the calling member's name,
                // not the parameter, unless the caller passes one.
                throw new ArgumentNullException(argument);
            }
        }
    }
}
