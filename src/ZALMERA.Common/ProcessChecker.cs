using System;
using System.Runtime.InteropServices;

internal class ProcessChecker
{
    [DllImport("ntdll.dll", SetLastError = true)]
    private static extern int NtQueryInformationProcess(IntPtr processHandle, int processInformationClass, ref PROCESS_BASIC_INFORMATION processInformation, int processInformationLength, out int returnLength);

    /// <summary>
    /// Reads the BeingDebugged flag of this process's PEB. False where the native call is not
    /// available (no ntdll, other platforms) or fails.
    /// </summary>
    internal static bool IsBeingDebugged()
    {
        try
        {
            var info = new PROCESS_BASIC_INFORMATION();
            int status = NtQueryInformationProcess(System.Diagnostics.Process.GetCurrentProcess().Handle, 0, ref info, Marshal.SizeOf(info), out _);
            if (status != 0 || info.PebBaseAddress == IntPtr.Zero)
            {
                return false;
            }
            return Marshal.ReadByte(info.PebBaseAddress, 2) != 0;
        }
        catch
        {
            return false;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct PROCESS_BASIC_INFORMATION
    {
        public IntPtr Reserved1;
        public IntPtr PebBaseAddress;
        public IntPtr Reserved2;
        public IntPtr Reserved3;
        public IntPtr UniqueProcessId;
        public IntPtr InheritedFromUniqueProcessId;
    }
}
