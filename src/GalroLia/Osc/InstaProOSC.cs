/*
 * Drives a 360 camera over HTTP. JSON commands are posted to its /osc/ command endpoint, its state
 * endpoint is polled, and results come back through Unity web requests with completion callbacks.
 * Connecting first sends a disconnect, then a connect; the fingerprint that connect returns is
 * kept in the shared header set sent with later requests, and a state read then marks the object
 * connected and starts a once-per-second state poll. Taking a picture posts a capture command,
 * polls state until the returned sequence id appears, fetches the result to find a picture path,
 * and downloads the panorama from a second host. Commands reported as in progress are re-queried
 * every second until they finish or fail.
 */
using System;
using OscV2 = UcJobWalk.Osc.OscV2;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UcJobWalk.Osc.OscV2;
using UnityEngine;
using UnityEngine.Networking;
using RenraVo.SimpleUi;
using System.Threading.Tasks;
using RecordingExceptions;
using RenraVo.SimpleUi.Util;
using UcJobWalk.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcHoloplayer.Util;

namespace GalroLia.Osc
{
    /// <summary>
    /// A Unity component, so coroutines it starts are tied to its game object, and the `this ==
    /// null` checks below detect that the object was destroyed.
    /// </summary>
    public class InstaProOSC : MonoBehaviour, Cam360Connection
    {
        /// <summary>
        /// Host and port from which infoURL, stateURL, executeCommandURL and statusCommandURL are
        /// built. checkCameraConnection pings it and treats an empty value as not connected.
        /// </summary>
        private string domain = "192.168.43.1:20000";
        /// <summary>
        /// Separate host and port, used only for the final panorama download in
        /// takePictureInternal.
        /// </summary>
        private string domainGetImage = "192.168.43.1:8000";
        private int DISCOVER_INTERVAL_S = 1;
        /// <summary>
        /// Base timeout passed to SendV2. Other calls scale it: 5000 × 5 = 25000 for commands, 5000
        /// × 10 = 50000 for image downloads and 5000 / 2 = 2500 for info pings.
        /// </summary>
        public static int DEFAULT_TIMEOUT = 5000;
        /// <summary>
        /// Used only by the Pinger path on iOS devices.
        /// </summary>
        private float PING_TIMEOUT_IN_SECOND = 0.5f;

        private const string CAMERA_NAME = "Insta360Pro";

        /// <summary>
        /// Sent with most requests. connectInternal adds the camera's Fingerprint here, so every
        /// request built afterwards carries it; getImage builds its own local headers instead.
        /// </summary>
        private Dictionary<string,string> headers = new Dictionary<string,string>{{"Content-type", "application/json"}};

        private string infoURL {
            get{ return  http + domain + "/osc/info"; }
        }
        private string stateURL {
            get{ return http + domain + "/osc/state"; }
        }
        private string executeCommandURL {
            get{ return http + domain + "/osc/commands/execute"; }
        }
        private string statusCommandURL {
            get{ return http + domain + "/osc/commands/status"; }
        }

        /// <summary>
        /// The URL properties join this scheme with domain on every read, so a change to domain
        /// takes effect on the next request.
        /// </summary>
        private string http = "http://";
        /// <summary>
        /// Filled by getCameraInfo and read for the model, firmware, analytics and error list.
        /// </summary>
        private OscInfo camInfo;
        /// <summary>
        /// Replaced on every successful getCameraState, including each keep-alive poll, so it holds
        /// the latest state the camera reported.
        /// </summary>
        private OscState camState = null;
        /// <summary>
        /// Only startSession sets it. While it is null, takePicture omits sessionId, and the
        /// setOptions helpers receive null.
        /// </summary>
        private string sessionID;

        public enum CameraStatus
        {
            notConnected,
            connecting,
            connected
        }
        /// <summary>
        /// connectToCamera moves it to connecting and then to connected, or back to notConnected if
        /// the first state read fails. isConnected gates takePicture and discovery on it.
        /// </summary>
        private CameraStatus status = CameraStatus.notConnected;
        /// <summary>
        /// connectInternal returns early while this is true; connectToCamera resets it to false.
        /// </summary>
        private bool isSearching = false;
        /// <summary>
        /// Format slots: {0} is the attempted action, {1} the current status.
        /// </summary>
        private string CONNECTION_ERROR_MESSAGE = "Cant {0} since the camera is not connected, cam status is: {1}";


        // ---- Public Functions --------------------

        public void connect(Action onCameraConnected, int retryCounter = 100, Action onCamNotFound = null, string ipAddress = null, int timeout = -1)
        {
            // Any negative timeout, including the default -1, becomes DEFAULT_TIMEOUT; zero is
            // passed through unchanged.
            if(timeout < 0)
            {
                // default time out
                timeout = DEFAULT_TIMEOUT;
            }
            
            connectInternal(onCameraConnected, onCamNotFound, retryCounter, timeout);
        }

        /// <summary>
        /// The download currently in flight, kept so the cancel delegate can abort it. It is
        /// cleared when a download succeeds or fails.
        /// </summary>
        private UnityWebRequest currentRequest;
        /// <summary>
        /// Set by the cancel delegate. A download created after a cancel is aborted at once, and
        /// its failure is then reported with code "-2".
        /// </summary>
        private bool cancelImage;
        /// <summary>
        /// When not connected, it logs, reports code "-1" through onError and returns false.
        /// Otherwise it starts the asynchronous capture and returns true before the capture
        /// finishes. cancelAction is overwritten with a delegate that cancels this capture.
        /// </summary>
        public bool takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Cam360StatusError> onError, ref Action cancelAction)
        {
            if(!isConnected())
            {
                Log.e(string.Format(CONNECTION_ERROR_MESSAGE, "take picture", status));
                Cam360StatusError error = new Cam360StatusError("-1", string.Format(CONNECTION_ERROR_MESSAGE, "take picture", status));
                onError.InvokeIfNotNull(error);
                return false;
            }
            takePictureInternal(
                (picture) =>
                {
                    onPictureTaken.Invoke(picture);
                },
                onProgress,
                (error) => {
                    // takePictureInternal passes null when the picture check ends without success;
                    // that case becomes a generic "-1" failure.
                    if(error != null)
                    {
                        Cam360StatusError cam360StatusError = new Cam360StatusError(error.code, error.message);
                        onError.InvokeIfNotNull(cam360StatusError);
                    }
                    else
                    {
                        Cam360StatusError cam360StatusError = new Cam360StatusError("-1", "Failed to connect 360 camera");
                        onError.InvokeIfNotNull(cam360StatusError);
                    }
                },
                ref cancelAction);
            return true;
        }
        
        /// <summary>
        /// Every recording and metadata member throws VideoRecordingNotSupportedException
        /// synchronously rather than returning a faulted task.
        /// </summary>
        public Task<bool> StartRecording()
        {
            throw new VideoRecordingNotSupportedException(CAMERA_NAME, VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }
        
        public Task<bool> IsRecording()
        {
            throw new VideoRecordingNotSupportedException(CAMERA_NAME, VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<CameraCaptureResult> StopRecording()
        {
            throw new VideoRecordingNotSupportedException(CAMERA_NAME, VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<bool> SaveVideo(CameraCaptureResult camCaptureResult, FileX location, Action<float> onProgress)
        {
            throw new VideoRecordingNotSupportedException(CAMERA_NAME, VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<Metadata> GetMetadata(CameraCaptureResult camCaptureResult)
        {
            throw new VideoRecordingNotSupportedException(CAMERA_NAME, VideoRecordingNotSupportedException.METADATA_EXCEPTION_MESSAGE);
        }

        /// <summary>
        /// setHDREnabled answers false without contacting the camera, so onComplete always receives
        /// false.
        /// </summary>
        public void setHdrMode(bool useHDR, Action<bool> onComplete = null)
        {
            setHDREnabled(useHDR, onComplete);
        }

        /// <summary>
        /// getCameraInfo refreshes camInfo, then the error list is built from the cached camState
        /// checked against it. No error callback is passed, so a failed info request never calls
        /// onResult.
        /// </summary>
        public void getAllCamErrors(Action<List<string>> onResult)
        {
            getCameraInfo(
                (info) =>
                {
                    List<string> errors = camState.getErrorList(camInfo);
                    // Don't show battery low if over 30
                    if(camState.state._battery != null &&
                       camState.state._battery.battery_level > 30 &&
                       errors.Contains("BATTERY_LOW"))
                    {
                        errors.Remove("BATTERY_LOW");
                    }
                    onResult.InvokeIfNotNull(errors);
                },
                null);
        }

        public void checkCameraConnection(Action<bool> onComplete)
        {
            // A null or empty domain answers false at once without any network call.
            if(domain.isNullOrEmpty())
            {
                onComplete.InvokeIfNotNull(false);
                return;
            }

            pingIP(domain,
            (ip) =>
            {
                onComplete.InvokeIfNotNull(true);
            },
            () => 
            {
                onComplete.InvokeIfNotNull(false);
            });
        }

        /// <summary>
        /// camInfo is filled only after getCameraInfo succeeds, which happens after the connected
        /// callback has already fired.
        /// </summary>
        void Cam360Connection.SetLastCameraUsedAnalytics()
        {
            UcGoogleAnalytics.AnalyticsHelper.addGlobalDimensions("lastCameraUsed", camInfo.model);
        }

        bool Cam360Connection.destroy()
        {
            return this.aEx_destroyGameObject(false);
        }

        public string GetCameraModelWhenAlreadyConnected()
        {
            // The model comes from the cached camInfo, not from a new request.
            if(!this.isConnectedToCamera())
            {
                throw new System.InvalidOperationException("Camera not yet connected to the phone! Not able to retreive model");
            }
            return this.camInfo.model;
        }

        public string GetCameraFirmwareWhenAlreadyConnected()
        {
            if(!this.isConnectedToCamera())
            {
                throw new System.InvalidOperationException("Camera not yet connected to the phone! Not able to retreive model");
            }
            return this.camInfo.firmwareVersion;
        }

        public bool isConnected()
        {
            return status == CameraStatus.connected;
        }


        // ---- Private Functions --------------------

        private void connectInternal(Action onCameraConnected, Action onError, int retryCount, int timeout)
        {
            // If a search is already running, the call does nothing, and neither callback fires.
            if(isSearching)
            {
                return;
            }
            // Sent after the disconnect attempt. On success, any Fingerprint result is copied into
            // headers before connectToCamera reads state, so the state request and everything
            // after it carry that fingerprint.
            Action connectAction = () =>
            {
                postCommand("camera._connect", null, 
                result =>
                {
                    if (result.error == null)
                    {
                        if(result.results.ContainsKey("Fingerprint"))
                        {
                            headers.AddOrReplace("Fingerprint", result.results["Fingerprint"].ToString());
                        }
                        connectToCamera(onCameraConnected, onError, domain, timeout);
                    }
                    else
                    {
                        // Command-level errors and network errors both show a toast, log and call
                        // onError; they differ only in toast duration, 1.5 against 3.
                        Toast.show(result.error.description, 16, 1.5f, false);
                        Log.e("Error " + result.error);
                        onError.InvokeIfNotNull();
                    }
                },
                error => {
                    Toast.show(error.description, 16, 3f, false);
                    Log.e("Error _connect Insta 360" + error);
                    onError.InvokeIfNotNull();
                });
            };

            // The disconnect's outcome is ignored; the connect command follows whether it
            // succeeded or failed.
            postCommand("camera._disconnect", null, 
            result =>
            {
                connectAction();
            },
            error => {
                connectAction();
            });
        }

        private IEnumerator keepConnectionEnum(Action<bool> onSuccess, Action<Error> onError)
        {
            // One second between keep-alive state reads.
            yield return new WaitForSeconds(1f);
            keepConnection(onSuccess, onError);
        }

        /// <summary>
        /// Each successful state read schedules the next one a second later, so the poll runs until
        /// a read fails or the component is destroyed. onSuccess is never called; onError receives
        /// the failure that ends the loop.
        /// </summary>
        private void keepConnection(Action<bool> onSuccess, Action<Error> onError)
        {
            getCameraState(DEFAULT_TIMEOUT, (state) =>
            {
                // Unity's overloaded null check. Once the component is destroyed, StartCoroutine
                // cannot run on it, so the loop stops here.
                if(this != null)
                {
                    StartCoroutine(keepConnectionEnum(onSuccess, onError));
                }
            },
            onError);
        }

        private void connectToCamera(Action onCameraConnected, Action onError, string ip, int timeout)
        {
            isSearching = false;
            // A camera that is not already connecting moves to connecting. A repeated _connect
            // success cannot reset a pending connection.
            if (status == CameraStatus.connecting) return;

            setStatus(InstaProOSC.CameraStatus.connecting);
            // This first state read decides the connection. On success, status becomes connected
            // and onCameraConnected runs before the model info is fetched, so camInfo may still be
            // unset inside that callback.
            getCameraState(timeout, (state) =>
            {
                camState = state;

                setStatus(InstaProOSC.CameraStatus.connected);
                onCameraConnected.InvokeIfNotNull();
                
                getCameraInfo(
                info =>
                {
                    camInfo = info;
                    OscInfoAnalytics.sendToAnalytics(camInfo);
                },
                error => Log.e("Error getCameraInfo " + error.message + ", but session started v2. Camera ip: " + domain)
                );
                
                // Runs in the background. DisableSleepMode resolves true on both outcomes, so
                // LogTaskErrors only sees failures thrown outside the command callbacks.
                DisableSleepMode().LogTaskErrors();
            },
            error => {
                setStatus(InstaProOSC.CameraStatus.notConnected);
                Log.e("FAILED CONNECTING: Error getCameraState " + error.message + ". Camera ip: " + domain);
                onError.InvokeIfNotNull();
            });

            // Starts the keep-alive poll immediately, in parallel with the first state read above,
            // with no callbacks attached.
            keepConnection(null, null);
        }

        private void setStatus(CameraStatus status)
        {
            this.status = status;
        }

        private void verifyCameraDate(Action<bool> onCamStateReceived=null)
        {
            // Only a cached state reporting NO_DATE_SETTING sends the local time via setOptions.
            // The callback gets true only when that command succeeds, and false in every other
            // case, including when no date is needed.
            if(camState != null && camState.hasError("NO_DATE_SETTING"))
            {
                var param = OptionParameters.dateSetOptions(sessionID, ServerDate.getLocalDateTime());
                postCommand("camera.setOptions", param,
                    (result) => onCamStateReceived.InvokeIfNotNull(true),
                    (error) => {Log.e("Error setCameraDate" + error);
                    onCamStateReceived.InvokeIfNotNull(false);
                });
            }
            else
            {
                onCamStateReceived.InvokeIfNotNull(false);
            }
        }

        /// <summary>
        /// GETs the info endpoint. A non-null body is cached in camInfo and passed on; a null body
        /// or a request exception becomes error code "-1".
        /// </summary>
        private void getCameraInfo(Action<OscInfo> onComplete, Action<Error> onError)
        {
            var request = UnityWebRequest.Get(infoURL);
            request.SetRequestHeaders(headers);
            request.SendV2(
                DEFAULT_TIMEOUT)
                .onSuccess<OscInfo>(info => 
                {
                    if(info != null)
                    {
                        camInfo = info;
                        onComplete.InvokeIfNotNull(info);
                    }
                    else
                    {
                        onError.InvokeIfNotNull(new Error("-1", " info object returned null"));
                    }
                }).onError = (Exception e) =>
                {
                    onError.InvokeIfNotNull(new Error("-1", " request failed: " + e.Message));
                    Log.e(e);
                };
        }

        /// <summary>
        /// The camera counts as found when the info endpoint returns any non-empty body within half
        /// the default timeout. The body is not parsed, and onComplete receives the probed ip
        /// itself.
        /// </summary>
        private void pingCameraWithInfo(string ip,Action<string> onComplete, Action onError)
        {
            var request = UnityWebRequest.Get(string.Concat(http, ip ,"/osc/info"));
            request.SetRequestHeaders(headers);
            request.SendV2(
                DEFAULT_TIMEOUT/2)
                .onSuccess<string>(info => 
                {
                    if(!info.isNullOrEmpty())
                    {
                        onComplete.InvokeIfNotNull(ip);
                    }
                    else                    
                    {
                        onError.InvokeIfNotNull();
                    }
                }).onError = (Exception e) =>
                {
                    onError.InvokeIfNotNull();
                };
        }

        private void getCameraState(int timeout, Action<OscState> onComplete, Action<Error> onError)
        {
            
            // POSTs an empty body. The caller chooses the timeout, so the first connect read uses
            // the caller's value while the polls use DEFAULT_TIMEOUT.
            var request = UnityWebRequest.Post(stateURL, "");
            request.SetRequestHeaders(headers);
            request.useHttpContinue = false; //https://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest-useHttpContinue.html
            
            request.SendV2(
                timeout)
                .onSuccess((OscState state) => 
                {
                    if(state != null)
                    {
                        camState = state;
                        Debug.Log(state.state._cam_state);
                        onComplete.InvokeIfNotNull(state);
                    }
                    else
                    {
                        onError?.Invoke(new Error("-1", "Response success but state object returned null"));
                    }
                }).onErrorV2 = (UnityWebRequest e) =>
            {
                onError.InvokeIfNotNull(new Error("-1", " request failed: " + e.error));
            };
        }

        private void setHDREnabled(bool useHDR, Action<bool> onComplete)
        {
            onComplete.InvokeIfNotNull(false);
        }

        private IEnumerator checkPictureStateEnum(int id, Action<bool> onSuccess, Action<Error> onError)
        {
            yield return new WaitForSeconds(1f);
            checkPictureState(id, onSuccess, onError);
        }

        /// <summary>
        /// Reads state once per second until _idRes contains the capture id. Only a match (reported
        /// as true) or a failed read (forwarded to onError) ends the polling, so onSuccess never
        /// receives false.
        /// </summary>
        private void checkPictureState(int id, Action<bool> onSuccess, Action<Error> onError)
        {
            getCameraState(DEFAULT_TIMEOUT,
                state => {
                    if (state.state._idRes.Contains(id))
                    {
                        onSuccess.InvokeIfNotNull(true);
                    }
                    else
                    {
                        StartCoroutine(checkPictureStateEnum(id, onSuccess, onError));
                    }
                }, onError);
        }

        private void takePictureInternal(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Error> onError, ref Action cancelAction)
        {
            // Reset for each capture, so a cancel from an earlier capture does not affect this
            // one.
            cancelImage = false;
            currentRequest = null;
            // The cancel delegate sets the flag and aborts the download if one is running. Before
            // the download is created, only the flag takes effect, and the capture and state
            // polling continue.
            cancelAction = () => {
                cancelImage = true;
                if (currentRequest != null && !currentRequest.isDone)
                {
                    currentRequest.Abort();
                }
            };

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            if(sessionID != null)
            {
                parameters.Add("sessionId", sessionID);
            }
            // HDR bracketing is sent disabled; the other bracket values are passed as they stand.
            Dictionary<string, object> hdr = new Dictionary<string, object>();
            hdr.Add("min_ev", -32);
            hdr.Add("enable", false);
            hdr.Add("max_ev", 32);
            hdr.Add("count", 3);
            parameters.Add("hdr", hdr);  
            Dictionary<string, object> origin = new Dictionary<string, object>();
            origin.Add("mime", "jpeg");
            origin.Add("height", 3000);
            origin.Add("width", 4000);
            origin.Add("saveOrigin", false);
            parameters.Add("origin", origin);  
            parameters.Add("stabilization", false);
            parameters.Add("delay", 0);

            // The key "stiching" is sent exactly as spelled here, so renaming the variable's key
            // changes the request body.
            Dictionary<string, object> stiching = new Dictionary<string, object>();
            stiching.Add("mime", "jpeg");
            stiching.Add("mode", "pano");
            stiching.Add("algorithm", "opticalFlow");
            stiching.Add("height", 3840);
            stiching.Add("width", 7680);
            parameters.Add("stiching", stiching);
            
            // Command progress is halved, and download progress adds on top of 50: a command
            // completion of 0.6 reports 0.3, and a download progress of 40 reports 50 + 40 / 2 =
            // 70.
            postCommand("camera._takePicture", parameters, result =>
                {
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    // The sequence number from the capture result is both the id that
                    // checkPictureState waits for and the one _getResult is asked about through
                    // list_ids.
                    int[] ids = {result.sequence};
                    param.Add("list_ids", ids);
                    
                    checkPictureState(result.sequence, succ => 
                    {
                        if(succ)
                        {
                            postCommand("camera._getResult", param, getResult =>
                            {
                                // The picture path sits at
                                // results.res_array[0].results.results._picUrl. An empty res_array
                                // or a null inner results object ends the capture with no callback
                                // at all.
                                if (getResult != null && getResult.results["res_array"] != null)
                                {
                                    object[] res_array = JsonHelper.convertToGenericDictionaryOrArray(getResult.results["res_array"]) as Dictionary<string, object>[];
                                    if (res_array.Length > 0)
                                    {
                                        var testDict = JsonHelper.convertToGenericDictionaryOrArray(
                                            (JsonHelper.convertToGenericDictionaryOrArray(res_array[0]) as Dictionary<string, object>)["results"]) as Dictionary<string, object>;
                                        if (testDict != null)
                                        {
                                            var testResult = (JsonHelper.convertToGenericDictionaryOrArray(
                                                testDict["results"]) as Dictionary<string, object>)["_picUrl"];
                                            // Final URL is the image host, then the picture path,
                                            // then "/pano.jpg".
                                            var request = UnityWebRequest.Get(http + domainGetImage + testResult + "/pano.jpg");
                                            currentRequest = request;
                                            // A cancel made before this point aborts the new
                                            // request before it is sent, and its error callback
                                            // then reports "-2".
                                            if(cancelImage)
                                            {
                                                request.Abort();
                                            }
                                            request.SetRequestHeader("Content-Type", "image/jpeg");
                                            var response = request.SendV2(DEFAULT_TIMEOUT * 10);
                                            response.onSuccess<UnityWebRequest>(r=>
                                                {
                                                    onPictureTaken.Invoke(r.downloadHandler.data);
                                                    currentRequest = null;
                                                });
                                            response.onProgress = (progress) => {onProgress.InvokeIfNotNull(50f + progress / 2f);};
                                            response.onError = (Exception e) =>
                                            {
                                                currentRequest = null;
                                                if(cancelImage)
                                                {
                                                    onError.InvokeIfNotNull(new Error("-2", "Take picture canceled by user"));
                                                }
                                                else
                                                {
                                                    onError.InvokeIfNotNull(new Error("-1", "Image download failed"));
                                                    Log.e(e);
                                                }
                                            };
                                        }
                                    }
                                }
                            }, 
                            error => onError.InvokeIfNotNull(error),
                            progress=>onProgress.InvokeIfNotNull(progress / 2));
                        }
                        else
                        {
                            // A false result from the state check is passed on as a null error,
                            // which takePicture turns into a generic failure.
                            onError.InvokeIfNotNull(null);
                        }
                        
                    }, error => 
                    {
                        Log.e(error.ToString());
                        onError.InvokeIfNotNull(error);
                    });
                },                
                error => onError.InvokeIfNotNull(error),
                progress=>onProgress.InvokeIfNotNull(progress / 2));
        }

        /// <summary>
        /// Stores the returned sessionId in sessionID. A result without that key reports "No
        /// sessionID" and leaves sessionID unchanged.
        /// </summary>
        private void startSession(Action<string> onComplete, Action<Error> onError)
        {
            postCommand("camera.startSession", null, 
            result =>
            {
                if(result.results.ContainsKey("sessionId"))
                {
                    sessionID = result.results.getValue("sessionId", "") as string;
                    onComplete.InvokeIfNotNull(sessionID); 
                }
                else
                {
                    onError.InvokeIfNotNull(new Error("-1", "No sessionID"));
                }
            }, 
            error => 
            {
                onError.InvokeIfNotNull(error);
            });
        }

        private void stopSession(Action onComplete, Action<Error> onError)
        {
            // When sessionID is null, it does nothing and calls neither callback. sessionID is not
            // cleared afterwards.
            if(sessionID != null)
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("sessionId", sessionID);

                postCommand("camera.startSession", param, 
                result =>
                {
                    onComplete.InvokeIfNotNull(); 
                }, 
                error => 
                {
                    onError.InvokeIfNotNull(error);
                });
            }
        }

        /// <summary>
        /// Posts a getImage command for fileUri with an image/jpeg content type, using local
        /// headers, so the Fingerprint is not sent. The raw response bytes are returned. Cancel
        /// works as in the panorama download, through cancelImage and currentRequest.
        /// </summary>
        private void getImage(string fileUri, Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Error> onError)
        {
            Dictionary<string, object> json = new Dictionary<string, object>{
                {"name", "camera.getImage"},
                {"parameters", new Dictionary<string,object>{
                    {"fileUri", fileUri}
                }}
            };

            string content = dictToJson(json);

            Dictionary<string, string> headers = new Dictionary<string,string>{
                {"Content-type", "image/jpeg"}
            };
            var request = UnityWebRequest.Post(executeCommandURL, "");
            currentRequest = request;
            if(cancelImage)
            {
                request.Abort();
            }
            request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(content));
            request.SetRequestHeaders(headers);
            request.useHttpContinue = false; //https://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest-useHttpContinue.html
            var response = request.SendV2(
                DEFAULT_TIMEOUT * 10);
            response.onSuccess<UnityWebRequest>(r=>
                {
                    onPictureTaken.InvokeIfNotNull(r.downloadHandler.data);
                    currentRequest = null;
                });
            response.onProgress = onProgress;
            response.onError = (Exception e) =>
            {
                currentRequest = null;
                onError.InvokeIfNotNull(new Error("-1", "Image download failed" + e));
                Log.e(e);
            };
        }

        /// <summary>
        /// Null gives an empty string. Otherwise the JsonFx output is returned with every backslash
        /// character removed.
        /// </summary>
        private string dictToJson(Dictionary<string, object> dict)
        {
            
            string output = "";
            if(dict != null)
            {
                output = new JsonFx.Json.JsonWriter(new JsonFx.Serialization.DataWriterSettings(new JsonFx.Json.Resolvers.JsonResolverStrategy())).Write(dict);
                output = output.Replace("\\", string.Empty);
            }
            return output;
        }

        /// <summary>
        /// Null gives an empty dictionary. Otherwise the top-level JSON value is cast to a
        /// dictionary, so a JSON array throws InvalidCastException.
        /// </summary>
        private Dictionary<string, object> jsonToDict(string json)
        {
            Dictionary<string, object> output = new Dictionary<string, object>();
            if(json != null)
            {
                output = (Dictionary<string, object>)new JsonFx.Json.JsonReader(new JsonFx.Serialization.DataReaderSettings(new JsonFx.Json.Resolvers.JsonResolverStrategy())).Read(json);
            }
            return output;
        }

        /// <summary>
        /// The body is {"name": command}, plus "parameters" only when that argument is non-null.
        /// The response state decides the outcome: "done" goes to onComplete; "inProgress" reports
        /// completion and polls status a second later; "error" and "exception" pass the camera's
        /// error; anything else becomes "Unknown error". A null response calls nothing.
        /// </summary>
        private void postCommand(string command, object parameters, 
                                 Action<StatusResponce> onComplete, Action<Error> onError, Action<float> onProgress = null)
        {
            UnityWebRequest request = new UnityWebRequest(executeCommandURL, "POST")
            {
                chunkedTransfer = false,
                downloadHandler = new DownloadHandlerBuffer(),
                useHttpContinue = false
            };

            Dictionary<string, object> body = new Dictionary<string, object>{
                {"name", command},
            };

            if(parameters != null)
            {
                body.Add("parameters", parameters);
            }                                

            request.setJsonBody(dictToJson(body));
            request.SetRequestHeaders(headers);
            
            request.SendV2(
                DEFAULT_TIMEOUT * 5
            ).onSuccess<StatusResponce>(obj=>
            {
                if(obj != null)
                {
                    if(obj.state == "done")
                    {
                        onComplete.InvokeIfNotNull(obj);
                    }
                    else if(obj.state == "inProgress")
                    {
                        onProgress.InvokeIfNotNull(obj.progress.completion);
                        // The poll runs on the MainThread instance's coroutines rather than this
                        // component's, so destroying this object does not stop it.
                        MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
                    }
                    else if(obj.state == "error")
                    {
                        onError.InvokeIfNotNull(obj.error);
                    }
                    else if(obj.state == "exception")
                    {
                        onError.InvokeIfNotNull(obj.error);
                    }
                    else
                    {
                        onError.InvokeIfNotNull(new Error("-1", "Unknown error"));
                    }
                    
                }
            }).onError = (Exception e) =>
            {
                Log.e("postCommand error!", e);
                onError.InvokeIfNotNull(new Error("-1", "Network error " + e));
            };
        }

        
        /// <summary>
        /// Queries the status endpoint with {"id": commandID} and DEFAULT_TIMEOUT. It handles
        /// states as postCommand does, except that "exception" falls through to "Unknown error".
        /// Each "inProgress" answer schedules another query, so a long command is re-queried every
        /// second until it leaves that state.
        /// </summary>
        private void postStatusCommand(string commandID, 
                                    Action<StatusResponce> onComplete, Action<Error> onError, Action<float> onProgress = null)
        {
            UnityWebRequest request = UnityWebRequest.Post(statusCommandURL, "");
            request.chunkedTransfer = false;
            
            Dictionary<string, object> body = new Dictionary<string, object>{
                {"id", commandID},
            };

            String bodyString = dictToJson(body);
        
            request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(bodyString));
            request.SetRequestHeaders(headers);
            request.useHttpContinue = false; //https://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest-useHttpContinue.html
            
            request.SendV2(
                DEFAULT_TIMEOUT
            ).onSuccess<StatusResponce>(obj=>
            {
                if(obj != null)
                {
                    if(obj.state == "done")
                    {
                        onComplete.InvokeIfNotNull(obj);
                    }
                    else if(obj.state == "inProgress")
                    {
                        onProgress.InvokeIfNotNull(obj.progress.completion);
                        MainThread.getInstance().StartCoroutine(checkingCommandStatus(obj.id, onComplete, onError, onProgress));
                    }
                    else if(obj.state == "error")
                    {
                        onError.InvokeIfNotNull(obj.error);
                    }
                    else
                    {
                        onError.InvokeIfNotNull(new Error("-1", "Unknown error"));
                    }
                    
                }
            }).onError = (Exception e) =>
            {
                onError.InvokeIfNotNull(new Error("-1", "Network error " + e));
                Log.e(e);
            };
        }


        private IEnumerator checkingCommandStatus(string commandID, 
                                    Action<StatusResponce> onComplete, Action<Error> onError, Action<float> onProgress)
        {
            // One second between status queries for the same command.
            yield return new WaitForSeconds(1f);
            postStatusCommand(commandID, onComplete, onError, onProgress);
        }
        

        private void pingIP(string nameOrAddress, Action<string> onCameraFound, Action onCamNotFound)
        {
            // On an iOS device, Pinger is used with the 0.5 s timeout; the editor and other
            // platforms probe the info endpoint instead.
            if(SystemHelper.is_iOS() && !SystemHelper.isRunningInUnityEditor())
            {
                Pinger.pingIpOnIos(nameOrAddress, onCameraFound, onCamNotFound, PING_TIMEOUT_IN_SECOND);
            }
            else
            {
                pingCameraWithInfo(nameOrAddress, onCameraFound, onCamNotFound);
            }
        }

        /// <summary>
        /// Tries queued domains in order, dequeuing each one. The first that answers goes to
        /// onIPFound; an empty queue or a destroyed component goes to onIPNotFound. A synchronous
        /// exception from pingIP also ends the search, leaving the remaining domains untried.
        /// </summary>
        private void pingNextDomain(Action<string> onIPFound, Action onIPNotFound,
            Queue<string> possibleDomains
        )
        {
            if(this == null)
            {
                onIPNotFound.InvokeIfNotNull();
                return;
            }
            
            if(possibleDomains.Count > 0)
            {
                var d = possibleDomains.Dequeue();
                try
                {

                    pingIP(d, (ip) =>
                    {
                        onIPFound.InvokeIfNotNull(ip);
                    },
                    () =>
                    {
                        pingNextDomain(onIPFound, onIPNotFound, possibleDomains);
                    });
                }
                catch(Exception)
                {
                    onIPNotFound.InvokeIfNotNull();
                }
            }
            else
            {
                onIPNotFound.InvokeIfNotNull();
            }
        }

        private void discoverCameraIP(Action<string> onComplete, Action onError, int retryCount)
        {
            // Returns without calling either callback when already connected.
            if(isConnected()) return;
            
            // Each round probes the whole domain list; if none answers, it waits
            // DISCOVER_INTERVAL_S and retries with one fewer. Example: a retryCount of 2 gives two
            // rounds and then onError, while 0 calls onError at once.
            if(retryCount > 0)
            {
                var possibleDomains = OscV2.OSCDomains.possibleDomains;
                
                
                pingNextDomain((ip) => 
                {
                    onComplete.InvokeIfNotNull(ip);
                }, () => 
                {
                    if(this == null)
                    {
                        onError.InvokeIfNotNull();
                    }
                    else
                    {
                        MainThread.getInstance().execAfterXSec(DISCOVER_INTERVAL_S, () => discoverCameraIP(onComplete, onError, --retryCount));
                    }
                },
                possibleDomains
                );
            }
            else
            {
                onError.InvokeIfNotNull();
            }
        }

        public Task<bool> DisableSleepMode()
        {
            var resetSleepDelay = new TaskCompletionSource<bool>();
            // Sends 65535 as the sleep delay via setOptions with the current sessionID. The task
            // resolves true whether the command succeeds or fails, so awaiting it never throws
            // because of the command.
            postCommand("camera.setOptions", OptionParameters.SleepDelaySetOptions(sessionID, 65535), (result) => resetSleepDelay.SetResult(true),
            (error) => {Log.e("Not able to disable sleep mode with error: " + error.message); resetSleepDelay.SetResult(true);});
            return resetSleepDelay.Task;
        }

        /// <summary>
        /// Returns true if there is a error with the SD card
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsSDCardMissingAndRequired()
        {
            // Only a reported total space of exactly 0 counts as a missing card.
            return await GetTotalSpace() == 0;
        }

        /// <summary>
        /// When the Camera does not have a SD inserted the total Space will be the defaut 0
        /// </summary>
        /// <returns></returns>
        private async Task<long> GetTotalSpace()
        {
            var totalSpaceLong = new TaskCompletionSource<long>();
            // A response without "options", or a failed command, resolves to 10. That is non-zero,
            // so IsSDCardMissingAndRequired treats the card as present.
            postCommand("camera.getOptions", OptionParameters.TotalSpaceGetOptions(), (result) => 
            {
                if (result.results.ContainsKey("options"))
                {
                    // The options JObject is turned into a dictionary and read through Options'
                    // totalSpace.
                    var options = result.results["options"] as JObject;
                    var deserialisedOptions = new Options((Dictionary<string, object>)options.toDictionary());
                    totalSpaceLong.SetResult(deserialisedOptions.totalSpace);
                }
                else
                {
                    totalSpaceLong.SetResult(10);
                }
            }, (error) => totalSpaceLong.SetResult(10));
            
            return await totalSpaceLong.Task;
        }
    }
}
