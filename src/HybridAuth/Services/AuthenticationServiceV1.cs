/*
 * Keeps one password record per Windows SID in Credential Manager, under the target
 * ApplicationName/Password/<sid>. A record holds the SID, a random salt, a PBKDF2 hash and a
 * recovery key. It is serialized as JSON and wrapped in a DPAPI envelope whose entropy comes from
 * the same SID. Each reader decrypts and deserializes the record and checks that its stored SID
 * equals the requested one before using any field. A missing or unreadable entry is treated as
 * absent.
 */
using HybridAuth.Models;
using HybridAuth.Utils;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;

namespace HybridAuth.Services
{
    internal static class AuthenticationServiceV1
    {
        private static string CredTarget(string sid) => SettingsProvider.ApplicationName + "/Password/" + sid;

        public static string SetPassword(string sid, string password)
        {
            if (string.IsNullOrWhiteSpace(sid)) { throw new ArgumentNullException(nameof(sid)); }
            if (string.IsNullOrEmpty(password)) { throw new ArgumentNullException(nameof(password)); }

            // 16 random bytes become a 22-character base64url salt, and HashPassword runs with its
            // default iteration count.
            var salt = B64Url.Enc(RandomNumberGenerator.GetBytes(16));
            var hash = CryptoServiceDpapi.HashPassword(password, salt);
            var recoveryKey = RecoveryKeyService.GenerateRecoveryKey();

            var rec = new PasswordRecordV1 { Sid = sid, Salt = salt, Hash = hash, RecoveryKey = recoveryKey };
            var json = JsonConvert.SerializeObject(rec);
            var envelope = CryptoServiceDpapi.ProtectForUser(json, sid);

            CredentialManager.WriteString(CredTarget(sid), envelope);

            return recoveryKey;
        }

        public static bool UserHasPassword(string sid)
        {
            var env = CredentialManager.ReadString(CredTarget(sid));
            if (string.IsNullOrEmpty(env)) { return false; }

            try
            {
                var json = CryptoServiceDpapi.UnprotectForUser(env, sid);
                var rec = JsonConvert.DeserializeObject<PasswordRecordV1>(json);
                return rec != null && rec.Sid == sid;
            }
            catch
            {
                return false; // tampered or wrong entropy
            }
        }

        public static bool VerifyPassword(string sid, string enteredPassword)
        {
            var env = CredentialManager.ReadString(CredTarget(sid));
            if (string.IsNullOrEmpty(env)) { return false; }

#pragma warning disable CS8600
            // The warning is silenced because DeserializeObject may return null; the null check
            // after the try block handles that case.
            PasswordRecordV1 rec;
            try
            {
                var json = CryptoServiceDpapi.UnprotectForUser(env, sid);
                rec = JsonConvert.DeserializeObject<PasswordRecordV1>(json);
            }
            catch
            {
                return false;
            }
#pragma warning restore CS8600

            // A null record, or one naming another SID, fails verification the same way a wrong
            // password does.
            if (rec == null || rec.Sid != sid) { return false; }

            // The stored salt and iteration count reproduce the hash, and an exact ordinal match
            // of the two base64url strings means the password is right.
            var attempted = CryptoServiceDpapi.HashPassword(enteredPassword, rec.Salt, rec.Iterations);

            return string.Equals(rec.Hash, attempted, StringComparison.Ordinal);
        }

        public static string? ResetPasswordWithRecoveryKey(string sid, string recoveryKey, string newPassword)
        {
            var env = CredentialManager.ReadString(CredTarget(sid));
            if (string.IsNullOrEmpty(env)) { return null; }

            PasswordRecordV1? rec;
            try
            {
                var json = CryptoServiceDpapi.UnprotectForUser(env, sid);
                rec = JsonConvert.DeserializeObject<PasswordRecordV1>(json);
            }
            catch
            {
                return null;
            }

            if (rec == null || rec.Sid != sid) { return null; }

            // The recovery key must match exactly, case included, before anything is rewritten. A
            // wrong key leaves the record untouched and returns null.
            if (!string.Equals(rec.RecoveryKey, recoveryKey, StringComparison.Ordinal))
            {
                return null;
            }

            // On success the salt, hash and recovery key are all replaced and the record is
            // rewritten. The supplied key therefore works only once, and the returned key takes
            // its place.
            rec.Salt = B64Url.Enc(RandomNumberGenerator.GetBytes(16));
            rec.Hash = CryptoServiceDpapi.HashPassword(newPassword, rec.Salt, rec.Iterations);
            rec.RecoveryKey = RecoveryKeyService.GenerateRecoveryKey();
            rec.CreatedUtc = DateTime.UtcNow;

            var newEnv = CryptoServiceDpapi.ProtectForUser(JsonConvert.SerializeObject(rec), sid);
            CredentialManager.WriteString(CredTarget(sid), newEnv);
            return rec.RecoveryKey;
        }

        public static void DeletePasswordRecord(string sid)
        {
            CredentialManager.Delete(CredTarget(sid));
        }
    }
}
