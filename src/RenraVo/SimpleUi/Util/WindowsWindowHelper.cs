using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace RenraVo.SimpleUi.Util {
    /// <summary>
    /// Brings the window of a process to the front (Windows only; elsewhere nothing happens).
    /// </summary>
    public static class WindowsWindowHelper {
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void BringProcessToFront(Process process) {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || process.MainWindowHandle == IntPtr.Zero) {
                return;
            }
            SetForegroundWindow(process.MainWindowHandle);
        }
    }
}
