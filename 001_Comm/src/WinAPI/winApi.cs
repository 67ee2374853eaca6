using System;
using System.Runtime.InteropServices;

namespace Comm.WinAPI
{
    /// <summary>
    /// Windows API declarations used by MsgBox (the CBT hook that centres a message box on its
    /// owner) and WinServiceControl (the service start type).
    /// </summary>
    public class winApi
    {
        /// <summary>
        /// HCBT_ACTIVATE is the CBT code sent just before a window is activated, which is when the
        /// box can be moved before it is seen. GetWindowLong with GWL_HWNDPARENT gives the window's
        /// owner.
        /// </summary>
        public const int GWL_HWNDPARENT = -8;
        public const int HCBT_ACTIVATE = 5;
        /// <summary>
        /// These flags combine with bitwise OR. NOSIZE | NOZORDER | NOACTIVATE moves a window
        /// without resizing it, reordering it or taking focus.
        /// </summary>
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOZORDER = 0x0004;
        public const uint SWP_NOACTIVATE = 0x0010;

        /// <summary>
        /// Hook procedure handed to SetWindowsHookEx.
        /// </summary>
        public delegate IntPtr HOOKPROC(int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Start types of ChangeServiceConfig (SERVICE_BOOT_START .. SERVICE_DISABLED).
        /// </summary>
        public enum StartupTypes : uint
        {
            /// <summary>
            /// ChangeServiceConfig receives these numbers as they stand, so they must keep these
            /// values.
            /// </summary>
            Boot = 0,
            System = 1,
            Automatic = 2,
            Manual = 3,
            Disabled = 4
        }

        /// <summary>
        /// Four sequential ints match the native RECT that GetWindowRect fills. Reordering the
        /// fields would swap the coordinates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// The delegate passed here must stay referenced until UnhookWindowsHookEx. Otherwise the
        /// collector can free it while the hook is still live.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowsHookEx(int idHook, HOOKPROC lpfn, IntPtr hInstance, IntPtr threadId);

        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(IntPtr idHook);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Declared as IntPtr so the result can go straight into SetWindowsHookEx's thread
        /// argument.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetCurrentThreadId();

        /// <summary>
        /// SetLastError lets callers read Marshal.GetLastWin32Error after a zero handle or a false
        /// return.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern IntPtr OpenSCManager(string machineName, string databaseName, uint dwAccess);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern IntPtr OpenService(IntPtr hSCManager, string lpServiceName, uint dwDesiredAccess);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool ChangeServiceConfig(IntPtr hService, uint nServiceType, uint nStartType, uint nErrorControl,
            string lpBinaryPathName, string lpLoadOrderGroup, IntPtr lpdwTagId, string lpDependencies,
            string lpServiceStartName, string lpPassword, string lpDisplayName);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CloseServiceHandle(IntPtr hSCObject);
    }
}
