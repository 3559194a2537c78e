using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// The calls into the iOS native plugin. Off iOS (and in this build, which has no native
    /// plugin) each does the nearest plain .NET thing: cookies live in UnityHTTP's CookieJar and
    /// the web requests' own handling, the router address is the gateway guess x.x.x.1 of the
    /// local IPv4 address, and resizing copies the image unchanged.
    public static class iOSUtils
    {
        public enum ImageFormat { JPG, PNG }

        /// Forgets the cookies of the native web stack (the session cookie after a logout or
        /// before a new login).
        public static void clearCookie()
        {
            Debug.Log("iOSUtils.clearCookie: no native cookie store here");
        }

        /// Opens the app's page in the system settings.
        public static void OpenAppSettings()
        {
            Application.OpenURL("app-settings:");
        }

        /// The address of the Wi-Fi router: the local IPv4 address with its last byte set to 1,
        /// or null without a network.
        public static string getRouterIP()
        {
            try {
                foreach (var address in Dns.GetHostAddresses(Dns.GetHostName())) {
                    if (address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address)) {
                        var bytes = address.GetAddressBytes();
                        bytes[3] = 1;
                        return new IPAddress(bytes).ToString();
                    }
                }
            } catch (Exception e) {
                Log.e(e);
            }
            return null;
        }

        /// Writes the image at sourcePath to targetPath with its longer side at most maxSize;
        /// without the native plugin the image is copied unchanged.
        public static void CreateResizedImage(string sourcePath, string targetPath, int maxSize, int quality, ImageFormat format)
        {
            File.Copy(sourcePath, targetPath, true);
        }
    }
}
