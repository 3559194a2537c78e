/*
 * Answers platform and build questions from Unity's Application and SystemInfo and from
 * Environment, and wraps the few calls that change global state: screen sleep, window state and
 * title, and the default proxy for web requests. Window calls go through OsShell, and
 * setWindowTitle also keeps the title it sent in windowTitle. setupProxyServer replaces
 * WebRequest.DefaultWebProxy for every later request.
 */
using System;
using System.Net;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Platform and application facts, plus the few window/system calls the app makes.
    public static class SystemHelper
    {
        public static string applicationInfo { get { return Application.productName + " " + Application.version; } }

        public static string deviceInformation { get { return SystemInfo.deviceModel + ", " + SystemInfo.operatingSystem; } }

        public static bool isRunningInUnityEditor() { return Application.isEditor; }

        /// <summary>
        /// True whenever the player is not running; with onlyInEditor it must also be the editor,
        /// so a non-playing standalone build gives false.
        /// </summary>
        public static bool isExecutingScriptInEditMode(bool onlyInEditor = false) { return !Application.isPlaying && (!onlyInEditor || Application.isEditor); }

        public static bool isAndroid() { return Application.platform == RuntimePlatform.Android; }

        public static bool is_iOS() { return Application.platform == RuntimePlatform.IPhonePlayer; }

        public static bool isIos() { return is_iOS(); }

        public static bool isMobile() { return isAndroid() || is_iOS(); }

        /// <summary>
        /// Any platform that is neither Android nor the iPhone player counts as desktop, the editor
        /// included.
        /// </summary>
        public static bool isDesktop() { return !isMobile(); }

        public static bool isWindows()
        {
            return Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor;
        }

        public static bool isOsX()
        {
            return Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor;
        }

        public static bool is64bit() { return Environment.Is64BitProcess; }

        public static bool is32bit() { return !Environment.Is64BitProcess; }

        public static bool isDebugModeEnabled() { return Debug.isDebugBuild; }

        /// <summary>
        /// Returns the previous timeout so the caller can give it back to Screen.sleepTimeout
        /// later.
        /// </summary>
        public static int setScreenToNeverSleep() { var old = Screen.sleepTimeout; Screen.sleepTimeout = SleepTimeout.NeverSleep; return old; }

        /// The title the program gave its window (null until set).
        public static string windowTitle { get; private set; }

        /// Window calls of the desktop host, handed to the system's window manager (OsShell).
        public static void MinimizeWindow() { OsShell.showWindow("minimized"); }

        public static void BringApplicationWindowToFront() { OsShell.showWindow("restored, in front"); }

        public static void setWindowTitle(string title) { windowTitle = title; OsShell.setWindowTitle(title); }

        /// proxy as "user:password@host:port" (or "host:port"): used for all web requests.
        public static void setupProxyServer(string proxy)
        {
            var at = proxy.LastIndexOf('@');
            var webProxy = new WebProxy("http://" + proxy.Substring(at + 1));
            // With no '@' the index is -1 and the whole string is the address. An '@' at position
            // 0 also sets no credentials, and a user part without a colon gets an empty password.
            if (at > 0) {
                var userAndPw = proxy.Substring(0, at);
                var colon = userAndPw.IndexOf(':');
                webProxy.Credentials = colon < 0 ? new NetworkCredential(userAndPw, "")
                    : new NetworkCredential(userAndPw.Substring(0, colon), userAndPw.Substring(colon + 1));
            }
            WebRequest.DefaultWebProxy = webProxy;
        }
    }
}
