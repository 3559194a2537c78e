/*
 * Talks to a Fly360 camera over HTTP and adapts it to the Cam360Connection interface, with small
 * serializable classes that hold the camera's info and status replies. Every request goes to a URL
 * built from fly360CameraBaseUrl, which connect may replace with the router IP, and every request
 * carries the shared headers. pingCamera, getStatus and getInfo each set isConnected from whether
 * their own request succeeded, so the flag reflects the most recent of those calls. Taking a photo
 * takes two requests: a POST triggers the capture and its location response header names the file,
 * then a GET downloads the bytes. The recording, saving and metadata members throw instead of
 * doing work.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcJobWalk.Osc;

namespace Fly360Cam
{
    using GalroLia.Osc;
    using OscV2 = UcJobWalk.Osc.OscV2;
    using UnityEngine;
    using UnityEngine.Networking;
    using UcGoogleAnalytics;
    using RenraVo.SimpleUi.Util;

    [Serializable]
    class Fly360CamInfo
    {
        public string model_no { get; set; }

        public string ble_version { get; set; }

        public string serial_no { get; set; }

        public string hw_version { get; set; }

        public string mac_address { get; set; }

        public string name { get; set; }

        public string system_id { get; set; }

        public string manufacturer { get; set; }

        public string sw_version { get; set; }
        
        public string firmwareVersion() {
            return sw_version;
        }

        public string manufacturerName() {
            return manufacturer;
        }
        public  string modelNo() {
            return model_no;
        }

        public string serialNo() {
            return serial_no;
        }
    }

    [Serializable]
    class Fly360CamStatus
    {
        public Fly360CamCamStatus cam_status { get; set; }

        public Fly360CamBattery battery { get; set; }

        public Fly360CamStorage storage { get; set; }

        public Fly360CamPower power { get; set; }

        public float batteryLevel()
        {
            // Turns the camera's 0 to 100 level into a fraction, so a level of 80 gives 0.8;
            // battery must be present in the reply.
            return battery.level / 100f;
        }

        public bool isBatteryLow()
        {
            // Uses the flag the camera reports rather than a threshold on battery.level;
            // cam_status must be present in the reply.
            return cam_status.low_battery;
        }

        public bool isStorageLow()
        {
            return this.cam_status.low_storage;
        }
    }

    [Serializable]
    class Fly360CamCamStatus
    {
        public int mode { get; set; }

        public bool usb { get; set; }

        public bool low_battery { get; set; }

        public bool low_storage { get; set; }

        public bool high_temperature { get; set; }

        public int rec_error { get; set; }
    }

    [Serializable]
    class Fly360CamBattery
    {
        public int charge_mode { get; set; }

        public int level { get; set; }

        public int status { get; set; }
    }

    [Serializable]
    class Fly360CamStorage
    {
        public int capacity { get; set; }

        public int usage { get; set; }

        public int available { get; set; }
    }

    [Serializable]
    class Fly360CamPower
    {
        public int mode { get; set; }
    }


    /// <summary>
    /// Because connect, takePicture and the other interface members are implemented explicitly,
    /// they can only be called through a Cam360Connection reference; the recording members and the
    /// GetCamera...WhenAlreadyConnected methods are public.
    /// </summary>
    public class Fly360CamConnection : MonoBehaviour, Cam360Connection
    {
        private const string testAddress = "https://fly360-mock.example";
        private const string http = "http://";
        private const string subURL = "/360fly";
        private const string CAMERA_NAME = "Fly360Cam";


        /// <summary>
        /// Written only by getInfo on success, so it stays null until an info request has
        /// succeeded, and the GetCamera...WhenAlreadyConnected methods return null before that.
        /// </summary>
        private Fly360CamInfo camInfo;

        private String fly360CameraBaseUrl = "http://192.168.2.1";

        String statusURL
        {
            get
            {
                return fly360CameraBaseUrl + subURL + "/status";
            }
        }

        String infoURL
        {
            get
            {
                return fly360CameraBaseUrl + subURL + "/info";
            }
        }

        String pingURL
        {
            get
            {
                return fly360CameraBaseUrl + subURL + "/ping";
            }
        }

        String timeURL
        {
            get
            {
                return fly360CameraBaseUrl + subURL + "/time";
            }
        }
  
        String takePhotoURL
        { 
            get
            {
                return fly360CameraBaseUrl + subURL + "/camera/photo"  ;
            }
        }

        /// <summary>
        /// Static, so every instance sends the same version and content-type headers on each
        /// request.
        /// </summary>
        static Dictionary<string, string> headers = new Dictionary<string, string>()
        {{"X-360fly-API-Version", "v1.0.0"}, {"Content-type", "application/json"}};

        /// <summary>
        /// True after the latest ping, status or info request succeeded, false after one failed.
        /// </summary>
        public bool isConnected = false;

        void Cam360Connection.connect(Action onCameraConnected,
            int retryCounter = 100,
            Action onCamNotFound = null,
            String ipAddress = null, int timeout = -1)
        {
            // Forwards the retry settings to the private connect, which runs the ping-and-retry
            // loop.
            connect(onCameraConnected,
                retryCounter: retryCounter,
                onCamNotFound: onCamNotFound,
                ipAddress: ipAddress);
        }

        bool Cam360Connection.takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress,
            Action<Cam360StatusError> onError, ref Action cancelAction)
        {
            // Returns true as soon as the capture request is started; success, progress and
            // failure arrive later through the callbacks.
            takePhoto(onPictureTaken, onProgress, onError);
            return true;
        }

        public Task<bool> StartRecording()
        {
            // These recording members and GetMetadata throw VideoRecordingNotSupportedException
            // directly rather than returning a faulted task, so the exception reaches the caller
            // at the call itself.
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME,
                RecordingExceptions.VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<bool> IsRecording()
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME,
                RecordingExceptions.VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<OscV2.CameraCaptureResult> StopRecording()
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME,
                RecordingExceptions.VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<bool> SaveVideo(OscV2.CameraCaptureResult camCaptureResult, FileX location,
            Action<float> onProgress)
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME,
                RecordingExceptions.VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<Metadata> GetMetadata(OscV2.CameraCaptureResult camCaptureResult)
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME,
                RecordingExceptions.VideoRecordingNotSupportedException.METADATA_EXCEPTION_MESSAGE);
        }

        void Cam360Connection.setHdrMode(bool useHDR, Action<bool> onComplete)
        {
            // Reports the inverse of the request: asking for HDR gives false, asking to turn it
            // off gives true.
            Log.e("HDR Mode not supported");
            onComplete?.InvokeIfNotNull(!useHDR);
        }

        /// <summary>
        /// getStatus passes null on failure, which gives an empty list.
        /// </summary>
        void Cam360Connection.getAllCamErrors(Action<List<string>> onResult)
        {
            this.getStatus(state =>
            {
                // The two checks are independent and run in a fixed order, so the list holds zero,
                // one or two entries; with both flags set it is BATTERY_LOW then
                // CAMERA_STORAGE_LOW.
                var errors = new List<string>();

                if (state != null && state.isBatteryLow())
                {
                    errors.Add("BATTERY_LOW");
                }

                if (state != null && state.isStorageLow())
                {
                    errors.Add("CAMERA_STORAGE_LOW");
                }

                onResult.Invoke(errors);
            });
        }

        void Cam360Connection.checkCameraConnection(Action<bool> onComplete)
        {
            // A successful ping also sets isConnected to true, and a failed one sets it to false.
            pingCamera(onComplete);
        }


        void Cam360Connection.SetLastCameraUsedAnalytics()
        {
            // Sends a fresh info request instead of reading camInfo; getInfo also updates camInfo,
            // and on failure the dimension is set with a null model.
            this.getInfo(info =>
            {
                AnalyticsHelper.addGlobalDimensions("lastCameraUsed", info?.model_no);
            });
        }

        bool Cam360Connection.destroy()
        {
            return CoreUnityExtensions.aEx_destroyGameObject(this, false);
        }

        public string GetCameraModelWhenAlreadyConnected()
        {
            // Throws InvalidOperationException when isConnectedToCamera is false; otherwise the
            // model comes from camInfo, or null if no info request has succeeded yet.
            if (!this.isConnectedToCamera())
            {
                throw new InvalidOperationException(
                    "Camera not yet connected to the phone! Not able to retreive model");
            }

            return camInfo?.model_no;
        }

        public string GetCameraFirmwareWhenAlreadyConnected()
        {
            if (!this.isConnectedToCamera())
            {
                throw new InvalidOperationException(
                    "Camera not yet connected to the phone! Not able to retreive model");
            }

            return camInfo?.firmwareVersion();
        }

        private void connect(Action onCameraConnected,
            int retryCounter = 100,
            Action onCamNotFound = null,
            String ipAddress = null)
        {
            // The router IP is looked up again on every attempt, including each retry, so the base
            // URL can change between attempts; when it is null, the current base URL is kept.
            String ip = iOSUtils.getRouterIP();
            if (ip != null)
            {
                fly360CameraBaseUrl = http + ip;
            }

            // With retryCounter 3, the first failed ping lowers it to 2 and retries, the second
            // lowers it to 1 and retries, and the third lowers it to 0 and calls onCamNotFound,
            // for three pings in all. Each retry starts from the failure callback, with no delay
            // between attempts.
            pingCamera(success =>
            {
                if (success)
                {
                    onCameraConnected?.Invoke();
                }
                else if (--retryCounter == 0)
                {
                    onCamNotFound?.Invoke();
                }
                else
                {
                    this.connect(onCameraConnected,
                        retryCounter: retryCounter,
                        onCamNotFound: onCamNotFound,
                        ipAddress: ipAddress);
                }
            });
        }

        private void takePhoto(Action<byte[]> onPictureTaken, Action<float> onProgress,
            Action<Cam360StatusError> onError)
        {
            // Reports 0.1 before sending; after this, progress values come only from the download
            // request.
            onProgress?.InvokeIfNotNull(0.1f);
            // The empty POST triggers the capture; only the location header of its response is
            // read, not the body.
            var request = UnityWebRequest.Post(uri: takePhotoURL, "");
            request.SetRequestHeaders(headers);
            request
                .SendV2(61000)
                .onSuccess((UnityWebRequest req) =>
                {
                    string url = req.GetResponseHeader("location");
                    if (!url.isNullOrEmpty())
                    {
                        // A location that starts with http is used as is; any other value is taken
                        // as a path and appended to fly360CameraBaseUrl.
                        var photoRequest = UnityWebRequest.Get(url.StartsWith("http")
                            ? url
                            : fly360CameraBaseUrl + url);
                        var photoCall = photoRequest.SendV2(61000);
                        photoCall.onSuccess((UnityWebRequest r) => { onPictureTaken.Invoke(r.downloadHandler.data); });
                        photoCall.onProgress = onProgress;
                        photoCall.onError = ((e) =>
                        {
                            onError?.InvokeIfNotNull(new Cam360StatusError("-1", "Image download failed"));
                            Log.e(e);
                        });
                    }
                    else
                    {
                        // A missing or empty location reports code 404 and then progress 1, even
                        // though no bytes arrive.
                        onError?.InvokeIfNotNull(new Cam360StatusError("404",
                            "Image was not captured, file url is empty"));
                        onProgress?.InvokeIfNotNull(1f);
                    }
                }).onError =
                ((e) =>
                {
                    // A failure of the capture POST itself; it shares code -1 with the download
                    // failure above, and only the message tells the two apart.
                    onError?.InvokeIfNotNull(new Cam360StatusError("-1", "Image capture failed"));
                    Log.e(e);
                });
        }

        private void pingCamera(Action<bool> onComplete)
        {
            var request = UnityWebRequest.Get(uri: pingURL);
            request.SetRequestHeaders(headers);
            request
                .SendV2(timeout: 5000)
                .onSuccess((string obj) =>
                {
                    isConnected = true;
                    onComplete?.InvokeIfNotNull(true);
                }).onError = ((e) =>
            {
                isConnected = false;
                onComplete?.InvokeIfNotNull(false);
                Log.e(e);
            });
        }

        private void getStatus(Action<Fly360CamStatus> onComplete)
        {
            var request = UnityWebRequest.Get(uri: statusURL);
            request.SetRequestHeaders(headers);
            request
                .SendV2(timeout: 61000)
                .onSuccess((Fly360CamStatus obj) =>
                {
                    isConnected = true;
                    // On failure the callback gets null, which getAllCamErrors treats as having no
                    // errors.
                    onComplete?.InvokeIfNotNull(obj);
                }).onError = ((e) =>
            {
                isConnected = false;
                onComplete?.InvokeIfNotNull(null);
                Log.e(e);
            });
        }

        private void getInfo(Action<Fly360CamInfo> onComplete)
        {
            var request = UnityWebRequest.Get(uri: infoURL);
            request.SetRequestHeaders(headers);
            request
                .SendV2(timeout: 61000)
                .onSuccess((Fly360CamInfo obj) =>
                {
                    isConnected = true;
                    // This is the only place camInfo is written.
                    camInfo = obj;
                    onComplete?.InvokeIfNotNull(obj);
                }).onError = ((e) =>
            {
                isConnected = false;
                onComplete?.InvokeIfNotNull(null);
                Log.e(e);
            });
        }

        public Task<bool> IsSDCardMissingAndRequired()
        {
            // Always reports false, without asking the camera.
            return Task.FromResult(false);
        }
    }
}
