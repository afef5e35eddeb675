/*
 * Produces a numeric string hash that is the same on every run by running two djb2-style
 * accumulators over alternating character positions and combining them.
 */
using System.Security.Cryptography;

namespace ZALMERA.Model.Extensions;

public static class DeterministicHashCode
{
    public static string GetDeterministicHashCode(this string str)
    {
        unchecked
        {
            int hash1 = (5381 << 16) + 5381;
            int hash2 = hash1;

            for (int i = 0; i < str.Length; i += 2)
            {
                hash1 = ((hash1 << 5) + hash1) ^ str[i];
                if (i == str.Length - 1)
                    break;
                hash2 = ((hash2 << 5) + hash2) ^ str[i + 1];
            }


            // A negative combination has its sign flipped. int.MinValue stays negative because
            // negating it overflows inside the unchecked block.
            if (hash1 + (hash2 * 1566083941) < 0)
            {
                int value = (hash1 + (hash2 * 1566083941)) * -1;
                return value.ToString();
            }
            else
            {
                int hash = hash1 + (hash2 * 1566083941);
                return hash.ToString();
            }
        }
    }
}
