/*
 * Converts bytes to and from base64url: no padding, with - and _ in place of + and /.
 */
using System;

namespace HybridAuth.Utils
{
    internal static class B64Url
    {
        public static string Enc(byte[] data) =>
            Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        public static byte[] Dec(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            // Padding is restored from the length. For example, 22 characters leave a remainder of
            // 2 and get ==.
            switch (s.Length % 4)
            {
                case 2: s += "=="; break;
                case 3: s += "="; break;
            }
            return Convert.FromBase64String(s);
        }
    }
}
