using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using RenraVo.SimpleUi.Util.Images;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// The calls into the iOS native plugin. Off iOS (and in this build, which has no native
    /// plugin) each does the nearest plain thing: the engine's cookie store is cleared, the router
    /// address is the gateway guess x.x.x.1 of the local IPv4 address, and images are resized with
    /// ImageUtils.
    public static class iOSUtils
    {
        public enum ImageFormat { JPG, PNG }

        /// Forgets the cookies of the native web stack (the session cookie after a logout or
        /// before a new login).
        public static void clearCookie()
        {
            UnityEngine.Networking.UnityWebRequest.ClearCookieCache();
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

        /// Writes the image at sourcePath to targetPath with its longer side at most maxSize (a JPG
        /// maxSize wide).
        public static void CreateResizedImage(string sourcePath, string targetPath, int maxSize, int quality, ImageFormat format)
        {
            if (format == ImageFormat.PNG) ImageUtils.createResizedPng(new FileX(sourcePath), new FileX(targetPath), maxSize);
            else ImageUtils.resizeImage(new FileX(sourcePath), new FileX(targetPath), maxSize);
        }
    }
}
