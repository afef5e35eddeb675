/*
 * Accepts a password only when it has at least eight characters and at least three of four
 * character classes; otherwise it gives a user-facing reason.
 */
namespace HybridAuth.Services;

using System.Linq;

public static class PasswordValidator
{
    private const int MinLen = 8;

    public static bool IsValid(string password, out string errorMessage)
    {
        errorMessage = string.Empty;
        // Null or whitespace-only input gets the length message.
        if (string.IsNullOrWhiteSpace(password) || password.Length < MinLen)
        {
            errorMessage = $"Password must be at least {MinLen} characters long.";
            return false;
        }

        // Count how many classes are present: lower, upper, digit, special
        bool hasLower = password.Any(char.IsLower);
        bool hasUpper = password.Any(char.IsUpper);
        bool hasDigit = password.Any(char.IsDigit);
        // Any character that is not a letter or digit counts as special, including spaces. For
        // example, "abcdefg1" has two classes and fails, while "abcdefG1" has three and passes.
        bool hasSpecial = password.Any(ch => !char.IsLetterOrDigit(ch));

        int classes = (hasLower ? 1 : 0) + (hasUpper ? 1 : 0) + (hasDigit ? 1 : 0) + (hasSpecial ? 1 : 0);

        if (classes < 3)
        {
            errorMessage = "Password must contain at least three of the following types: \n * Lowercase \n * Uppercase \n * Number \n * Special character";
            return false;
        }

        return true;
    }
}
