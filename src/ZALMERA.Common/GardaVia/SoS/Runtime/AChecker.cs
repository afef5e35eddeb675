using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows;

namespace GardaVia.SoS.Runtime
{
    public class AChecker
    {
        private static bool IsRuntimeCheckPositive()
        {
            return ProcessChecker.IsBeingDebugged();
        }

        [DllImport("Kernel32.dll")]
        private static extern bool IsDebuggerPresent();

        [DllImport("Kernel32.dll", SetLastError = true, ExactSpelling = true)]
        private static extern bool CheckRemoteDebuggerPresent(
            IntPtr processHandle,
            ref bool isDebuggerPresent);

        private static bool IsRemoteDebuggerAttached()
        {
            try
            {
                var processHandle = Process.GetCurrentProcess().Handle;
                var ret_ = false;
                // The native call's return value is ignored. If the call fails, ret_ stays false,
                // so a failure counts as no debugger.
                CheckRemoteDebuggerPresent(processHandle, ref ret_);
                return ret_;
            }
            catch
            {
                // Any exception, such as a missing native entry point, is treated as no debugger
                // attached.
                return false;
            }
        }

        private static bool IsLocalDebuggerAttached()
        {
            try
            {
                var present = IsDebuggerPresent();
                return present;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first positive one. The result is true if any
        /// check reports a debugger.
        /// </summary>
        public static bool WithAttachment()
        {
            if (Debugger.IsAttached)
            {
                return true;
            }

            if (IsLocalDebuggerAttached())
            {
                return true;
            }

            if (IsRemoteDebuggerAttached())
            {
                return true;
            }

            if (IsRuntimeCheckPositive())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The private constructor means the class is used only through its static members.
        /// </summary>
        private AChecker()
        {
        }
    }
}
