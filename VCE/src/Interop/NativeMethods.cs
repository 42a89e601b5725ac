using System;
using System.Runtime.InteropServices;

namespace VCE.Interop
{
    internal class NativeMethods
    {
        /// <summary>
        /// 1024 is 0x400 and 64 is 0x40, the Win32 process access rights for querying information
        /// and duplicating handles.
        /// </summary>
        internal const uint ProcessQueryInformation = 1024;
        internal const uint ProcessDupHandle = 64;
        internal const int ProcessBasicInformationClass = 0;
        private static bool isInitialized = false;

        [DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
        internal static extern void SetLastError(uint dwErrCode);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        internal static extern int CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        internal static extern IntPtr OpenProcess(uint dwDesiredAccess, int bInheritHandle, uint dwProcessId);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
        internal static extern uint GetCurrentProcessId();

        /// <summary>
        /// Without ExactSpelling and with CharSet.Auto, the runtime binds to the Unicode
        /// LoadLibraryW export on Unicode platforms.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr LoadLibrary(string lpFileName);
        /// <summary>
        /// GetProcAddress exists only as an ANSI export, hence ExactSpelling with CharSet.Ansi.
        /// Each overload has the runtime turn the returned function pointer into the named delegate
        /// type, so the delegate signature must match the native function exactly.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern ProcessBasicInformationQuery GetProcessBasicInformationQuery(IntPtr hModule, string lpProcName);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern ProcessDebugPortQuery GetProcessDebugPortQuery(IntPtr hModule, string lpProcName);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern RemoteDebuggerCheck GetRemoteDebuggerCheck(IntPtr hModule, string lpProcName);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern DebuggerCheck GetDebuggerCheck(IntPtr hModule, string lpProcName);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern DebugOutput GetDebugOutput(IntPtr hModule, string lpProcName);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern WindowEnumerator GetWindowEnumerator(IntPtr hModule, string lpProcName);

        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
        internal static extern int GetClassName(IntPtr hWnd, System.Text.StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// Declared as a class, so it is passed by reference when marshalled. The field order must
        /// stay as it is. Six pointer-sized fields make 24 bytes in a 32-bit process and 48 bytes
        /// in a 64-bit one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class ProcessBasicInformation
        {
            internal IntPtr ExitStatus;
            internal IntPtr PebBaseAddress;
            internal IntPtr AffinityMask;
            internal IntPtr BasePriority;
            internal IntPtr UniqueProcessId;
            internal IntPtr InheritedFromUniqueProcessId;
        }

        internal delegate int ProcessBasicInformationQuery(IntPtr ProcessHandle, int ProcessInformationClass, ProcessBasicInformation ProcessInformation, uint ProcessInformationLength, out uint ReturnLength);
        internal delegate int ProcessDebugPortQuery(IntPtr ProcessHandle, int ProcessInformationClass, out uint debugPort, uint ProcessInformationLength, out uint ReturnLength);
        internal delegate int DebuggerCheck();
        internal delegate void DebugOutput([MarshalAs(UnmanagedType.LPStr)] string lpOutputString);
        internal delegate int RemoteDebuggerCheck(IntPtr hProcess, ref int pbDebuggerPresent);
        /// <summary>
        /// Callback delegates passed to native code must be kept referenced by the caller until the
        /// native call has finished using them.
        /// </summary>
        internal delegate int WindowEnumCallback(IntPtr wnd, IntPtr lParam);
        internal delegate int WindowEnumerator(WindowEnumCallback lpEnumFunc, IntPtr lParam);
    }
}
