/*
 * Wraps the advapi32 Credential Manager functions to store, read and delete UTF-8 strings as
 * generic credentials keyed by a target name. Writing copies the string into an unmanaged buffer
 * for CredWrite. Reading copies the blob returned by CredRead back into managed memory before
 * CredFree releases it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace HybridAuth.Services
{
    internal static class CredentialManager
    {
        /// <summary>
        /// Mirrors the native CREDENTIAL layout field for field, with Unicode strings. The field
        /// order must stay as it is or the marshalled struct no longer lines up.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct CREDENTIAL
        {
            public uint Flags;
            public CRED_TYPE Type;
            public string TargetName;
            public string Comment;
            public FILETIME LastWritten;
            public uint CredentialBlobSize;
            public IntPtr CredentialBlob;
            public uint Persist;
            public uint AttributeCount;
            public IntPtr Attributes;
            public string TargetAlias;
            public string UserName;
        }

        private enum CRED_TYPE : uint { GENERIC = 1, }
        /// <summary>
        /// LOCAL_MACHINE keeps the credential across logon sessions on this computer, unlike
        /// SESSION.
        /// </summary>
        private enum CRED_PERSIST : uint { SESSION = 1, LOCAL_MACHINE = 2, ENTERPRISE = 3, }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool CredWrite([In] ref CREDENTIAL userCredential, [In] uint flags);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool CredRead(string target, CRED_TYPE type, int reservedFlag, out IntPtr credentialPtr);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CredDelete(string target, CRED_TYPE type, int flags);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern void CredFree([In] IntPtr cred);

        public static void WriteString(string target, string secret)
        {
            var bytes = Encoding.UTF8.GetBytes(secret);
            // The buffer is freed in the finally block whether CredWrite succeeds or throws.
            var blob = Marshal.AllocCoTaskMem(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, blob, bytes.Length);
                var cred = new CREDENTIAL
                {
                    Type = CRED_TYPE.GENERIC,
                    TargetName = target,
                    CredentialBlobSize = (uint)bytes.Length,
                    CredentialBlob = blob,
                    Persist = (uint)CRED_PERSIST.LOCAL_MACHINE,
                    UserName = Environment.UserName
                };
                // A failure is raised as an exception that carries the Win32 error code.
                if (!CredWrite(ref cred, 0))
                { throw new InvalidOperationException("CredWrite failed: " + Marshal.GetLastWin32Error()); }
            }
            finally
            {
                Marshal.FreeCoTaskMem(blob);
            }
        }

        public static string? ReadString(string target)
        {
            // Any CredRead failure, including a missing target, returns null instead of throwing.
            if (!CredRead(target, CRED_TYPE.GENERIC, 0, out IntPtr ptr)) { return null; }
            try
            {
                var cred = Marshal.PtrToStructure<CREDENTIAL>(ptr);
                // An entry with no blob is reported as absent, and callers treat that the same as
                // having no stored record.
                if (cred.CredentialBlob == IntPtr.Zero || cred.CredentialBlobSize == 0) { return null; }

                var bytes = new byte[cred.CredentialBlobSize];
                Marshal.Copy(cred.CredentialBlob, bytes, 0, bytes.Length);
                return Encoding.UTF8.GetString(bytes);
            }
            finally
            {
                CredFree(ptr);
            }
        }

        /// <summary>
        /// CredDelete's result is discarded, so deleting a target that does not exist raises
        /// nothing.
        /// </summary>
        public static void Delete(string target) => CredDelete(target, CRED_TYPE.GENERIC, 0);
    }
}
