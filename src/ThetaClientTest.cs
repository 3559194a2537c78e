/*
 * A Unity test component that, in Awake, creates the main-thread and intent-filter instances and
 * wires a "Capture" button to connect to a 360 camera and take a picture. Each press creates a new
 * connection and starts client mode with a new discovery object. When either connection attempt
 * reports success through its first callback, a toast appears, followed by a dialog whose capture
 * option calls takePicture.
 */
using System;
using UnityEngine;
using RenraVo.SimpleUi.Util;
using UnityEngine.Events;
using RenraVo.SimpleUi.Controls;
using RenraVo;
using RenraVo.SimpleUi.android;
using RenraVo.SimpleUi.UI.Helper;
using GalroLia.Osc;
using UcJobWalk.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

public class ThetaClientTest : MonoBehaviour
{
    private void Awake()
    {
        // The returned instances are not kept; calling them here makes sure both exist once Awake
        // has run, before any button press.
        MainThread.getInstance();
        IntentFilter.instance();

        var linkMap = gameObject.createUiInjectionLinkMap();

        //ConnectWidget
        linkMap.setupButton("Capture", go =>
        {

            // Shared by both connection attempts, so the same dialog follows whichever one
            // succeeds.
            Action onConnect = () =>
            {
                Toast.show(Tex.t("Camera Connected"));
                // Choosing NO only closes the dialog, since its handler is empty.
                DialogBoxOverlayV2.showWithTwoOptions(Tex.t("Connected to the camera"), Tex.t("Trigger picure"), Tex.t("Capture"), () =>
                {
                    // takePicture receives this by ref and may replace it.
                    Action errorHandling = ()=>{ };
                    Cam360Manager.getConnection().takePicture(
                        bytes => { 
                        }, 
                        p => { 
                                    // progress not in use in this case
                             },
                        err => { 
                        }, 
                        ref errorHandling);
                },
                Tex.t("NO"), () => { 
                 });

            };

            var camDiscovery = new CamDiscovery();
            // A fresh connection is made on every press, before discovery starts.
            Cam360Manager.createNewConnection(false, "osc connection");
            // The first attempt passes no SSID, and its second callback retries with a fixed SSID
            // on the same discovery object. The retry's second callback is null, so nothing
            // follows it.
            ThetaClientModeHelper.startClientModeV2(camDiscovery, null ,gameObject, 
                
                    () =>
                    {
                        onConnect();
                    }
                    , 
                    () =>
                    {
                        string connectCamSsid = "12345678";
                        ThetaClientModeHelper.startClientModeV2(camDiscovery, connectCamSsid, gameObject,

                                                                () =>
                                                                {
                                                                    onConnect();
                                                                },
                                                                null);
                    }
                );
        });
    }
}
