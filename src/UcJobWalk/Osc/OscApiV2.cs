/*
 * Drives a 360 camera over HTTP through Open Spherical Camera style endpoints under /osc on a
 * configurable host. It finds the camera by pinging candidate addresses, reads the camera's state
 * and info, then sends named commands to take pictures, record video, list files and change
 * options. Every command goes through postCommand, which posts a JSON body to the execute
 * endpoint; while the camera answers inProgress, it polls the status endpoint once a second from a
 * main-thread coroutine until a done or error state arrives. Callback requests are wrapped in
 * TaskCompletionSource objects for the async recording and metadata methods, several of which
 * retry up to seven times. The host, connection status, session id, latest state and info, and the
 * in-flight download are shared instance fields, so connect must succeed before the capture
 * methods, which check the status first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;
using UcRest;
using UcJobWalk.Osc.OscV2;
using UcGoogleAnalytics;
using RenraVo.SimpleUi;
using UcHoloplayer.Util;
using GalroLia.Osc;

namespace UcJobWalk.Osc
{

    public class OscApiV2 : MonoBehaviour, Cam360Connection
    {
        #region Constants
        #region Static
        /// <summary>
        /// Default timeout for state queries and commands, in the same units as the image timeout
        /// below, where 50000 is marked as 50 seconds. It is public, static and writable, so a
        /// change affects every instance. The public connect overload substitutes it for any
        /// negative timeout.
        /// </summary>
        public static int DEFAULT_TIMEOUT = 8000;

        /// <summary>
        /// Shared JSON content-type header applied to the info, state, execute and status requests;
        /// GetVideo and getImage build their own header dictionaries instead.
        /// </summary>
        private static Dictionary<string, string> headers = new Dictionary<string, string>() { { "Content-type", "application/json" } };

        #endregion

        #region Static

        /// <summary>
        /// Camera host used to build every endpoint URL. connect overwrites it with a given or
        /// discovered address, and checkCameraConnection reports false when it is null or empty.
        /// </summary>
        private string domain = "192.168.1.1";
        private string http = "http://";

        private int DEFAULT_IMAGE_DOWNLOAD_TIMEOUT = 50000; // 50sec
        /// <summary>
        /// Five million in the same units as the image timeout, one hundred times the 50000 that is
        /// marked as 50 seconds.
        /// </summary>
        private int DEFAULT_VIDEO_DOWNLOAD_TIMEOUT = 1_000_000 * 5;
        /// <summary>
        /// Pause between discovery rounds, passed to execAfterXSec once every candidate address in
        /// a round has failed.
        /// </summary>
        private int DISCOVER_INTERVAL_S = 1; // 1 sec
        /// <summary>
        /// Passed only to the iOS pinger; other platforms probe with an HTTP info request at half
        /// the default timeout instead.
        /// </summary>
        private float PING_TIMEOUT_IN_SECOND = 0.5f;
        private string CONTENT_TYPE_FIELD = "Content-type";
        private string VIDEO_MIME_TYPE = "video/mp4";
        /// <summary>
        /// Format for the not-connected message: {0} takes the action name and {1} the current
        /// CameraStatus.
        /// </summary>
        private string CONNECTION_ERROR_MESSAGE = "Cant {0} since the camera is not connected, cam status is: {1}";
        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// Rebuilt on every access from the current domain, so the endpoints follow any host change
        /// made by connect.
        /// </summary>
        private string infoURL { get { return http + domain + "/osc/info"; } }
        private string stateURL { get { return http + domain + "/osc/state"; } }
        private string executeCommandURL { get { return http + domain + "/osc/commands/execute"; } }
        private string statusCommandURL { get { return http + domain + "/osc/commands/status"; } }
        #endregion

        #region Public Methods

        /// <summary>
        /// Connection entry point. A negative timeout, the default, becomes DEFAULT_TIMEOUT, and
        /// the call is forwarded to the private overload, whose parameter order differs.
        /// retryCounter counts discovery rounds, each trying every candidate address once, and
        /// matters only when ipAddress is null or empty.
        /// </summary>
        public void connect(Action onCameraConnected, int retryCounter = 100, Action onCamNotFound = null, string ipAddress = null, int timeout = -1)
        {
            if (timeout < 0)
            {
                timeout = DEFAULT_TIMEOUT;
            }

            this.connect(onCameraConnected, onCamNotFound, ipAddress, retryCounter, timeout);
        }

        /// <summary>
        /// Returns false and reports error code "-1" at once when not connected. Otherwise it
        /// starts the capture and returns true before the picture exists; the result arrives later
        /// through onPictureTaken or onError. cancelAction is replaced with an action that cancels
        /// this capture.
        /// </summary>
        public bool takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Cam360StatusError> onError, ref Action cancelAction)
        {
            if (!isConnected())
            {
                Log.e(string.Format(CONNECTION_ERROR_MESSAGE, "take picture", status));
                Cam360StatusError error = new Cam360StatusError("-1", string.Format(CONNECTION_ERROR_MESSAGE, "take picture", status));
                onError.InvokeIfNotNull(error);
                return false;
            }

            // Converts internal errors to Cam360StatusError and keeps the code and message. A null
            // error still yields a generic "-1" failure, so the caller is always told.
            takePictureInternal(onPictureTaken, onProgress, error =>
            {

                if (error != null)
                {
                    var converted = new Cam360StatusError(error.code, error.message);
                    onError.InvokeIfNotNull(converted);
                }
                else
                {
                    var expectedFail = new Cam360StatusError("-1", "Failed to connect 360 camera");
                    onError.InvokeIfNotNull(expectedFail);
                }

            }, ref cancelAction);

            return true;
        }

        /// <summary>
        /// Treats the camera as recording only when the state's _captureStatus is exactly
        /// "shooting". A failed state request faults the task, so the await throws rather than
        /// returning false.
        /// </summary>
        public async Task<bool> IsRecording()
        {
            var state = await GetCameraStateAsync();
            return state._captureStatus == "shooting";
        }

        /// <summary>
        /// Bridges the callback state query to a task: success completes it with the state, and
        /// failure faults it with a generic exception.
        /// </summary>
        private Task<State> GetCameraStateAsync()
        {
            var task = new TaskCompletionSource<State>();

            getCameraState(DEFAULT_TIMEOUT, result =>
            {
                task.SetResult(result.state);
            }, error =>
            {
                task.TrySetException(new Exception("Cannot get state from the camera"));
            });

            return task.Task;
        }

        #region VideoRecording

        /// <summary>
        /// Asks the camera for the named options and completes with the "options" object converted
        /// to a dictionary. It completes with null if that object is missing or the command fails,
        /// so the task never faults from the command itself.
        /// </summary>
        private Task<Dictionary<string, object>> GetOptions(List<string> optionNames)
        {
            var task = new TaskCompletionSource<Dictionary<string, object>>();

            postCommand("camera.getOptions",
                OptionParameters.OptionsWithNames(sessionID, optionNames),
                result =>
                {
                    var options = (result.results["options"] as JObject)?.ToObject<Dictionary<string, object>>();
                    task.SetResult(options);
                }, error =>
                {
                    Log.e("Not able to disable sleep mode with error: " + error.message);
                    task.SetResult(null);
                }, null);

            return task.Task;
        }

        /// <summary>
        /// Throws at once when not connected. Otherwise it switches to video mode and then starts
        /// capture, allowing up to seven attempts for each, and returns true once capture has
        /// begun.
        /// </summary>
        public async Task<bool> StartRecording()
        {
            if (!isConnected())
                throw new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);

            var result = await StartRecordingInternal();
            return result;
        }

        /// <summary>
        /// Stops capture with up to seven attempts. The result holds the first file URL the camera
        /// reports, along with the locally measured length and start time.
        /// </summary>
        public async Task<CameraCaptureResult> StopRecording()
        {
            if (!isConnected())
                throw new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);

            var result = await StopRecordingInternal();
            return result;
        }

        /// <summary>
        /// Always writes to a file named recording.mp4 inside folderPath, so a second save to the
        /// same folder targets the same file. Unlike StartRecording and StopRecording, no
        /// connection check is made here.
        /// </summary>
        public async Task<bool> SaveVideo(
            CameraCaptureResult cameraCaptureResult, FileX folderPath, Action<float> onProgress)
        {
            var videoLocation = folderPath.getChild("recording.mp4", true);

            var result = await SaveVideoInternal(cameraCaptureResult.url, videoLocation, onProgress);
            return result;
        }

        /// <summary>
        /// Looks up the file entry whose fileUrl equals the capture URL and copies its fields into
        /// a Metadata object. Throws when not connected or when no entry matches.
        /// </summary>
        public async Task<Metadata> GetMetadata(CameraCaptureResult camCaptureResult)
        {
            if (!isConnected())
                throw new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.CAMERA_NOT_CONNECTED_EXCEPTION);

            var result = await GetMetadataInternal(camCaptureResult.url);
            return result;
        }
        #endregion

        public void setHdrMode(bool useHDR, Action<bool> onComplete = null)
        {
            setHDREnabled(useHDR, onComplete);
        }

        /// <summary>
        /// Fetches fresh info first so camInfo is current, then asks the stored state for its error
        /// list given that info. An info failure has no error callback, so onResult is never called
        /// in that case.
        /// </summary>
        public void getAllCamErrors(Action<List<string>> onResult)
        {
            getCameraInfo(info =>
            {
                onResult.InvokeIfNotNull(camState.getErrorList(camInfo));
            }, null);
        }

        /// <summary>
        /// Tests reachability of the current domain only; the connection status is left unchanged.
        /// </summary>
        public void checkCameraConnection(Action<bool> onComplete)
        {
            if (domain.isNullOrEmpty())
            {
                onComplete.InvokeIfNotNull(false);
            }
            else
            {
                string ip = domain;
                pingIP(ip, (camera_ip) =>
                {
                    onComplete.InvokeIfNotNull(true);
                }, () =>
                {
                    onComplete.InvokeIfNotNull(false);
                });
            }
        }

        void Cam360Connection.SetLastCameraUsedAnalytics()
        {
            // Records the connected camera's model as a global analytics dimension named
            // lastCameraUsed.
            AnalyticsHelper.addGlobalDimensions("lastCameraUsed", camInfo.model);
        }

        bool Cam360Connection.destroy()
        {
            return this.aEx_destroyGameObject(false);
        }

        /// <summary>
        /// Throws until connected. It reads camInfo, which connectToCamera fills asynchronously
        /// after the status has already turned connected.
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

        #endregion

        #region public states and cameraInfo
        /// <summary>
        /// Last info and state parsed from the camera. getCameraInfo and getCameraState overwrite
        /// them on every successful reply, not only during connect.
        /// </summary>
        private OscV2.OscInfo camInfo;
        private OscV2.OscState camState;

        /// <summary>
        /// True while address discovery runs, so a second connect without an address returns
        /// without doing anything and without calling its callbacks.
        /// </summary>
        private bool isSearching;
        /// <summary>
        /// Public; every request uses it to add an authorization header before sending and to read
        /// the WWW-Authenticate header after success, so it must be assigned before any request is
        /// made.
        /// </summary>
        public ThetaClientModeAuthHandler clientModeAuthHandler;
        /// <summary>
        /// Download currently in flight for a picture or video. The cancel action aborts it, and
        /// the completion handlers clear it.
        /// </summary>
        private UnityWebRequest currentRequest;
        /// <summary>
        /// Set by the cancel action. It makes download error handlers report "-2" user cancellation
        /// instead of a failure, and it aborts a download that starts after the cancel.
        /// </summary>
        private bool cancelImage;
        /// <summary>
        /// Session id from startSession, set only when the camera reports an API version below 2.
        /// While it is null, the commands that check it leave sessionId out of their parameters.
        /// </summary>
        private string sessionID;

        /// <summary>
        /// connecting covers the time between the state request and its result; only connected
        /// makes isConnected return true.
        /// </summary>
        public enum CameraStatus
        {
            notConnected,
            connecting,
            connected,
        }
        #endregion
        
        #region Private Methods
        public bool isConnected()
        {
            return status == CameraStatus.connected;
        }

        private CameraStatus status = CameraStatus.notConnected;

        /// <summary>
        /// With an address, sets domain and connects directly, even while a search is running.
        /// Without one, it starts discovery unless a search is already running. A discovery failure
        /// clears isSearching and calls onError.
        /// </summary>
        private void connect(Action onCameraConnected, Action onError, string ip, int retryCount, int timeout)
        {
            if (isSearching && ip.isNullOrEmpty())
            {
                return;
            }

            if (!ip.isNullOrEmpty())
            {
                domain = ip;
                connectToCamera(onCameraConnected, onError, timeout);
            }
            else
            {
                isSearching = true;
                discoverCameraIP(ipAddress =>
                {
                    domain = ipAddress;
                    connectToCamera(onCameraConnected, onError, timeout);
                }, () =>
                {
                    isSearching = false;
                    onError.InvokeIfNotNull();
                }, retryCount);
            }

        }

        /// <summary>
        /// If already connected, calls onCameraConnected directly, with no null check, and makes no
        /// request. Otherwise it queries state with the given timeout, and a reply with an API
        /// version below 2 needs a session first. On success the status becomes connected and the
        /// callback runs before camInfo is filled and before the date and sleep options are sent;
        /// those run in the background.
        /// </summary>
        private void connectToCamera(Action onCameraConnected, Action onError, int timeout)
        {
            isSearching = false;
            Debug.Log("CONNECTING: Camera ip: " + domain + " Camera status: " + status.ToString());

            if (isConnected())
            {
                onCameraConnected.Invoke();
                return;
            }

            setStatus(CameraStatus.connecting);
            getCameraState(timeout, state =>
            {
                camState = state;
                if (camState.getAPIVersion() < 2)
                {
                    startSession(session =>
                    {
                        setStatus(CameraStatus.connected);
                        onCameraConnected.InvokeIfNotNull();
                        getCameraInfo(info =>
                        {
                            camInfo = info;
                            OscInfoAnalytics.sendToAnalytics(camInfo);
                        }, error => { });
                        SetOptionsForCameraAfterConnected().LogTaskErrors();
                    }, error =>
                    {
                        Log.e("FAILED CONNECTING: Error startSession: " + error.message + ". Camera ip: " + domain);
                        setStatus(CameraStatus.notConnected);
                        onError.InvokeIfNotNull();
                    });
                }
                else
                {
                    setStatus(CameraStatus.connected);
                    onCameraConnected.InvokeIfNotNull();
                    getCameraInfo(info =>
                    {
                        camInfo = info;
                        OscInfoAnalytics.sendToAnalytics(camInfo);
                    }, error => { });
                    SetOptionsForCameraAfterConnected().LogTaskErrors();
                }
            }, error =>
            {
                // Any failure of the state request, a timeout included, returns the status to
                // notConnected, so a later connect can try again.
                setStatus(CameraStatus.notConnected);
                onError.InvokeIfNotNull();
            });
        }

        /// <summary>
        /// Sends the date only if the stored state reports NO_DATE_SETTING, then turns off sleep.
        /// The date command is not awaited, so both commands may be in flight together.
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
        /// With no stored state, or without a NO_DATE_SETTING error, it reports false without
        /// sending anything. A false argument therefore means either that no change was needed or
        /// that setting the date failed.
        /// </summary>
        private void verifyCameraDate(Action<bool> onCamStateReceived = null)
        {
            if (camState != null && camState.hasError("NO_DATE_SETTING"))
            {
                postCommand("camera.setOptions", OptionParameters.dateSetOptions(sessionID, ServerDate.getLocalDateTime()), (result) =>
                {
                    onCamStateReceived.InvokeIfNotNull(true);
                }, (error) =>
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
        /// GET on the info endpoint. An error reply is still parsed as info, so a non-success HTTP
        /// status with a valid info body counts as success, and a parse exception becomes a "-1"
        /// error.
        /// </summary>
        private void getCameraInfo(Action<OscV2.OscInfo> onComplete, Action<OscV2.Error> onError)
        {
            var request = UnityWebRequest.Get(infoURL);
            request.SetRequestHeaders(headers);
            clientModeAuthHandler.applyAuthorizationHeaderBeforeRequest(request);
            request.SendV2(DEFAULT_TIMEOUT).onSuccess<OscV2.OscInfo>(info =>
            {
                clientModeAuthHandler.updateWWWAuthenticateHeaderAfterRequest(request);
                if (info != null)
                {
                    camInfo = info;
                    onComplete.InvokeIfNotNull(info);
                }
                else
                {
                    onError.InvokeIfNotNull(new Error("-1", " info object returned null"));
                }
            })
            .onErrorV2 = (req) =>
            {
                try
                {
                    var info = Rest.castTo<OscV2.OscInfo>(req.downloadHandler.text);
                    if (info != null)
                    {
                        camInfo = info;
                        onComplete.InvokeIfNotNull(info);
                    }
                    else
                    {
                        onError.InvokeIfNotNull(new Error("-1", " info object returned null"));
                    }
                }
                catch (Exception e)
                {
                    onError.InvokeIfNotNull(new Error("-1", " request failed: " + e.Message));
                }
            };
        }

        /// <summary>
        /// Discovery probe: any non-empty body counts as a camera at that address, whether the HTTP
        /// status is success or error. The timeout is half of DEFAULT_TIMEOUT, which is 4000 with
        /// the default of 8000.
        /// </summary>
        private void pingCameraWithInfo(string ip, Action<string> onComplete, Action onError)
        {
            var uri = http + ip + "/osc/info";
            var request = UnityWebRequest.Get(uri);
            request.SetRequestHeaders(headers);
            clientModeAuthHandler.applyAuthorizationHeaderBeforeRequest(request);
            request.SendV2(DEFAULT_TIMEOUT / 2).onSuccess<string>(info =>
            {
                clientModeAuthHandler.updateWWWAuthenticateHeaderAfterRequest(request);
                if (!info.isNullOrEmpty())
                {
                    onComplete.InvokeIfNotNull(ip);
                }
                else
                {
                    onError.InvokeIfNotNull();
                }

            })
            .onErrorV2 = (req) =>
            {
                try
                {
                    var info = req.downloadHandler.text;
                    if (!info.isNullOrEmpty())
                    {
                        onComplete.InvokeIfNotNull(ip);
                    }
                    else
                    {
                        onError.InvokeIfNotNull();
                    }
                }
                catch (Exception e)
                {
                    onError.InvokeIfNotNull();
                }
            };
        }

        /// <summary>
        /// POST with an empty body to the state endpoint. useHttpContinue is off, so no Expect:
        /// 100-continue header is sent. A parsed state is stored in camState before the callback
        /// runs, while a null parse is logged and reported as "-1".
        /// </summary>
        private void getCameraState(int timeout, Action<OscV2.OscState> onComplete, Action<OscV2.Error> onError)
        {
            var request = UnityWebRequest.Post(stateURL, "");

            request.SetRequestHeaders(headers);
            clientModeAuthHandler.applyAuthorizationHeaderBeforeRequest(request);
            request.useHttpContinue = false;

            var response = request.SendV2(timeout);
            response.onSuccess<OscV2.OscState>((state) =>
            {
                clientModeAuthHandler.updateWWWAuthenticateHeaderAfterRequest(request);
                if (state != null)
                {
                    camState = state;
                    onComplete.InvokeIfNotNull(state);
                }
                else
                {
                    CameraUtils.LogErrorFromSuccessResponseBrokenJSON(request);
                    onError?.Invoke(new Error("-1", "Response success but state object returned null"));
                }
            });
            response.onErrorV2 = (req) =>
            {
                CameraUtils.LogErrorFrom(req);
                // The error carries UnityWebRequest's error text as its message.
                onError.InvokeIfNotNull(new Error("-1", req.error));
            };
        }




        /// <summary>
        /// Sends camera.setOptions with the HDR flag and the session id. It reports true on success
        /// and false on any error, and never throws.
        /// </summary>
        private void setHDREnabled(bool useHDR, Action<bool> onComplete)
        {
            postCommand("camera.setOptions", OptionParameters.HRDSetOptions(sessionID, useHDR), (result) =>
            {
                onComplete.InvokeIfNotNull(true);
            }, (error) =>
            {
                Log.e("Error enableHDR" + error);
                onComplete.InvokeIfNotNull(false);
            });
        }

        /// <summary>
        /// Progress is split into two halves: the takePicture command's completion maps to
        /// progress/2, and the download maps to 50 + progress/2, so a download at 40 is reported as
        /// 70. A cancel set before or during the download turns the resulting error into "-2".
        /// </summary>
        private void takePictureInternal(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Error> onError, ref Action cancelAction)
        {
            this.cancelImage = false;
            this.currentRequest = null;
            // Assigned through ref so the caller can cancel later. It reads currentRequest when
            // invoked, so it aborts whichever download is in flight at that moment.
            cancelAction = new Action(() =>
            {
                this.cancelImage = true;
                if (this.currentRequest != null && !this.currentRequest.isDone)
                {
                    this.currentRequest.Abort();
                }
            });

            var parameter = new Dictionary<string, object>();
            if (sessionID != null)
            {
                parameter.Add("sessionId", sessionID);
            }

            postCommand(Commands.takePicture, parameter, async (result) =>
            {
                // The finished command returns either fileUri, fetched through the getImage
                // command, or fileUrl, fetched with a plain GET. A result with neither is reported
                // as a download failure.
                if (result.results.ContainsKey("fileUri"))
                {
                    var fileUri = result.results.getValue("fileUri", "") as string;
                    getImage(fileUri, onPictureTaken, progress =>
                    {
                        onProgress.InvokeIfNotNull(50.0f + (progress / 2.0f));
                    }, error =>
                    {
                        if (cancelImage)
                        {
                            onError.InvokeIfNotNull(new Error("-2", "Take picture canceled by user"));
                            return;
                        }

                        onError.InvokeIfNotNull(error);
                    });
                }
                else if (result.results.ContainsKey("fileUrl"))
                {
                    var fileUrl = result.results.getValue("fileUrl", "") as string;
                    var downloadImageRequest = UnityWebRequest.Get(fileUrl);
                    currentRequest = downloadImageRequest;

                    // Covers a cancel that arrived while the takePicture command was still
                    // running: the new request is aborted before it is sent.
                    if (cancelImage)
                    {
                        downloadImageRequest.Abort();
                    }

                    clientModeAuthHandler.applyAuthorizationHeaderBeforeRequest(downloadImageRequest);

                    var downloadHandler = new DownloadHandlerBuffer();
                    downloadImageRequest.downloadHandler = downloadHandler;

                    var response = downloadImageRequest.SendV2(DEFAULT_IMAGE_DOWNLOAD_TIMEOUT);
                    response.onSuccess<UnityWebRequest>((r) =>
                    {
                        clientModeAuthHandler.updateWWWAuthenticateHeaderAfterRequest(downloadImageRequest);
                        // Reads bytes from the request's handler, then falls back to the local
                        // handler assigned above; a failure is reported only when both are null or
                        // empty.
                        if (r.downloadHandler?.data != null && !r.downloadHandler.data.isNullOrEmpty())
                        {
                            onPictureTaken.Invoke(r.downloadHandler.data);
                        }
                        else if (!downloadHandler.data.isNullOrEmpty())
                        {
                            onPictureTaken.Invoke(downloadHandler.data);
                        }
                        else
                        {
                            Log.e("OscCamera request.downloadHandler is null, local downloadHandler is" + downloadHandler?.ToString());
                            onError.InvokeIfNotNull(new Error("-1", "Image download failed"));
                        }

                        currentRequest = null;
                    });

                    // Maps download progress into the upper half of the range; for example 0
                    // becomes 50 and 100 becomes 100.
                    response.onProgress = progress =>
                    {
                        onProgress.InvokeIfNotNull(50.0f + (progress / 2.0f));
                    };

                    response.onError = (e) =>
                    {
                        currentRequest = null;
                        if (cancelImage)
                        {
                            onError.InvokeIfNotNull(new Error("-2", "Take picture canceled by user"));
                            return;
                        }

                        onError.InvokeIfNotNull(new Error("-1", "Image download failed"));
                        Log.e(e);
                    };
                }
                else
                {
                    onError.InvokeIfNotNull(new Error("-1", "Image download failed"));
                }
            }, (error) =>
            {
                onError.InvokeIfNotNull(error);
            }, (progress) =>
            {
                onProgress.InvokeIfNotNull(progress / 2.0f); // Only report first half of progress
            });
        }

        /// <summary>
        /// Switches the camera to video capture mode. A command error faults the task with a
        /// recording exception, so the caller's await throws.
        /// </summary>
        private async Task<bool> SetCaptureModeVideo()
        {
            TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();

            postCommand("camera.setOptions", OptionParameters.videoModeSetOptions(sessionID),
                (result) =>
                {
                    taskCompletionSource.SetResult(true);
                },
                (error) =>
                {
                    taskCompletionSource.SetException(new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error StopCapture" + error.description + ", msg=" + error.message + ", code= " + error.code);
                });

            var result = await taskCompletionSource.Task;
            return result;
        }

        /// <summary>
        /// Retry pattern shared by the capture, download, listing and search helpers below. An
        /// attempt that throws is retried at once with no delay, and the first success returns.
        /// After maxRetry failures, seven by default, the last exception is rethrown by awaiting a
        /// task faulted with it.
        /// </summary>
        private async Task<bool> SetCaptureModeVideoWithRetry(int maxRetry = 7)
        {
            Exception exception = null;
            bool result;
            while (maxRetry > 0)
            {
                try
                {
                    result = await SetCaptureModeVideo();
                }
                catch (Exception e)
                {
                    exception = e;
                    maxRetry--;
                    continue;
                }

                return result;
            }

            TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
            taskCompletionSource.SetException(exception);
            result = await taskCompletionSource.Task;
            return result;
        }

        /// <summary>
        /// Video mode must be set before startCapture. If all seven mode attempts fail, the
        /// exception propagates and capture is not attempted.
        /// </summary>
        private async Task<bool> StartRecordingInternal()
        {
            await SetCaptureModeVideoWithRetry();

            var task = StartCaptureWithRetry();

            return await task;
        }

        /// <summary>
        /// Written by every StartCapture attempt, so it holds the time of the last attempt;
        /// StopCapture subtracts it to get the video length.
        /// </summary>
        DateTime captureStartTimestamp;
        private async Task<bool> StartCapture()
        {
            captureStartTimestamp = DateTime.UtcNow;

            TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();


            Dictionary<string, object> parameters = null;
            if (sessionID != null)
            {
                parameters = new Dictionary<string, object>();
                parameters.Add("sessionId", sessionID);
            }

            // Without a session, parameters stays null, so postCommand sends no "parameters" key
            // at all.
            postCommand(Commands.startCapture, parameters, (result) =>
            {
                taskCompletionSource.SetResult(true);
            },
                (error) =>
                {
                    taskCompletionSource.SetException(new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error StartCapture" + error.description + ", msg=" + error.message + ", code= " + error.code);
                }
            );

            var result = await taskCompletionSource.Task;
            return result;
        }

        private async Task<bool> StartCaptureWithRetry(int maxRetry = 7)
        {
            Exception exception = null;
            bool result;
            while (maxRetry > 0)
            {
                try
                {
                    result = await StartCapture();
                }
                catch (Exception e)
                {                    
                    exception = e;
                    maxRetry--;
                    continue;
                }

                return result;
            }

            TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
            taskCompletionSource.SetException(exception);
            result = await taskCompletionSource.Task;
            return result;
        }

        /// <summary>
        /// Streams the file at fileUrl straight to disk through DownloadHandlerFile, so the bytes
        /// are never held in memory. onProgress is invoked without a null check, so callers must
        /// supply one. Progress is rounded to two decimals, so 0.4567 is reported as 0.46. Any
        /// download error faults the task with the video-saving exception.
        /// </summary>
        private async Task<bool> GetVideo(string fileUrl, FileX location, Action<float> onProgress)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            var headers = new Dictionary<string, string>();
            headers.Add(CONTENT_TYPE_FIELD, VIDEO_MIME_TYPE);

            var downloadVideoRequest = UnityWebRequest.Get(fileUrl);
            currentRequest = downloadVideoRequest;
            downloadVideoRequest.SetRequestHeaders(headers);
            clientModeAuthHandler.applyAuthorizationHeaderBeforeRequest(downloadVideoRequest);

            var downloadHandler = new DownloadHandlerFile(location.getFullPath());
            downloadVideoRequest.downloadHandler = downloadHandler;

            var response = downloadVideoRequest.SendV2(DEFAULT_VIDEO_DOWNLOAD_TIMEOUT);

            response.onSuccess<UnityWebRequest>(r =>
            {
                clientModeAuthHandler.updateWWWAuthenticateHeaderAfterRequest(downloadVideoRequest);
                taskCompletionSource.SetResult(true);
                currentRequest = null;
            });

            response.onProgress = (float progress) =>
            {
                var temp = (float)Math.Round(progress, 2);
                onProgress.Invoke(temp);
            };

            response.onError = (e) =>
            {
                taskCompletionSource.SetException(new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.VIDEO_SAVING_EXCEPTION_MESSAGE));
            };

            var result = await taskCompletionSource.Task;

            return result;
        }

        /// <summary>
        /// Same seven-attempt pattern; each retry starts a new download to the same file path.
        /// </summary>
        private async Task<bool> GetVideoWithRetry(string fileUrl, FileX location, Action<float> onProgress, int maxRetry = 7)
        {
            Exception exception = null;
            bool result;
            while (maxRetry > 0)
            {
                try
                {
                    result = await GetVideo(fileUrl, location, onProgress);
                }
                catch (Exception e)
                {
                    exception = e;
                    maxRetry--;
                    continue;
                }
                return result;
            }

            TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
            taskCompletionSource.SetException(exception);
            result = await taskCompletionSource.Task;
            return result;
        }

        private async Task<bool> SaveVideoInternal(string url, FileX location, Action<float> onProgress)
        {
            var fileRetreived = await GetVideoWithRetry(url, location, onProgress);
            return fileRetreived;
        }

        /// <summary>
        /// Public retry wrapper over FindLatestVideo using the same seven-attempt pattern. A null
        /// result for an empty listing is returned, not retried.
        /// </summary>
        public async Task<string> FindLatestVideoWithRetry(int maxRetry = 7)
        {
            Exception exception = null;
            string result;
            while (maxRetry > 0)
            {
                try
                {
                    result = await FindLatestVideo();                    
                }
                catch (Exception e)
                {
                    exception = e;
                    maxRetry--;
                    continue;
                }

                return result;
            }

            var taskCompletionSource = new TaskCompletionSource<string>();
            taskCompletionSource.SetException(exception);
            result = await taskCompletionSource.Task;
            return result;
        }

        /// <summary>
        /// Lists at most two video entries and returns the FileUrl of the first one the camera
        /// returns, or null when there are none. The "entries" value is parsed through its string
        /// form.
        /// </summary>
        public async Task<string> FindLatestVideo()
        {
            TaskCompletionSource<string> taskCompletionSource = new TaskCompletionSource<string>();

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            if (sessionID != null)
            {
                parameters.Add("sessionId", sessionID);
            }
            parameters.Add("fileType", "video");
            parameters.Add("entryCount", 2);
            parameters.Add("maxThumbSize", 640);

            postCommand(Commands.listFiles, parameters,
                (response) =>
                {
                    var entries = response.results.getValue("entries", "").ToString();
                    var entryObjects = JsonHelper.newDefaultReader().Read<List<FileListEntryModel>>(entries);
                    var latest = entryObjects?.FirstOrDefault();

                    taskCompletionSource.SetResult(latest?.FileUrl);
                },
                (error) =>
                {
                    taskCompletionSource.SetException(new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error FindLatestVideo" + error.description + ", msg=" + error.message + ", code= " + error.code);
                });

            var result = await taskCompletionSource.Task;
            return result;
        }

        /// <summary>
        /// Stamps the stop time before sending stopCapture. A start stamped at 12.0 s and a stop at
        /// 42.5 s gives a videoLength of 30.5 s, measured on this device rather than by the camera.
        /// The URL is the first element of fileUrls, or null when that array is empty.
        /// </summary>
        private async Task<CameraCaptureResult> StopCapture()
        {
            var captureStopTimestamp = DateTime.UtcNow;

            var task = new TaskCompletionSource<CameraCaptureResult>();

            Dictionary<string, object> parameters = null;
            if (sessionID != null)
            {
                parameters = new Dictionary<string, object>();
                parameters.Add("sessionId", sessionID);
            }

            postCommand(Commands.stopCapture, parameters,
                (response) =>
                {
                    var results = response.results.getValue("fileUrls", "") as JArray;
                    var result = results.Map(u => u.ToString()).ToList().FirstOrDefault();

                    var captureResult = new CameraCaptureResult()
                    {
                        url = result,
                        videoLength = captureStopTimestamp.Subtract(captureStartTimestamp),
                        startCaptureTimeUnix = captureStartTimestamp.toUnixTimestamp()
                    };
                    task.SetResult(captureResult);
                },
                (error) =>
                {
                    task.SetException(new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.RECORDING_EXCEPTION_MESSAGE));
                    Log.e("Error StopCapture" + error.description + ", msg=" + error.message + ", code= " + error.code);
                });
            var result = await task.Task;            
            return result;
        }

        /// <summary>
        /// Same seven-attempt pattern; each retry sends stopCapture again and takes a new stop
        /// timestamp.
        /// </summary>
        private async Task<CameraCaptureResult> StopCaptureWithRetry(int maxRetry = 7)
        {
            Exception exception = null;
            CameraCaptureResult result;
            while (maxRetry > 0)
            {
                try
                {
                    result = await StopCapture();
                }
                catch (Exception e)
                {
                    exception = e;
                    maxRetry--;
                    continue;
                }

                return result;
            }

            TaskCompletionSource<CameraCaptureResult> taskCompletionSource = new TaskCompletionSource<CameraCaptureResult>();
            taskCompletionSource.SetException(exception);
            result = await taskCompletionSource.Task;
            return result;
        }

        private async Task<CameraCaptureResult> StopRecordingInternal()
        {
            var resultTask = StopCaptureWithRetry();
            return await resultTask;
        }

        /// <summary>
        /// The entries array is wrapped as {"entries": ...} so it can be read as a dictionary and
        /// taken back out; a missing key yields null. A FileType outside the three cases adds no
        /// fileType parameter. _detail is sent as the string "true".
        /// </summary>
        private async Task<ListEntry[]> GetListEntries(FileType type = FileType.VIDEO, int entryCount = 100, int maxThumbSize = 640)
        {
            TaskCompletionSource<ListEntry[]> taskCompletionSource = new TaskCompletionSource<ListEntry[]>();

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
                default:
                    break;
            }
            parameters.Add("entryCount", entryCount);
            parameters.Add("maxThumbSize", maxThumbSize);
            parameters.Add("_detail", "true");

            postCommand(Commands.listFiles, parameters,
                (result) =>
                {
                    var listEntries = JsonHelper.newDefaultReader().Read<Dictionary<string, ListEntry[]>>
                        (
                            "{\"entries\": " + result.results.getValue("entries", "") + "}"
                        ).getValue("entries", null);

                    taskCompletionSource.SetResult(listEntries);

                },
                (error) =>
                {
                    taskCompletionSource.SetException(new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.METADATA_EXCEPTION_MESSAGE));
                });

            var result = await taskCompletionSource.Task;
            return result;
        }

        /// <summary>
        /// Besides the shared retry pattern, the loop also ends once a non-null result arrives. A
        /// successful attempt already returns directly, null results included.
        /// </summary>
        private async Task<ListEntry[]> GetListEntriesWithRetry(FileType type = FileType.VIDEO, int entryCount = 100, int maxThumbSize = 640, int maxRetry = 7)
        {
            ListEntry[] result = null;
            Exception exception = null;
            while (result == null && maxRetry > 0)
            {
                try
                {
                    result = await GetListEntries(type, entryCount, maxThumbSize);
                }
                catch (Exception e)
                {
                    exception = e;
                    maxRetry--;
                    continue;
                }

                return result;
            }

            TaskCompletionSource<ListEntry[]> taskCompletionSource = new TaskCompletionSource<ListEntry[]>();
            taskCompletionSource.SetException(exception);
            result = await taskCompletionSource.Task;
            return result;
        }

        /// <summary>
        /// Searches only the entries returned by one listing, 100 videos by default. If several
        /// entries share the URL, the last one wins. No match faults the task with the metadata
        /// exception.
        /// </summary>
        private async Task<Metadata> GetMetadataInternal(string url)
        {
            var taskCompletionSource = new TaskCompletionSource<Metadata>();
            var listEntries = await GetListEntriesWithRetry();

            ListEntry listEntry = null;
            foreach (var le in listEntries)
            {
                if (le.fileUrl.Equals(url))
                {
                    listEntry = le;
                }
            }

            if (listEntry != null)
            {
                var data = new Metadata()
                {
                    codec = listEntry._codec,
                    dateTime = listEntry.dateTime,
                    dateTimeZone = listEntry.dateTimeZone,
                    height = listEntry.height,
                    width = listEntry.width,
                    lat = listEntry.lat,
                    lng = listEntry.lng,
                    size = listEntry.size,
                    projectionType = listEntry._projectionType,
                    frameRate = listEntry._frameRate,
                    recordTime = listEntry._recordTime,
                    fileUrl = listEntry.fileUrl,
                    name = listEntry.name
                };
                taskCompletionSource.SetResult(data);
            }
            else {
                taskCompletionSource.SetException(new RecordingExceptions.VideoRecordingFailedException("Theta", RecordingExceptions.VideoRecordingFailedException.METADATA_EXCEPTION_MESSAGE));
            }
            var result = await taskCompletionSource.Task;
            return result;
        }

        /// <summary>
        /// Sends startSession with no parameters and stores the returned sessionId. A successful
        /// reply without that key is reported as "-1".
        /// </summary>
        private void startSession(Action<string> onComplete, Action<OscV2.Error> onError)
        {
            postCommand(Commands.startSession, null,
                (result) =>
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
                (error) =>
                {
                    onError.InvokeIfNotNull(error);
                });
        }

        /// <summary>
        /// Does nothing, and calls neither callback, when there is no session. sessionID is not
        /// cleared after the session closes.
        /// </summary>
        private void stopSession(Action onComplete, Action<OscV2.Error> onError)
        {
            if (sessionID != null)
            {
                var parameters = new Dictionary<string, object> { { "sessionId", sessionID } };
                postCommand("camera.closeSession", parameters,
                    (result) =>
                    {
                        onComplete.InvokeIfNotNull();
                    },
                    (error) =>
                    {
                        onError.InvokeIfNotNull(error);
                    });
            }
        }

        /// <summary>
        /// Fetches image bytes by posting a getImage command with the fileUri. Unlike postCommand,
        /// it passes the reply body on as raw bytes instead of parsing it as a status. Progress is
        /// forwarded unchanged, and the caller maps it into the second half.
        /// </summary>
        private void getImage(string fileUri, Action<byte[]> onPictureTaken, Action<float> onProgress, Action<OscV2.Error> onError)
        {
            var parameters = new Dictionary<string, object> { { "fileUri", fileUri } };
            var dict = new Dictionary<string, object>
            {
                {
                    "name",

                    Commands.getImage
                },
                { "parameters", parameters }
            };
            var j = dictToJson(dict);

            var headers = new Dictionary<string, string>();
            headers.Add("Content-type", "image/jpeg");

            var downloadImageRequest = UnityWebRequest.Post(executeCommandURL, "");
            currentRequest = downloadImageRequest;

            // Same late-cancel check as the fileUrl branch in takePictureInternal.
            if (cancelImage)
            {
                downloadImageRequest.Abort();
            }

            downloadImageRequest.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(j));

            downloadImageRequest.SetRequestHeaders(headers);
            clientModeAuthHandler.applyAuthorizationHeaderBeforeRequest(downloadImageRequest);
            downloadImageRequest.useHttpContinue = false;

            var response = downloadImageRequest.SendV2(DEFAULT_IMAGE_DOWNLOAD_TIMEOUT);
            response.onSuccess<UnityWebRequest>((r) =>
            {
                clientModeAuthHandler.updateWWWAuthenticateHeaderAfterRequest(downloadImageRequest);
                onPictureTaken.InvokeIfNotNull(r.downloadHandler.data);
                currentRequest = null;
            });
            response.onProgress = onProgress;
            response.onError = (e) =>
            {
                onError.InvokeIfNotNull(new Error("-1", "Image download failed" + e));
                currentRequest = null;
                Log.e(e);
            };
        }

        /// <summary>
        /// Serializes with JsonFx, then removes every backslash from the output text. A null
        /// dictionary gives an empty string. For example, {"name":"camera.startSession"} contains
        /// no backslash and passes through unchanged.
        /// </summary>
        private string dictToJson(Dictionary<string, object> dict)
        {
            var json = "";
            if (dict != null)
            {
                json = new JsonFx.Json.JsonWriter(new JsonFx.Serialization.DataWriterSettings(new JsonFx.Json.Resolvers.JsonResolverStrategy())).Write(dict);
                json = json.Replace("\\", string.Empty);
            }

            return json;
        }

        /// <summary>
        /// Every command goes through here; the body is {"name": command}, plus "parameters" when
        /// given. A done reply calls onComplete and an error reply calls onError with the camera's
        /// error. An inProgress reply reports completion and starts polling the status endpoint,
        /// and any other state becomes "Unknown error". A null parse on success calls nothing.
        /// </summary>
        private void postCommand(string command, object parameters,
            Action<OscV2.StatusResponce> onComplete, Action<OscV2.Error> onError, Action<float> onProgress = null)
        {
            var request = UnityWebRequest.Post(executeCommandURL, "");
            request.SetRequestHeaders(headers);
            clientModeAuthHandler.applyAuthorizationHeaderBeforeRequest(request);
            request.useHttpContinue = false;

            var dict = new Dictionary<string, object> { { "name", command } };
            if (parameters != null)
                dict.Add("parameters", parameters);

            request.setJsonBody(dictToJson(dict));

            var response = request.SendV2(DEFAULT_TIMEOUT);

            response.onSuccess<OscV2.StatusResponce>((obj) =>
            {
                clientModeAuthHandler.updateWWWAuthenticateHeaderAfterRequest(request);
                if (obj != null)
                {
                    if (obj.state == "done")
                    {
                        onComplete.InvokeIfNotNull(obj);
                    }
                    else if (obj.state == "inProgress")
                    {
                        onProgress.InvokeIfNotNull(obj.progress.completion);
                        // Polling runs as a coroutine on the MainThread instance, not on this
                        // component.
                        MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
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
            });
            // A non-success HTTP reply may still carry a status body, so it is parsed and routed
            // the same way. An unparsable body or an exception becomes "Network error".
            response.onErrorV2 = (req) =>
            {
                try
                {
                    var obj = Rest.castTo<OscV2.StatusResponce>(req.downloadHandler.text);
                    if (obj != null)
                    {
                        if (obj.state == "done")
                        {
                            onComplete.InvokeIfNotNull(obj);
                        }
                        else if (obj.state == "inProgress")
                        {
                            onProgress.InvokeIfNotNull(obj.progress.completion);
                            MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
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
                    else
                    {
                        onError.InvokeIfNotNull(new Error("-1", "Network error "));
                    }
                }
                catch (Exception e)
                {
                    Log.e(e);
                    onError.InvokeIfNotNull(new Error("-1", "Network error " + e));
                }
            };
        }

        /// <summary>
        /// Same routing as postCommand, but sent to the status endpoint with {"id": commandID}.
        /// Chunked transfer is off and the body is set directly as raw bytes. An inProgress reply
        /// schedules another poll, so polling repeats every second until done, error or a failed
        /// request.
        /// </summary>
        private void postStatusCommand(string commandID, Action<OscV2.StatusResponce> onComplete, Action<OscV2.Error> onError, Action<float> onProgress = null)
        {
            var request = UnityWebRequest.Post(statusCommandURL, "");
            request.chunkedTransfer = false;

            var dict = new Dictionary<string, object>();
            dict.Add("id", commandID);
            // Convert the parameters dictionary to JSON
            var json = dictToJson(dict);

            // Attach the JSON to the request as upload data
            request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(json));
            request.SetRequestHeaders(headers);
            clientModeAuthHandler.applyAuthorizationHeaderBeforeRequest(request);
            request.useHttpContinue = false;

            var response = request.SendV2(DEFAULT_TIMEOUT);
            response.onSuccess<OscV2.StatusResponce>((obj) =>
            {
                clientModeAuthHandler.updateWWWAuthenticateHeaderAfterRequest(request);
                if (obj != null)
                {
                    if (obj.state == "done")
                    {
                        onComplete.InvokeIfNotNull(obj);
                    }
                    else if (obj.state == "inProgress")
                    {
                        onProgress.InvokeIfNotNull(obj.progress.completion);
                        MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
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
            });
            response.onErrorV2 = (req) =>
            {
                try
                {
                    var obj = Rest.castTo<OscV2.StatusResponce>(req.downloadHandler.text);
                    if (obj != null)
                    {
                        if (obj.state == "done")
                        {
                            onComplete.InvokeIfNotNull(obj);
                        }
                        else if (obj.state == "inProgress")
                        {
                            onProgress?.Invoke(obj.progress.completion);
                            MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
                        }
                        else if (obj.state == "error")
                        {
                            onError?.Invoke(obj.error);
                        }
                        else
                        {
                            onError.InvokeIfNotNull(new Error("-1", "Unknown error"));
                        }
                    }
                    else
                    {
                        onError.InvokeIfNotNull(new Error("-1", "Unknown error"));
                    }
                }
                catch (Exception e)
                {
                    Log.e(e);
                    onError.InvokeIfNotNull(new Error("-1", "Network error " + e));
                }
            };
        }

        /// <summary>
        /// Waits one second before the status request, so polls for a long-running command go out
        /// at most once per second.
        /// </summary>
        private System.Collections.IEnumerator checkingCommandStatus(string commandID, Action<OscV2.StatusResponce> onComplete, Action<OscV2.Error> onError, Action<float> onProgress)
        {
            yield return new WaitForSeconds(1);
            postStatusCommand(commandID, onComplete, onError, onProgress);
        }

        /// <summary>
        /// Real iOS devices use the platform pinger with a 0.5 s timeout; the editor and other
        /// platforms use the HTTP info probe.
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
        /// Tries candidates one at a time from the front of the queue and moves to the next only
        /// after the previous one fails, so the first address that responds wins. this == null uses
        /// Unity's overloaded comparison, which is true once the component is destroyed, and that
        /// ends the search. An exception thrown by pingIP ends the round as not found.
        /// </summary>
        private void pingNextDomain(Action<string> onIPFound, Action onIPNotFound, Queue<string> possibleDomains)
        {
            if (this == null)
            {
                onIPNotFound.InvokeIfNotNull();
                return;
            }

            if (possibleDomains.Count > 0)
            {
                string domain = possibleDomains.Dequeue();
                try
                {
                    this.pingIP(domain, (ip) =>
                    {
                        onIPFound.InvokeIfNotNull(ip);
                    }, () =>
                    {
                        this.pingNextDomain(onIPFound, onIPNotFound, possibleDomains);
                    });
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
        /// Returns silently, with no callback, if already connected. Each round walks the candidate
        /// queue; when every address fails, it waits DISCOVER_INTERVAL_S and recurses with
        /// retryCount reduced by one. The default of 100 therefore gives up to 100 rounds before
        /// onError.
        /// </summary>
        private void discoverCameraIP(Action<string> onComplete, Action onError, int retryCount)
        {
            if (this.isConnected())
            {
                return;
            }

            if (retryCount > 0)
            {
                Queue<string> possibleDomains = OSCDomains.possibleDomains;
                this.pingNextDomain(onComplete, () =>
                {
                    if (this == null)
                    {
                        onError.InvokeIfNotNull();   
                        return;
                    }

                    MainThread.getInstance().execAfterXSec(this.DISCOVER_INTERVAL_S, () =>
                    {
                        this.discoverCameraIP(onComplete, onError, --retryCount);
                    });
                }, possibleDomains);
            }
            else
            {
                onError.InvokeIfNotNull();
            }
        }

        /// <summary>
        /// Sets the sleep delay option to UInt16.MaxValue, which is 65535. The task completes with
        /// true on both success and failure, so awaiting it never throws because of the command.
        /// </summary>
        public Task<bool> DisableSleepMode()
        {
            var task = new TaskCompletionSource<bool>();
            postCommand("camera.setOptions", OptionParameters.SleepDelaySetOptions(sessionID, UInt16.MaxValue),
            (result) =>
            {
                task.SetResult(true);
            }, (error) =>
            {
                Log.e("Not able to disable sleep mode with error: " + error.message);
                task.SetResult(true);
            }, null);
            return task.Task;
        }

        /// <summary>
        /// Always completes with false and makes no request.
        /// </summary>
        public Task<bool> IsSDCardMissingAndRequired()
        {
            return Task.FromResult(false);
        }
        #endregion
    }
}
