/*
 * A thin wrapper over Unity's Input.location. The constructor can start the service with default
 * settings, and IsGpsActive needs both the user's permission and a running service. lastData
 * copies Unity's LocationInfo into a plain struct, building a new copy on every read, so two reads
 * in a row can hold different fixes.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// The device location service: whether GPS is on and delivering, and the last fix.
    /// </summary>
    public class LocationServiceExt
    {
        public LocationServiceExt(bool startService)
        {
            if (startService)
            {
                Input.location.Start();
            }
        }

        public bool IsGpsActive()
        {
            return Input.location.isEnabledByUser && Input.location.status == LocationServiceStatus.Running;
        }

        public LocationInfoExt lastData => new LocationInfoExt(Input.location.lastData);
    }

    /// <summary>
    /// One location fix.
    /// </summary>
    public struct LocationInfoExt
    {
        public float latitude;
        public float longitude;
        public float altitude;
        public float horizontalAccuracy;
        public float verticalAccuracy;
        /// <summary>
        /// Seconds since 1970, kept as the double that Unity reports.
        /// </summary>
        public double timestamp;

        public LocationInfoExt(LocationInfo info)
        {
            latitude = info.latitude;
            longitude = info.longitude;
            altitude = info.altitude;
            horizontalAccuracy = info.horizontalAccuracy;
            verticalAccuracy = info.verticalAccuracy;
            timestamp = info.timestamp;
        }
    }
}
