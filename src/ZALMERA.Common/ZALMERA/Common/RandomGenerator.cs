/*
 * Builds a random code of lengthChar letters followed by lengthDigits digits, each drawn by the
 * cryptographic RandomNumberGenerator. Generate(2, 3) returns five characters such as "KD418".
 * Letters range from A to Y, and negative lengths throw.
 */
using System.Linq;
using System.Security.Cryptography;

namespace ZALMERA.Common
{
    public class RandomGenerator
    {
        public static string Generate(int lengthChar , int lengthDigits)
        {
            const string charactersChar = "ABCDEFGHIJKLMNOPQRSTUVWXY";
            const string charactersDigit = "0123456789";           
            return new string(Enumerable.Repeat(charactersChar, lengthChar).Select(chars => chars[RandomNumberGenerator.GetInt32(chars.Length)]).ToArray())+
                    new string(Enumerable.Repeat(charactersDigit, lengthDigits).Select(chars => chars[RandomNumberGenerator.GetInt32(chars.Length)]).ToArray());
        }
    }
}
