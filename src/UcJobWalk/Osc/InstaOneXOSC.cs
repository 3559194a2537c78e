/*
 * Drives a 360 camera over the OSC HTTP protocol, using JSON command posts to the camera's execute
 * and status endpoints plus plain GETs for info and file downloads. Connection state comes from
 * polling the state endpoint, which caches camState and camInfo and sets status. Picture capture
 * posts camera.takePicture, then downloads the result by one of three paths (HDR group, getImage
 * by URI, or URL download followed by stitching). Video recording switches to video mode, starts
 * and stops capture, lists the recorded files and downloads them to disk, wrapping most steps in
 * retry loops of up to seven attempts. Long-running commands are followed by polling the status
 * endpoint every second on the main thread until they report done or error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UcGoogleAnalytics;
using UcJobWalk.Osc.OscV2;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using Action = System.Action;
using UcHoloplayer.Util;
using GalroLia.Osc;

namespace UcJobWalk.Osc
{
    /// <summary>
    /// Implements Cam360Connection as a MonoBehaviour; callback-style and Task-style methods both
    /// ultimately go through postCommand or a direct UnityWebRequest built on the URL properties
    /// below.
    /// </summary>
    public class InstaOneXOSC : MonoBehaviour, Cam360Connection
    {
        /// <summary>
        /// Default request timeout in milliseconds, used by state, info and status polling and as
        /// the fallback for connect when a negative timeout is passed; it is static and writable,
        /// so changing it affects every instance.
        /// </summary>
        public static int DEFAULT_TIMEOUT = 8000;
        private const string CAMERA_NAME = "Insta360OneX";

        /// <summary>
        /// Shared JSON content-type header applied to info, state and status requests; getImage and
        /// GetVideo build their own header dictionaries instead.
        /// </summary>
        private static Dictionary<string, string> headers = new Dictionary<string, string>
        {
            { "Content-type", "application/json" }
        };

        /// <summary>
        /// Host part of every endpoint URL; each URL property concatenates it afresh on each read,
        /// so reassigning domain redirects all later requests.
        /// </summary>
        private string domain = "192.168.42.1";
        private string http = "http://";

        private string infoURL
        {
            get { return http + domain + "/osc/info"; }
        }

        private string stateURL
        {
            get { return http + domain + "/osc/state"; }
        }

        private string executeCommandURL
        {
            get { return http + domain + "/osc/commands/execute"; }
        }

        private string statusCommandURL
        {
            get { return http + domain + "/osc/commands/status"; }
        }

        /// <summary>
        /// Download timeouts are passed straight to SendV2, which takes milliseconds here; the
        /// video value is far larger because whole recordings are streamed to disk.
        /// </summary>
        private int DEFAULT_IMAGE_DOWNLOAD_TIMEOUT = 50000; // in ms
        private int DEFAULT_VIDEO_DOWNLOAD_TIMEOUT = 5000000; // in ms
        /// <summary>
        /// Seconds to wait between discovery rounds in discoverCameraIP.
        /// </summary>
        private int DISCOVER_INTERVAL_S = 1;
        /// <summary>
        /// Ping timeout handed to the iOS pinger only; other platforms use half of DEFAULT_TIMEOUT
        /// through pingCameraWithInfo.
        /// </summary>
        private float PING_TIMEOUT_IN_SECOND = .5f;
        private string CONTENT_TYPE_FIELD = "Content-type";
        private string VIDEO_MIME_TYPE = "video/mp4";
        /// <summary>
        /// Format string whose first slot takes the attempted action and whose second takes the
        /// current CameraStatus value.
        /// </summary>
        private string CONNECTION_ERROR_MESSAGE = "Cant {0} since the camera is not connected, cam status is: {1}";

        /// <summary>
        /// Only connectToCamera moves to connecting; connected and notConnected are also set by
        /// IsCameraConnected, so the status can change without connect being called.
        /// </summary>
        public enum CameraStatus
        {
            notConnected,
            connecting,
            connected
        }

        private readonly object locker = new object();

        /// <summary>
        /// Last info and state received from the camera; getCameraInfo, GetCameraInfoAsync and
        /// getCameraState overwrite them on every successful response, and camInfo stays null until
        /// the first info request succeeds.
        /// </summary>
        private OscInfo camInfo;
        private OscState camState;
        private CameraStatus status;
        /// <summary>
        /// Only read by the private connect overload and only ever reset to false in
        /// connectToCamera.
        /// </summary>
        private bool isSearching = false;

        /// <summary>
        /// Set at the start of each StartCapture attempt and used later to compute video length and
        /// the Unix start time of the capture result.
        /// </summary>
        private DateTime captureStartTimestamp;
        /// <summary>
        /// The in-flight image or video request; the cancel action created in takePictureInternal
        /// aborts it, and success and error handlers clear it again.
        /// </summary>
        private UnityWebRequest currentRequest;
        /// <summary>
        /// Set by the cancel action; download paths check it before sending and when reporting
        /// errors, so a user cancel turns into error code -2 instead of -1.
        /// </summary>
        private bool cancelImage = false;
        /// <summary>
        /// Copies of the last takePictureInternal arguments, kept so retakePictureInternal can
        /// rerun the capture after the camera is switched to image mode; resetRetakeParams clears
        /// them once a response arrives.
        /// </summary>
        private Action<byte[]> onPictureTaken;
        private Action<float> onProgress;
        private Action<Error> onError;
        private Action cancelAction;
        private string sessionID;

        /// <summary>
        /// Returns false in this implementation without calling either callback, so
        /// downloadAndStitchHDR falls through to its "HDR stitching not available" error path.
        /// </summary>
        public static bool stitchHDRInstaONEX(string imageFile0, string imageFile1, string imageFile2, string dstFile,
            Action onSuccess, Action<string> onError)
        {
            return false;
        }
        
        /// <summary>
        /// Awaits a fresh info request rather than the cached camInfo, so it throws whatever
        /// exception GetCameraInfoAsync sets when the request fails or returns null.
        /// </summary>
        internal async Task<string> GetFirmwareVersion()
        {
            return (await GetCameraInfoAsync()).firmwareVersion;
        }
        
        /// <summary>
        /// Logs that stitching is unsupported and returns true; neither onSucc nor onErr is invoked
        /// by this method.
        /// </summary>
        public static bool stitchInstaONEX(string imageFile, string dstFile, Action onSucc, Action<string> onErr)
        {
            Log.e("Stitching not supported on this platform");
            return true;
        }
        internal void exportDummy()
        {
        }

        #region Camera Interface

        /// <summary>
        /// Public entry that normalises the timeout, so a negative value such as the default -1
        /// becomes DEFAULT_TIMEOUT (8000 ms), then forwards to the private overload with its
        /// parameters reordered.
        /// </summary>
        public void connect(Action onCameraConnected, int retryCounter = 100, Action onCamNotFound = null,
            string ipAddress = null, int timeout = -1)
        {
            if (timeout < 0)
            {
                timeout = DEFAULT_TIMEOUT;
            }
            connect(onCameraConnected, onCamNotFound, ipAddress, retryCounter, timeout);
        }

        /// <summary>
        /// Returns false and reports error code -1 synchronously when the cached status is not
        /// connected; otherwise it starts the capture, returns true at once, and every later
        /// outcome arrives through the callbacks.
        /// </summary>
        public bool takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Cam360StatusError> onError,
            ref Action cancelAction)
        {
            if (!isConnected())
            {
                Log.e(string.Format(CONNECTION_ERROR_MESSAGE, "take picture", status));
                Cam360StatusError error = new Cam360StatusError("-1",
                    string.Format(CONNECTION_ERROR_MESSAGE, "take picture", status));
                onError?.InvokeIfNotNull(error);
                return false;
            }
            
            // Adapts the internal Error to Cam360StatusError; a null error is still reported, as a
            // generic connection failure with code -1.
            takePictureInternal(onPictureTaken, onProgress, error =>
            {
                if (error != null)
                {
                    Cam360StatusError cam360Error = new Cam360StatusError(error.code, error.message);
                    onError?.InvokeIfNotNull(cam360Error);
                }
                else
                {
                    Cam360StatusError failedToConnect = new Cam360StatusError("-1", "Failed to connect 360 camera");
                    onError?.InvokeIfNotNull(failedToConnect);
                }
                
            }, ref cancelAction);
            return true;
        }

        /// <summary>
        /// Asks the camera for captureStatus; a failed request makes GetOptions return null, which
        /// yields false, as does any status other than "shooting".
        /// </summary>
        public async Task<bool> IsRecording()
        {
            List<string> options = new List<string>() { "captureStatus" };
            var result = await GetOptions(options);

            return result != null && result.TryGetValue("captureStatus", out object captureStatus) &&
                   (string)captureStatus == "shooting";
        }

        /// <summary>
        /// Checks connectivity with a live state request rather than the cached status, so it costs
        /// one round trip and may update status as a side effect.
        /// </summary>
        public async Task<bool> StartRecording()
        {
            if (!await IsCameraConnected())
            {
                throw new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);
            }

            return await StartRecordingInternal();
        }

        /// <summary>
        /// Same live connectivity check as StartRecording, then stops capture and lists the
        /// recorded video files with retries.
        /// </summary>
        public async Task<CameraCaptureResult> StopRecording()
        {
            if (!await IsCameraConnected())
            {
                throw new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);
            }

            return await StopRecordingInternal();
        }

        /// <summary>
        /// Downloads each listed file in turn into folderPath under the file's own name, awaiting
        /// one before starting the next.
        /// </summary>
        public async Task<bool> SaveVideo(CameraCaptureResult camCaptureResult, FileX folderPath,
            Action<float> onProgress)
        {
            if (!await IsCameraConnected())
            {
                throw new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);
            }

            // Overall progress treats every file as 100 units; for 3 files the total is 300, and
            // if per-file progress runs 0 to 100 then file index 1 at 50 reports 100 * (100 + 50)
            // / 300 = 50, rounded to two decimals.
            float totalProgressPercentage = 100 * camCaptureResult.listEntryList.Count;
            for (int i = 0; i < camCaptureResult.listEntryList.Count; i++)
            {
                ListEntryInstaOsc file = camCaptureResult.listEntryList[i];
                Action<float> onFileProgress = (progressPerFile) =>
                {
                    double progressPercent =
                        100f * ((100 * i) + progressPerFile) / totalProgressPercentage;
                    onProgress.Invoke((float)Math.Round(progressPercent, 2));
                };
                await SaveVideoInternal(file.fileUrl, folderPath.getChild(file.name, true), onFileProgress);
            }

            return true;
        }

        public async Task<Metadata> GetMetadata(CameraCaptureResult camCaptureResult)
        {
            if (!await IsCameraConnected())
            {
                throw new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);
            }


            // Takes only the first entry of the capture result, so the metadata describes one
            // file; an empty list makes First throw InvalidOperationException.
            ListEntryInstaOsc file = camCaptureResult.listEntryList.First();

            var metadata = new Metadata
            {
                dateTimeZone = file.dateTimeZone,
                dateTime = file._dateTime,
                height = file.height,
                width = file.width,
                lat = file.lat,
                lng = file.lng,
                size = file.size,
                fileUrl = file.fileUrl,
                name = file.name,
            };
            
            return metadata;
        }

        public void setHdrMode(bool useHDR, Action<bool> onComplete = null)
        {
            setHDREnabled(useHDR, onComplete);
        }

        /// <summary>
        /// Fetches fresh info, then builds the error list from the cached state and info; an empty
        /// list is returned when no state has been received, and a failed info request never calls
        /// onResult because no error callback is passed.
        /// </summary>
        public void getAllCamErrors(Action<List<string>> onResult)
        {
            getCameraInfo((info) =>
            {
                onResult?.InvokeIfNotNull(camState == null ? new List<string>() : camState.getErrorList(camInfo));
            }, null);
        }

        /// <summary>
        /// Reports a missing card only when the camera reports a total space of exactly 0; any
        /// failure falls back to 10 in GetTotalSpace and therefore returns false.
        /// </summary>
        public async Task<bool> IsSDCardMissingAndRequired()
        {
            var totalSpace = await GetTotalSpace();
            
            return totalSpace == 0;
        }

        /// <summary>
        /// Wraps the callback-based camera.getOptions request in a Task; it always completes with a
        /// value and never faults, because both the missing-options case and the error case resolve
        /// with 10.
        /// </summary>
        private async Task<long> GetTotalSpace()
        {
            var taskCompletionSource = new TaskCompletionSource<long>();
            postCommand("camera.getOptions",
                OptionParameters.TotalSpaceGetOptions(), result =>
                {
                    if (result.results.ContainsKey("options"))
                    {
                        Options camOptions =
                            new Options((result.results["options"] as JObject).toDictionary());
                        taskCompletionSource.SetResult(camOptions.totalSpace);
                    }
                    else
                    {
                        taskCompletionSource.SetResult(10); // Assume that SD Card is non-missing
                    }
                },
                error =>
                {
                    taskCompletionSource.SetResult(10); // Assume that SD Card is non-missing
                }, null, 8000);
            
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// An empty domain fails immediately without any network call; otherwise the result is
        /// whether a ping of the current domain answers.
        /// </summary>
        public void checkCameraConnection(Action<bool> onComplete)
        {
            if (domain.isNullOrEmpty())
            {
                onComplete?.InvokeIfNotNull(false);
                return;
            }
            pingIP(domain, (ip) => { onComplete?.InvokeIfNotNull(true); }, () => { onComplete?.InvokeIfNotNull(false); });
        }

        /// <summary>
        /// Uses the cached camInfo, so it depends on an info request having completed first.
        /// </summary>
        void Cam360Connection.SetLastCameraUsedAnalytics()
        {
            AnalyticsHelper.addGlobalDimensions("lastCameraUsed", camInfo.model);
        }

        bool Cam360Connection.destroy()
        {
            return this.aEx_destroyGameObject();
        }

        /// <summary>
        /// Throws InvalidOperationException when isConnectedToCamera reports false; otherwise
        /// returns the model from cached info, which is null if the info request has not yet
        /// finished.
        /// </summary>
        public string GetCameraModelWhenAlreadyConnected()
        {
            if (!this.isConnectedToCamera())
            {
                throw new InvalidOperationException("Camera not yet connected to the phone! Not able to retreive model");
            }

            return this.camInfo.model;
        }

        public string GetCameraFirmwareWhenAlreadyConnected()
        {
            if (!this.isConnectedToCamera())
            {
                throw new InvalidOperationException("Camera not yet connected to the phone! Not able to retreive model");
            }

            return this.camInfo.firmwareVersion;
        }

        /// <summary>
        /// Reads only the cached status field and makes no network call, so it can lag behind the
        /// real camera.
        /// </summary>
        [Obsolete("Please use async method IsCameraConnected instead")]
        public bool isConnected()
        {
            return status == CameraStatus.connected;
        }

        /// <summary>
        /// Resolves true as soon as a state request succeeds and false on any state error; the info
        /// request that follows is fired without being awaited, so camInfo may still be unset when
        /// the task completes.
        /// </summary>
        public Task<bool> IsCameraConnected()
        {
            var res = new TaskCompletionSource<bool>();

            getCameraState(DEFAULT_TIMEOUT, state =>
                {
                    camState = state;
                    setStatus(CameraStatus.connected);
                    res.SetResult(true);
                    getCameraInfo(info =>
                    {
                        camInfo = info;

                        OscInfoAnalytics.sendToAnalytics(camInfo);
                    }, error =>
                    {
                        Log.e("Error getCameraInfo " + error.message + ", but session started v2. Camera ip: " + domain);
                    });
                },
                error =>
                {
                    setStatus(CameraStatus.notConnected);
                    Log.e("FAILED CONNECTING: Error getCameraState " + error.message + ". Camera ip: " + domain);
                    res.SetResult(false);
                });

            return res.Task;
        }

        #endregion

        #region connect

        /// <summary>
        /// Returns without doing anything when a search is flagged and no ip is given; otherwise it
        /// connects to the camera at the current domain.
        /// </summary>
        private void connect(Action onCameraConnected, Action onError, string ip, int retryCount, int timeout)
        {
            if (isSearching && ip.isNullOrEmpty())
            {
                return;
            }

            connectToCamera(onCameraConnected, onError, domain, timeout);
        }

        /// <summary>
        /// Proceeds only from notConnected, so a call while connecting or connected is a silent
        /// no-op and neither callback runs.
        /// </summary>
        private void connectToCamera(Action onCameraConnected, Action onError, string ip, int timeout)
        {
            isSearching = false;

            if (status != CameraStatus.notConnected)
            {
                return;
            }

            setStatus(CameraStatus.connecting);
            getCameraState(timeout, state =>
                {
                    camState = state;
                    setStatus(CameraStatus.connected);
                    onCameraConnected?.InvokeIfNotNull();
                    getCameraInfo(info =>
                    {
                        camInfo = info;

                        OscInfoAnalytics.sendToAnalytics(camInfo);
                    }, error =>
                    {
                        Log.e("Error getCameraInfo " + error.message + ", but session started v2. Camera ip: " + domain);
                    });
                    SetOptionsForCameraAfterConnected().LogTaskErrors();
                },
                error =>
                {
                    // Resets status so a later connect attempt can pass the notConnected guard
                    // again.
                    setStatus(CameraStatus.notConnected);
                    Log.e("FAILED CONNECTING: Error getCameraState " + error.message + ". Camera ip: " + domain);
                    onError?.InvokeIfNotNull();
                });
        }

        /// <summary>
        /// verifyCameraDate is fire-and-forget, so only DisableSleepMode is awaited; since
        /// DisableSleepMode never faults, this task only fails if something throws synchronously.
        /// </summary>
        private async Task SetOptionsForCameraAfterConnected()
        {
            verifyCameraDate();
            await DisableSleepMode();
        }

        private void setStatus(CameraStatus status)
        {
            this.status = status;
        }

        /// <summary>
        /// Sends the local date and time only when the cached state lists the NO_DATE_SETTING
        /// error; in every other case the callback, if any, receives false without a request.
        /// </summary>
        private void verifyCameraDate(Action<bool> onCamStateReceived = null)
        {
            if (camState != null && camState.hasError("NO_DATE_SETTING"))
            {
                postCommand("camera.setOptions",
                    OptionParameters.dateSetOptions(sessionID, ServerDate.getLocalDateTime()), result =>
                    {
                        onCamStateReceived?.InvokeIfNotNull(true);
                    },
                    error =>
                    {
                        Log.e("Error setCameraDate" + error);
                        onCamStateReceived?.InvokeIfNotNull(false);
                    }, null, 8000);
            }
            else
            {
                onCamStateReceived?.InvokeIfNotNull(false);
            }
        }

        #endregion

        #region API

        /// <summary>
        /// getCameraInfo
        /// </summary>
        /// <param name="onComplete"></param>
        /// <param name="onError"></param>
        private void getCameraInfo(Action<OscInfo> onComplete, Action<Error> onError)
        {
            // Updates the cached camInfo as well as handing the result to the caller; a null body
            // and a request failure both become error code -1.
            UnityWebRequest req = UnityWebRequest.Get(infoURL);
            req.SetRequestHeaders(headers);
            req.SendV2(DEFAULT_TIMEOUT)
                .onSuccess<OscInfo>((OscInfo info) =>
                {
                    if (info != null)
                    {
                        camInfo = info;
                        onComplete?.InvokeIfNotNull(info);
                    }
                    else
                    {
                        onError?.InvokeIfNotNull(new Error("-1", " info object returned null"));
                    }
                })
                .onError = (e) =>
            {
                onError?.InvokeIfNotNull(new Error("-1", " request failed: " + e.Message));
                Log.e(e);
            };
        }

        /// <summary>
        /// Task-based twin of getCameraInfo that faults with an Exception instead of calling an
        /// error callback, and does not log.
        /// </summary>
        private async Task<OscInfo> GetCameraInfoAsync()
        {
            var res = new TaskCompletionSource<OscInfo>();
            UnityWebRequest req = UnityWebRequest.Get(infoURL);
            req.SetRequestHeaders(headers);
            req.SendV2(DEFAULT_TIMEOUT)
                .onSuccess<OscInfo>((OscInfo info) =>
                {
                    if (info != null)
                    {
                        camInfo = info;
                        res.SetResult(info);
                    }
                    else
                    {
                        res.SetException(new Exception("-1 info object returned null"));
                    }
                })
                .onError = (e) =>
            {
                res.SetException(new Exception("-1 request failed: " + e.Message));
            };

            return await res.Task;
        }

        /// <summary>
        /// requests the camera info to check that a camera answers at the given ip
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="onComplete"></param>
        /// <param name="onError"></param>
        private void pingCameraWithInfo(string ip, Action<string> onComplete, Action onError)
        {
            // Any non-empty response body counts as a camera answering, and the timeout is half of
            // DEFAULT_TIMEOUT (4000 ms with the default).
            UnityWebRequest req = UnityWebRequest.Get(http + ip + "/osc/info");
            req.SetRequestHeaders(headers);
            req.SendV2(DEFAULT_TIMEOUT / 2)
                .onSuccess<string>((string info) =>
                {
                    if (!info.isNullOrEmpty())
                    {
                        onComplete?.InvokeIfNotNull(ip);
                    }
                    else
                    {
                        onError?.InvokeIfNotNull();
                    }
                }).onError = (e) => { onError?.InvokeIfNotNull(); };
        }

        /// <summary>
        /// Converts getCameraState's callbacks into a Task; TrySet is used so a second callback
        /// cannot throw on an already completed task.
        /// </summary>
        private async Task<OscState> GetCameraStateAsync(int timeout)
        {
            TaskCompletionSource<OscState> taskCompletionSource = new TaskCompletionSource<OscState>();
            getCameraState(timeout, state => { taskCompletionSource.TrySetResult(state);},
                error => { taskCompletionSource.TrySetException(new Exception(error.message));});

            return await taskCompletionSource.Task;
        }


        private void getCameraState(int timeout, Action<OscState> onComplete, Action<Error> onError)
        {
            // The state endpoint is queried with a POST carrying an empty body; a successful but
            // unparsable body is logged separately before being reported as an error.
            UnityWebRequest request = UnityWebRequest.Post(stateURL, "");
            request.SetRequestHeaders(headers);
            request.useHttpContinue = false;
            request.SendV2(timeout).onSuccess<OscState>((OscState state) =>
                {
                    if (state != null)
                    {
                        camState = state;
                        onComplete?.InvokeIfNotNull(state);
                    }
                    else
                    {
                        CameraUtils.LogErrorFromSuccessResponseBrokenJSON(request);
                        onError?.Invoke(new Error("-1", "Response success but state object returned null"));
                    }
                })
                .onErrorV2 = (req) =>
            {
                CameraUtils.LogErrorFrom(req);
                onError?.Invoke(new Error("-1", req.error));
            };
        }

        /// <summary>
        /// Resolves with the captureStatus string, with an empty string when options lack that key,
        /// and with null when options are missing or the request fails; it never faults.
        /// </summary>
        private Task<string> GetCameraCaptureStatus()
        {
            var taskCompletionSource = new TaskCompletionSource<string>();
            postCommand("camera.getOptions",
                OptionParameters.CaptureStatusOptions(), result =>
                {
                    if (result.results.ContainsKey("options"))
                    {
                        var captureStatus = (string)(result.results["options"] as JObject).GetValue("captureStatus") ?? "";
                        taskCompletionSource.SetResult(captureStatus);
                    }
                    else
                    {
                        taskCompletionSource.SetResult(null);
                        Log.e("GetCameraCaptureStatus causing error! response has no result");
                    }
                },
                error =>
                {
                    taskCompletionSource.SetResult(null);
                    Log.e("GetCameraCaptureStatus causing error=" + error?.description + ",msg=" + error?.message +
                                  ",code=" + error?.code);
                }, null, 8000);
            return taskCompletionSource.Task;
        }
        
        #endregion

        #region camera.setOptions

        /// <summary>
        /// camera.setOptions
        /// </summary>
        /// <param name="useHDR"></param>
        /// <param name="onComplete"></param>
        private void setHDREnabled(bool useHDR, Action<bool> onComplete)
        {
            // Reports true on success and false on any failure, logging the error object.
            postCommand("camera.setOptions",
                OptionParameters.HRDSetOptions(sessionID, useHDR), result => { onComplete?.InvokeIfNotNull(true); },
                error =>
                {
                    Log.e("Error enableHDR" + error);
                    onComplete?.InvokeIfNotNull(false);
                }, null, 8000);
           
        }

        #endregion

        #region camera.takePicture

        /// <summary>
        /// Reruns the capture with the callbacks stored by the previous takePictureInternal call,
        /// used after switching the camera to image mode.
        /// </summary>
        private void retakePictureInternal()
        {
            takePictureInternal(onPictureTaken, onProgress, onError, ref cancelAction);
        }

        private void resetRetakeParams()
        {
            onPictureTaken = null;
            onProgress = null;
            onError = null;
            cancelAction = null;
        }

        /// <summary>
        /// Stores the callbacks for a possible retake, clears the cancel flag and current request,
        /// and replaces the caller's cancel action with one that flags the cancel and aborts any
        /// unfinished request.
        /// </summary>
        private void takePictureInternal(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Error> onError,
            ref Action cancelAction)
        {
            this.onPictureTaken = onPictureTaken;
            this.onProgress = onProgress;
            this.onError = onError;
            this.cancelAction = cancelAction;

            cancelImage = false;
            currentRequest = null;
            cancelAction = () =>
            {
                cancelImage = true;
                if (currentRequest != null && !currentRequest.isDone)
                {
                    currentRequest.Abort();
                }
            };

            // The session id is only added when one has been obtained; with no session the command
            // is sent with an empty parameters object.
            Dictionary<string, object> param = new Dictionary<string, object>();
            if (sessionID != null)
            {
                param.Add("sessionId", sessionID);
            }

            // Command progress fills the first half of the scale and the download the second half,
            // so a command at 40 reports 20 and a download at 40 reports 70.
            postCommand("camera.takePicture", param, (result) =>
            {
                resetRetakeParams();
                // A three-entry file group goes to the HDR path; a group of any other size falls
                // back to fileUrl if present, else fails.
                if (result.results.ContainsKey("_fileGroup")
                ) //jpeg+RAW, jpg+HEIF, jpg+DNG ,each image saved with burst
                {
                    JArray fileGroup = result.results.getValue("_fileGroup", "") as JArray;
                    if (fileGroup != null && fileGroup.Count() == 3)
                    {
                        string[] urls = fileGroup.Select((x) => x.ToString()).ToArray();
                        downloadAndStitchHDR(urls, onPictureTaken, onProgress, onError, ref this.cancelAction);
                    }
                    else if (result.results.ContainsKey("fileUrl"))
                    {
                        string imgURL = result.results.getValue("fileUrl", "") as string;
                        downloadAndStitchSingleImage(imgURL, onPictureTaken, onProgress, onError, ref this.cancelAction);
                    }
                    else
                    {
                        onError?.InvokeIfNotNull(new Error("-1", "Image download failed. HDR mode"));
                    }
                }
                else if (result.results.ContainsKey("fileUri")) //jpg (normal capture in front+back)
                {
                    string fileURI = result.results.getValue("fileUri", "") as string;
                    getImage(fileURI, onPictureTaken, (progress) => { onProgress?.InvokeIfNotNull(50 + progress / 2); },
                        (error) =>
                        {
                            if (cancelImage) onError?.InvokeIfNotNull(new Error("-2", "Take picture canceled by user"));
                            else onError?.InvokeIfNotNull(error);
                        });
                }
                else if (result.results.ContainsKey("fileUrl")) //jpg (normal capture in SD card or HDD)
                {
                    string imgURL = result.results.getValue("fileUrl", "") as string;
                    downloadAndStitchSingleImage(imgURL, onPictureTaken, onProgress, onError, ref this.cancelAction);
                }
                else
                {
                    onError?.InvokeIfNotNull(new Error("-1", "Image download failed"));
                }
            }, error =>
            {
                // Only this exact message, compared case-insensitively, triggers switching to
                // image mode and retrying; the retry reuses the stored callbacks, and a failed
                // mode switch reports the original capture error rather than the mode error.
                if (error.message.ToLower() == "currently camera is not working in image mode")
                {
                    setCaptureModeImage((success, error1) =>
                    {
                        if (error1 == null)
                        {
                            retakePictureInternal();
                        }
                        else
                        {
                            resetRetakeParams();
                            onError?.InvokeIfNotNull(error);
                        }
                    });
                }
                else
                {
                    resetRetakeParams();
                    onError?.InvokeIfNotNull(error);
                }
            }, progress => { onProgress?.InvokeIfNotNull(progress / 2); }, 8000);
        }

        #endregion

        #region Recording

        /// <summary>
        /// Wraps camera.setOptions for video mode in a Task that faults with a
        /// VideoRecordingFailedException on error.
        /// </summary>
        private async Task<bool> SetCaptureModeVideo()
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            postCommand("camera.setOptions",
                OptionParameters.videoModeSetOptions(sessionID), result =>
                {
                    taskCompletionSource.SetResult(true);
                }, error =>
                {
                    taskCompletionSource.SetException(
                        new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                            RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error Video Mode" + error.description + ", msg=" + error.message + ", code= " +
                                  error.code);
                }, null, 8000);
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Tries up to maxRetry times back to back with no delay; the first success returns, and
        /// after the last failure the final exception is rethrown through a faulted task.
        /// </summary>
        private async Task<bool> SetCaptureModeVideoWithRetry(int maxRetry = 7)
        {
            Exception exception = null;

            while (maxRetry > 0)
            {
                try
                {
                    return await SetCaptureModeVideo();
                }
                catch (Exception e)
                {
                    exception = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<bool>();
            taskCompletionSource.SetException(exception);

            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// The mode switch must finish before capture starts; if it fails after all retries its
        /// exception propagates and capture is not attempted.
        /// </summary>
        private async Task<bool> StartRecordingInternal()
        {
            await SetCaptureModeVideoWithRetry();

            return await StartCaptureWithRetry();
        }

        /// <summary>
        /// Resolves with the camera's options as a dictionary, or null when the request fails or
        /// the response lacks an options object.
        /// </summary>
        private Task<Dictionary<string, object>> GetOptions(List<string> optionNames)
        {
            var taskCompletionSource = new TaskCompletionSource<Dictionary<string, object>>();
            postCommand("camera.getOptions",
                OptionParameters.OptionsWithNames(sessionID, optionNames), result =>
                {
                    Dictionary<string, object> responseDictionary =
                        (result.results["options"] as JObject)?.ToObject<Dictionary<string, object>>();
                    taskCompletionSource.SetResult(responseDictionary);
                }, error =>
                {
                    Log.e("Not able to disable sleep mode with error: " + error.message);
                    taskCompletionSource.SetResult(null);
                }, null, 8000);
            return taskCompletionSource.Task;
        }


        /// <summary>
        /// The timestamp is taken before the request is sent, so each retry in
        /// StartCaptureWithRetry moves the recorded start time forward.
        /// </summary>
        private async Task<bool> StartCapture()
        {
            captureStartTimestamp = DateTime.UtcNow;
            var taskCompletionSource = new TaskCompletionSource<bool>();
            
            Dictionary<string, object> param = null;
            if (sessionID != null)
            {
                param = new Dictionary<string, object>();
                param.Add("sessionId", sessionID);
            }

            postCommand("camera.startCapture", param,
                result => { taskCompletionSource.SetResult(true); }, error =>
                {
                    taskCompletionSource.SetException(
                        new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                            RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error StartCapture" + error.description + ", msg=" + error.message + ", code= " +
                                  error.code);
                }, null, 8000);
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Same retry pattern as SetCaptureModeVideoWithRetry: up to seven immediate attempts, then
        /// the last exception.
        /// </summary>
        private async Task<bool> StartCaptureWithRetry(int maxRetry = 7)
        {
            Exception exception = null;

            while (maxRetry > 0)
            {
                try
                {
                    return await StartCapture();
                }
                catch (Exception e)
                {
                    exception = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<bool>();
            taskCompletionSource.SetException(exception);

            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Builds a capture result from the first URL in fileUrls, with length measured from the
        /// stored start time to the moment this method was called rather than when the camera
        /// replied.
        /// </summary>
        private async Task<CameraCaptureResult> StopCapture()
        {
            DateTime captureStopTimestamp = DateTime.UtcNow;
            var taskCompletionSource = new TaskCompletionSource<CameraCaptureResult>();
            Dictionary<string, object> param = null;

            if (sessionID != null)
            {
                param = new Dictionary<string, object>();
                param.Add("sessionId", sessionID);
            }

            postCommand("camera.stopCapture", param, result =>
            {
                var urls = GetUrlsFromResult(result);
                CameraCaptureResult cameraCaptureResult = new CameraCaptureResult()
                {
                    videoLength = captureStopTimestamp.Subtract(captureStartTimestamp),
                    url = urls.First(),
                    startCaptureTimeUnix = captureStartTimestamp.toUnixTimestamp()
                };

                taskCompletionSource.SetResult(cameraCaptureResult);
            }, error =>
            {
                taskCompletionSource.SetException(
                    new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                        RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                Log.e("Error StopCapture" + error.description + ", msg=" + error.message + ", code= " +
                              error.code);
            }, null, 60000);

            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Returns only the elapsed time since the stored start, measured when the method was
        /// called; the response body is ignored.
        /// </summary>
        private async Task<TimeSpan> StopCaptureV2()
        {
            DateTime captureStopTimestamp = DateTime.UtcNow;
            var taskCompletionSource = new TaskCompletionSource<TimeSpan>();
            Dictionary<string, object> param = null;

            if (sessionID != null)
            {
                param = new Dictionary<string, object>();
                param.Add("sessionId", sessionID);
            }

            postCommand("camera.stopCapture", param, result =>
            {
                var captureTime = captureStopTimestamp.Subtract(captureStartTimestamp);

                taskCompletionSource.SetResult(captureTime);
            }, error =>
            {
                taskCompletionSource.SetException(
                    new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                        RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                Log.e("Error StopCapture" + error.description + ", msg=" + error.message + ", code= " +
                              error.code);
            }, null, 60000);

            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Returns null for a missing result; otherwise reads fileUrls as text and parses it as a
        /// JSON list of strings.
        /// </summary>
        private List<string> GetUrlsFromResult(StatusResponce result)
        {
            if (result == null || result.results == null)
            {
                return null;
            }
            
            var urlsJson = result.results.getValue("fileUrls", "").ToString();
            return JsonHelper.newDefaultReader().Read<List<string>>(urlsJson);
        }

        /// <summary>
        /// Each attempt stops capture only when the camera still reports "shooting", so a retry
        /// after a successful stop skips straight to listing files while keeping the length already
        /// measured.
        /// </summary>
        private async Task<CameraCaptureResult> StopCaptureWithRetry(int maxRetry = 7)
        {
            Exception exception = null;
            TimeSpan _videoLength = TimeSpan.Zero;
            while (maxRetry > 0)
            {
                try
                {
                    string captureStatus = await GetCameraCaptureStatus();
                    if (captureStatus == "shooting")
                    {
                        _videoLength = await StopCaptureV2();
                    }
                    // The primary url is the first listed entry of any name, while listEntryList
                    // keeps only entries whose name contains "VID"; an empty listing makes First
                    // throw, which counts as a failed attempt.
                    var listEntryList = await GetListEntriesWithRetry(FileType.VIDEO);
                    var res = new CameraCaptureResult()
                    {
                        videoLength = _videoLength, 
                        url = listEntryList.First().fileUrl, 
                        startCaptureTimeUnix = captureStartTimestamp.toUnixTimestamp(),
                        listEntryList = listEntryList.Where(x => x.name.Contains("VID")).ToList()
                    };

                    return res;
                }
                catch (Exception e)
                {
                    exception = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<CameraCaptureResult>();
            taskCompletionSource.SetException(exception);

            return await taskCompletionSource.Task;
        }

        private async Task<CameraCaptureResult> StopRecordingInternal()
        {
            return await StopCaptureWithRetry();
        }

        /// <summary>
        /// Streams the response straight to the target file and registers the request as
        /// currentRequest so the picture cancel action could also abort it.
        /// </summary>
        private async Task<bool> GetVideo(string fileUrl, FileX location, Action<float> onProgress)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            Dictionary<string, string> headerData = new Dictionary<string, string>()
            {
                { CONTENT_TYPE_FIELD, VIDEO_MIME_TYPE }
            };
            var request = UnityWebRequest.Get(fileUrl);
            currentRequest = request;
            request.SetRequestHeaders(headerData);

            // Need to do this in case app goes to background.
            // Default buffer blows up memory in background as alloced on main thread.
            request.downloadHandler = new DownloadHandlerFile(location.getFullPath());

            // Progress is forwarded raw from SendV2, and any transport error becomes a
            // VideoRecordingFailedException with the video saving message.
            var o = request.SendV2(DEFAULT_VIDEO_DOWNLOAD_TIMEOUT).onSuccess<UnityWebRequest>(r =>
            {
                taskCompletionSource.SetResult(true);
                currentRequest = null;
            });
            o.onProgress = onProgress;
            o.onError = e =>
            {
                taskCompletionSource.SetException(
                    new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                        RecordingExceptions.VideoRecordingFailedException.VIDEO_SAVING_EXCEPTION_MESSAGE));
                Log.e("Error on GetVideo: " + e);
            };
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// After all download attempts fail, a live connectivity check decides which exception the
        /// caller sees: not-connected takes precedence over the last download error.
        /// </summary>
        private async Task<bool> GetVideoWithRetry(string fileUrl, FileX location, Action<float> onProgress,
            int maxRetry = 7)
        {
            Exception exception = null;

            while (maxRetry > 0)
            {
                try
                {
                    return await GetVideo(fileUrl, location, onProgress);
                }
                catch (Exception e)
                {
                    exception = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<bool>();
            taskCompletionSource.SetException(exception);

            if (!await IsCameraConnected())
            {
                throw new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);
            }

            return await taskCompletionSource.Task;
        }

        private async Task<bool> SaveVideoInternal(string url, FileX location, Action<float> onProgress)
        {
            return await GetVideoWithRetry(url, location, onProgress);
        }

        /// <summary>
        /// For VIDEO the requested entry count is forced to 3 regardless of the argument; IMAGE and
        /// All keep the given count.
        /// </summary>
        private async Task<List<ListEntryInstaOsc>> GetListEntries(FileType type = FileType.VIDEO, int entryCount = 1,
            int maxThumbSize = 100)
        {
            if (type == FileType.VIDEO)
            {
                entryCount = 3;
            }

            var taskCompletionSource = new TaskCompletionSource<List<ListEntryInstaOsc>>();
            Dictionary<string, object> param = new Dictionary<string, object>();
            if (sessionID != null)
            {
                param.Add("sessionId", sessionID);
            }

            switch (type)
            {
                case FileType.All:
                    param.Add("fileType", "all");
                    break;
                case FileType.VIDEO:
                    param.Add("fileType", "video");
                    break;
                case FileType.IMAGE:
                    param.Add("fileType", "image");
                    break;
            }

            // Entry count, thumbnail size and the detail flag are always sent, whatever the file
            // type.
            param.Add("entryCount", entryCount);
            param.Add("maxThumbSize", maxThumbSize);
            param.Add("_detail", "true");
            postCommand("camera.listFiles", param, result =>
            {
                // Entries are read from the results as text and deserialised into
                // ListEntryInstaOsc objects; a failure becomes a VideoRecordingFailedException
                // with the metadata message.
                var entriesJson = (result.results).getValue("entries", "").ToString();
                List<ListEntryInstaOsc> listEntries = JsonHelper.newDefaultReader()
                    .Read<List<ListEntryInstaOsc>>(entriesJson);
                taskCompletionSource.SetResult(listEntries);
            }, error =>
            {
                taskCompletionSource.SetException(new RecordingExceptions.VideoRecordingFailedException(
                    CAMERA_NAME, RecordingExceptions.VideoRecordingFailedException.METADATA_EXCEPTION_MESSAGE));
                Log.e("Error on GetListEntries: " + error.description + ",msg=" + error.message + ",code=" +
                              error.code);
            }, null, 8000);

            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Same seven-attempt retry pattern around GetListEntries.
        /// </summary>
        private async Task<List<ListEntryInstaOsc>> GetListEntriesWithRetry(FileType type = FileType.VIDEO,
            int entryCount = 1, int maxThumbSize = 100, int maxRetry = 7)
        {
            Exception exception = null;

            while (maxRetry > 0)
            {
                try
                {
                    return await GetListEntries(type, entryCount, maxThumbSize);
                }
                catch (Exception e)
                {
                    exception = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<List<ListEntryInstaOsc>>();
            taskCompletionSource.SetException(exception);

            return await taskCompletionSource.Task;
        }

        #endregion

        #region HDR

        /// <summary>
        /// Queues one download per URL and runs the completion check when the queue reports its
        /// last task finished.
        /// </summary>
        private void downloadAndStitchHDR(string[] imageURLS, Action<byte[]> onPictureTaken,
            Action<float> onProgress, Action<Error> onError, ref Action cancelAction)
        {
            var queue = new TaskQueueV3<bool>(1);
            var hdrFiles = new List<FileX>();
            queue.OnFinishedLastTask = () =>
            {
                // Progress jumps to 100 before any outcome is known; cancellation is then checked
                // first, so a cancelled capture reports code -2 even if every file arrived.
                onProgress?.InvokeIfNotNull(100);
                if (cancelImage)
                {
                    onError?.InvokeIfNotNull(new Error("-2", "Take picture canceled by user"));
                    return;
                }
                // All files must be present and exist on disk before stitching; the list is filled
                // in completion order, so index positions follow download finish order.
                if (hdrFiles.Count != imageURLS.Length || hdrFiles.Any(f => f == null || !f.exists))
                {
                    onError?.InvokeIfNotNull(new Error("-1", "Image download failed. HDR mode"));
                    return;
                }
                // Any previous stitched output is deleted first, so a leftover file cannot be
                // mistaken for a new result.
                var dstImage = Application.temporaryCachePath + INSTA_ONEX_STITCHED_IMG;
                new FileX(dstImage, true).aEx_delete(true);
                Action onSucc = () => onPictureTaken(new FileX(dstImage, true).readAllBytes());
                Action<string> onErr = (err) => onError?.InvokeIfNotNull(new Error("-2", "Error stitching the image"));
                // With stitchHDRInstaONEX as shown returning false, this path always ends in the
                // stitching error with code -2.
                if (!stitchHDRInstaONEX(hdrFiles[0].getFullPath(), hdrFiles[1].getFullPath(), hdrFiles[2].getFullPath(),
                        dstImage, onSucc, onErr))
                {
                    onErr("HDR stitching not available");
                }
            };
            for (var i = 0; i < imageURLS.Length; i++)
            {
                addDownloadTask(imageURLS[i], queue, hdrFiles, new FileX(getHDRTempFileName(i), true));
            }
        }

        #endregion

        /// <summary>
        /// async void, so the caller does not wait for the task to be queued; the download result,
        /// which may be null, is appended to the shared list that the completion check inspects.
        /// </summary>
        private static async void addDownloadTask(string url, TaskQueueV3<bool> queue, List<FileX> hdrFiles,
            FileX cachedHDR)
        {
            await queue.addBackgroundTask(async () =>
            {
                var downloaded = await cachedHDR.downloadFileAsyncV2(url, false, 60);
                hdrFiles.Add(downloaded);
                return true;
            });
        }

        /// <summary>
        /// Names each HDR frame by the current Unix timestamp and its index, for example
        /// &lt;timestamp&gt;_InstaOne2.jpg for index 2, in the temporary cache folder.
        /// </summary>
        private static string getHDRTempFileName(int i)
        {
            return Application.temporaryCachePath + "/" + DateTime.UtcNow.toUnixTimestamp() + "_InstaOne" + i +
                   ".jpg";
        }

        /// <summary>
        /// Downloads the pairs one at a time by recursing from each completion; each pair holds the
        /// local path first and the URL second, any existing file is deleted first, and an empty
        /// queue on the first call passes null to completion.
        /// </summary>
        private void downloadFiles(Queue<Pair<string, string>> urls, Action<Queue<FileX>> completion,
            Queue<FileX> result = null)
        {
            if (urls.Count == 0)
            {
                completion?.InvokeIfNotNull(result);
                return;
            }

            var url = urls.Dequeue();
            var file = new FileX(url.first, true);
            if (file.exists)
                file.delete(true);
            LoadProjectExtension.downloadFileAsync(file, url.second, false, downloadedFile =>
            {
                if (result == null)
                    result = new Queue<FileX>();
                result.Enqueue(downloadedFile);
                downloadFiles(urls, completion, result);
            }, 60);
        }

        private const string INSTA_ONEX_STITCHED_IMG = "/360ImageStitched.jpg";
        private const string INSTA_ONEX_IMG_TO_STITCH = "/360ImageToStitch.jpg";

        #region SingleImageStitch

        /// <summary>
        /// If a cancel was already requested the request is aborted before sending, which routes
        /// straight to the error handler and its code -2 message.
        /// </summary>
        private void downloadAndStitchSingleImage(string fileUri, Action<byte[]> onPictureTaken,
            Action<float> onProgress, Action<Error> onError, ref Action cancelAction)
        {
            UnityWebRequest www = UnityWebRequest.Get(fileUri);
            currentRequest = www;
            if (cancelImage)
            {
                www.Abort();
            }

            // Successful bytes are written to a fixed temp file and handed to SaveAndStich; errors
            // map to -2 for a user cancel and -1 otherwise.
            var o = www.SendV2(DEFAULT_IMAGE_DOWNLOAD_TIMEOUT).onSuccess<UnityWebRequest>(r =>
                {
                    var tempImage = Application.temporaryCachePath + INSTA_ONEX_IMG_TO_STITCH;
                    new FileX(tempImage, true).aEx_delete(true);
                    var data = r.downloadHandler.data;
                    SaveAndStich(onPictureTaken, onError, tempImage, data).LogTaskErrors();
                });
            o.onProgress = (progress) => { onProgress?.InvokeIfNotNull(50 + progress / 2); };

            o.onError = (e) =>
            {
                currentRequest = null;
                if (cancelImage) onError?.InvokeIfNotNull(new Error("-2", "Take picture canceled by user"));
                else
                {
                    onError?.InvokeIfNotNull(new Error("-1", "Image download failed"));
                    Log.e(e);
                }
            };
        }

        /// <summary>
        /// Writes the downloaded bytes to disk first, clears old stitched output, then hands both
        /// paths to stitchInstaONEX; the success callback reads the stitched file back as bytes.
        /// </summary>
        private async Task SaveAndStich(Action<byte[]> onPictureTaken, Action<Error> onError,
            string tempImage, byte[] data)
        {
            await AsyncFileHandler.WriteFileAsync(data, tempImage);
            var dstImage = Application.temporaryCachePath + INSTA_ONEX_STITCHED_IMG;
            new FileX(dstImage, true).aEx_delete(true);

            Action onSucc = () =>
            {
                var compressedFile = new FileX(dstImage, true);
                onPictureTaken(compressedFile.readAllBytes());
                currentRequest = null;
            };
            Action<string> onErr = (err) =>
            {
                onError?.InvokeIfNotNull(new Error("-2", "Error stitching the image"));
                currentRequest = null;
            };
            InstaOneXOSC.stitchInstaONEX(tempImage, dstImage, onSucc, onErr);
        }

        #endregion

        #region camera.setOptions

        /// <summary>
        /// Sends the image mode options without a session id and reports success or the camera's
        /// error through a single two-argument callback.
        /// </summary>
        private void setCaptureModeImage(Action<bool, Error> onComplete)
        {
            postCommand("camera.setOptions", OptionParameters.imageModeSetOptions(null), result => onComplete?.InvokeIfNotNull(true, null),
                error =>
                {
                    Log.e("Error Image Mode" + error);
                    onComplete?.InvokeIfNotNull(false, error);
                }, null, 8000);
        }

        #endregion

        #region session

        /// <summary>
        /// camera.startSession
        /// </summary>
        /// <param name="onComplete"></param>
        /// <param name="onError"></param>
        private void startSession(Action<string> onComplete, Action<Error> onError)
        {
            postCommand("camera.startSession", null, result =>
                {
                    if (result.results.ContainsKey("sessionId"))
                    {
                        sessionID = result.results.getValue("sessionId", "") as string;
                        onComplete?.InvokeIfNotNull(sessionID);
                    }
                    else
                    {
                        onError?.InvokeIfNotNull(new Error("-1", "No sessionID"));
                    }
                },
                error => { onError?.InvokeIfNotNull(error); }, null, 8000);
        }

        /// <summary>
        /// camera.closeSession
        /// </summary>
        /// <param name="onComplete"></param>
        /// <param name="onError"></param>
        private void stopSession(Action onComplete, Action<Error> onError)
        {
            // Does nothing, and calls neither callback, when no session id is held; the cached id
            // is not cleared after closing.
            if (sessionID != null)
            {
                Dictionary<string, object> param = new Dictionary<string, object>()
                {
                    {"sessionId", sessionID}
                };

                postCommand("camera.closeSession", param, result => { onComplete?.InvokeIfNotNull(); },
                    error => { onError?.InvokeIfNotNull(error); }, null, 8000);
            }
        }

        #endregion

        #region DisableSleepMode

        /// <summary>
        /// camera.setOptions sleepDelay 65535
        /// </summary>
        public Task<bool> DisableSleepMode()
        {
            // Sends sleepDelay 65535 and resolves true even when the camera rejects it, so
            // connection setup never fails on this step.
            var taskCompletionSource = new TaskCompletionSource<bool>();
            postCommand("camera.setOptions", OptionParameters.SleepDelaySetOptions(sessionID, 65535),
                result => { taskCompletionSource.SetResult(true); }, error =>
                {
                    Log.e("Not able to disable sleep mode with error: " + error.message);
                    taskCompletionSource.SetResult(true);
                }, null, 8000);

            return taskCompletionSource.Task;
        }

        #endregion

        #region getImage, download

        private void getImage(string fileUri, Action<byte[]> onPictureTaken, Action<float> onProgress,
            Action<Error> onError)
        {
            // The getImage command is built by hand rather than through postCommand, because the
            // response is raw image bytes rather than a StatusResponce.
            Dictionary<string, object> param = new Dictionary<string, object>()
            {
                {"fileUri", fileUri},
            };

            Dictionary<string, object> commandWithParam = new Dictionary<string, object>()
            {
                {"name", "camera.getImage"},
                {"parameters", param}
            };

            var jsonCommand = dictToJson(commandWithParam);
            Dictionary<string, string> header = new Dictionary<string, string>()
            {
                {"Content-type", "image/jpeg"}
            };

            // The JSON command is posted with an image/jpeg content type, and an already requested
            // cancel aborts the request before sending.
            UnityWebRequest req = UnityWebRequest.Post(executeCommandURL, "");
            currentRequest = req;
            if (cancelImage)
            {
                req.Abort();
            }

            req.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(jsonCommand));

            req.SetRequestHeaders(header);
            req.useHttpContinue = false;
            var o = req.SendV2(DEFAULT_IMAGE_DOWNLOAD_TIMEOUT).onSuccess<UnityWebRequest>(r =>
            {
                // The raw response bytes are the picture itself and go to the caller without
                // stitching.
                onPictureTaken?.InvokeIfNotNull(r.downloadHandler.data);
                currentRequest = null;
            });
            o.onProgress = onProgress;
            o.onError = (e) =>
            {
                onError?.InvokeIfNotNull(new Error("-1", "Image download failed" + e));
                currentRequest = null;
                Log.e(e);
            };
        }

        #endregion

        #region Json serialize->string / deserialize->Dictionary

        /// <summary>
        /// Returns an empty string for null input; otherwise serialises with JsonFx and then strips
        /// every backslash from the resulting text.
        /// </summary>
        private string dictToJson(Dictionary<string, object> dict)
        {
            string json = "";

            if (dict != null)
            {
                json = new JsonFx.Json.JsonWriter(new JsonFx.Serialization.DataWriterSettings(
                    new JsonFx.Json.Resolvers.JsonResolverStrategy())).Write(dict);
                json = json.Replace("\\", string.Empty);
            }

            return json;
        }

        /// <summary>
        /// Returns an empty dictionary for null input; a non-null string must deserialise to a
        /// dictionary, or the cast throws.
        /// </summary>
        private Dictionary<string, object> jsonToDict(string json)
        {
            var dict = new Dictionary<string, object>();

            if (json != null)
            {
                var jsonReader = new JsonFx.Json.JsonReader(new JsonFx.Serialization.DataReaderSettings(
                    new JsonFx.Json.Resolvers.JsonResolverStrategy()));
                dict = (Dictionary<string, object>)jsonReader.Read(json);
            }

            return dict;
        }

        #endregion

        #region Network

        /// <summary>
        /// Wraps the command as {"name": command, "parameters": parameters}, omitting parameters
        /// when null, and sends it as JSON; the camera's state field then selects done, inProgress
        /// (start polling), error, or an unknown-state error.
        /// </summary>
        private void postCommand(string command, object parameters, Action<StatusResponce> onComplete, Action<Error> onError,
            Action<float> onProgress = null, int timeoutInMs = 8000)
        {
            UnityWebRequest request = new UnityWebRequest(executeCommandURL, "POST");
            request.chunkedTransfer = false;
            request.downloadHandler = new DownloadHandlerBuffer();
            request.useHttpContinue = false;

            Dictionary<string, object> commandWithParam = new Dictionary<string, object>()
            {
                {"name", command},
            };

            if (parameters != null)
            {
                commandWithParam.Add("parameters", parameters);
            }

            request.setJsonBody(dictToJson(commandWithParam));

            // A successful response whose body parses to null calls neither callback.
            var resp = request.SendV2(timeoutInMs).onSuccess<StatusResponce>((StatusResponce obj) =>
            {
                if (obj != null)
                {
                    if (obj.state == "done")
                    {
                        onComplete?.InvokeIfNotNull(obj);
                    }
                    else if (obj.state == "inProgress")
                    {
                        // Reports the first progress value, then polls the status endpoint after
                        // one second through a coroutine on the main thread helper.
                        onProgress?.InvokeIfNotNull(obj.progress.completion);
                        MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
                    }
                    else if (obj.state == "error")
                    {
                        onError?.InvokeIfNotNull(obj.error);
                    }
                    else
                    {
                        Log.e("obj.state=" + obj.state);
                        onError?.InvokeIfNotNull(new Error("-1", "Unknown error"));
                    }
                }
            });
            // A failed HTTP response still has its body parsed as a StatusResponce, so a
            // camera-side error payload reaches onError with the camera's own error object and
            // code.
            resp.onErrorV2 = (req) =>
            {
                string respstr = req.downloadHandler.text;
                try
                {
                    var obj = Rest.castTo<StatusResponce>(respstr);
                    if (obj != null)
                    {
                        if (obj.state == "done")
                        {
                            onComplete?.InvokeIfNotNull(obj);
                        }
                        else if (obj.state == "inProgress")
                        {
                            onProgress?.InvokeIfNotNull(obj.progress.completion);
                            MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
                        }
                        else if (obj.state == "error")
                        {
                            onError?.InvokeIfNotNull(obj.error);
                        }
                        else
                        {
                            onError?.InvokeIfNotNull(new Error("-1", "Unknown error"));
                        }
                    }
                    else
                    {
                        Log.e("req=" + req.error + ", endpoint:" + executeCommandURL);
                        onError?.InvokeIfNotNull(new Error("-1", " StatusResponce object returned null"));
                    }
                }
                catch (Exception e)
                {
                    // When the failed body cannot be parsed, the wrapped exception goes to the
                    // response's own onError if one is set, and is logged otherwise; the caller's
                    // onError is called in both cases.
                    var ex = new Exception("Not castable to " + typeof(StatusResponce) + ": " + respstr, e);
                    if (!resp.onError.InvokeIfNotNull(ex))
                        Log.e(ex);
                    onError?.InvokeIfNotNull(new Error("-1", " request failed: " + e.Message));
                }
            };
        }

        /// <summary>
        /// Posts {"id": commandID} to the status endpoint with the default timeout; an inProgress
        /// answer schedules another poll, so polling repeats about once a second until done, error
        /// or a network failure.
        /// </summary>
        private void postStatusCommand(string commandID, Action<StatusResponce> onComplete, Action<Error> onError,
            Action<float> onProgress = null)
        {
            UnityWebRequest request = UnityWebRequest.Post(statusCommandURL, "");
            request.chunkedTransfer = false;

            Dictionary<string, object> commandWithParam = new Dictionary<string, object>()
            {
                {"id", commandID},
            };

            var json = dictToJson(commandWithParam);

            request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(json));

            request.SetRequestHeaders(headers);
            request.useHttpContinue = false;
            request.SendV2(DEFAULT_TIMEOUT).onSuccess<StatusResponce>((StatusResponce obj) =>
                {
                    if (obj != null)
                    {
                        if (obj.state == "done")
                        {
                            onComplete?.InvokeIfNotNull(obj);
                        }
                        else if (obj.state == "inProgress")
                        {
                            onProgress?.InvokeIfNotNull(obj.progress.completion);
                            MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
                        }
                        else if (obj.state == "error")
                        {
                            onError?.InvokeIfNotNull(obj.error);
                        }
                        else
                        {
                            onError?.InvokeIfNotNull(new Error("-1", "Unknown error"));
                        }
                    }
                })
                .onError = (e) =>
            {
                onError?.InvokeIfNotNull(new Error("-1", "Network error " + e));
                Log.e(e);
            };
        }

        /// <summary>
        /// Waits one second before each status request so the camera is not polled in a tight loop.
        /// </summary>
        private IEnumerator checkingCommandStatus(string commandID, Action<StatusResponce> onComplete, Action<Error> onError,
            Action<float> onProgress)
        {
            yield return new WaitForSeconds(1);
            postStatusCommand(commandID, onComplete, onError, onProgress);
        }

        #endregion

        #region ping/find

        /// <summary>
        /// Real iOS devices use the platform pinger with a half-second timeout; the editor and
        /// other platforms probe the info endpoint over HTTP instead.
        /// </summary>
        private void pingIP(string nameOrAddress, Action<string> onCameraFound, Action onCamNotFound)
        {
            if (SystemHelper.is_iOS() && !SystemHelper.isRunningInUnityEditor())
            {
                Pinger.pingIpOnIos(nameOrAddress, onCameraFound, onCamNotFound, PING_TIMEOUT_IN_SECOND);
            }
            else
            {
                pingCameraWithInfo(nameOrAddress, onCameraFound, onCamNotFound);
            }
        }

        /// <summary>
        /// Tries queued hosts one after another, moving to the next only when the current one
        /// fails; the first that answers ends the search, and an empty queue or a thrown exception
        /// reports not found.
        /// </summary>
        private void pingNextDomain(Action<string> onIPFound, Action onIPNotFound,
            Queue<string> possibleDomains)
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so a
            // destroyed instance stops the chain rather than touching released state.
            if (this == null)
            {
                onIPNotFound?.InvokeIfNotNull();
                return;
            }

            if (possibleDomains.Count > 0)
            {
                string ip = possibleDomains.Dequeue();
                try
                {
                    pingIP(ip, (ipFound) => { onIPFound?.InvokeIfNotNull(ipFound); }, () =>
                    {
                        pingNextDomain(onIPFound, onIPNotFound, possibleDomains);
                    });
                }
                catch (Exception)
                {
                    onIPNotFound?.InvokeIfNotNull();
                }
            }
            else
            {
                onIPNotFound?.InvokeIfNotNull();
            }
        }

        /// <summary>
        /// Returns without any callback once the cached status is connected; otherwise each round
        /// pings every candidate host and, if none answers, waits DISCOVER_INTERVAL_S seconds and
        /// retries, so a retryCount of 3 allows at most three rounds before onError.
        /// </summary>
        private void discoverCameraIP(Action<string> onComplete, Action onError, int retryCount)
        {
            if (isConnected())
            {
                return;
            }
            

            if (retryCount > 0)
            {
                Queue<string> domains = OSCDomains.possibleDomains;
                pingNextDomain(onComplete, () =>
                {
                    if (this == null)
                    {
                        onError?.InvokeIfNotNull();
                    }
                    else
                    {
                        MainThread.getInstance().execAfterXSec(DISCOVER_INTERVAL_S, () =>
                        {
                            discoverCameraIP(onComplete, onError, --retryCount);
                        });
                    }
                }, domains);
            }
            else
            {
                onError?.InvokeIfNotNull();
            }
        }

        #endregion

        /// <summary>
        /// Serializable holder for a file listing with its entries and total count.
        /// </summary>
        [Serializable]
        internal class MetadataResult
        {
            public List<ListEntryInstaOsc> entries;
            public int totalEntries;
        }
    }
}
