/*
 * Builds parameter dictionaries for the OSC camera.getOptions and camera.setOptions commands,
 * which a JSON writer later serializes. Every builder creates new dictionaries on each call, so
 * callers may modify the results. Most builders add sessionId only when isNullOrEmpty reports the
 * id as non-empty, so one code path serves calls with and without a session. The totalSpace and
 * captureStatus builders never add a session id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UcJobWalk.Osc.OscV2
{
    public class OptionParameters
    {
        /// <summary>
        /// Sent as _maxRecordableTime with every capture-mode change, for image mode as well as
        /// video.
        /// </summary>
        static int MAX_RECORDABLE_TIME_IN_SECONDS = 1500; //25 minutes

        //ref: https://developers.google.com/streetview/open-spherical-camera/guides/osc/commands#getoptions
        public static Dictionary<string, object> OptionsWithNames(string sessionID,
            List<string> optionNames)
        {
            var postParam = new Dictionary<string, object>();

            if (!sessionID.isNullOrEmpty())
                postParam.Add("sessionId", sessionID);

            // The list is stored by reference, not copied, so changes made to optionNames before
            // serialization appear in the request.
            postParam.Add("optionNames", optionNames);

            return postParam;
        }

        /** For HDR Commands**/

        //ref: https://developers.google.com/streetview/open-spherical-camera/guides/osc/commands#getoptions
        public static Dictionary<string, object> HRDGetOptions(string sessionID)
        {
            var postParam = new Dictionary<string, object>();

            if (!sessionID.isNullOrEmpty())
                postParam.Add("sessionId", sessionID);

            var optionNames = new[] { "hdr", "hdrSupport" };
            postParam.Add("optionNames", optionNames);

            return postParam;
        }

        //ref: https://developers.google.com/streetview/open-spherical-camera/guides/osc/commands#setoptions
        public static Dictionary<string, object> HRDSetOptions(string sessionID,
            bool useHDR)
        {
            var postParam = new Dictionary<string, object>();
            var option = new Dictionary<string, object>();

            // With a session id, hdr is a boolean; without one, it becomes the string "hdr" or
            // "off". The JSON type of the value therefore depends on the session. Example: useHDR
            // true with no session gives {"options":{"hdr":"hdr"}}.
            if (!sessionID.isNullOrEmpty())
            {
                postParam.Add("sessionId", sessionID);
                option.Add("hdr", useHDR);
            }
            else
            {
                //If no sessionId, HDR is choosed between "off" or "hdr".
                option.Add("hdr", useHDR ? "hdr" : "off");
            }

            postParam.Add("options", option);

            return postParam;
        }

        /* For date */
        public static Dictionary<string, object> dateSetOptions(string sessionID,
            DateTime date)
        {
            var postParam = new Dictionary<string, object>();
            var option = new Dictionary<string, object>();

            var datePattern = "yyyy:MM:dd HH:mm:sszzz";
            // The custom pattern yields colon-separated date fields, a space, a 24-hour time and
            // zzz's signed hours:minutes offset. InvariantCulture keeps ':' as the separator
            // whatever the device culture is.
            var dateTimeZone = date.ToString(datePattern, CultureInfo.InvariantCulture);

            //Starting from OSC_SDK v2.0, without the session ID other parameters cannot be changed. 
            if (!sessionID.isNullOrEmpty())
                postParam.Add("sessionId", sessionID);
            // dateTimeZone is set whether or not a session id was given.
            option.Add("dateTimeZone", dateTimeZone);
            postParam.Add("options", option);

            return postParam;
        }

        //ref: https://developers.google.com/streetview/open-spherical-camera/guides/osc/commands#setoptions
        public static Dictionary<string, object> SleepDelaySetOptions(string sessionID, int sleepDelay)
        {
            var postParam = new Dictionary<string, object>();
            var option = new Dictionary<string, object>
            {
                {"sleepDelay", sleepDelay}
            };

            if (!sessionID.isNullOrEmpty())
                postParam.Add("sessionId", sessionID);

            postParam.Add("options", option);

            return postParam;
        }

        //Reference: https://developers.google.com/streetview/open-spherical-camera/guides/osc/commands#getoptions
        public static Dictionary<string, object> TotalSpaceGetOptions()
        {
            // Takes no session id; the result is only {"optionNames":["totalSpace"]}.
            var postParam = new Dictionary<string, object>();

            var optionNames = new[] { "totalSpace" };

            postParam.Add("optionNames", optionNames);

            return postParam;
        }


        public static Dictionary<string, object> CaptureStatusOptions()
        {
            var postParam = new Dictionary<string, object>();

            var optionNames = new[] { "captureStatus" };

            postParam.Add("optionNames", optionNames);

            return postParam;
        }

        public static Dictionary<string, object> imageModeSetOptions(string sessionID = null)
        {
            return captureModeSetOptions("image", sessionID);
        }

        /// <summary>
        /// Shared by the image and video wrappers. Both branches add the same captureMode and
        /// _maxRecordableTime entries, so a session id changes only whether sessionId is present.
        /// Example: "video" with no session gives
        /// {"options":{"captureMode":"video","_maxRecordableTime":1500}}.
        /// </summary>
        static Dictionary<string, object> captureModeSetOptions(string mode, string sessionID = null)
        {
            var postParam = new Dictionary<string, object>();
            var options = new Dictionary<string, object>();

            if (!sessionID.isNullOrEmpty())
            {
                postParam.Add("sessionId", sessionID);
                options.Add("captureMode", mode);
                options.Add("_maxRecordableTime", MAX_RECORDABLE_TIME_IN_SECONDS);
            }
            else
            {
                options.Add("captureMode", mode);
                options.Add("_maxRecordableTime", MAX_RECORDABLE_TIME_IN_SECONDS);
            }

            postParam.Add("options", options);

            return postParam;
        }

        public static Dictionary<string, object> videoModeSetOptions(string sessionID = null)
        {
            return captureModeSetOptions("video", sessionID);
        }
    }
}
