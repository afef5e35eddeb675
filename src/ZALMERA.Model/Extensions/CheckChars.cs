/*
 * Extension method that returns true when a string holds any character outside ASCII letters,
 * digits, hyphen and underscore. A null input, or any exception, returns false.
 */
using System.Text.RegularExpressions;

namespace ZALMERA.Model.Extensions
{
    public static class CheckChars 
    { 
        public static bool HasSpecialChars(this string s) 
        {
            try
            {
                string pattern = @"^[A-Za-z0-9-_]+$";

                if (s == null)
                    return false;

                Regex reg = new Regex(pattern);
                // A match means every character is allowed, so "ab_1" returns false. The pattern
                // needs at least one character, so "" does not match and returns true.
                if(reg.IsMatch(s))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
