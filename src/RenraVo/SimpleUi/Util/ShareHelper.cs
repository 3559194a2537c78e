using System;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Sharing and opening things in other apps: URLs, files and mails go to Application.OpenURL, a
    /// share to the system's share sheet (OsShell), the Wi-Fi settings to the system's settings app.
    public static class ShareHelper
    {
        public static void openUrl(string url, bool inAppBrowser = false)
        {
            Debug.Log("ShareHelper.openUrl " + url);
            Application.OpenURL(url);
        }

        public static void openFile(string path)
        {
            openUrl(new Uri(System.IO.Path.GetFullPath(path)).AbsoluteUri);
        }

        /// Shares the URL after the text (if any), with the title as the subject.
        public static void shareUrl(string url, string text = null, string title = null)
        {
            OsShell.share(title, string.IsNullOrEmpty(text) ? url : text + " " + url, null, "text/plain");
        }

        /// Shares the file, typed by its extension.
        public static void shareFile(string path)
        {
            var extension = System.IO.Path.GetExtension(path).TrimStart('.').ToLowerInvariant();
            var mimeType = extension == "jpg" || extension == "jpeg" ? "image/jpeg" : extension == "png" ? "image/png"
                : extension == "pdf" ? "application/pdf" : "application/octet-stream";
            OsShell.share(null, null, System.IO.Path.GetFullPath(path), mimeType);
        }

        public static void sendMail(string to, string subject = "", string body = "", string attachmentPath = null)
        {
            openUrl("mailto:" + to + "?subject=" + Uri.EscapeDataString(subject ?? "") + "&body=" + Uri.EscapeDataString(body ?? ""));
        }

        public static bool isOpenWifiSettingsSupported()
        {
            return SystemHelper.isMobile();
        }

        /// Android's Wi-Fi settings page through the Java bridge, iOS's through its settings URL.
        public static void openWifiSettings()
        {
            if (SystemHelper.isAndroid()) {
                var activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call("startActivity", new AndroidJavaObject("android.content.Intent", "android.settings.WIFI_SETTINGS"));
            } else if (SystemHelper.is_iOS()) {
                Application.OpenURL("App-Prefs:root=WIFI");
            } else {
                OsShell.openSettings("wifi");
            }
        }
    }
}
