using System;
using System.Runtime.InteropServices;

namespace GardaVia.SoS.Runtime {
	public static class NativeMethods {
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern IntPtr GetModuleHandle(string lpModuleName);

		/// <summary>
		/// Stand-in for the protection runtime's hidden-string call: it decodes nothing. Each call
		/// gives a token, Base64 of the first 16 bytes of SHA-256 over its three arguments, so the
		/// callers get a 16-byte key and IV; files encrypted by another build don't open in this one.
		/// </summary>
		public static string b(string encoded, int seed, string context) {
			var hash = System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(encoded + "\u0001" + seed + "\u0001" + context));
			return Convert.ToBase64String(hash, 0, 16);
		}

		/// <summary>
		/// Each char carries two bytes. Each byte is XORed with a key that starts at the constant
		/// plus seed and rises by one per byte, then the two bytes swap places. The result is
		/// interned, so equal results share one instance.
		/// </summary>
		internal static string DecodeString(string encoded, int seed, string context) {
			var bytes = encoded.ToCharArray();
			int streamB = 475246498 + seed;
			for(int j = 0; j < bytes.Length; j++) {
				var current = (short) bytes[j];
				byte lower = (byte) ((current & byte.MaxValue) ^ streamB++);
				byte upper = (byte) ((current >> 8) ^ streamB++);
				bytes[j] = (char) ((lower << 8) | upper);
			}
			return string.Intern(new string(bytes));
		}

	}
}
