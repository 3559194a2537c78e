/*
 * Collects camera names from "OnIntentFilter" events that the EventBus delivers to a listener
 * object, keeping the text after "/" in each event string. collectAllCamerasFound puts the names
 * in a set and polls until more than COLLECTING_TIME_IN_S seconds have passed since the first name
 * arrived, or since the call if no name arrives. It then removes the listener and hands over the
 * set on the main thread. collectAllCamerasFoundV2 passes each name to startResolveCamera and
 * reports a name-to-address map once every name has an entry. discoverCameras waits either for the
 * first name or for a fixed three seconds.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenraVo.SimpleUi.android;
using RenraVo.SimpleUi.Util;
using UnityEngine;

public class CamDiscovery
{
    public const string THETA_SERVICE_NAME = "THETA";
    public const string SERVICE_TYPE = "_osc._tcp.";
    public string ip_forDebugging = "192.168.80.101";
    public string thetaUserId_forDebugging = "00177790";

    private double COLLECTING_TIME_IN_S = 3;

    private void startCamDiscovery(string serviceType, string serviceName, GameObject listener, Action<string> onResult)
    {
        var intentFilter = IntentFilter.instance();
        // The handler is registered under "OnIntentFilter" for this listener, and every caller
        // removes it by the same pair. Until then each later event is handled here.
        EventBus.AddEventListener<string>(listener, "OnIntentFilter", intentData => {
            Debug.Log("intentDataString: " + intentData);
            if (!intentData.isNullOrEmpty())
            {
                try
                {
                    // Keeps the text after the "/" separator, without the separator itself. For
                    // example, "x/THETA1" yields "THETA1".
                    var result = intentData.SubstringAfter("/", includeStartString: false);
                    onResult?.InvokeIfNotNull(result);


                }
                catch (Exception e)
                {
                    // Errors from parsing or from the callback are logged and swallowed, so a bad
                    // event does not stop the listener.
                    Log.e(e);
                }
            }
        });
    }

    public void stopCamDiscovery()
    {
    }

    public void startResolveCamera(string camName, GameObject listener, Action<string> onCamResolved)
    {
    }


    public void collectAllCamerasFoundV2(GameObject listener, Action<Dictionary<string, string>> onCamerasCollected)
        => collectAllCamerasFound(SERVICE_TYPE, THETA_SERVICE_NAME, listener, thetaNames => {
            // One dictionary is shared by every resolve callback below, and it is also the object
            // that gets reported.
            var result = new Dictionary<string, string>();
            // With no names, no resolve callback would ever run, so the empty map is reported at
            // once.
            if (thetaNames.Count == 0)
            {
                onCamerasCollected(result);
                return;
            }
            foreach (var t in thetaNames)
            {
                var thetaName = t;
                startResolveCamera(thetaName, listener, ip =>
                {
                    // Dictionary.Add throws on a duplicate key, so a second callback for the same
                    // name would throw.
                    result.Add(thetaName, ip);

                    // With two names, only the second address to arrive triggers the report.
                    if (result.Count == thetaNames.Count)
                    {
                        onCamerasCollected(result);
                        // onCamerasCollected is a parameter captured by all the resolve callbacks,
                        // so clearing it affects each of them.
                        onCamerasCollected = null;
                    }
                });
            };
        });


    [Obsolete("Use V2 instead!")]
    public void collectAllCamerasFound(GameObject listener, Action<HashSet<string>> onCamerasCollected)
        => collectAllCamerasFound(SERVICE_TYPE, THETA_SERVICE_NAME, listener, onCamerasCollected);

    private void collectAllCamerasFound(string serviceType, string serviceName, GameObject listener, Action<HashSet<string>> onCamerasCollected)
    {
        var firstResult = false;
        // The clock starts at call time, so with no results the wait still ends after about three
        // seconds.
        var firstResultTime = DateTime.UtcNow;
        var camerasFound = new HashSet<string>();

        startCamDiscovery(serviceType, serviceName, listener, cameraFound =>
        {
            camerasFound.Add(cameraFound);
            // Only the first name restarts the window. Later names do not extend it.
            if (!firstResult)
            {
                firstResultTime = DateTime.UtcNow;
                firstResult = true; ;
            }
        });

        var discoveryTask = new Future<bool>();
        discoveryTask.setTask(() =>
        {
            var looping = true;

            while (looping)
            {
                var diff = DateTime.UtcNow.Subtract(firstResultTime);

                // For example, if the first name arrives 1.0 s after the call, the loop ends once
                // about 4.0 s have passed. Until then it checks every 10 ms.
                if (diff.TotalSeconds > COLLECTING_TIME_IN_S)
                {
                    // Removing the listener and invoking the callback are posted to the main
                    // thread. The set passed on is the same one the handler fills.
                    MainThread.InvokeAsync(() =>
                    {
                        EventBus.RemoveEventListener(listener, "OnIntentFilter");
                        onCamerasCollected?.InvokeIfNotNull(camerasFound);
                    });
                    looping = false;
                }
                else
                    System.Threading.Thread.Sleep(10);
            }

            return true;
        });

        discoveryTask.startTask();
    }


    #region DUMMY-METHODS TO BE REMOVED - FOR COMPATIBILITY ONLY

    public async void discoverCameras(bool firstResult, GameObject listener, Action<List<string>> onFound)
    {
        var camerasFound = new HashSet<string>();
        startCamDiscovery(SERVICE_TYPE, THETA_SERVICE_NAME, listener, cameraFound => {
            Debug.Log("Camera found: " + cameraFound);
            camerasFound.Add(cameraFound);
        });

        if (firstResult)
        {
            // This waits in 200 ms steps with no time limit until a name arrives.
            while (camerasFound.Count == 0)
                await Task.Delay(200);
        }

        else 
            await Task.Delay(3000);

        EventBus.RemoveEventListener(listener, "OnIntentFilter");

        Debug.Log("##Found: " + camerasFound.Count + " cameras");
        // ToList hands the callback a new list built from the set.
        onFound?.Invoke(camerasFound.ToList());
    }

    #endregion
}
