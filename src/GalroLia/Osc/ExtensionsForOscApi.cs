/*
 * Extension methods that classify a Cam360Connection by testing its concrete type in a fixed order
 * and answering per type: whether it is connected, which Cam360Manager connection-type string it
 * maps to, whether it may use video mode, and which Unity GameObject hosts it. A null connection
 * gets the method's fallback (false, an empty string or null). A type matched by no check is
 * logged as an error and gets the same fallback. The video-mode check reads the model name for
 * OscApiV2 and awaits and parses the firmware version for InstaOneXOSC.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using VIRBCam;
using UnityEngine;
using UnityEngine.Networking;
using Fly360Cam;
using UcJobWalk.Osc;
using UcJobWalk.OscApi;
using RenraVo.SimpleUi.Util;

namespace GalroLia.Osc
{
    public static class ExtensionsForOscApi
    {
        /// <summary>
        /// Equals 65535, the largest ushort value.
        /// </summary>
        public const int DISABLE_SLEEPMODE_DELAY = ushort.MaxValue;

        public static bool isConnectedToCamera(this Cam360Connection self) {
            if (self == null) return false;
            // Most types expose connection state as a method, but Fly360CamConnection and
            // VIRBCamConnection expose it as a property.
            if (self is OscApiV2) return ((OscApiV2)self).isConnected();
            if (self is InstaOneXNative) return ((InstaOneXNative)self).isConnected();
            if (self is InstaOneXOSC) return ((InstaOneXOSC)self).isConnected();
            if (self is InstaOneROSC) return ((InstaOneROSC)self).isConnected();
            if (self is Fly360CamConnection) return ((Fly360CamConnection)self).isConnected;
            if (self is VIRBCamConnection) return ((VIRBCamConnection)self).isConnected;
            if (self is InstaProOSC) return ((InstaProOSC)self).isConnected();
            if (self is Test360Camera) return ((Test360Camera)self).isConnected();
            if (self is Test360CameraInstaOneX2) return ((Test360CameraInstaOneX2)self).isConnected();

            Log.e("Missing implementation for " + self);
            return false;
        }

        public static string connectionType(this Cam360Connection self) {
            if (self == null) return "";
            if (self is OscApiV2) return Cam360Manager.OSC_CONNECTION;
            if (self is InstaProOSC) return Cam360Manager.INSTAPRO_OSC_CONNECTION;
            // InstaOneXNative and InstaOneXOSC map to the same string, so
            // Cam360Manager.IsInstaOneCameraConnected treats them alike.
            if (self is InstaOneXNative) return Cam360Manager.INSTAONE_OSC_CONNECTION;
            if (self is InstaOneXOSC) return Cam360Manager.INSTAONE_OSC_CONNECTION;
            if (self is InstaOneROSC) return Cam360Manager.INSTAONER_OSC_CONNECTION;
            if (self is Fly360CamConnection) return Cam360Manager.FLY360_CONNECTION;
            if (self is VIRBCamConnection) return Cam360Manager.VIRB_CONNECTION;
            if (self is Test360Camera) return Cam360Manager.TEST360_CONNECTION;
            if (self is Test360CameraInstaOneX2) return Cam360Manager.TEST360_INSTA360_CONNECTION;

            Log.e("Missing implementation for " + self);
            return "";
        }

        /// <summary>
        /// Many cameras doesn't support Video mode
        /// OSC api V2 must check camera HW model, or firmware - usable params: <see cref="OscApiV2.GetCameraModelWhenAlreadyConnected"/> and <see cref="OscApiV2.GetFirmwareVersionWhenAlreadyConnected"/>
        /// </summary>
        public static async Task<bool> CanUseInVideoMode(this Cam360Connection self) {
            if (self == null) return false;
            // Theta devices are judged by model name only, synchronously; Insta One X devices need
            // an awaited firmware query.
            if (self is OscApiV2) return CheckThetaCameraDevice(self);
            if (self is InstaProOSC) return false;
            if (self is InstaOneXNative) return false;
            if (self is InstaOneXOSC) return await CheckInstaFirmware(self);
            if (self is Fly360CamConnection) return false;
            if (self is VIRBCamConnection) return false;
            if (self is Test360Camera) return true;
            if (self is Test360CameraInstaOneX2) return true;

            Log.e("Missing implementation for " + self);
            return false;
        }

        private static bool CheckThetaCameraDevice(Cam360Connection camConnection) {
            var oscV2 = camConnection as OscApiV2;
            try {
                // Case-insensitive substring match, so a model reported as "RICOH THETA X" passes.
                // Any exception, such as a null model, is logged and counted as false.
                return oscV2.GetCameraModelWhenAlreadyConnected().ToLowerInvariant().Contains("theta x");
            }
            catch (Exception ex) {
                Log.e(ex);
                return false;
            }
        }

        /// <summary>
        /// plasce holder for a method that have to have async call available when getting firmware version
        /// </summary>
        /// <param name="camConnection"> Insta One X2 OSC </param>
        private static async Task<bool> CheckInstaFirmware(Cam360Connection camConnection) {
            //on insta one x2 at least you have to have built In Timeshift, otherwise camera isnt allowed to use VideoMode
            var rawFirmware = await (camConnection as InstaOneXOSC).GetFirmwareVersion();
            try {
                var firmware = FormatInstaFirmware(rawFirmware);
                var firmwareMinMaxRequirementInstaOneX2 = new Version(1, 18, 43);
                var firmwareMinMaxRequirementInstaProOne = new Version(1, 0, 59); //1.0.59

                // Any version at or above 1.0.59 satisfies the second test, e.g. "v1.17.2" becomes
                // 1.17.2, which is below 1.18.43 but still returns true.
                if (firmware >= firmwareMinMaxRequirementInstaOneX2 || firmware >= firmwareMinMaxRequirementInstaProOne) {
                    return true;
                }
            } catch (Exception e) {
                Log.e(e);
                return false;
            }

            return false;
        }

        private static Version FormatInstaFirmware(string firmware) {
            // Trim removes 'v' from both ends, so "v1.18.43" becomes 1.18.43. Fewer than three
            // parts or a non-numeric part throws, and CheckInstaFirmware catches that. Any fourth
            // part is ignored.
            var firmwareRaw = firmware.Trim('v').Split(".");
            return new Version(int.Parse(firmwareRaw[0]), int.Parse(firmwareRaw[1]), int.Parse(firmwareRaw[2]));
        }

        public static GameObject gameObject(this Cam360Connection self) {
            if (self == null) return null;
            // Only connections implemented as MonoBehaviour have a GameObject; any other type is
            // logged and yields null.
            if (self is MonoBehaviour) return ((MonoBehaviour)self).gameObject;

            Log.e("Missing implementation for " + self);
            return null;
        }
    } //EOF

} // ns
