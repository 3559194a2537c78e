/*
 * Holds the camera description from the OSC info response and an extension that reports some of
 * its fields as analytics events. Endpoints carries the port numbers nested in that description.
 */
using System.Collections.Generic;
using UnityEngine;
using UcGoogleAnalytics;

namespace UcJobWalk.Osc.OscV2
{
    public class OscInfo
    {
        public string manufacturer { get; set; }
        public string model { get; set; }
        public string serialNumber { get; set; }
        public string firmwareVersion { get; set; }
        public string supportUrl { get; set; }
        public List<int> apiLevel { get; set; }
        public Endpoints endpoints { get; set; }
        public bool gps { get; set; }
        public bool gyro { get; set; }
        public int uptime { get; set; }
        public List<string> api { get; set; }
        public string _bluetoothMacAddress { get; set; }
        public string _wlanMacAddress { get; set; }
        public Dictionary<string, object> _vendorSpecific { get; set; }

        /// <summary>
        /// Unlike the other members, captureMode is a plain field; OscState.getErrorList reads it
        /// to decide on VIDEO_ON.
        /// </summary>
        public string captureMode;

        public const string CAPTURE_STATUS_IDLE = "idle";
        public const string CAPTURE_STATUS_SHOOTING = "shooting";
    }

    public static class OscInfoAnalytics
    {
        /// <summary>
        /// Sends four events under the category OscApi-info. The first three put the string field
        /// in the label with -1 as the value. Uptime goes into the numeric value under a fixed
        /// label.
        /// </summary>
        public static void sendToAnalytics(this OscInfo info)
        {
            AnalyticsHelper.TrackEvent("OscApi-info", "manufacturer", info.manufacturer, -1, null);
            AnalyticsHelper.TrackEvent("OscApi-info", "model", info.model, -1, null);
            AnalyticsHelper.TrackEvent("OscApi-info", "firmwareVersion", info.firmwareVersion, -1, null);
            AnalyticsHelper.TrackEvent("OscApi-info", "uptime", "uptime", info.uptime, null);
        }
    }

    public class Endpoints
    {
        public int httpPort { get; set; }
        public int httpUpdatesPort { get; set; }
        public int httpUpdatePort { get; set; }
    }
}
