/*
 * Lazily creates one GameObject carrying this component as the static instance, cleared again when
 * that component is destroyed. startGpsListener starts Unity's location service with the two
 * distance fields and polls its status once a second in a coroutine. onStarted runs only if the
 * service reaches Running; it is skipped without notice if the service fails. IsGpsActive
 * delegates to LocationServiceExt.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// Starts and stops the device GPS with the wanted accuracy and update distance, and calls
    /// back once it delivers.
    /// </summary>
    public class GpsLocationListener : MonoBehaviour
    {
        private static GpsLocationListener _instance;

        public float desiredAccuracyInMeters = 10;
        public float updateDistanceInMeters = 10;

        public LocationServiceExt locationServiceExtended = new LocationServiceExt(false);

        public static GpsLocationListener instance(bool createIfNull = true)
        {
            // Unity's == treats a destroyed component as null, so a fresh one is created in that
            // case.
            if (_instance == null && createIfNull)
            {
                _instance = new GameObject("GpsLocationListener").AddComponent<GpsLocationListener>();
            }
            return _instance;
        }

        public bool IsGpsActive()
        {
            return locationServiceExtended.IsGpsActive();
        }

        public void startGpsListener(Action onStarted)
        {
            StartCoroutine(waitForLocationService(onStarted));
        }

        public void StopGpsListener()
        {
            Input.location.Stop();
        }

        private IEnumerator waitForLocationService(Action onStarted)
        {
            Input.location.Start(desiredAccuracyInMeters, updateDistanceInMeters);
            // Polling has no time limit; it continues for as long as the status stays
            // Initializing.
            while (Input.location.status == LocationServiceStatus.Initializing)
            {
                yield return new WaitForSeconds(1);
            }
            if (Input.location.status == LocationServiceStatus.Running)
            {
                onStarted?.Invoke();
            }
        }

        private void OnDestroy()
        {
            if (_instance == this)
            {
                _instance = null;
            }
        }
    }
}
