/*
 * Chooses a webcam and writes camera intrinsics for it onto an ARBackground.
 * loadKnownCamIntrinsics first tries the last device when there are more than two. On mobile it
 * then takes the first back-facing camera, or else the first front-facing one, in reversed list
 * order. On desktop it accepts the first camera whose name setArBgIntrinsics recognises.
 * getBestCamera opens a WebCamTexture for either a forced device index or that choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcCamera
{
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    public static class WebCamSelectionHelper
    {
        public static WebCamDevice loadKnownCamIntrinsics(ARBackground arBg)
        {
            var unmatchingCams = new HashSet<string>();

            // With three or more devices the last one is tried first, and it is returned only if
            // its name is recognised.
            if (WebCamTexture.devices.Count() > 2)
            {
                var three = WebCamTexture.devices.Last();
                if (setArBgIntrinsics(arBg, three.name))
                    return three;
            }

            // Reverse puts the last-listed device of each facing first; both are lazy queries
            // re-evaluated on every Count or enumeration.
            var backFacing = backFacingCameras().Reverse();
            var frontFacing = frontFacingCameras().Reverse();

            // On mobile the first camera wins regardless of intrinsics; with no cameras at all,
            // control falls through to the desktop search.
            if (!SystemHelper.isDesktop())
            {
                if (backFacing.Count() > 0)
                    return backFacing.First();

                if (frontFacing.Count() > 0)
                    return frontFacing.First();

                Log.e("Mobile device has no cameras available!");
            }

            // Each attempt writes values onto arBg, so a failed name still leaves values behind.
            foreach (var bf in backFacing)
                if (setArBgIntrinsics(arBg, bf.name))
                    return bf;

            foreach (var ff in frontFacing)
                if (setArBgIntrinsics(arBg, ff.name))
                    return ff;

            // Aggregate builds a quoted list with a trailing separator, such as 'A', 'B', .
            Log.e("No camera found with available intrinsics. Found cameras: " +
                  WebCamTexture.devices.Aggregate("", (current, webCamDevice) => current + ($"'{webCamDevice.name}', ")));
            IEnumerable<WebCamDevice> availableCams = WebCamTexture.devices.ToList();
            // Reversing the already reversed back-facing list restores device order; with no
            // back-facing device, all devices are reversed instead, so the last device comes
            // first.
            if (backFacing.Count() > 0)
                availableCams = backFacing;

            availableCams = availableCams.Reverse();
            foreach (var availableCam in availableCams)
                if (!unmatchingCams.Contains(availableCam.name))
                    return availableCam;

            // First throws InvalidOperationException when no devices exist.
            return availableCams.First();
        }

        /// <summary>
        /// Matches camName by substring tokens first, then by exact names, writing four values (the
        /// last two are 640 and 480) onto arBg; true means the name is recognised. Branch order
        /// matters when a name contains tokens from several branches.
        /// </summary>
        public static bool setArBgIntrinsics(ARBackground arBg, string camName)
        {
            if (camName.Contains("C920") && camName.Contains("Logitech"))
            {
                arBg.setFxFallbackValues(597, 594, 640, 480);
                return true;
            }
            // The HP 3110 is matched but returns false without writing values, so callers keep
            // searching.
            if (camName.Contains("HP") && camName.Contains("3110"))
            {
                Debug.LogError("TODO the HP 3110 is not yet calibrated");
                return false;
            }
            if (camName.Contains("HD-3000") && camName.Contains("Microsoft"))
            {
                arBg.setFxFallbackValues(723, 723, 640, 480);
                return true;
            }
            if (camName.Contains("VF0640"))
            {
                arBg.setFxFallbackValues(769, 762, 640, 480);
                return true;
            }
            if (camName.Contains("VF0790"))
            {
                arBg.setFxFallbackValues(806, 806, 640, 480);
                return true;
            }
            if (camName.Contains("C170"))
            {
                arBg.setFxFallbackValues(726, 726, 640, 480);
                return true;
            }
            if (camName.Contains("Microsoft Camera Rear"))
            {
                arBg.setFxFallbackValues(853, 853, 640, 480);
                return true;
            }
            switch (camName)
            {
                case "Android Samsung S3":
                    arBg.setFxFallbackValues(527, 527, 640, 480);
                    return true;
                case "Android One+":
                    arBg.setFxFallbackValues(510, 510, 640, 480);
                    return true;
                // The iPhone is recognised and returns true even though an error is logged.
                case "iPhone":
                    arBg.setFxFallbackValues(557, 557, 640, 480);
                    Log.e("iPhone values missing");
                    return true;
            }

            // Any unrecognised name still overwrites arBg with generic values before returning
            // false.
            arBg.setFxFallbackValues(700, 700, 640, 480);
            return false;
        }

        /// <summary>
        /// Linear search by device name; duplicate names resolve to the lowest index, and -1 means
        /// the texture's device is not listed.
        /// </summary>
        public static int getCamIdForCam(WebCamTexture chosenCam)
        {
            for (var i = 0; i < WebCamTexture.devices.Count(); i++)
                if (WebCamTexture.devices[i].name.Equals(chosenCam.deviceName))
                    return i;
            return -1;
        }

        public static WebCamTexture getBestCamera(int width, int height, int fps, int forceCameraId = -1)
        {
            if (WebCamTexture.devices == null)
            {
                Log.e("WebCamTexture.devices not available");
                return null;
            }

            // forceCameraId is not range-checked, so an index past the device list throws.
            if (forceCameraId > -1)
                return new WebCamTexture(WebCamTexture.devices[forceCameraId].name, width, height, fps);

            // Choosing the camera also writes intrinsics onto the ARBackground as a side effect.
            var intrinsicName = loadKnownCamIntrinsics(ARBackground.instance(false)).name;
            return new WebCamTexture(intrinsicName, width, height, fps);
        }

        private static IEnumerable<WebCamDevice> backFacingCameras()
        {
            return WebCamTexture.devices.Where(item => !item.isFrontFacing);
        }

        private static IEnumerable<WebCamDevice> frontFacingCameras()
        {
            return WebCamTexture.devices.Where(item => item.isFrontFacing);
        }
    }
}
