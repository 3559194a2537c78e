/*
 * Models the camera state response and turns it into a list of problem codes. getErrorList
 * combines the camera's reported errors, each logged and tracked, with a low-battery check and a
 * video-mode check against a separate OscInfo. CameraErrors lists error code strings that hasError
 * can test for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UcGoogleAnalytics;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.Osc.OscV2
{
    public class OscState
    {
        public string fingerprint { get; set; }
        public State state { get; set; }

        public int getAPIVersion()
        {
            // A missing state block is treated as API version 1.
            if (state == null)
                return 1;

            return state._apiVersion;
        }

        public bool hasError(string error)
        {
            // Matches case-insensitively over the reported error list. Requires state to be
            // non-null, and returns false when no error list was reported.
            return state._cameraError != null && state._cameraError.Contains(error, StringComparer.OrdinalIgnoreCase);
        }

        public List<string> getErrorList(OscInfo info)
        {
            var errorList = new List<string>();
            var elist = state._cameraError;
            if (!elist.isNullOrEmpty())
            {
                var modelInfo = "";
                if (info != null)
                {
                    modelInfo = ", " + info.model + " : " + info.firmwareVersion;
                }
                foreach (var ce in elist)
                {
                    Log.e("camera " + modelInfo + " reported cameraError: " + ce, null);
                    AnalyticsHelper.TrackEvent("OscApi-state", "cameraError", ce, -1, null);
                }
                errorList.AddRange(elist);
            }

            // The threshold is inclusive: a level of 0.33 or lower, including 0, adds BATTERY_LOW.
            // Example: errors [NO_MEMORY] with level 0.3 give [NO_MEMORY, BATTERY_LOW].
            if (state.batteryLevel <= 0.33f)
            {
                errorList.Add("BATTERY_LOW");
            }

            // VIDEO_ON depends on info, not state. A null info or an empty captureMode skips this
            // check, and the match on "video" is case-sensitive.
            if (info != null && !info.captureMode.isNullOrEmpty() && info.captureMode.ToString().Equals("video"))
            {
                Log.e("state.captureMode: " + info.captureMode, null);
                errorList.Add("VIDEO_ON");
            }

            return errorList;
        }
    }

    public class CameraErrors
    {
        public const string NO_MEMORY = "NO_MEMORY";
        public const string WRITING_DATA = "WRITING_DATA";
        public const string FILE_NUMBER_OVER = "FILE_NUMBER_OVER";
        public const string NO_DATE_SETTING = "NO_DATE_SETTING";
        public const string COMPASS_CALIBRATION = "COMPASS_CALIBRATION";
        public const string CARD_DETECT_FAIL = "CARD_DETECT_FAIL";
        public const string CAPTURE_HW_FAILED = "CAPTURE_HW_FAILED";
        public const string CANT_USE_THIS_CARD = "CANT_USE_THIS_CARD";
        public const string FORMAT_INTERNAL_MEM = "FORMAT_INTERNAL_MEM";
        public const string FORMAT_CARD = "FORMAT_CARD";
        public const string INTERNAL_MEM_ACCESS_FAIL = "INTERNAL_MEM_ACCESS_FAIL";
        public const string CARD_ACCESS_FAIL = "CARD_ACCESS_FAIL";
        public const string UNEXPECTED_ERROR = "UNEXPECTED_ERROR";
        public const string BATTERY_CHARGE_FAIL = "BATTERY_CHARGE_FAIL";
        public const string HIGH_TEMPERATURE = "HIGH_TEMPERATURE";
    }
}
