/*
 * Encrypts strings for the current Windows user with DPAPI and hashes passwords with PBKDF2. The
 * entropy passed to DPAPI is a SHA-256 hash of the application name, the SID and the machine GUID.
 * Unprotecting therefore needs the same user account, SID and machine that protected the data.
 */
using HybridAuth.Utils;
using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace HybridAuth.Services
{
    internal static class CryptoServiceDpapi
    {
        private static byte[] DeriveEntropy(string sid)
        {
            // Optional: bind to MachineGuid so copying files across machines won't work.
            string machineGuid = Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography",
                "MachineGuid",
                ""
            ) as string ?? "";

            var ctx = $"{SettingsProvider.ApplicationName}|{sid}|{machineGuid}";
            // Hashing yields a fixed 32-byte entropy whatever the lengths of the SID and GUID.
            return SHA256.HashData(Encoding.UTF8.GetBytes(ctx));
        }
        public static string ProtectForUser(string plaintext, string sid)
        {
            var data = Encoding.UTF8.GetBytes(plaintext);
            var entropy = DeriveEntropy(sid);
            var protectedBytes = ProtectedData.Protect(data, entropy, DataProtectionScope.CurrentUser);
            return "vdp1." + B64Url.Enc(protectedBytes); // versioned envelope
        }

        public static string UnprotectForUser(string envelope, string sid)
        {
            if (!envelope.StartsWith("vdp1.", StringComparison.Ordinal))
            { throw new CryptographicException("Unknown envelope"); }

            // The slice skips the five characters of the vdp1. prefix checked above.
            var protectedBytes = B64Url.Dec(envelope[5..]);
            var entropy = DeriveEntropy(sid);
            var data = ProtectedData.Unprotect(protectedBytes, entropy, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }

        // PBKDF2 hashing for storing your app password (still required)
        public static string HashPassword(string password, string saltB64Url, int iterations = 100_000)
        {
            var salt = B64Url.Dec(saltB64Url);
            using var kdf = new Rfc2898DeriveBytes(password, salt, iterations, HashAlgorithmName.SHA256);
            // 32 bytes of PBKDF2-SHA256 output encode to 43 base64url characters once the single
            // padding character is trimmed.
            var hash = kdf.GetBytes(32);
            return B64Url.Enc(hash);
        }
    }
}
