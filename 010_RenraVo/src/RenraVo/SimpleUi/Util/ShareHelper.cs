using System;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Sharing and opening things in other apps. The host has no share sheet, mail app or Wi-Fi
    /// settings: these log what would be shared; URLs and files go to Application.OpenURL.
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

        public static void shareUrl(string url, string text = null, string title = null)
        {
            Debug.Log("ShareHelper.shareUrl " + title + ": " + text + " " + url);
        }

        public static void shareFile(string path)
        {
            Debug.Log("ShareHelper.shareFile " + path);
        }

        public static void sendMail(string to, string subject = "", string body = "", string attachmentPath = null)
        {
            openUrl("mailto:" + to + "?subject=" + Uri.EscapeDataString(subject ?? "") + "&body=" + Uri.EscapeDataString(body ?? ""));
        }

        public static bool isOpenWifiSettingsSupported()
        {
            return SystemHelper.isMobile();
        }

        public static void openWifiSettings()
        {
            Debug.Log("ShareHelper.openWifiSettings");
        }
    }
}
