/*
 * Stores app settings in Unity PlayerPrefs as get and set pairs over fixed string keys. Boolean
 * options are kept as integers: a stored 1 reads as on, any other value as off, and the static
 * default fields apply when a key has never been written. Waypoint size and UI scale are stored as
 * floats, and the time-travel duration as an int. Setters write and return true, except
 * setHDREnabled, which writes only while the 360 camera connection reports being connected and
 * also sends the mode to the camera. No method here calls PlayerPrefs.Save.
 */
using UnityEngine;
using UcJobWalk.Osc;
using RenraVo.SimpleUi.Util;
using GalroLia.Osc;

namespace UcJobWalk
{
    /// <summary>
    /// Logic to read and save settings from playerprefs
    /// </summary>
    public class JobWalkSettings
    {
        /// <summary>
        /// Values returned when a key is absent; 1 means enabled and 0 disabled.
        /// </summary>
        private static int defaultUsbModeEnabled = 0;
        private static int defaultPowerSaveEnabled = 0;
        private static int defaultLogoutEnabled = 0;
        private static int defaultDropboxLogoutEnabled = 0;

        /// <summary>
        /// Defaults to enabled, so info screens show until they are turned off.
        /// </summary>
        private static int defaultInfoScreenEnabled = 1;

        private static int defaultAutomateLinking = 0;
        private static int defaultProjUnlisted = 1;
        private static int defaultHDREnabled = 0;
        private static int defaultWiFiOnlyEnabled = 1;
        private static int defaultGyroEnabled = 0;
        private static int defaultIsPremiumUser = 0;
        private static int defaultHDRInfoScreenShown = 0;
        private static int defaultEnableAnalytics = 1;
        private static int defaultAllowProcessingOnTheBg = 0;
        private static int defaultDisablePreview = 0;
        private static int defaultIsDownloadLayoutOnlyEnabled = 0;
        private static int defaultIsDownloadLayoutOnlyEnabledAlreadyShown = 0;
        private static int defaultLocationPermissionShown = 0;
        private static int defaultContinousModeEnabled = 0;

        public static bool getUsbModeEnabled()
        {
            // Only a stored 1 counts as enabled; any other stored integer reads as false.
            return PlayerPrefs.GetInt("usbModeEnabled", defaultUsbModeEnabled) == 1;
        }

        /// <summary>
        /// Always returns true, so the return value carries no error information.
        /// </summary>
        public static bool setUsbModeEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("usbModeEnabled", newValue ? 1 : 0);
            return true;
        }


        internal static bool getPowerSaveModeEnabled()
        {
            return PlayerPrefs.GetInt("powersaveModeEnabled", defaultPowerSaveEnabled) == 1;
        }

        internal static bool setPowerSaveModeEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("powersaveModeEnabled", newValue ? 1 : 0);
            return true;
        }

        public static bool getLogoutEnabled()
        {
            return PlayerPrefs.GetInt("logoutEnabled", defaultLogoutEnabled) == 1;
        }


        public static bool setLogoutEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("logoutEnabled", newValue ? 1 : 0);
            return true;
        }

        internal static bool getDropboxLogoutEnabled()
        {
            // Reads the key dropboxEnabled, the same key the setter below writes.
            return PlayerPrefs.GetInt("dropboxEnabled", defaultDropboxLogoutEnabled) == 1;
        }

        internal static bool setDropboxLogoutEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("dropboxEnabled", newValue ? 1 : 0);
            return true;
        }

        internal static bool getInfoscreensEnabled()
        {
            return PlayerPrefs.GetInt("InfoscreensEnabled", defaultInfoScreenEnabled) == 1;
        }
        
        internal static bool getProcessingOnBgEnabled()
        {
            return PlayerPrefs.GetInt("processingOnBg", defaultAllowProcessingOnTheBg) == 1;
        }

        internal static bool setProcessingOnBgEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("processingOnBg", newValue ? 1 : 0);
            return true;
        }


        internal static bool setInfoscreensEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("InfoscreensEnabled", newValue ? 1 : 0);
            return true;
        }


        internal static bool getAutomateLinkingEnabled()
        {
            return PlayerPrefs.GetInt("automateLinkingEnabled", defaultAutomateLinking) == 1;
        }

        internal static bool setAutomateLinkingEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("automateLinkingEnabled", newValue ? 1 : 0);
            return true;
        }


        internal static float getUiScaleFactor()
        {
            // Falls back to 1, meaning no scaling, when no factor has been stored.
            return PlayerPrefs.GetFloat("uiScaleFactor", 1f);
        }

        internal static void setUiScaleFactor(float uiScaleFactor)
        {
            PlayerPrefs.SetFloat("uiScaleFactor", uiScaleFactor);
        }

        internal static bool getHDREnabled()
        {
            return PlayerPrefs.GetInt("HDREnabled", defaultHDREnabled) == 1;
        }

        /// <summary>
        /// The setting is stored and sent to the camera only while connected; otherwise nothing
        /// changes and false is returned, so this path never stores an HDR flag the camera did not
        /// receive.
        /// </summary>
        internal static bool setHDREnabled(bool newValue)
       {
           if (Cam360Manager.getConnection().isConnectedToCamera())
           {
               PlayerPrefs.SetInt("HDREnabled", newValue ? 1 : 0);
               Cam360Manager.getConnection().setHdrMode(newValue);
               return true;
           }

           return false;
        }

        public static bool getUploadSettingsWiFiOnlyEnabled()
        {
            // Defaults to enabled when the key is unset.
            return PlayerPrefs.GetInt("uploadSettingsWiFiOnlyEnabled", defaultWiFiOnlyEnabled) == 1;
        }

        internal static bool setUploadSettingsWiFiOnlyEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("uploadSettingsWiFiOnlyEnabled", newValue ? 1 : 0);

            return true;
        }

        public static bool isDownloadLayoutOnlyEnabled()
        {
            return PlayerPrefs.GetInt("isDownloadLayoutOnlyEnabled", defaultIsDownloadLayoutOnlyEnabled) == 1;
        }

        internal static bool enableDownloadLayoutOnly(bool enable)
        {
            PlayerPrefs.SetInt("isDownloadLayoutOnlyEnabled", enable ? 1 : 0);
            return true;
        }

        internal static bool isDownloadLayoutOnlyEnabledAlreadyShown()
        {
            // One-time flag that reads false until the setter stores true.
            return PlayerPrefs.GetInt("isDownloadLayoutOnlyEnabledAlreadyShown", defaultIsDownloadLayoutOnlyEnabledAlreadyShown) == 1;
        }

        internal static bool setIsDownloadLayoutOnlyEnabledAlreadyShown(bool newValue)
        {
            PlayerPrefs.SetInt("isDownloadLayoutOnlyEnabledAlreadyShown", newValue ? 1 : 0);
            return true;
        }


        /// <summary>
        /// The three presets store 0.4, 0.7 and 1 under waypointSize; 0.7 is also the default when
        /// unset, so a fresh install behaves as the medium size.
        /// </summary>
        internal static void setWpSizeSmall()
        {
            setWpSize(0.4f);
        }

        internal static void setWpSizeMedium()
        {
            setWpSize(0.7f);
        }

        internal static void setWpSizeLarge()
        {
            setWpSize(1f);
        }

        internal static float getWpSize()
        {
            return PlayerPrefs.GetFloat("waypointSize", 0.7f);
        }

        internal static void setWpSize(float newSize)
        {
            PlayerPrefs.SetFloat("waypointSize", newSize);
        }

        /// <summary>
        /// Stored as a whole number of hours; the getter falls back to 5 when unset.
        /// </summary>
        internal static void setTimeTravelDurationInHours(int newDuration)
        {
            PlayerPrefs.SetInt("timetravelDuration", newDuration);
        }

        internal static int getTimeTravelDurationInHours()
        {
            return PlayerPrefs.GetInt("timetravelDuration", 5);
        }


        public static bool getSave2dEnabled()
        {
            // Uses the gyro default of 0, so this option starts disabled.
            return PlayerPrefs.GetInt("save2dEnabled", defaultGyroEnabled) == 1;
        }

        public static bool setSave2dEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("save2dEnabled", newValue ? 1 : 0);
            return true;
        }

        public static bool getGyroModeEnabled()
        {
            return PlayerPrefs.GetInt("gyroEnabled", defaultGyroEnabled) == 1;
        }

        public static bool setGyroModeEnabled(bool newValue)
        {
            PlayerPrefs.SetInt("gyroEnabled", newValue ? 1 : 0);
            return true;
        }


        internal static bool getHDRInfoscreenShown()
        {
            // One-time flag recording whether the HDR info screen has been shown; false until set.
            return PlayerPrefs.GetInt("HDRInfoscreenShown", defaultHDRInfoScreenShown) == 1;
        }

        internal static bool IsContinuousModeEnabled()
        {
            // Continuous mode stays off unless it is explicitly enabled.
            return PlayerPrefs.GetInt("IsContinuousModeEnabled", defaultContinousModeEnabled) == 1;
        }

        internal static bool EnableContinuousMode(bool newValue)
        {
            PlayerPrefs.SetInt("IsContinuousModeEnabled", newValue ? 1 : 0);
            return true;
        }


        internal static bool setHDRInfoscreenShown(bool newValue)
        {
            PlayerPrefs.SetInt("HDRInfoscreenShown", newValue ? 1 : 0);
            return true;
        }

        internal static bool getAnalyticsEnabled()
        {
            // Analytics default to enabled when the key is unset.
            return PlayerPrefs.GetInt("EnableAnalytics", defaultEnableAnalytics) == 1;
        }

        internal static bool setEnableAnalytics(bool newValue)
        {
            PlayerPrefs.SetInt("EnableAnalytics", newValue ? 1 : 0);
            return true;
        }


        internal static bool isPreviewDisabled()
        {
            // Returns the stored EnablePreview value as it is, so true here means preview is
            // disabled; the default of 0 leaves preview enabled.
            return PlayerPrefs.GetInt("EnablePreview", defaultDisablePreview) == 1;
        }

        internal static bool setPreviewDisabled(bool enable)
        {
            PlayerPrefs.SetInt("EnablePreview", enable ? 1 : 0);
            return true;
        }

        internal static bool isLocationPermissionShown()
        {
            // One-time flag that is false until setLocationPermissionShown(true) records it.
            return PlayerPrefs.GetInt("LocationPermissionShown", defaultLocationPermissionShown) == 1;
        }

        internal static bool setLocationPermissionShown(bool enable)
        {
            PlayerPrefs.SetInt("LocationPermissionShown", enable ? 1 : 0);
            return true;
        }
    }
}
