using System;
using System.Runtime.InteropServices;

namespace GardaVia.SoS.Runtime {
	public static class NativeMethods {
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern IntPtr GetModuleHandle(string lpModuleName);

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
