/*
 * Talks to a VIRB camera by posting JSON commands to one fixed URL, and adapts it to the
 * Cam360Connection interface. Each request replaces its upload handler with a one-line command
 * body: status for pings and status reads, deviceInfo for info, and snapPicture for captures.
 * After a successful connect it caches status and info in public fields, and getCamState and
 * requestInfo refresh them. Photo capture takes two requests: the snapPicture reply gives the
 * media URL, which is then downloaded. Only pingCamera changes isConnected, and the recording,
 * saving and metadata members throw.
 */
using System;
using System.Threading.Tasks;
using UcJobWalk.Osc;

namespace VIRBCam
{
    using GalroLia.Osc;
    using OscV2 = UcJobWalk.Osc.OscV2;
    using UnityEngine;
    using UnityEngine.Networking;
    using UcGoogleAnalytics;
    using RenraVo.SimpleUi.Util;

    public class VIRBCamConnection : MonoBehaviour, Cam360Connection
    {
        private const string testAddress = "https://virb-mock.example/";
        private const string http = "http://";
        private const string baseUrl = "http://192.168.0.1";
        private const string subURL = "/virb";
        private const string CAMERA_NAME = "VIRB";

        /// <summary>
        /// Built from constants, so every command goes to this one URL and it cannot change at
        /// runtime.
        /// </summary>
        private const string commandURL = baseUrl + subURL;

        /// <summary>
        /// Set to true or false only by pingCamera.
        /// </summary>
        public bool isConnected = false;

        /// <summary>
        /// Filled after a successful connect and by getCamState and requestInfo; set to null when
        /// those requests fail, because the request methods pass null on error.
        /// </summary>
        public VIRBStatus status;
        public VIRBInfo info;

        void Cam360Connection.connect(Action onCameraConnected,
            int retryCounter = 100,
            Action onCamNotFound = null,
            String ipAddress = null, int timeout = -1)
        {
            connectInternal(onCameraConnected, retryCounter: retryCounter, onCamNotFound: onCamNotFound,
                ipAddress: ipAddress);
        }

        private void connectInternal(Action onCameraConnected,
            int retryCounter = 100,
            Action onCamNotFound = null,
            String ipAddress = null)
        {
            // Retries count down as in the Fly360 connection: a retryCounter of 3 allows three
            // pings before onCamNotFound. On success the caller's callback runs first and only
            // then do the status and info requests start, so status and info still hold their
            // earlier values (null on first connect) while onCameraConnected runs.
            pingCamera(success =>
            {
                if (success)
                {
                    onCameraConnected?.Invoke();
                    getStatus(status => { this.status = status; });
                    getInfo(info => { this.info = info; });
                }
                else if (--retryCounter == 0)
                {
                    onCamNotFound?.Invoke();
                }
                else
                {
                    this.connectInternal(onCameraConnected,
                        retryCounter: retryCounter,
                        onCamNotFound: onCamNotFound,
                        ipAddress: ipAddress);
                }
            });
        }


        public void getCamState(Action<VIRBStatus> onComplete)
        {
            // Refreshes the cached status and passes it on; when the request fails, both the cache
            // and the callback receive null.
            getStatus(status =>
            {
                this.status = status;
                onComplete?.InvokeIfNotNull(status);
            });
        }


        public void requestInfo(Action<VIRBInfo> onComplete)
        {
            getInfo(info =>
            {
                this.info = info;
                onComplete?.InvokeIfNotNull(info);
            });
        }


        public void isHDRAvailable(Action<bool> onComplete)
        {
            // Always reports false, without asking the camera.
            onComplete?.InvokeIfNotNull(false); //virb hdr support
        }

        void Cam360Connection.checkCameraConnection(Action<bool> onComplete)
        {
            pingCamera(onComplete);
        }

        public Task<Metadata> GetMetadata(OscV2.CameraCaptureResult camCaptureResult)
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME,
                RecordingExceptions.VideoRecordingNotSupportedException.METADATA_EXCEPTION_MESSAGE);
        }

        void Cam360Connection.setHdrMode(bool useHDR, Action<bool> onComplete)
        {
            // Reports false whatever useHDR is, and logs nothing.
            onComplete?.InvokeIfNotNull(false); //virb hdr not supported
        }

        /// <summary>
        /// getStatus passes null on a failed request, which gives an empty list.
        /// </summary>
        void Cam360Connection.getAllCamErrors(Action<System.Collections.Generic.List<string>> onResult)
        {
            // Low battery and low storage are computed in VIRBStatus from thresholds, so a battery
            // level of 25 with 5 photos remaining gives both BATTERY_LOW and CAMERA_STORAGE_LOW.
            this.getStatus(state =>
            {
                System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();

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

        bool Cam360Connection.takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress,
            Action<Cam360StatusError> onError, ref Action cancelAction)
        {
            // Wraps takePhoto's error callback, which gives the message first and the code second,
            // into a Cam360StatusError.
            takePhoto(onPictureTaken, onProgress,
                onError: (msg, code) => { onError?.InvokeIfNotNull(new Cam360StatusError(code: code, message: msg)); });
            return true;
        }


        public Task<bool> SaveVideo(OscV2.CameraCaptureResult camCaptureResult, FileX location, Action<float> onProgress)
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME,
                RecordingExceptions.VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<bool> StartRecording()
        {
            // Throws directly rather than returning a faulted task, like the other recording
            // members.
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

        void Cam360Connection.SetLastCameraUsedAnalytics()
        {
            // Reads the cached info without a request, so the dimension is null until an info
            // request has succeeded, and an empty string when deviceInfo is empty.
            AnalyticsHelper.addGlobalDimensions("lastCameraUsed", this.info?.modelNo());
        }

        bool Cam360Connection.destroy()
        {
            return CoreUnityExtensions.aEx_destroyGameObject(this, false);
        }


        public string GetCameraModelWhenAlreadyConnected()
        {
            // Throws InvalidOperationException when isConnectedToCamera is false; otherwise the
            // model comes from the cached info, or null if none has been fetched.
            if (!this.isConnectedToCamera())
            {
                throw new InvalidOperationException(
                    "Camera not yet connected to the phone! Not able to retreive model");
            }

            return info?.modelNo();
        }

        public string GetCameraFirmwareWhenAlreadyConnected()
        {
            if (!this.isConnectedToCamera())
            {
                throw new InvalidOperationException(
                    "Camera not yet connected to the phone! Not able to retreive model");
            }

            return info?.firmwareVersion();
        }

        private void takePhoto(Action<byte[]> onPictureTaken, Action<float> onProgress,
            Action<string, string> onError = null)
        {
            onProgress?.InvokeIfNotNull(0.1f);
            var request = UnityWebRequest.Post(uri: commandURL, "");
            // Replaces the empty upload body that Post creates with the snapPicture command.
            request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(snapPictureCMDJson));
            request
                .SendV2(61000)
                .onSuccess((VirbCaptureResponce obj) =>
                {
                    // The media URL from the reply is requested as given, with no base URL added;
                    // media must be present in the reply.
                    string url = obj.media.url;
                    if (!url.isNullOrEmpty())
                    {
                        var photoRequest = UnityWebRequest.Get(url);
                        var photoCall = photoRequest.SendV2(61000);
                        photoCall.onSuccess((UnityWebRequest r) => { onPictureTaken.Invoke(r.downloadHandler.data); });
                        photoCall.onProgress = onProgress;
                        photoCall.onError = ((e) =>
                        {
                            onError?.InvokeIfNotNull("Image download failed", "-1");
                            Log.e(e);
                        });
                    }
                    else
                    {
                        // An empty URL reports code 404 and then progress 1, even though no bytes
                        // arrive.
                        onError?.InvokeIfNotNull("Image was not captured, file url is empty", "404");
                        onProgress?.InvokeIfNotNull(1f);
                    }
                }).onError =
                ((e) =>
                {
                    // A failure of the capture command itself, as opposed to the download; both
                    // use code -1.
                    onError?.InvokeIfNotNull("Image capture failed", "-1");
                    Log.e(e);
                });
        }

        private void pingCamera(Action<bool> onComplete)
        {
            // A ping sends the status command with the short timeout (5000) and ignores the reply,
            // so any successful response counts as connected.
            UnityWebRequest request = UnityWebRequest.Post(uri: commandURL, "");
            request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(statusCMDJson));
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

        private void getInfo(Action<VIRBInfo> onComplete)
        {
            UnityWebRequest request = UnityWebRequest.Post(uri: commandURL, "");
            request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(deviceInfoCMDJson));
            request
                .SendV2(timeout: 61000)
                .onSuccess((VIRBInfo obj) => { onComplete?.InvokeIfNotNull(obj); }).onError = ((e) =>
            {
                // On failure the callback gets null; requestInfo then stores null in info.
                onComplete?.InvokeIfNotNull(null);
                Log.e(e);
            });
        }

        private void getStatus(Action<VIRBStatus> onComplete)
        {
            UnityWebRequest request = UnityWebRequest.Post(uri: commandURL, "");
            request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(statusCMDJson));
            request
                .SendV2(timeout: 61000)
                .onSuccess((VIRBStatus obj) => { onComplete?.InvokeIfNotNull(obj); }).onError = ((e) =>
            {
                // On failure the callback gets null, which getAllCamErrors treats as having no
                // errors.
                onComplete?.InvokeIfNotNull(null);
                Log.e(e);
            });
        }

        /// <summary>
        /// The command bodies posted to commandURL; status serves both pingCamera and getStatus.
        /// </summary>
        const string deviceInfoCMDJson = "{\"command\":\"deviceInfo\"}";
        const string statusCMDJson = "{\"command\":\"status\"}";
        const string snapPictureCMDJson = "{\"command\":\"snapPicture\"}";

        public Task<bool> IsSDCardMissingAndRequired()
        {
            // Always reports false, without asking the camera.
            return Task.FromResult(false);
        }
    }
}
