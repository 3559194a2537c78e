/*
 * Data classes for the VIRB camera's JSON replies: the snapPicture result with its media entry,
 * the deviceInfo reply holding an array of devices, and the status reply. VIRBInfo reads only the
 * first device entry and returns an empty string when the array is empty. VIRBStatus turns its raw
 * battery and photo counts into the fraction and the low-battery and low-storage checks that
 * getAllCamErrors uses.
 */
using System;

namespace VIRBCam
{

    [Serializable]
    public class VirbCaptureResponce
    {
        public long result { get; set; }

        public Media media { get; set; }
    }

    [Serializable]
    public class Media
    {
        public string type { get; set; }
        public string url { get; set; }
        public string thumbUrl { get; set; }
        public string name { get; set; }
    }

    [Serializable]
    public class DeviceInfo
    {
        public string model { get; set; }
        public long firmware { get; set; }
        public string type { get; set; }
        public string partNumber { get; set; }
        public long deviceId { get; set; }
        public string macAddress { get; set; }
    }

    [Serializable]
    public class VIRBInfo
    {
        public DeviceInfo[] deviceInfo { get; set; }

        public long result { get; set; }

        public string firmwareVersion()
        {
            // Uses only the first device; the long firmware value is returned as its plain decimal
            // text.
            if (deviceInfo.Length == 0) return "";
            return deviceInfo[0].firmware.ToString();
        }

        public string manufacturerName()
        {
            if (deviceInfo.Length == 0) return "";
            return deviceInfo[0].type;
        }

        public string modelNo()
        {
            if (deviceInfo.Length == 0) return "";
            return deviceInfo[0].model;
        }

        public string serialNo()
        {
            if (deviceInfo.Length == 0) return "";
            // The serial number is deviceId as decimal text.
            return deviceInfo[0].deviceId.ToString();
        }
    }

    [Serializable]
    public class VIRBStatus
    {
        public long apiMin { get; set; }
        public long apiMax { get; set; }

        public long totalSpace { get; set; }

        public long availableSpace { get; set; }

        public long gpsAccuracy { get; set; }
        public double gpsLatitude { get; set; }
        public double gpsLongitude { get; set; }
        public long speed { get; set; }
        public long antSensor { get; set; }
        public long btSensor { get; set; }
        public long btHeadset { get; set; }
        public long wifiSensor { get; set; }
        public long recordingTimeRemaining { get; set; }
        public long photosRemaining { get; set; }
        public long photoCount { get; set; }
        public long recordingTime { get; set; }
        public string wifiMode { get; set; }
        public string state { get; set; }
        public long lastMediaEventTime { get; set; }
        public float batteryLevel { get; set; }

        public long result { get; set; }
        public int batteryChargingState { get; set; }

        public float batteryLvl()
        {
            // Turns the 0 to 100 level into a fraction, so a level of 75 gives 0.75.
            return batteryLevel / 100f;
        }

        public bool isBatteryLow()
        {
            // Strictly below 30: a level of 29.9 counts as low and a level of 30 does not.
            return this.batteryLevel < 30f;
        }

        public bool isStorageLow()
        {
            // Storage is judged by photos remaining, not by availableSpace: 9 remaining counts as
            // low and 10 does not.
            return this.photosRemaining < 10;
        }
    }
}
