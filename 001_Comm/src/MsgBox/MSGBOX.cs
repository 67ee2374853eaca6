/*
 * Shows a standard WinForms message box centred over its owner window rather than where Windows
 * places it. Before MessageBox.Show it installs a CBT hook on the current thread. When the box is
 * activated, the hook moves it without resizing and then removes itself. The hook handle in
 * m_hHook is the state Show and HookProc share. The static Show overloads create a new instance
 * per call, so concurrent boxes never share a handle.
 */
using System;
using System.Windows.Forms;
using Comm.WinAPI;

namespace Comm.MsgBox
{
    public class MsgBox
    {
        private const int WH_CBT = 5;

        System.Windows.Forms.IWin32Window m_ownerWindow = null;
        /// <summary>
        /// Set by Show and cleared by HookProc once the box has been positioned.
        /// </summary>
        IntPtr m_hHook = IntPtr.Zero;

        public MsgBox(System.Windows.Forms.IWin32Window window)
        {
            m_ownerWindow = window;
        }
        public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            MsgBox c = new MsgBox(owner);
            return c.Show(messageBoxText, caption, button, icon);
        }
        public static DialogResult Show(System.Windows.Forms.IWin32Window owner, string messageBoxText, string caption, MessageBoxIcon icon)
        {
            MsgBox c = new MsgBox(owner);
            return c.Show(messageBoxText, caption, MessageBoxButtons.OK, icon);
        }

        private DialogResult Show(string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            IntPtr hwnd = IntPtr.Zero;
            IntPtr threadId = IntPtr.Zero;
            hwnd = winApi.GetWindowLong(m_ownerWindow.Handle, winApi.GWL_HWNDPARENT);
            threadId = winApi.GetCurrentThreadId();
            // Kept alive until the box is gone, so the native hook never calls a collected delegate.
            winApi.HOOKPROC hookProc = new winApi.HOOKPROC(HookProc);
            m_hHook = winApi.SetWindowsHookEx(WH_CBT, hookProc, hwnd, threadId);
            // The call blocks until the box closes; the hook fires during it, on this same thread.
            DialogResult result = MessageBox.Show(m_ownerWindow, messageBoxText, caption, button, icon);
            GC.KeepAlive(hookProc);
            return result;
        }
        private IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // HCBT_ACTIVATE arrives with wParam set to the window being activated, here the
            // message box.
            if (nCode == winApi.HCBT_ACTIVATE)
            {
                winApi.RECT ownerRect = new winApi.RECT(0, 0, 0, 0);
                winApi.RECT msgBoxRect = new winApi.RECT(0, 0, 0, 0);
                winApi.GetWindowRect(m_ownerWindow.Handle, out ownerRect);
                winApi.GetWindowRect(wParam, out msgBoxRect);
                // Centre of owner minus half the box width, e.g. owner Left 100 width 800 and box
                // width 300 gives 100 + 400 - 150 = 350.
                int left = ownerRect.Left + (ownerRect.Right - ownerRect.Left) / 2 - (msgBoxRect.Right - msgBoxRect.Left) / 2;
                int top = ownerRect.Top + (ownerRect.Bottom - ownerRect.Top) / 2 - (msgBoxRect.Bottom - msgBoxRect.Top) / 2;
                winApi.SetWindowPos(wParam, 0, left, top, 0, 0, winApi.SWP_NOZORDER | winApi.SWP_NOSIZE | winApi.SWP_NOACTIVATE);
                // The next hook is called before unhooking so other hooks in the chain still see
                // this activation.
                IntPtr result = winApi.CallNextHookEx(m_hHook, nCode, wParam, lParam);
                // Unhooking on the first activation means later reactivations of the box or owner
                // are not moved again.
                winApi.UnhookWindowsHookEx(m_hHook);
                m_hHook = IntPtr.Zero;
                return result;
            }
            else
            {
                // Other CBT events pass through unchanged.
                return winApi.CallNextHookEx(m_hHook, nCode, wParam, lParam);
            }
        }
    }
}
