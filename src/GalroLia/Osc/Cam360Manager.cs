using System;
using UnityEngine;
using UcJobWalk.Osc;
using UcJobWalk.OscApi;
using RenraVo.SimpleUi.Util;

namespace GalroLia.Osc
{
    /// <summary>
    /// Manager to get camera connection, retry connecting, destroy connection etc.<br/>
    /// IoC object for accessing camera, if no camera is connected it's a undefined object.
    /// </summary>
    public static class Cam360Manager
    {
        /// <summary>
        /// Key under which the single factory is registered with IoC; reusing the same name lets a
        /// later registration replace the earlier one.
        /// </summary>
        private const string fixedInjectionProvider = "Cam360Manager-fixedInjectionProider";

        /// (OSC api V2) Action Cam <a href="https://developers.google.com/streetview/open-spherical-camera/reference/camera/commands/execute">Theta Camera v360</a> supports firmware v2.1 to v3.x<br/>
        /// Displays two separate images in the final image,
        /// the images are required to be stitched together in post-production using the desktop application Theta Plus.
        public const string OSC_CONNECTION = "osc connection";

        /// (OSC api V2) <a href="https://developers.google.com/streetview/open-spherical-camera/reference/camera/commands/execute">Fly360 Camera v360</a> supports firmware v2.1 to v3.x
        public const string FLY360_CONNECTION = "fly360 connection";

        /// (manual implemented api) <a href="https://virb.garmin.com/V360/index.html">Virb 360 Camera v360</a> supports firmware 2.3.0
        public const string VIRB_CONNECTION = "virb connection";

        /// (OSC api V1) <a href="https://downloads.insta360.com/developer/en/ios_en/camera_api_progress_std.html">Insta 360 Pro Camera</a> supports firmware 1.4.0.1 and newer
        public const string INSTAPRO_OSC_CONNECTION = "instapro connection";

        /// (OSC api V1)  <a href="https://onlinemanual.insta360.com/oner/en-us/osc-start">Insta 360 One X Camera</a> supports firmware 1.18.43 and newer
        public const string INSTAONE_OSC_CONNECTION = "instaone connection";

        /// (OSC api V1)  <a href="https://onlinemanual.insta360.com/oner/en-us/osc-start">Insta 360 One RS Camera</a> supports firmware 1.18.43 and newer
        public const string INSTAONER_OSC_CONNECTION = "instaoner connection";

        /// Camera connection calls that are simulated
        public const string TEST360_CONNECTION = "test360 connection";

        /// Camera connection simulating Insta One X 2 calls that are simulated 
        public const string TEST360_INSTA360_CONNECTION = "test360 insta one connection";

        /// <summary> must be connected to background wifi before calling to start the WIFI-ping </summary>
        public static Cam360Connection getConnection() {
            // Passes false so no camera object is created here; the result may be null, and the
            // extension methods called on it all accept null.
            return IoC.inject<Cam360Connection>(null, false);
        }

        /// <returns>Creates a new instance that extends <see cref="Cam360Connection"/> interface that you can use to control the 360 camera.</returns>
        /// <param name="unregisterOldProviders"> might introduce problems with IOC object existing from before if TRUE.</param>
        /// <param name="camConnectionTypeToUse">The type of camera connection you wish to use by default</param>
        public static Cam360Connection createNewConnection(bool unregisterOldProviders=false, string camConnectionTypeToUse=OSC_CONNECTION) {
            // Tears down any previous camera first, which also broadcasts EVENT_CAM_CONNECT false
            // if it was destroyed, so only one driver is live at a time.
            getConnection().destroyInstance();

            // The factory is registered only once unless asked to replace it, so a later call with
            // a different camConnectionTypeToUse keeps building the type chosen by the first
            // registration.
            if (IoC.getRegisteredProviders<Cam360Connection>().isNullOrEmpty() || unregisterOldProviders) {
                // The lambda captures camConnectionTypeToUse; the choice is evaluated each time
                // IoC asks the provider for an instance, not at registration.
                IoC.registerProvider<Cam360Connection>(fixedInjectionProvider, new Action<object, bool, Action<Cam360Connection>>(delegate(object requester, bool createIfNull, Action<Cam360Connection> onCreated) {
                    // Each case hands back a singleton, so repeated injections of the same type
                    // return the same driver instance.
                    switch (camConnectionTypeToUse) {
                        case OSC_CONNECTION:
                            onCreated(Singleton.instance<OscApiV2>(createIfNull));
                            break;
                        case INSTAPRO_OSC_CONNECTION:
                            onCreated(Singleton.instance<InstaProOSC>(createIfNull));
                            break;
                        case INSTAONE_OSC_CONNECTION:
                            onCreated(Singleton.instance<InstaOneXOSC>(createIfNull));
                            break;
                        case INSTAONER_OSC_CONNECTION:
                            onCreated(Singleton.instance<InstaOneROSC>(createIfNull));
                            break;
                        case FLY360_CONNECTION:
                            onCreated(Singleton.instance<Fly360Cam.Fly360CamConnection>(createIfNull));
                            break;
                        case VIRB_CONNECTION:
                            onCreated(Singleton.instance<VIRBCam.VIRBCamConnection>(createIfNull));
                            break;
                        case TEST360_CONNECTION:
                            onCreated(Singleton.instance<Test360Camera>(createIfNull));
                            break;
                        case TEST360_INSTA360_CONNECTION:
                            onCreated(Singleton.instance<Test360CameraInstaOneX2>(createIfNull));
                            break;
                        default:
                            // An unrecognised type string surfaces only when injection runs below,
                            // not when the provider is registered.
                            throw Log.e("Unknown camConnectionTypeToUse=" + camConnectionTypeToUse);
                    }
                }));
            }

            // Passes true so the provider creates the singleton if it does not exist yet.
            var conn = IoC.inject<Cam360Connection>(null, true);
            // Driver components may have been disabled by an earlier destroy, so Unity-backed
            // connections are re-enabled before use.
            if (conn is MonoBehaviour)
                ((MonoBehaviour)conn).aEx_setEnabled(true);
            
            return conn;
        }

        /// <summary> Returns FALSE no connection to destroy otherwise true was destroyed </summary>
        internal static bool destroyInstance(this Cam360Connection self) {
            // Null means nothing was connected; no event is broadcast in that case.
            if (self == null) return false;
            var res = self.destroy();
            // Listeners are told of a disconnect only when destroy reports that something was
            // actually torn down.
            if (res) EventBus.Broadcast(EVENT_CAM_CONNECT, false);
            return res;
        }

        /// <returns> Find out if we currently are connected to any of the Insta cameras that support custom timeshift intervals. </returns>
        public static bool IsInstaOneCameraConnected() {
            // Stays false when no camera is connected, whatever the connection type.
            var isCam360Available = false;

            //only checking if it ios any of the InstaOne cams in the camera-gallery.
            if (getConnection().isConnectedToCamera()) {
                isCam360Available = getConnection().connectionType() == INSTAONE_OSC_CONNECTION;
                isCam360Available = isCam360Available || getConnection().connectionType() == INSTAONER_OSC_CONNECTION;
                // Both simulated cameras count as Insta cameras here so the timeshift path can be
                // exercised without hardware.
                isCam360Available = isCam360Available || getConnection().connectionType() == TEST360_CONNECTION;
                isCam360Available = isCam360Available || getConnection().connectionType() == TEST360_INSTA360_CONNECTION;
            }

            return isCam360Available;
        }
        

        /// <summary>Error code on Osc api V2 if camera's SD card is NOT inserted </summary>
        public static string ERROR_NO_SD_CARD = "NO_SD_CARD";

        /// <summary>Error code on Osc api V2 if compass calibration is wrong </summary>
        public const string ERROR_CALIBRATION_ERR = "COMPASS_CALIBRATION";

        /// <summary>Error code on Osc api V2 if battery has to low charge left to take a picture </summary>
        public const string ERROR_BATTERY_LOW = "BATTERY_LOW";

        /// <summary>Event name to broadcast for connection </summary>
        public static string EVENT_CAM_CONNECT = "camera event";

        /// <summary>Error code on Osc api V2 if camera is currently recording input </summary>
        public const string ERROR_VIDEO_ON = "VIDEO_ON";

        /// <summary> Error code on Osc V2 api if camera is currently recording and storgage is too low to do some other task </summary>
        public const string ERROR_STORAGE_ON_CAM_LOW = "CAMERA_STORAGE_LOW";

        /// <summary> Error code on all connections camera is busy downloading another picture or doing another task </summary>
        public const string ERROR_USER_CANCEL_PICTURE_CODE = "-2";

        /// <summary> Error Code returned by http server on Insta One x for stitching failed </summary>
        public const string ERROR_STITCHING = "Stitching failed";

        /// <summary> Error code on Osc V2 api and Fly 360 OSC implementation if communication with camera threw an async error </summary>
        public const string ERROR_CAMERA_CODE = "-1";
    }
} // ns
