/*
 * Connects to a camera that has joined the same network in client mode. It discovers cameras,
 * takes the first result, reads the IP address and SSID from it, and installs a
 * ThetaClientModeAuthHandler on the OscApiV2 connection before connecting. A failed first connect
 * is retried once with the same address and timeout. onFail runs when discovery finds nothing, the
 * resolved result is empty, the connection is not OscApiV2, or the retry also fails.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using UcCamera;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.Osc
{
    /// <summary>
    /// Helper class to precisely start the connection to the camera by following the right steps
    /// </summary>
    class ThetaClientModeHelper
    {
        private readonly static int WIFI_CLIENT_SETUP_TIMEOUT = 10000;

        public static void startClientModeV2(CamDiscovery camDiscovery, string clientPw, GameObject target,
            Action success, Action onFail = null)
        {
            var isIntent = IntentFilter.instance();
            camDiscovery.discoverCameras(true, target, allCamerasFoundIntent =>
            {
                if (allCamerasFoundIntent.isNullOrEmpty())
                {
                    error("NO Theta found in client mode");
                    onFail?.Invoke();
                    return;
                }

                var camIntent = allCamerasFoundIntent.First();
                resolveCameraIntent(camDiscovery, target, camIntent, intentResult =>
                {
                    if (intentResult.isNullOrEmpty())
                    {
                        onFail.InvokeIfNotNull();
                        return;
                    }

                    // The resolved text is split on ':', where field 0 is the IP address and field
                    // 2 the SSID, which also becomes the digest username.
                    var splits = intentResult.Split(":");
                    var ipAddr = splits[0];

                    Toast.show($"{Tex.t("Camera found at IP=")}{ipAddr}", 16, 1.5f);
                    
                    var ssid = splits[2];
                    var pw = clientPw;

                    // Without a given client password, the password is taken from the SSID through
                    // GetLast(8).
                    if (clientPw.isNullOrEmpty())
                    {
                        pw = ssid.GetLast(8);
                    }

                    var authHandler = new ThetaClientModeAuthHandler(ssid, pw);

                    var oscApi = Cam360Manager.getConnection() as OscApiV2;
                    if (oscApi == null)
                    {
                        error($"Camera manager NOT initialized to OSC Mode!");
                        // Only the failure callback is invoked on this path.
                        onFail?.Invoke();
                        return;
                    }
                    iOSUtils.clearCookie();
                    oscApi.clientModeAuthHandler = authHandler;
                    // The first attempt's failure callback starts the second attempt rather than
                    // reporting failure.
                    oscApi.connect(() => { success?.Invoke(); },
                        100, () =>
                        {
                            oscApi.connect(() => success?.Invoke(), 100,
                                () => onFail?.Invoke(),
                                ipAddr,
                                WIFI_CLIENT_SETUP_TIMEOUT);
                        },
                        ipAddr,
                        WIFI_CLIENT_SETUP_TIMEOUT);
                });
            });
        }

        /// <summary>
        /// Passes the intent through unchanged, synchronously, as the resolved string.
        /// </summary>
        static void resolveCameraIntent(CamDiscovery camDiscovery, GameObject target, string intent,
            Action<string> onIpResolved)
        {
            onIpResolved.InvokeIfNotNull(intent);
        }


        /// <summary>
        /// Logs the message and also shows it as a toast.
        /// </summary>
        static void error(string e)
        {
            Log.e(e);
            Toast.show(e, 16, 1.5f);
        }
    }
}
