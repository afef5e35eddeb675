/*
 * Encrypts strings with AES under one 256-bit key kept in a DPAPI-protected file, created on first
 * use. The current format is AES-GCM with an optional SID as associated data, written as four
 * dot-separated base64url fields. The one-argument overloads produce a colon-separated IV and
 * ciphertext pair with the same key. The hashing helper computes the same PBKDF2 hash as
 * CryptoServiceDpapi.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using HybridAuth.Utils;

namespace HybridAuth.Services
{
    internal static class EncryptionService
    {
        // v2 envelope: "v2.nonce.ct.tag"
        public static string Encrypt(string plaintext, string aadSid)
        {
            if (plaintext is null)
            {
                throw new ArgumentNullException(nameof(plaintext));
            }

            var key = GetOrCreateAesKey();
            // Each call gets a fresh random 12-byte nonce. GCM ciphertext is as long as the
            // plaintext, and the tag is 16 bytes.
            var nonce = RandomNumberGenerator.GetBytes(12);
            var pt = Encoding.UTF8.GetBytes(plaintext);

            var ct = new byte[pt.Length];
            var tag = new byte[16];

            using var gcm = new AesGcm(key);
            // The SID is bound as associated data, so decrypting with a different SID fails the
            // tag check. A null or empty SID means no associated data on either side.
            byte[]? aad = string.IsNullOrEmpty(aadSid) ? null : Encoding.UTF8.GetBytes(aadSid);
            gcm.Encrypt(nonce, pt, ct, tag, aad);

            return $"v2.{B64Url.Enc(nonce)}.{B64Url.Enc(ct)}.{B64Url.Enc(tag)}";
        }

        public static string Decrypt(string envelope, string aadSid)
        {
            if (string.IsNullOrWhiteSpace(envelope))
            {
                throw new ArgumentException("empty", nameof(envelope));
            }

            if (!envelope.StartsWith("v2.", StringComparison.Ordinal))
            {
                throw new CryptographicException("unknown format");
            }

            // Base64url never contains a dot, so a well-formed envelope splits into exactly four
            // parts. For example, empty plaintext gives v2.<nonce>..<tag>, whose empty middle part
            // decodes to zero bytes and still decrypts.
            var parts = envelope.Split('.');
            if (parts.Length != 4)
            {
                throw new CryptographicException("bad envelope");
            }

            var nonce = B64Url.Dec(parts[1]);
            var ct = B64Url.Dec(parts[2]);
            var tag = B64Url.Dec(parts[3]);
            var key = GetOrCreateAesKey();

            var plain = new byte[ct.Length];
            using var gcm = new AesGcm(key);
            byte[]? aad = string.IsNullOrEmpty(aadSid) ? null : Encoding.UTF8.GetBytes(aadSid);
            // Decrypt throws a CryptographicException when the tag, key, nonce or associated data
            // do not match, so altered input returns nothing.
            gcm.Decrypt(nonce, ct, tag, plain, aad);

            return Encoding.UTF8.GetString(plain);
        }

        // Legacy for migration
        public static string Encrypt(string plainText)
        {
            var key = GetOrCreateAesKey();

            using var aes = Aes.Create();
            aes.Key = key; aes.GenerateIV();
            using var enc = aes.CreateEncryptor();
            var bytes = Encoding.UTF8.GetBytes(plainText);
            var cipherBytes = enc.TransformFinalBlock(bytes, 0, bytes.Length);
            // The parts are standard base64 joined by a colon. Base64 has no dot, so this output
            // never starts with the v2. prefix.
            return Convert.ToBase64String(aes.IV) + ":" + Convert.ToBase64String(cipherBytes);
        }

        public static string Decrypt(string encryptedText)
        {
            var key = GetOrCreateAesKey();

            var parts = encryptedText.Split(':');
            var iv = Convert.FromBase64String(parts[0]);
            var data = Convert.FromBase64String(parts[1]);
            using var aes = Aes.Create();
            aes.Key = key; aes.IV = iv;
            using var dec = aes.CreateDecryptor();
            var plainBytes = dec.TransformFinalBlock(data, 0, data.Length);
            return Encoding.UTF8.GetString(plainBytes);
        }

        public static string HashPassword(string password, string saltB64Url, int iterations = 100_000)
        {
            var salt = B64Url.Dec(saltB64Url);
            using var kdf = new Rfc2898DeriveBytes(password, salt, iterations, HashAlgorithmName.SHA256);
            var hash = kdf.GetBytes(32);
            return B64Url.Enc(hash);
        }

        private static byte[] GetOrCreateAesKey()
        {
            // Both formats use this key. If the file is deleted, a new random key is created and
            // earlier envelopes no longer decrypt.
            if (File.Exists(SettingsProvider.KeyFileFullPath))
            {
                var protectedBytes = File.ReadAllBytes(SettingsProvider.KeyFileFullPath);
                return ProtectedData.Unprotect(protectedBytes, null, DataProtectionScope.CurrentUser);
            }

            // No key file: create one
            var key = RandomNumberGenerator.GetBytes(32);
            var protectedKey = ProtectedData.Protect(key, null, DataProtectionScope.CurrentUser);
            File.WriteAllBytes(SettingsProvider.KeyFileFullPath, protectedKey);

            return key;
        }
    }
}
