/*
 * Drives a networked 360 camera over HTTP using the info, state, command-execute and
 * command-status endpoints at the address held in domain. Nearly every camera command goes through
 * postCommand. It wraps a command name and its parameters in JSON, retries transport failures, and
 * polls the status endpoint through checkingCommandStatus while the camera answers inProgress.
 * Connection state lives in status, camState and camInfo; the connect and state queries refresh
 * these, and the public picture and recording calls check them first. Picture capture keeps its
 * callbacks in fields so it can retake after a mode switch, and it shares currentRequest and
 * cancelImage with the cancel closure it hands back. Video recording chains async wrappers that
 * retry capture-mode setup, startCapture, stopCapture, listFiles and the file download, each a
 * fixed number of times.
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
using UnityEngine.Networking;
using static RenraVo.SimpleUi.TaskExtensions;
using static RenraVo.SimpleUi.Util.FileX;
using static RenraVo.SimpleUi.Util.ServerDate;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using UcHoloplayer.Util;
using GalroLia.Osc;

namespace UcJobWalk.Osc
{
    public class InstaOneROSC : MonoBehaviour, Cam360Connection
    {
        /// <summary>
        /// Default timeout for state and info queries and for status polling, passed to SendV2 the
        /// same way as postCommand's timeoutInMs; the ping probe uses half of it, 1000 with the
        /// default of 2000.
        /// </summary>
        public static int DEFAULT_TIMEOUT = 2000;
        /// <summary>
        /// Passed as the camera name into every VideoRecordingFailedException this class throws.
        /// </summary>
        private const string CAMERA_NAME = "Insta360OneX";
        /// <summary>
        /// Camera address used by every URL property and by connectToCamera; checkCameraConnection
        /// reports false at once when it is empty.
        /// </summary>
        private string domain = "192.168.42.1";

        private string http = "http://";
        /// <summary>
        /// The image timeout governs getImage and downloadAndStitchSingleImage; the video timeout
        /// is far larger because GetVideo streams a whole recording.
        /// </summary>
        private int DEFAULT_IMAGE_DOWNLOAD_TIMEOUT = 3000;
        private int DEFAULT_VIDEO_DOWNLOAD_TIMEOUT = 5000000;

        /// <summary>
        /// Delay passed to execAfterXSec between two full discovery rounds in discoverCameraIP.
        /// </summary>
        private int DISCOVER_INTERVAL_S = 1;

        /// <summary>
        /// Used only by the iOS ping path in pingIP.
        /// </summary>
        private float PING_TIMEOUT_IN_SECOND = 0.5f;
        private string CONTENT_TYPE_FIELD = "Content-type";
        private string VIDEO_MIME_TYPE = "video/mp4";
        /// <summary>
        /// Filled with an action name and the current status, so a call while disconnected logs
        /// e.g. "Cant take picture since the camera is not connected, cam status is: notConnected".
        /// </summary>
        private string CONNECTION_ERROR_MESSAGE = "Cant {0} since the camera is not connected, cam status is: {1}";

        /// <summary>
        /// JSON headers shared by the info, state and command requests; GetVideo declares a local
        /// headers variable that shadows this field for its download.
        /// </summary>
        private static Dictionary<string, string> headers = new Dictionary<string, string>
        {
            { "Content-type", "application/json" },
            { "Accept", "application/json" }
        };

        /// <summary>
        /// Latest info reply; it stays null until a getCameraInfo or GetCameraInfoAsync call
        /// succeeds, and the model and firmware getters and the analytics dimension read it.
        /// </summary>
        private OscInfo camInfo;
        /// <summary>
        /// Latest state reply, overwritten by every successful getCameraState; getAllCamErrors and
        /// verifyCameraDate read it instead of querying again.
        /// </summary>
        private OscState camState;

        private readonly object locker = new object();
        /// <summary>
        /// Moves notConnected to connecting to connected inside connectToCamera; the synchronous
        /// isConnected reads only this field, and IsCameraConnected rewrites it from a live query.
        /// </summary>
        private CameraStatus status = CameraStatus.notConnected;
        /// <summary>
        /// When set, the private connect returns early unless an explicit address is passed;
        /// connectToCamera clears it on entry.
        /// </summary>
        private bool isSearching;
        /// <summary>
        /// Set by StartCapture on every attempt, so the video length computed at stop time counts
        /// from the last start attempt.
        /// </summary>
        private DateTime captureStartTimestamp;
        /// <summary>
        /// The download currently in flight, which the cancel closure built in takePictureInternal
        /// aborts; success and error paths reset it to null.
        /// </summary>
        private UnityWebRequest currentRequest = null;
        /// <summary>
        /// Cleared at the start of each picture; set by the cancel closure, and the download paths
        /// read it to report the -2 "canceled by user" error instead of a plain failure.
        /// </summary>
        private bool cancelImage = false;




        #region take360picture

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
        /// Callbacks of the picture in progress, saved so retakePictureInternal can repeat the
        /// capture after a mode switch; resetRetakeParams nulls them once a reply is handled.
        /// </summary>
        private Action<byte[]> onPictureTaken;
        private Action<float> onProgress;
        private Action<OscV2.Error> onError;
        private Action cancelAction;

        /// <summary>
        /// Set only by startSession; takePicture, capture and listing commands add a sessionId
        /// parameter only while it is non-null.
        /// </summary>
        private string sessionID;


        /// <summary>
        /// The numeric values follow the order connectToCamera moves through: 0 before any attempt,
        /// 1 while a state query is pending, 2 after it succeeded.
        /// </summary>
        public enum CameraStatus
        {
            notConnected = 0,
            connecting = 1,
            connected = 2
        }


        #endregion

        #region take 360 VIDEO

        /// <summary>
        /// Shape of a file listing: the parsed entries plus the total count the camera reports.
        /// </summary>
        [Serializable]
        internal class MetadataResult
        {
            public List<ListEntryInstaOsc> entries;
            public int totalEntries;
        }

        #endregion

        #region STITCHING

        /// <summary>
        /// Fixed file names under Application.temporaryCachePath; the stitched output is deleted
        /// before each stitch, so onDone reads only what the current stitch writes.
        /// </summary>
        private const string INSTA_ONEX_STITCHED_IMG = "/360ImageStitched.jpg";
        private const string INSTA_ONEX_IMG_TO_STITCH = "/360ImageToStitch.jpg";


        /// <summary>
        /// Receives the three exposure files of an HDR shot and a destination path; as shown it
        /// returns false without calling either callback, and downloadAndStitchHDR reports a false
        /// return through its onErr as a -2 stitching error.
        /// </summary>
        public static bool stitchHDRInstaONEX(
            string imageFile0,
            string imageFile1,
            string imageFile2,
            string dstFile,
            Action onSuccess,
            Action<string> onError)
        {
            return false;
        }

        /// <summary>
        /// Queries the camera afresh instead of reading the cached camInfo; GetCameraInfoAsync
        /// refreshes camInfo as a side effect and throws when the request fails or returns null.
        /// </summary>
        internal async Task<string> GetFirmwareVersion()
        {
            OscInfo info = await GetCameraInfoAsync();
            return info.firmwareVersion;
        }

        /// <summary>
        /// Logs an error and returns true without calling onSucc or onErr; SaveAndStich ignores the
        /// return value.
        /// </summary>
        public static bool stitchInstaONEX(string imageFile, string dstFile, Action onSucc, Action<string> onErr)
        {
            Log.e("Stitching not supported on this platform");
            return true;
        }

        internal void exportDummy()
        {
        }

        #endregion

        /// <summary>
        /// A negative timeout, the default, is replaced by DEFAULT_TIMEOUT (2000) before the call
        /// is handed to the private overload, which takes its arguments in a different order.
        /// </summary>
        public void connect(Action onCameraConnected, int retryCounter = 100, Action onCamNotFound = null, string ipAddress = null, int timeout = -1)
        {
            if (timeout < 0)
            {
                timeout = DEFAULT_TIMEOUT;
            }

            connect(onCameraConnected, onCamNotFound, ipAddress, retryCounter, timeout);
        }

        /// <summary>
        /// Checks only the cached status, not the network; returns false and reports a -1 error
        /// when not connected, otherwise starts the capture and returns true once the request is
        /// sent, before any picture arrives.
        /// </summary>
        public bool takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Cam360StatusError> onError, ref Action cancelAction)
        {
            if (!isConnected())
            {
                Log.e(string.Format(CONNECTION_ERROR_MESSAGE, "take picture", status));
                var error = new Cam360StatusError("-1", string.Format(CONNECTION_ERROR_MESSAGE, "take picture", status));
                onError.InvokeIfNotNull(error);
                return false;
            }

            // Adapts the internal Error to Cam360StatusError, keeping the camera's code and
            // message.
            takePictureInternal(onPictureTaken, onProgress, error =>
            {
                if (error != null)
                {
                    var err = new Cam360StatusError(error.code, error.message);
                    onError.InvokeIfNotNull(err);
                }
                else
                {
                    // A null error from the internal path still reaches the caller, as a generic
                    // -1 connection failure.
                    Cam360StatusError er = new Cam360StatusError("-1", "Failed to connect 360 camera");
                    onError.InvokeIfNotNull(er);
                }
            }, ref cancelAction);

            return true;
        }

        #region TAKE PICTURE

        /// <summary>
        /// Reads captureStatus through getOptions and treats only the exact value "shooting" as
        /// recording.
        /// </summary>
        public async Task<bool> IsRecording()
        {
            List<string> list = new List<string>();
            list.Add("captureStatus");
            var resultsDictionary = await GetOptions(list);
            var captureStatus = (string) resultsDictionary["captureStatus"];
            var isRecording = captureStatus == "shooting";
            return isRecording;
        }

        /// <summary>
        /// Unlike takePicture, this checks the connection live through IsCameraConnected and throws
        /// the camera-not-connected exception instead of returning false.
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

        public async Task<OscV2.CameraCaptureResult> StopRecording()
        {
            if (!await IsCameraConnected())
            {
                throw new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);
            }

            return await StopRecordingInternal();
        }

        /// <summary>
        /// Downloads every entry of the capture result one after another into folderPath under each
        /// entry's name, and reports one combined progress value for all files.
        /// </summary>
        public async Task<bool> SaveVideo(CameraCaptureResult camCaptureResult, FileX folderPath, Action<float> onProgress)
        {
            if (!await IsCameraConnected())
            {
                throw new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);
            }

            // Each file counts for 100 units, so 3 files give 300; at file index 1 with 50% done,
            // progress is 100 × (100 × 1 + 50) / 300 = 50.
            float totalProgressPercentage = 100 * camCaptureResult.listEntryList.Count;

            for (int i = 0; i < camCaptureResult.listEntryList.Count; i++)
            {
                ListEntryInstaOsc entry = camCaptureResult.listEntryList[i];

                Action<float> onProgressPerOneFile = progressPerFile =>
                {
                    double progress = 100.0f * (100 * i + progressPerFile) / totalProgressPercentage;
                    onProgress.Invoke((float) Math.Round(progress, 2));
                };
                // Each download waits for the previous one and retries up to 7 times inside
                // SaveVideoInternal; a final failure throws out of this loop and the remaining
                // entries are not downloaded.
                await SaveVideoInternal(entry.fileUrl, folderPath.getChild(entry.name), onProgressPerOneFile);
            }

            return true;
        }

        /// <summary>
        /// Maps only the first listed entry into Metadata; First() throws InvalidOperationException
        /// when listEntryList is empty.
        /// </summary>
        public async Task<Metadata> GetMetadata(OscV2.CameraCaptureResult camCaptureResult)
        {
            if (!await IsCameraConnected())
            {
                throw new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);
            }
            // convert to instaOSC entry to metaata
            ListEntryInstaOsc entry = camCaptureResult.listEntryList.First();
            return new Metadata
            {
                dateTimeZone = entry.dateTimeZone,
                dateTime = entry._dateTime,
                height = entry.height,
                width = entry.width,
                lat = entry.lat,
                lng = entry.lng,
                size = entry.size,
                fileUrl = entry.fileUrl,
                name = entry.name
            };
        }

        public void setHdrMode(bool useHDR, Action<bool> onComplete = null)
        {
            setHDREnabled(useHDR, onComplete);
        }

        /// <summary>
        /// Refreshes camInfo, then builds the error list from the cached camState; it returns an
        /// empty list when no state was ever fetched or when the info request finally fails.
        /// </summary>
        public void getAllCamErrors(Action<List<string>> onResult)
        {
            getCameraInfo(
                info =>
                {
                    onResult.InvokeIfNotNull(camState == null ? new List<string>() : camState.getErrorList(camInfo));
                },
                error => { onResult?.Invoke(new List<string>()); });
        }

        /// <summary>
        /// Always completes with false.
        /// </summary>
        public async Task<bool> IsSDCardMissingAndRequired()
        {
            return false;
        }

        /// <summary>
        /// Asks the camera for its total space; when the reply has no options or the command fails,
        /// it completes with 10 instead of faulting, so awaiting it never throws for those reasons.
        /// </summary>
        private async Task<long> GetTotalSpace()
        {
            var completionSource = new TaskCompletionSource<long>();

            postCommand("camera.getOptions", OptionParameters.TotalSpaceGetOptions(),
                result =>
                {
                    if (result.results.ContainsKey("options"))
                    {
                        Options options = new Options(JObjectExtensions.toDictionary(result.results["options"] as JObject));
                        completionSource.SetResult(options.totalSpace);
                    }
                    else
                    {
                        completionSource.SetResult(10);
                    }
                },
                error =>
                {
                    completionSource.SetResult(10);
                });

            return await completionSource.Task;
        }

        /// <summary>
        /// Reports false at once when no address is set; otherwise the result depends on a ping,
        /// not on the cached status.
        /// </summary>
        public void checkCameraConnection(Action<bool> onComplete)
        {
            if (domain.isNullOrEmpty())
            {
                onComplete.InvokeIfNotNull(false);
                return;
            }

            pingIP(domain,
                ip => { onComplete.InvokeIfNotNull(true); },
                () => { onComplete.InvokeIfNotNull(false); });
        }

        /// <summary>
        /// Needs camInfo to have been fetched; until an info request has succeeded, camInfo is null
        /// and reading its model throws.
        /// </summary>
        void Cam360Connection.SetLastCameraUsedAnalytics()
        {
            AnalyticsHelper.addGlobalDimensions("lastCameraUsed", camInfo.model);
        }

        bool Cam360Connection.destroy()
        {
            return CoreUnityExtensions.aEx_destroyGameObject(this);
        }

        /// <summary>
        /// Both getters throw InvalidOperationException when isConnectedToCamera fails, and
        /// otherwise return the cached camInfo without a new request.
        /// </summary>
        public string GetCameraModelWhenAlreadyConnected()
        {
            if (!this.isConnectedToCamera())
            {
                throw new InvalidOperationException("Camera not yet connected to the phone! Not able to retreive model");
            }
            return camInfo.model;
        }

        public string GetCameraFirmwareWhenAlreadyConnected()
        {
            if (!this.isConnectedToCamera())
            {
                throw new InvalidOperationException("Camera not yet connected to the phone! Not able to retreive model");
            }
            return camInfo.firmwareVersion;
        }

        /// <summary>
        /// Cheap and synchronous, but only as fresh as the last status change.
        /// </summary>
        [Obsolete("Please use async method IsCameraConnected instead")]
        public bool isConnected()
        {
            return status == CameraStatus.connected;
        }

        /// <summary>
        /// Runs a state query with up to 3 retries and maps the outcome to true or false, updating
        /// status and camState on the way; it never faults.
        /// </summary>
        public Task<bool> IsCameraConnected()
        {
            var res = new TaskCompletionSource<bool>();
            getCameraState(
                DEFAULT_TIMEOUT,
                state =>
                {
                    camState = state;
                    setStatus(CameraStatus.connected);
                    // The task completes before the follow-up info request, so camInfo can still
                    // be stale or null when the awaiting caller resumes.
                    res.SetResult(true);
                    getCameraInfo(info =>
                        {
                            camInfo = info;
                            OscInfoAnalytics.sendToAnalytics(camInfo);
                        },
                        error =>
                        {
                            Log.e("Error getCameraInfo " + error.message + ", but session started v2. Camera ip: " + domain);
                        }, 3);
                },
                error =>
                {
                    setStatus(CameraStatus.notConnected);
                    Log.e("FAILED CONNECTING: Error getCameraState " + error.message + ". Camera ip: " + domain);
                    res.SetResult(false);
                }, 3);
            return res.Task;
        }

        #region CONNECTION

        /// <summary>
        /// Returns without any callback while a search is running and no address is given;
        /// otherwise it connects to the current domain.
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
        /// Connects only from notConnected; a call while connecting or connected returns without
        /// calling either callback.
        /// </summary>
        private void connectToCamera(Action onCameraConnected, Action onError, string ip, int timeout)
        {
            isSearching = false;

            if (status != CameraStatus.notConnected)
            {
                return;
            }

            // Setting connecting before the request makes any overlapping call hit the guard above
            // instead of starting a second state query.
            setStatus(CameraStatus.connecting);
            getCameraState(
                timeout,
                state =>
                {
                    camState = state;
                    setStatus(CameraStatus.connected);
                    // The caller is told about the connection as soon as the state arrives;
                    // camInfo is filled afterwards by the info request, which retries up to 3
                    // times.
                    onCameraConnected.InvokeIfNotNull();
                    getCameraInfo(info =>
                        {
                            camInfo = info;
                            OscInfoAnalytics.sendToAnalytics(camInfo);
                        },
                        error =>
                        {
                            Log.e("Error getCameraInfo " + error.message + ", but session started v2. Camera ip: " + domain);
                        }, 3);
                },
                error =>
                {
                    // A state query that fails after all retries resets status so a later connect
                    // can try again.
                    setStatus(CameraStatus.notConnected);
                    Log.e("FAILED CONNECTING: Error getCameraState " + error.message + ". Camera ip: " + domain);
                    onError.InvokeIfNotNull();
                }, 3);
        }

        /// <summary>
        /// Sets the camera date only when the cached state reports it missing, without waiting for
        /// that command, and then waits for the sleep delay to be set.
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

        // sets the date on the camera
        private void verifyCameraDate(Action<bool> onCamStateReceived = null)
        {
            if (camState != null && camState.hasError("NO_DATE_SETTING"))
            {
                postCommand("camera.setOptions", OptionParameters.dateSetOptions(sessionID, getLocalDateTime()),
                    result =>
                    {
                        onCamStateReceived.InvokeIfNotNull(true);
                    },
                    error =>
                    {
                        Log.e("Error setCameraDate" + error);
                        onCamStateReceived.InvokeIfNotNull(false);
                    });
            }
            else
            {
                onCamStateReceived.InvokeIfNotNull(false);
            }
        }

        /// <summary>
        /// Retries at once, with no delay, so retryCount 3 allows up to 4 requests; a null body
        /// reports an error immediately without retrying.
        /// </summary>
        private void getCameraInfo(Action<OscInfo> onComplete, Action<Error> onError, int retryCount = 3)
        {
            UnityWebRequest get = UnityWebRequest.Get(infoURL);
            get.SetRequestHeaders(headers);
            get.SendV2(DEFAULT_TIMEOUT).onSuccess<OscInfo>(info =>
            {
                if (info != null)
                {
                    camInfo = info;
                    onComplete.InvokeIfNotNull(info);
                }
                else
                {
                    onError.InvokeIfNotNull(new Error("-1", " info object returned null"));
                }
            }).onError = e =>
            {
                if (retryCount > 0)
                {
                    getCameraInfo(onComplete, onError, retryCount - 1);
                    return;
                }

                onError.InvokeIfNotNull(new Error("-1", " request failed: " + e.Message));
                Log.e(e);
            };
        }

        /// <summary>
        /// A one-shot variant without retries: a failed request or a null body faults the task, and
        /// a successful reply also overwrites camInfo.
        /// </summary>
        private async Task<OscInfo> GetCameraInfoAsync()
        {
            var res = new TaskCompletionSource<OscInfo>();
            UnityWebRequest get = UnityWebRequest.Get(infoURL);
            get.SetRequestHeaders(headers);
            get.SendV2(DEFAULT_TIMEOUT).onSuccess<OscInfo>(info =>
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
            }).onError = e =>
            {
                res.SetException(new Exception("-1 request failed: " + e.Message));
            };

            return await res.Task;
        }

        /// <summary>
        /// Treats any non-empty info body at the given address as a live camera and hands that
        /// address back.
        /// </summary>
        private void pingCameraWithInfo(string ip, Action<string> onComplete, Action onError)
        {
            UnityWebRequest get = UnityWebRequest.Get(this.http + ip + "/osc/info");
            get.SetRequestHeaders(headers);
            // Uses half the default timeout, 1000 with the default, so probing many candidate
            // addresses stays short.
            get.SendV2(DEFAULT_TIMEOUT / 2).onSuccess<string>(info =>
            {
                if (!info.isNullOrEmpty())
                {
                    onComplete.InvokeIfNotNull(ip);
                }
                else
                {
                    onError.InvokeIfNotNull();
                }
            }).onError = e => { onError.InvokeIfNotNull(); };
        }

        /// <summary>
        /// Bridges the callback query into a task; a final failure becomes an exception that
        /// carries the error message.
        /// </summary>
        private async Task<OscState> GetCameraStateAsync(int timeout)
        {
            var taskCompletionSource = new TaskCompletionSource<OscState>();
            getCameraState(timeout,
                state => { taskCompletionSource.TrySetResult(state); },
                (error) => { taskCompletionSource.TrySetException(new Exception(error.message)); },
                3);
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Queries state by POST with an empty body; each failed attempt schedules another after 1
        /// second, so retryCount 3 gives up to 4 attempts before onError runs.
        /// </summary>
        private void getCameraState(int timeout, Action<OscState> onComplete, Action<Error> onError, int retryCount = 3)
        {
            UnityWebRequest request = UnityWebRequest.Post(this.stateURL, "");
            request.SetRequestHeaders(headers);
            request.useHttpContinue = false;
            request.SendV2(timeout).onSuccess<OscState>(state =>
            {
                if (state != null)
                {
                    camState = state;
                    onComplete.InvokeIfNotNull(state);
                }
                else
                {
                    // A success response whose body does not parse into OscState is logged with
                    // its raw body and reported without retrying.
                    CameraUtils.LogErrorFromSuccessResponseBrokenJSON(request);
                    onError?.Invoke(new Error("-1", "Response success but state object returned null"));
                }
            }).onErrorV2 = req =>
            {
                if (retryCount > 0)
                {
                    MainThread.getInstance().execAfterXSec(1, () => { getCameraState(timeout, onComplete, onError, retryCount - 1); });
                    return;
                }

                CameraUtils.LogErrorFrom(req);
                onError?.Invoke(new Error("-1", req.error));
            };
        }

        /// <summary>
        /// Completes with the captureStatus string, with "" when the options object lacks it, or
        /// with null when the reply has no options or the command fails; it never faults.
        /// </summary>
        private Task<string> GetCameraCaptureStatus()
        {
            var completionSource = new TaskCompletionSource<string>();

            postCommand("camera.getOptions", OptionParameters.CaptureStatusOptions(),
                result =>
                {
                    if (result.results.ContainsKey("options"))
                    {
                        string captureStatus = (string) (result.results["options"] as JObject).GetValue("captureStatus") ?? "";
                        completionSource.SetResult(captureStatus);
                    }
                    else
                    {
                        completionSource.SetResult(null);
                        Log.e("GetCameraCaptureStatus causing error! response has no result");
                    }
                },
                error =>
                {
                    completionSource.SetResult(null);
                    Log.e("GetCameraCaptureStatus causing error=" + error?.description + ",msg=" + error?.message + ",code=" + error?.code);
                });

            return completionSource.Task;
        }

        #endregion

        #region CAMERA_OPTIONS_V2

        /// <summary>
        /// Reports success or failure through onComplete; the failure is only logged, not passed
        /// on.
        /// </summary>
        private void setHDREnabled(bool useHDR, Action<bool> onComplete)
        {
            postCommand("camera.setOptions", OptionParameters.HRDSetOptions(sessionID, useHDR),
                result =>
                {
                    onComplete.InvokeIfNotNull(true);
                },
                error =>
                {
                    Log.e("Error enableHDR" + error);
                    onComplete.InvokeIfNotNull(false);
                });
        }

        #endregion

        #region TAKE_360_PICTURE with retake support

        /// <summary>
        /// Repeats the capture with the callbacks stored by the previous takePictureInternal call.
        /// </summary>
        private void retakePictureInternal()
        {
            takePictureInternal(
                onPictureTaken,
                onProgress, onError, ref cancelAction);
        }

        /// <summary>
        /// Clears the stored callbacks so a later retake cannot reuse a finished request's
        /// handlers.
        /// </summary>
        private void resetRetakeParams()
        {
            onPictureTaken = null;
            onProgress = null;
            onError = null;
            cancelAction = null;
        }

        /// <summary>
        /// Starts camera.takePicture and picks a download path from the reply: a three-file group
        /// goes to HDR stitching, a fileUri is fetched through getImage, and a fileUrl is
        /// downloaded and stitched as one image.
        /// </summary>
        private void takePictureInternal(
            Action<byte[]> onPictureTaken,
            Action<float> onProgress,
            Action<Error> onError,
            ref Action cancelAction)
        {
            // The field takes the caller's incoming cancelAction before the parameter is replaced
            // below.
            this.onPictureTaken = onPictureTaken;
            this.onProgress = onProgress;
            this.onError = onError;
            this.cancelAction = cancelAction;
            cancelImage = false;
            currentRequest = null;
            // Replaces the caller's cancelAction through ref with a closure that sets cancelImage
            // and aborts currentRequest if it is still running, so the caller can cancel whichever
            // download is active.
            cancelAction = () =>
            {
                cancelImage = true;
                if (currentRequest != null && !currentRequest.isDone)
                {
                    currentRequest.Abort();
                }
            };

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            if (sessionID != null)
            {
                parameters.Add("sessionId", sessionID);
            }

            // Command progress is halved into 0–50 and download progress is mapped to 50–100; a
            // camera progress of 40 shows 20, and a download at 40 shows 70.
            postCommand("camera.takePicture", parameters,
                result =>
                {
                    // Stored callbacks are cleared before the download starts, because once a
                    // reply arrives no retake is needed.
                    resetRetakeParams();

                    // check if we are capturing in HDR mode
                    if (result.results.ContainsKey("_fileGroup"))
                    {
                        var fileGroup = result.results.getValue("_fileGroup", "") as JArray;
                        // Exactly three files count as an HDR group; any other group size falls
                        // back to a single fileUrl, and without one the capture fails with -1.
                        if (fileGroup != null && fileGroup.Count() == 3)
                        {
                            var urls = fileGroup.Select(x => x.ToString()).ToArray();
                            downloadAndStitchHDR(urls, onPictureTaken, onProgress, onError, ref this.cancelAction);
                        }
                        else if (result.results.ContainsKey("fileUrl"))
                        {
                            var fileUrl = result.results.getValue("fileUrl", "") as string;
                            downloadAndStitchSingleImage(fileUrl, onPictureTaken, onProgress, onError, ref this.cancelAction);
                        }
                        else
                        {
                            onError.InvokeIfNotNull(new Error("-1", "Image download failed. HDR mode"));
                        }
                    }
                    else if (result.results.ContainsKey("fileUri"))
                    {
                        //not HDR
                        var fileUri = result.results.getValue("fileUri", "") as string;
                        getImage(fileUri, onPictureTaken,
                            progress => { onProgress.InvokeIfNotNull(50f + progress / 2f); },
                            error =>
                            {
                                // Any getImage failure after cancel, including the abort itself,
                                // is reported as the -2 user cancel.
                                if (cancelImage)
                                {
                                    onError.InvokeIfNotNull(new Error("-2", "Take picture canceled by user"));
                                }
                                else
                                {
                                    onError.InvokeIfNotNull(error);
                                }
                            });
                    }
                    else
                    {
                        // Without _fileGroup or fileUri, a plain fileUrl is still downloaded and
                        // stitched; with none of the three keys the capture fails.
                        if (result.results.ContainsKey("fileUrl"))
                        {
                            var fileUrl = result.results.getValue("fileUrl", "") as string;
                            downloadAndStitchSingleImage(fileUrl, onPictureTaken, onProgress, onError, ref this.cancelAction);
                        }
                        else
                        {
                            onError.InvokeIfNotNull(new Error("-1", "Image download failed"));
                        }
                    }
                },
                error =>
                {
                    // Compares the lowercased message with one fixed text; only that error
                    // triggers a switch to image mode and a retake, and every other error ends the
                    // capture.
                    if (error.message.ToLower() == "currently camera is not working in image mode")
                    {
                        setCaptureModeImage((b, error1) =>
                        {
                            // The retake runs 0.1 seconds after the mode change and reuses the
                            // callbacks stored in fields.
                            MainThread.getInstance().execAfterXSec(0.1f, () =>
                                {
                                    if (error1 == null)
                                    {
                                        retakePictureInternal();
                                    }
                                    else
                                    {
                                        resetRetakeParams();
                                        // If the mode switch fails, the caller gets the original
                                        // takePicture error rather than the mode-switch error.
                                        onError.InvokeIfNotNull(error);
                                    }
                                }
                            );
                        });
                    }
                    else
                    {
                        resetRetakeParams();
                        onError.InvokeIfNotNull(error);
                    }
                },
                progress => { onProgress.InvokeIfNotNull(progress / 2f); }
            );
        }

        #endregion

        #region recordVideo

        /// <summary>
        /// Turns a setOptions failure into VideoRecordingFailedException so the retry wrappers can
        /// catch it.
        /// </summary>
        private async Task<bool> SetCaptureModeVideo()
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            postCommand("camera.setOptions", OptionParameters.videoModeSetOptions(sessionID),
                result => { taskCompletionSource.SetResult(true); },
                error =>
                {
                    taskCompletionSource.SetException(new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                        RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error Video Mode" + error.description + ", msg=" + error.message + ", code= " + error.code);
                });

            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Calls again at once, with no delay, up to maxRetry times; after the last failure it
        /// rethrows the last exception through a faulted task. With maxRetry 0, ex stays null and
        /// SetException(null) throws ArgumentNullException.
        /// </summary>
        private async Task<bool> SetCaptureModeVideoWithRetry(int maxRetry = 7)
        {
            Exception ex = null;
            while (maxRetry > 0)
            {
                try
                {
                    return await SetCaptureModeVideo();
                }
                catch (Exception e)
                {
                    ex = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<bool>();
            taskCompletionSource.SetException(ex);
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Recording starts only once the video mode is set; if all 7 mode attempts fail, the
        /// exception propagates and startCapture is never sent.
        /// </summary>
        private async Task<bool> StartRecordingInternal()
        {
            await SetCaptureModeVideoWithRetry();
            return await StartCaptureWithRetry();
        }

        #endregion

        #region GETOPTIONS_V2

        /// <summary>
        /// Resolves with the options object as a dictionary, or null when the command fails or when
        /// options is not a JObject.
        /// </summary>
        private Task<Dictionary<string, object>> GetOptions(List<string> optionNames)
        {
            var completionSource = new TaskCompletionSource<Dictionary<string, object>>();
            postCommand("camera.getOptions", OptionParameters.OptionsWithNames(sessionID, optionNames),
                result =>
                {
                    // Indexing results by "options" throws inside the callback when the key is
                    // absent, and the task then never completes.
                    var resultsDictionary = (result.results["options"] as JObject)?.ToObject<Dictionary<string, object>>();
                    completionSource.SetResult(resultsDictionary);
                },
                error =>
                {
                    Log.e("Not able to disable sleep mode with error: " + error.message);
                    completionSource.SetResult(null);
                });

            return completionSource.Task;
        }

        #endregion

        #region COMBINED_CAPTURE_V2

        #region StartCapture

        /// <summary>
        /// Sends camera.startCapture, with a sessionId parameter only when a session exists, and
        /// turns any failure into VideoRecordingFailedException.
        /// </summary>
        private async Task<bool> StartCapture()
        {
            // Reset on every attempt, including retries, so the start time follows the last
            // attempt.
            captureStartTimestamp = DateTime.UtcNow;
            var completionSource = new TaskCompletionSource<bool>();
            Dictionary<string, object> parameters = null;

            if (sessionID != null)
            {
                parameters = new Dictionary<string, object>();
                parameters.Add("sessionId", sessionID);
            }

            postCommand("camera.startCapture", parameters,
                result => { completionSource.SetResult(true); },
                error =>
                {
                    completionSource.SetException(new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                        RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error StartCapture" + error.description + ", msg=" + error.message + ", code= " + error.code);
                });

            return await completionSource.Task;
        }

        /// <summary>
        /// Each of the 7 attempts runs postCommand, which itself retries 3 times, so a dead camera
        /// can see up to 7 × 4 = 28 startCapture requests.
        /// </summary>
        private async Task<bool> StartCaptureWithRetry(int maxRetry = 7)
        {
            Exception ex = null;
            while (maxRetry > 0)
            {
                try
                {
                    return await StartCapture();
                }
                catch (Exception e)
                {
                    ex = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<bool>();
            taskCompletionSource.SetException(ex);
            return await taskCompletionSource.Task;
        }

        #endregion

        #region StopCapture

        /// <summary>
        /// Stops the capture and uses the first of the fileUrls returned; length is the gap between
        /// this call and the recorded start time, and the command gets a 60000 timeout.
        /// </summary>
        private async Task<CameraCaptureResult> StopCapture()
        {
            DateTime captureStopTimestamp = DateTime.UtcNow;
            var completionSource = new TaskCompletionSource<CameraCaptureResult>();
            Dictionary<string, object> parameters = null;

            if (sessionID != null)
            {
                parameters = new Dictionary<string, object>();
                parameters.Add("sessionId", sessionID);
            }

            postCommand("camera.stopCapture", parameters,
                result =>
                {
                    var urls = GetUrlsFromResult(result);
                    var captureResult = new CameraCaptureResult
                    {
                        videoLength = captureStopTimestamp.Subtract(captureStartTimestamp),
                        url = urls.First(),
                        startCaptureTimeUnix = captureStartTimestamp.toUnixTimestamp()
                    };

                    completionSource.SetResult(captureResult);
                },
                error =>
                {
                    completionSource.SetException(new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                        RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error StopCapture" + error.description + ", msg=" + error.message + ", code= " + error.code);
                }, null, 60000);

            return await completionSource.Task;
        }

        /// <summary>
        /// Like StopCapture but returns only the measured length and ignores the file list in the
        /// reply.
        /// </summary>
        private async Task<TimeSpan> StopCaptureV2()
        {
            DateTime captureStopTimestamp = DateTime.UtcNow;
            var completionSource = new TaskCompletionSource<TimeSpan>();
            Dictionary<string, object> parameters = null;

            if (sessionID != null)
            {
                parameters = new Dictionary<string, object>();
                parameters.Add("sessionId", sessionID);
            }

            postCommand("camera.stopCapture", parameters,
                result =>
                {
                    TimeSpan videoLength = captureStopTimestamp.Subtract(captureStartTimestamp);
                    completionSource.SetResult(videoLength);
                },
                error =>
                {
                    completionSource.SetException(new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                        RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error StopCapture" + error.description + ", msg=" + error.message + ", code= " + error.code);
                }, null, 60000);

            return await completionSource.Task;
        }

        /// <summary>
        /// Returns null when the reply or its results are missing; otherwise the fileUrls value is
        /// turned into text and parsed as a JSON list of strings.
        /// </summary>
        private List<string> GetUrlsFromResult(StatusResponce result)
        {
            if (result == null || result.results == null)
            {
                return null;
            }

            var fileUrls = result.results.getValue("fileUrls", "").ToString();
            return JsonHelper.newDefaultReader().Read<List<string>>(fileUrls);
        }

        /// <summary>
        /// Each attempt stops the capture if it is still running and then lists recent videos; a
        /// failed listing leads to another attempt, which skips the stop because the camera is no
        /// longer shooting.
        /// </summary>
        private async Task<CameraCaptureResult> StopCaptureWithRetry(int maxRetry = 7)
        {
            Exception ex = null;
            // Declared outside the loop so a length measured by a stop in an earlier attempt
            // survives a later attempt that does not stop again.
            var _videoLength = TimeSpan.Zero;
            while (maxRetry > 0)
            {
                try
                {
                    var captureStatus = await GetCameraCaptureStatus();
                    // A null status from a failed query also skips the stop, and the result then
                    // carries a zero length unless an earlier attempt measured one.
                    if (captureStatus == "shooting")
                    {
                        _videoLength = await StopCaptureV2();
                    }
                    // The entryCount of 1 is raised to 3 by GetListEntries for video; each listing
                    // can retry up to 7 times inside this single attempt.
                    var list = await GetListEntriesWithRetry(OscV2.FileType.VIDEO, 1, 100, 7);

                    var captureResult = new CameraCaptureResult
                    {
                        videoLength = _videoLength,
                        // we only keep the first one, other form the same capture get the SAME url
                        url = list.First().fileUrl,
                        startCaptureTimeUnix = captureStartTimestamp.toUnixTimestamp(),
                        // here we only want the videos, filter the images out
                        listEntryList = list.Where(x => x.name.Contains("VID")).ToList()
                    };

                    return captureResult;
                }
                catch (Exception e)
                {
                    ex = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<CameraCaptureResult>();
            taskCompletionSource.SetException(ex);
            return await taskCompletionSource.Task;
        }

        #endregion

        private async Task<OscV2.CameraCaptureResult> StopRecordingInternal()
        {
            return await StopCaptureWithRetry();
        }

        #endregion

        #region GetVideo

        /// <summary>
        /// Streams the file straight to disk through DownloadHandlerFile and exposes the request
        /// through currentRequest so the cancel closure can abort it.
        /// </summary>
        private async Task<bool> GetVideo(string fileUrl, FileX location, Action<float> onProgress)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            var headers = new Dictionary<string, string> {{CONTENT_TYPE_FIELD, VIDEO_MIME_TYPE}};
            var downloadHandler = new DownloadHandlerFile(location.getFullPath());
            var getRequest = UnityWebRequest.Get(fileUrl);
            currentRequest = getRequest;
            getRequest.SetRequestHeaders(headers);
            getRequest.downloadHandler = downloadHandler;
            var webResponse = getRequest.SendV2(DEFAULT_VIDEO_DOWNLOAD_TIMEOUT);
            webResponse.onSuccess<UnityWebRequest>(r =>
            {
                taskCompletionSource.SetResult(true);
                currentRequest = null;
            });
            webResponse.onProgress = onProgress;
            // Any download failure becomes VIDEO_SAVING_EXCEPTION_MESSAGE, which GetVideoWithRetry
            // catches to try again.
            webResponse.onError = e =>
            {
                taskCompletionSource.SetException(new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.VIDEO_SAVING_EXCEPTION_MESSAGE));
                Log.e("Error on GetVideo: " + e);
            };

            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// After 7 failed downloads it checks the camera: a lost connection throws the
        /// camera-not-connected exception, otherwise the last download exception is rethrown.
        /// </summary>
        private async Task<bool> GetVideoWithRetry(string fileUrl, FileX location, Action<float> onProgress, int maxRetry = 7)
        {
            Exception ex = null;
            while (maxRetry > 0)
            {
                try
                {
                    return await GetVideo(fileUrl, location, onProgress);
                }
                catch (Exception e)
                {
                    ex = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<bool>();
            taskCompletionSource.SetException(ex);
            if (!await IsCameraConnected())
            {
                throw new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                    RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);
            }

            return await taskCompletionSource.Task;
        }

        #endregion

        #region GetListEntries_getMetaData

        /// <summary>
        /// Saves only the file; the metadata comes from GetMetadata on the same capture result.
        /// </summary>
        private async Task<bool> SaveVideoInternal(string url, FileX location, Action<float> onProgress)
        {
            int maxRetry = 7;
            return await GetVideoWithRetry(url, location, onProgress, maxRetry); // save video does not return metadata, we do this seperately
        }

        /// <summary>
        /// Lists files of the requested type through camera.listFiles with a 2000 timeout and
        /// detailed entries; a failure becomes METADATA_EXCEPTION_MESSAGE.
        /// </summary>
        private async Task<List<ListEntryInstaOsc>> GetListEntries(OscV2.FileType type = OscV2.FileType.VIDEO, int entryCount = 1, int maxThumbSize = 100)
        {
            if (type == FileType.VIDEO)
            {
                // Video listings always request 3 entries, whatever the caller passes.
                entryCount = 3;
            }

            var completionSource = new TaskCompletionSource<List<ListEntryInstaOsc>>();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            if (sessionID != null)
            {
                parameters.Add("sessionId", sessionID);
            }

            switch (type)
            {
                case FileType.All:
                    parameters.Add("fileType", "all");
                    break;
                case FileType.VIDEO:
                    parameters.Add("fileType", "video");
                    break;
                case FileType.IMAGE:
                    parameters.Add("fileType", "image");
                    break;
            }

            parameters.Add("entryCount", entryCount);
            parameters.Add("maxThumbSize", maxThumbSize);
            parameters.Add("_detail", "true");

            postCommand("camera.listFiles", parameters,
                result =>
                {
                    // The entries token is turned into JSON text and parsed into the entry list
                    // with the shared JSON reader.
                    string s = result.results.getValue("entries", "").ToString();
                    List<ListEntryInstaOsc> entries = JsonHelper.newDefaultReader().Read<List<ListEntryInstaOsc>>(s);
                    completionSource.SetResult(entries);
                },
                error =>
                {
                    completionSource.SetException(new RecordingExceptions.VideoRecordingFailedException(CAMERA_NAME,
                        RecordingExceptions.VideoRecordingFailedException.METADATA_EXCEPTION_MESSAGE));
                    Log.e("Error on GetListEntries: " + error.description + ",msg=" + error.message + ",code=" + error.code);
                }, null, 2000);

            return await completionSource.Task;
        }

        /// <summary>
        /// Retries immediately with no delay; with the default 7 attempts and 4 postCommand
        /// attempts each, up to 28 listFiles requests can be sent.
        /// </summary>
        private async Task<List<ListEntryInstaOsc>> GetListEntriesWithRetry(OscV2.FileType type = OscV2.FileType.VIDEO, int entryCount = 1, int maxThumbSize = 100, int maxRetry = 7)
        {
            Exception ex = null;
            while (maxRetry > 0)
            {
                try
                {
                    return await GetListEntries(type, entryCount, maxThumbSize);
                }
                catch (Exception e)
                {
                    ex = e;
                }

                maxRetry--;
            }

            var taskCompletionSource = new TaskCompletionSource<List<ListEntryInstaOsc>>();
            taskCompletionSource.SetException(ex);
            return await taskCompletionSource.Task;
        }

        #endregion

        #region HELPER_METHODS

        // STITCHING
        private void downloadAndStitchHDR(String[] imageURLS,
            Action<byte[]> onPictureTaken,
            Action<float> onProgress,
            Action<Error> onError,
            ref Action cancelAction)
        {
            // Downloads the HDR exposures as background tasks on a queue and runs the completion
            // handler after the last one finishes.
            var queue = new TaskQueueV3<bool>(1);
            var hdrFiles = new List<FileX>();
            queue.OnFinishedLastTask = () =>
            {
                // Progress jumps to 100 once all downloads end, before the result is checked.
                onProgress.InvokeIfNotNull(100f);
                if (cancelImage)
                {
                    onError.InvokeIfNotNull(new Error("-2", "Take picture canceled by user"));
                    return;
                }
                // Every URL must have produced an existing file; a missing or failed download
                // fails the whole HDR capture with -1.
                if (hdrFiles.Count != imageURLS.Length || hdrFiles.Any(f => f == null || !f.exists))
                {
                    onError.InvokeIfNotNull(new Error("-1", "Image download failed. HDR mode"));
                    return;
                }
                // The shared stitched-image path is cleared before the three exposures are handed
                // to stitchHDRInstaONEX.
                string dstImage = Application.temporaryCachePath + INSTA_ONEX_STITCHED_IMG;
                new FileX(dstImage).aEx_delete();
                // Reports success by reading the stitched file back into bytes.
                var onDone = new Action(() => onPictureTaken.Invoke(new FileX(dstImage).readAllBytes()));
                Action<string> onErr = err => onError.InvokeIfNotNull(new Error("-2", "Error stitching the image"));
                if (!stitchHDRInstaONEX(hdrFiles[0].getFullPath(), hdrFiles[1].getFullPath(), hdrFiles[2].getFullPath(),
                        dstImage, onDone, onErr))
                {
                    onErr("HDR stitching not available");
                }
            };
            for (var i = 0; i < imageURLS.Length; i++)
            {
                addDownloadTask(imageURLS[i], queue, hdrFiles, new FileX(getHDRTempFileName(i)));
            }
        }

        /// <summary>
        /// Each task downloads one exposure to its own cache file and appends the result to the
        /// shared list that the completion handler checks.
        /// </summary>
        private static async void addDownloadTask(string url, TaskQueueV3<bool> queue, List<FileX> hdrFiles,
            FileX cachedHDR)
        {
            await queue.addBackgroundTask(async () =>
            {
                var file = await LoadProjectExtension.downloadFileAsyncV2(cachedHDR, url, false);
                hdrFiles.Add(file);
                return true;
            });
        }

        /// <summary>
        /// The file name joins DateTime.UtcNow.toUnixTimestamp(), "_InstaOne", the exposure index
        /// and ".jpg", so the three exposures of one capture get distinct names.
        /// </summary>
        private static string getHDRTempFileName(int i)
        {
            return Application.temporaryCachePath + "/" + DateTime.UtcNow.toUnixTimestamp() + "_InstaOne" + i + ".jpg";
        }

        /// <summary>
        /// Downloads the queued pairs one after another, using first as the local path and second
        /// as the URL, and passes every downloaded file in order to completion.
        /// </summary>
        private void downloadFiles(Queue<Pair<string, string>> urls,
            Action<Queue<FileX>> completion, Queue<FileX> result = null)
        {
            // With an empty queue on the first call, completion receives null, since the result
            // queue is created only after the first download.
            if (urls.Count == 0)
            {
                completion.InvokeIfNotNull(result);
                return;
            }

            Pair<string, string> download = urls.Dequeue();

            FileX downloadLocation = new FileX(download.first);
            // An existing file at the target path is deleted before the download starts.
            if (downloadLocation.exists)
            {
                downloadLocation.delete();
            }

            LoadProjectExtension.downloadFileAsync(downloadLocation,
                download.second,
                false, downloadedFile =>
                {
                    if (result == null)
                        result = new Queue<FileX>();
                    result.Enqueue(downloadedFile);
                    downloadFiles(urls, completion, result);
                });
        }


        /// <summary>
        /// Downloads one image, then writes and stitches it; a failed download is retried after 1
        /// second, so retryCount 5 allows up to 6 attempts.
        /// </summary>
        private void downloadAndStitchSingleImage(
            string fileUri,
            Action<byte[]> onPictureTaken,
            Action<float> onProgress,
            Action<Error> onError,
            ref Action cancelAction,
            int retryCount = 5)
        {
            var webResponse = UnityWebRequest.Get(fileUri);
            currentRequest = webResponse;
            // A cancel that arrived before this request aborts it at once, and the error path then
            // reports the user cancel.
            if (cancelImage)
            {
                webResponse.Abort();
            }

            var response = webResponse.SendV2(DEFAULT_IMAGE_DOWNLOAD_TIMEOUT);
            response.onSuccess<UnityWebRequest>(r =>
            {
                string tempImage = Application.temporaryCachePath + INSTA_ONEX_IMG_TO_STITCH;
                new FileX(tempImage).aEx_delete();

                var data = r.downloadHandler.data;


                // The write-and-stitch task is not awaited; LogTaskErrors handles its failures.
                SaveAndStich(onPictureTaken, onError, tempImage, data).LogTaskErrors();
            });
            response.onProgress = progress => { onProgress.InvokeIfNotNull(50f + progress / 2f); };
            response.onError = e =>
            {
                if (retryCount > 0)
                {
                    MainThread.getInstance().execAfterXSec(1,
                        () => { downloadAndStitchSingleImage(fileUri, onPictureTaken, onProgress, onError, ref this.cancelAction, retryCount - 1); });
                    return;
                }

                // Reached only after all retries are used up; the request is released before the
                // cancel flag decides between -2 and -1.
                currentRequest = null;
                if (cancelImage)
                {
                    onError.InvokeIfNotNull(new Error("-2", "Take picture canceled by user"));
                    return;
                }
                else
                {
                    onError.InvokeIfNotNull(new Error("-1", "Image download failed"));
                }

                Log.e(e);
            };
        }

        /// <summary>
        /// Writes the downloaded bytes to the temporary input file, clears the output path and
        /// hands both to stitchInstaONEX; its callbacks also release currentRequest.
        /// </summary>
        private async Task SaveAndStich(Action<byte[]> onPictureTaken, Action<Error> onError, string tempImage, byte[] data)
        {
            await AsyncFileHandler.WriteFileAsync(data, tempImage);
            string dstImage = Application.temporaryCachePath + INSTA_ONEX_STITCHED_IMG;
            new FileX(dstImage).aEx_delete();

            var onDone = new Action(() =>
            {
                FileX stitched360Image = new FileX(dstImage);
                onPictureTaken.Invoke(stitched360Image.readAllBytes());
                currentRequest = null;
            });

            Action<string> onErr = err =>
            {
                onError.InvokeIfNotNull(new Error("-2", "Error stitching the image"));
                currentRequest = null;
            };

            stitchInstaONEX(tempImage, dstImage, onDone, onErr);
        }

        private void setCaptureModeImage(Action<bool, Error> onComplete)
        {
            // Sends the image-mode option with a null session; onComplete receives the error so
            // takePictureInternal can decide whether to retake.
            postCommand("camera.setOptions", OptionParameters.imageModeSetOptions(null),
                result => { onComplete.InvokeIfNotNull(true, null); },
                error =>
                {
                    Log.e("Error Image Mode" + error);
                    onComplete.InvokeIfNotNull(false, error);
                });
        }

        #endregion

        #region SESSION_MANAGEMENT

        /// <summary>
        /// Stores the returned session ID in sessionID for later commands; a success reply without
        /// that key counts as an error.
        /// </summary>
        private void startSession(Action<string> onComplete, Action<Error> onError)
        {
            postCommand("camera.startSession", null,
                result =>
                {
                    if (result.results.ContainsKey("sessionId"))
                    {
                        sessionID = result.results.getValue("sessionId", "") as string;
                        onComplete.InvokeIfNotNull(sessionID);
                    }
                    else
                    {
                        onError.InvokeIfNotNull(new Error("-1", "No sessionID"));
                    }
                },
                error => { onError.InvokeIfNotNull(error); });
        }

        /// <summary>
        /// Does nothing, and calls neither callback, when no session ID is held.
        /// </summary>
        private void stopSession(Action onComplete, Action<Error> onError)
        {
            if (sessionID != null)
            {
                Dictionary<string, object> parameters =
                    new Dictionary<string, object> {{"sessionId", sessionID}};
                postCommand("camera.startSession",
                    parameters,
                    result => { onComplete.InvokeIfNotNull(); },
                    error => { onError.InvokeIfNotNull(error); });
            }
        }

        #endregion

        #region CAMERA_OPTIONS_V2

        /// <summary>
        /// The task always completes with true, even when the command fails, so awaiting it never
        /// throws and callers cannot tell the outcome from the value.
        /// </summary>
        public Task<bool> DisableSleepMode()
        {
            var completionSource = new TaskCompletionSource<bool>();
            // Int16.MaxValue × 2 + 1 is 32767 × 2 + 1 = 65535, the value sent as the sleep delay.
            postCommand("camera.setOptions", OptionParameters.SleepDelaySetOptions(sessionID, (Int16.MaxValue * 2 + 1)),
                result => { completionSource.SetResult(true); },
                error =>
                {
                    Log.e("Not able to disable sleep mode with error: " + error.message);
                    completionSource.SetResult(true);
                });

            return completionSource.Task;
        }

        #endregion

        /// <summary>
        /// Fetches an image by fileUri through camera.getImage and passes the raw response bytes to
        /// onPictureTaken without parsing them.
        /// </summary>
        private void getImage(string fileUri, Action<byte[]> onPictureTaken, Action<float> onProgress,
            Action<Error> onError)
        {
            var innerParams = new Dictionary<string, object>
            {
                {"fileUri", fileUri}
            };

            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"name", "camera.getImage"},
                {"parameters", innerParams}
            };

            string json = dictToJson(parameters);

            var headerDic = new Dictionary<string, string>
            {
                {"Content-type", "image/jpeg"}
            };

            var request = UnityWebRequest.Post(executeCommandURL, "");
            currentRequest = request;
            // Aborting before the send means a pending cancel is honoured even when it arrived
            // between the capture reply and this download.
            if (cancelImage)
            {
                request.Abort();
            }

            // The JSON command body replaces the empty upload handler of the POST created above.
            request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(json));
            request.SetRequestHeaders(headerDic);
            request.useHttpContinue = false;
            var response = request.SendV2(DEFAULT_IMAGE_DOWNLOAD_TIMEOUT);
            response.onSuccess<UnityWebRequest>(r =>
            {
                onPictureTaken.InvokeIfNotNull(r.downloadHandler.data);
                currentRequest = null;
            });
            response.onProgress = onProgress;
            response.onError = e =>
            {
                onError.InvokeIfNotNull(new Error("-1", "Image download failed" + e));
                currentRequest = null;
                Log.e(e);
            };
        }

        /// <summary>
        /// Serializes with JsonFx and removes every backslash from the output; a null dictionary
        /// gives an empty string.
        /// </summary>
        private string dictToJson(Dictionary<string, object> dict)
        {
            string json = "";
            if (dict != null)
            {
                var dataWriter = new JsonFx.Json.JsonWriter(
                    new JsonFx.Serialization.DataWriterSettings(new JsonFx.Json.Resolvers.JsonResolverStrategy()));
                json = dataWriter.Write(dict);

                json = json.Replace("\\", string.Empty);
            }

            return json;
        }

        /// <summary>
        /// A null input returns an empty dictionary; otherwise the parsed value is cast to a
        /// dictionary, which throws when the JSON is not an object.
        /// </summary>
        private Dictionary<string, object> jsonToDict(string json)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (json != null)
            {
                var dataReader = new JsonFx.Json.JsonReader(
                    new JsonFx.Serialization.DataReaderSettings(new JsonFx.Json.Resolvers.JsonResolverStrategy()));
                dict = (Dictionary<string, object>) dataReader.Read(json);
            }

            return dict;
        }

        /// <summary>
        /// Every command passes through here: the body is {"name": command, "parameters": ...}, and
        /// the reply state decides between onComplete, progress polling and onError.
        /// </summary>
        private void postCommand(string command, Dictionary<string, object> parameters,
            Action<StatusResponce> onComplete, Action<Error> onError, Action<float> onProgress = null, int timeoutInMs = 2000, int retryCount = 3)
        {
            var post = new UnityWebRequest(executeCommandURL, "POST");
            post.chunkedTransfer = false;
            post.downloadHandler = new DownloadHandlerBuffer();
            post.useHttpContinue = false;
            post.SetRequestHeaders(headers);

            Dictionary<string, object> body = new Dictionary<string, object>();
            body.Add("name", command);
            // Null or empty parameters are left out of the body instead of being sent as an empty
            // object.
            if (!parameters.isNullOrEmpty())
            {
                body.Add("parameters", parameters);
            }

            post.setJsonBody(dictToJson(body));
            var resp = post.SendV2(timeoutInMs).onSuccess<StatusResponce>(obj =>
            {
                if (obj != null)
                {
                    if (obj.state == "done")
                    {
                        onComplete.InvokeIfNotNull(obj);
                    }
                    else if (obj.state == "inProgress")
                    {
                        onProgress.InvokeIfNotNull(obj.progress.completion);
                        // A long-running command reports its current completion and is then polled
                        // by its command id through the status endpoint, starting 1 second later.
                        MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
                    }
                    else if (obj.state == "error")
                    {
                        onError.InvokeIfNotNull(obj.error);
                    }
                    else
                    {
                        Log.e("obj.state=" + obj.state);
                        onError.InvokeIfNotNull(new Error("-1", "Unknown error"));
                    }
                }
            });
            resp.onErrorV2 = req =>
            {
                // Transport failures are retried after 1 second each, so the default retryCount 3
                // allows up to 4 requests.
                if (retryCount > 0)
                {
                    MainThread.getInstance().execAfterXSec(1, () => postCommand(command, parameters, onComplete, onError, onProgress, timeoutInMs, retryCount - 1));
                    return;
                }

                // After the last retry, the error body is still parsed as a status reply, because
                // the camera may return a valid error or done state on a failed HTTP status.
                string result = req.downloadHandler.text;
                try
                {
                    var objService = Rest.castTo<StatusResponce>(result);
                    if (objService != null)
                    {
                        if (objService.state == "done")
                        {
                            onComplete.InvokeIfNotNull(objService);
                        }
                        else if (objService.state == "inProgress")
                        {
                            onProgress.InvokeIfNotNull(objService.progress.completion);
                            MainThread.getInstance().StartCoroutine(
                                checkingCommandStatus(objService.id, onComplete, onError, onProgress));
                        }
                        else if (objService.state == "error")
                        {
                            onError.InvokeIfNotNull(objService.error);
                        }
                        else
                        {
                            onError.InvokeIfNotNull(new Error("-1", "Unknown error"));
                        }
                    }
                    else
                    {
                        Log.e("req=" + req.error + ", endpoint:" + executeCommandURL);
                        onError.InvokeIfNotNull(new Error("-1", " StatusResponce object returned null"));
                    }
                }
                catch (Exception e)
                {
                    // A body that does not parse goes to the response's own onError handler if one
                    // is set, is logged otherwise, and always reaches the caller as a -1 error.
                    var ex = new Exception("Not castable to " + typeof(StatusResponce) + ": " + result, e);
                    if (!resp.onError.InvokeIfNotNull(ex))
                    {
                        Log.e(ex);
                    }

                    onError.InvokeIfNotNull(new Error("-1", " request failed: " + e.Message));
                }
            };
        }

        /// <summary>
        /// Polls one command id; done, inProgress and error are handled the same way as in
        /// postCommand, and inProgress schedules the next poll.
        /// </summary>
        private void postStatusCommand(string commandID,
            Action<StatusResponce> onComplete,
            Action<Error> onError, Action<float> onProgress = null, int retryCount = 5)
        {
            var post = UnityWebRequest.Post(statusCommandURL, "");
            post.chunkedTransfer = false;
            Dictionary<string, object> body = new Dictionary<string, object>();
            body.Add("id", commandID);
            string json = dictToJson(body);

            post.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(json));
            post.SetRequestHeaders(headers);
            post.useHttpContinue = false;
            post.SendV2(DEFAULT_TIMEOUT).onSuccess<StatusResponce>(obj =>
            {
                if (obj != null)
                {
                    if (obj.state == "done")
                    {
                        onComplete.InvokeIfNotNull(obj);
                    }
                    else if (obj.state == "inProgress")
                    {
                        onProgress.InvokeIfNotNull(obj.progress.completion);
                        MainThread.getInstance().StartCoroutine(
                            checkingCommandStatus(obj.id, onComplete, onError, onProgress));
                    }
                    else if (obj.state == "error")
                    {
                        onError.InvokeIfNotNull(obj.error);
                    }
                    else
                    {
                        onError.InvokeIfNotNull(new Error("-1", "Unknown error"));
                    }
                }
            }).onError = e =>
            {
                // A failed poll is retried through checkingCommandStatus with one retry fewer; a
                // new inProgress reply starts again from the default of 5.
                if (retryCount > 0)
                {
                    MainThread.getInstance().
                        StartCoroutine(checkingCommandStatus(commandID, onComplete, onError, onProgress, retryCount - 1));
                    return;
                }

                onError.InvokeIfNotNull(new Error("-1", "Network error " + e));
                Log.e(e);
            };
        }

        /// <summary>
        /// Waits 1 second of real time, so a paused Time.timeScale does not stall polling, before
        /// sending the status request.
        /// </summary>
        private IEnumerator checkingCommandStatus(string commandID, Action<StatusResponce> onComplete,
            Action<Error> onError, Action<float> onProgress, int retryCount = 5)
        {
            yield return new WaitForSecondsRealtime(1);
            postStatusCommand(commandID, onComplete, onError, onProgress, retryCount);
        }

        #region FINDING_CAMERA_IP

        /// <summary>
        /// On an iOS device it uses the native pinger with a 0.5 second timeout; in the editor and
        /// on other platforms it probes the info endpoint over HTTP.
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
        /// Tries the queued addresses one at a time until one answers; an empty queue or a thrown
        /// exception ends the search as not found.
        /// </summary>
        private void pingNextDomain(Action<string> onIPFound, Action onIPNotFound, Queue<string> possibleDomains)
        {
            // A destroyed MonoBehaviour compares equal to null in Unity, so a search outliving
            // this component stops and reports not found.
            if (this == null)
            {
                onIPNotFound.InvokeIfNotNull();
                return;
            }

            if (possibleDomains.Count > 0)
            {
                var nextDomain = possibleDomains.Dequeue();
                try
                {
                    pingIP(nextDomain,
                        ip => { onIPFound.InvokeIfNotNull(ip); },
                        () => { pingNextDomain(onIPFound, onIPNotFound, possibleDomains); });
                }
                catch (Exception e)
                {
                    onIPNotFound.InvokeIfNotNull();
                }
            }
            else
            {
                onIPNotFound.InvokeIfNotNull();
            }
        }

        /// <summary>
        /// Each round pings every candidate address; when none answers, the next round starts after
        /// DISCOVER_INTERVAL_S, and retryCount rounds run before onError.
        /// </summary>
        private void discoverCameraIP(Action<string> onComplete, Action onError, int retryCount)
        {
            // Already connected: it returns without calling onComplete or onError.
            if (isConnected())
            {
                return;
            }

            if (retryCount > 0)
            {
                var possibleDomains = OSCDomains.possibleDomains;
                pingNextDomain(onComplete,
                    () =>
                    {
                        if (this == null)
                        {
                            onError.InvokeIfNotNull();
                            return;
                        }

                        MainThread.getInstance().execAfterXSec(DISCOVER_INTERVAL_S,
                            () => discoverCameraIP(onComplete, onError, retryCount - 1));
                    },
                    possibleDomains);
            }
            else
            {
                onError.InvokeIfNotNull();
            }
        }

        #endregion

        #endregion HELPER_METHODS
    }
}
