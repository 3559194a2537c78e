/*
 * Data shapes for the camera's state reply and for the command names it accepts. OscState reads
 * State's batteryLevel, _cameraError and _apiVersion. Battery nests separate battery readings, and
 * Commands holds the constant command strings. State and Battery are plain properties with no
 * constructors, so any field left unset stays null, 0 or false.
 */
using System.Collections.Generic;

namespace UcJobWalk.Osc.OscV2
{
    public class State
    {
        /// <summary>
        /// The OptionParameters builders omit the sessionId key whenever the session ID they are
        /// given is null or empty.
        /// </summary>
        public string sessionId { get; set; }
        /// <summary>
        /// A 0 to 1 fraction; OscState.getErrorList compares it with 0.33.
        /// </summary>
        public double batteryLevel { get; set; }
        public bool storageChanged { get; set; }
        public string _captureStatus { get; set; }
        public int _recordedTime { get; set; }
        public int _recordableTime { get; set; }
        public int _compositeShootingElapsedTime { get; set; }
        public string _latestFileUri { get; set; }
        public string _batteryState { get; set; }
        /// <summary>
        /// OscState.getAPIVersion returns this value whenever a State exists, so if it is never set
        /// the result is 0, not the 1 used when State itself is null.
        /// </summary>
        public int _apiVersion { get; set; }
        public string storageUri { get; set; }
        public string _latestFileUrl { get; set; }
        public int _capturedPictures { get; set; }
        /// <summary>
        /// May be null when the camera reports no errors; OscState.hasError guards against that.
        /// </summary>
        public List<string> _cameraError { get; set; }
        public Battery _battery { get; set; }
        public int _cam_state { get; set; }
        public List<int> _idRes { get; set; }
        public bool _pluginRunning { get; set; }
        public bool _pluginWebServer { get; set; }
        public string _cardState { get; set; }
        /// <summary>
        /// Both captureStatus and _captureStatus exist, so either key in the reply fills a
        /// property.
        /// </summary>
        public string captureStatus { get; set; }
    }
    public class Battery
    {
        /// <summary>
        /// Separate from State.batteryLevel, which is the only battery value that getErrorList
        /// checks.
        /// </summary>
        public float battery_level { get; set; }
        public float battery_charge { get; set; }
        public float tmp { get; set; }
        public float int_tmp { get; set; }
    }
    /// <summary>
    /// Command names sent as the "name" field of an /osc/commands/execute body. The underscore ones
    /// are vendor-specific commands.
    /// </summary>
    public class Commands
    {
        public const string startSession = "camera.startSession";
        public const string updateSession = "camera.updateSession";
        public const string closeSession = "camera.closeSession";
        public const string _finishWlan = "camera._finishWlan";
        /// <summary>
        /// takePicture and _takePicture are distinct strings, so choosing one or the other changes
        /// the name sent in the execute body.
        /// </summary>
        public const string takePicture = "camera.takePicture";
        public const string startCapture = "camera.startCapture";
        public const string stopCapture = "camera.stopCapture";
        public const string listImages = "camera.listImages";
        public const string _listAll = "camera._listAll";
        public const string delete = "camera.delete";
        public const string getImage = "camera.getImage";
        public const string _getVideo = "camera._getVideo";
        public const string _getLivePreview = "camera._getLivePreview";
        public const string getMetadata = "camera.getMetadata";
        public const string getOptions = "camera.getOptions";
        public const string setOptions = "camera.setOptions";
        public const string _getMySetting = "camera._getMySetting";
        public const string _setMySetting = "camera._setMySetting";
        public const string _stopSelfTimer = "camera._stopSelfTimer";
        public const string _connect = "camera._connect";
        public const string _disconnect = "camera._disconnect";
        public const string _takePicture = "camera._takePicture";
        public const string _getResult = "camera._getResult";
        public const string listFiles = "camera.listFiles";
    }
}
