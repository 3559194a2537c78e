/*
 * Judges connectivity in two stages: the device's reachability mode first, then an optional HEAD
 * request to domainUsedForInetTests. That request runs as a coroutine on the singleton instance
 * and is bridged back to a Task. The static Task methods can run off the main thread. Their
 * callback overloads post the result to the main thread with MainThread.InvokeAsync. A single
 * polling coroutine per instance keeps lastMode and broadcasts on the EventBus only when the
 * effective mode differs from it.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

namespace UcRest
{
    /// Internet checks: the device's reachability and, if domainUsedForInetTests is set, a
    /// request to that address within the timeout. While checks run (StartInternetConnectionChecks)
    /// changes are broadcast as "internetConnectivityChanged" (new mode, old mode) and, when it
    /// comes back, "InternetNowAvailable".
    public class InternetConnectionHelper : MonoBehaviour
    {
        /// <summary>
        /// NONE also stands for "reachable but the test request failed" in the polling loop.
        /// </summary>
        public enum InetMode { NONE, WIFI, DATA }

        public const string EVENT_CONNECTIVITY_CHANGED = "internetConnectivityChanged";
        public const string EVENT_INTERNET_NOW_AVAILABLE = "InternetNowAvailable";

        public string domainUsedForInetTests;
        /// <summary>
        /// The polling loop uses this both as the pause between polls and as the timeout of each
        /// test request.
        /// </summary>
        public float checkIntervalInS = 5f;

        /// <summary>
        /// This starts as NONE, so the first successful poll broadcasts both events.
        /// </summary>
        private InetMode lastMode = InetMode.NONE;
        /// <summary>
        /// This holds the handle of the polling coroutine. Its being set is what keeps
        /// StartInternetConnectionChecks from starting a second loop.
        /// </summary>
        private Coroutine checks;

        public static InternetConnectionHelper instance(bool createIfNull = true)
        {
            return Singleton.instance<InternetConnectionHelper>(createIfNull);
        }

        private static InetMode currentMode()
        {
            switch (Application.internetReachability) {
                case NetworkReachability.ReachableViaLocalAreaNetwork: return InetMode.WIFI;
                case NetworkReachability.ReachableViaCarrierDataNetwork: return InetMode.DATA;
                default: return InetMode.NONE;
            }
        }

        /// True if the device is online and (when a test address is set) that address answers
        /// within timeoutInS.
        public static Task<bool> hasInternetV2(float timeoutInS = 3f)
        {
            return check(timeoutInS, null);
        }

        public static Task<bool> hasInternetViaWifi(float timeoutInS = 3f)
        {
            return check(timeoutInS, InetMode.WIFI);
        }

        public static void hasInternetViaWifi(Action<bool> onResult, float timeoutInS = 3f)
        {
            // ContinueWith runs on a pool thread, so onResult is posted to the main thread, where
            // Unity APIs may be called.
            hasInternetViaWifi(timeoutInS).ContinueWith(t => MainThread.InvokeAsync(() => onResult(t.Result)));
        }

        public static Task<bool> hasInternetViaPhoneNetwork(float timeoutInS = 3f)
        {
            return check(timeoutInS, InetMode.DATA);
        }

        public static void hasInternet(Action<bool> onResult, float timeoutInS = 3f)
        {
            hasInternetV2(timeoutInS).ContinueWith(t => MainThread.InvokeAsync(() => onResult(t.Result)));
        }

        /// Answers whether there is internet (only via Wi-Fi if inetViaWifi).
        public static void isInternetAvailable(bool inetViaWifi, Action<bool> cb)
        {
            (inetViaWifi ? hasInternetViaWifi() : hasInternetV2()).ContinueWith(t => MainThread.InvokeAsync(() => cb(t.Result)));
        }

        /// Completes once there is internet (via Wi-Fi if wifiOnly), checking every intervalInS.
        public static async Task waitForInternet(bool wifiOnly, float intervalInS = 5f)
        {
            // The first check runs at once; the delay comes only between failed checks.
            while (!await (wifiOnly ? hasInternetViaWifi() : hasInternetV2())) {
                await Task.Delay(TimeSpan.FromSeconds(intervalInS));
            }
        }

        /// Tells listener the current state and every change while target listens.
        public static void setupInternetAvailableListenerV2(object target, Action<bool> listener)
        {
            // Starting the checks is idempotent, so every listener shares one polling loop.
            instance(true).StartInternetConnectionChecks();
            // Any mode other than NONE is reported as true, so a switch between WIFI and DATA also
            // calls the listener, with true.
            EventBus.AddEventListener<InetMode, InetMode>(target, EVENT_CONNECTIVITY_CHANGED, (newMode, oldMode) => listener(newMode != InetMode.NONE));
            // Broadcasts only come on a change, so this call gives the listener the state as it is
            // now.
            hasInternet(listener);
        }

        private static async Task<bool> check(float timeoutInS, InetMode? requiredMode)
        {
            var mode = currentMode();
            // This fails fast without a request. For example, requiredMode WIFI while the device
            // is on DATA gives false.
            if (mode == InetMode.NONE || (requiredMode != null && mode != requiredMode)) {
                return false;
            }
            var helper = instance();
            var domain = helper == null ? null : helper.domainUsedForInetTests;
            // Without a helper or a test address, reachability alone decides.
            if (string.IsNullOrEmpty(domain)) {
                return true;
            }
            var result = new TaskCompletionSource<bool>();
            // StartCoroutine has to run on the main thread, so it is posted there. The awaiting
            // caller is resumed when the coroutine completes the TaskCompletionSource.
            MainThread.InvokeAsync(() => helper.StartCoroutine(request(domain, timeoutInS, result)));
            return await result.Task;
        }

        private static IEnumerator request(string url, float timeoutInS, TaskCompletionSource<bool> result)
        {
            var req = UnityWebRequest.Head(url);
            // UnityWebRequest takes whole seconds, so the timeout is rounded up with a minimum of
            // 1: 0.3 gives 1 and 2.5 gives 3.
            req.timeout = Mathf.Max(1, Mathf.CeilToInt(timeoutInS));
            yield return req.SendWebRequest();
            // Any error counts as no internet, whether a network failure, a timeout or an HTTP
            // error status.
            result.TrySetResult(string.IsNullOrEmpty(req.error));
        }

        public void StartInternetConnectionChecks()
        {
            if (checks == null) {
                checks = StartCoroutine(checkRepeatedly());
            }
        }

        private IEnumerator checkRepeatedly()
        {
            while (true) {
                var newMode = currentMode();
                var check = hasInternetV2(checkIntervalInS);
                while (!check.IsCompleted) yield return null;
                // The mode was sampled before the request. A failed request turns it into NONE
                // even when the device reports a network.
                if (!check.Result) newMode = InetMode.NONE;
                if (newMode != lastMode) {
                    var oldMode = lastMode;
                    lastMode = newMode;
                    EventBus.Broadcast(EVENT_CONNECTIVITY_CHANGED, newMode, oldMode);
                    // This fires only on a way back from NONE; a move from WIFI to DATA broadcasts
                    // only the change event.
                    if (oldMode == InetMode.NONE) {
                        EventBus.Broadcast(EVENT_INTERNET_NOW_AVAILABLE);
                    }
                }
                // A poll can take the request's timeout plus this wait, so changes may show up to
                // about twice checkIntervalInS late.
                yield return new WaitForSeconds(checkIntervalInS);
            }
        }
    }
}
