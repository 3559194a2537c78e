/*
 * Runs a local HTTP endpoint through which an external plugin switches the uploader between
 * alignment and upload modes, and sends messages back to the plugin's own server. Requests arrive
 * from the listener, are read as SwitchModeResponse, and are dispatched by their integer mode
 * against UploaderStateMachine.UploaderState. The state change itself runs on Unity's main thread
 * through MainThread.Invoke. Outgoing messages are POSTed from a coroutine started on the main
 * thread through the singleton instance. The listener lives from OnEnable to OnDisable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using ZentaFen;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

namespace UcRevitPluginUploader
{
    public class UploaderWebServer : MonoBehaviour
    {
        /// <summary>
        /// Address this component listens on; pluginServerUrl is where outgoing messages go.
        /// </summary>
        public const string serverUrl = "http://localhost:5677/api/";
        public const string pluginServerUrl = "http://localhost:5688/api/";
        private HttpListener runningServer;
        /// <summary>
        /// Invoked with the request body after a successful switch to alignment mode.
        /// </summary>
        public Action<SwitchModeResponse> onAlignReceived;
        public const string EVENT_UPLOAD_MODE = "Event upload mode";

        public const string MODE_ALIGNMENT = "AlignmentMode"; 
        public const string MODE_UPLOAD = "UploadMode";
        public const string MODE_IDLE = "IdleMode";

        public const string RESPONSE_STATUS_SUCCESS = "success";
        public const string RESPONSE_STATUS_ERROR = "error";

        /// <summary>
        /// Looks up the shared instance through Singleton; createIfNull decides whether a missing
        /// one is created.
        /// </summary>
        public static UploaderWebServer instance(bool createIfNull)
        {
            return Singleton.instance<UploaderWebServer>(createIfNull);
        }

        private void OnEnable()
        {
            // Listening starts whenever the component is enabled, and the handle is kept so
            // OnDisable can stop it.
            runningServer = WebServer.StartServer(new string[] { serverUrl },
                onMessageReceived);
        }

        /// <summary>
        /// The request body doubles as the reply when the state machine reports busy. Each branch
        /// raises the progress indicator to 20 and then 100. A mode outside Align and Uploading
        /// throws, and the outer catch answers with an ErrorResponse holding the exception text.
        /// </summary>
        private void onMessageReceived(HttpListenerContext context, HttpListenerRequest request, HttpListenerResponse response)
        {
            ProgressScreen.showProgress(nameof(onMessageReceived));
            var jsonBody = request.GetJsonBody<SwitchModeResponse>();

            try
            {              
                switch(jsonBody.mode)
                {
                  
                    case (int)UploaderStateMachine.UploaderState.Align:
                        ProgressScreen.showProgress(nameof(onMessageReceived),20);
                        // Unity components and the state machine are used from the main thread, so
                        // the switch is marshalled there.
                        MainThread.Invoke(() => {
                            try
                            {
                                var controller = IoC.injectComp<UploaderStateMachine>(this);
                                response.SetResponseString(controller.switchToAlignmentMode(jsonBody));
                                ProgressScreen.showProgress(nameof(onMessageReceived),100);
                                // Invoking a null delegate throws, so a subscriber must be set
                                // before alignment requests arrive.
                                onAlignReceived.Invoke(jsonBody);
                                WindowsWindowHelper.BringProcessToFront(System.Diagnostics.Process.GetCurrentProcess());

                            } catch (UploaderBusyException e)
                            {
                                // Busy state: the request body is echoed back with status error,
                                // the requested mode and the exception text.
                                setErrorResponse(jsonBody, e, (int)UploaderStateMachine.UploaderState.Align);
                                response.SetResponseString(JsonHelper.newDefaultWriter().Write(jsonBody));
                                ProgressScreen.showProgress(nameof(onMessageReceived), 100);
                            }
                        });
                        break;
                    case (int)UploaderStateMachine.UploaderState.Uploading:
                        ProgressScreen.showProgress(nameof(onMessageReceived), 20);

                        MainThread.Invoke(() => {
                            try
                            {
                                var controller = IoC.injectComp<UploaderStateMachine>(this);
                                response.SetResponseString(controller.switchToUploadMode(jsonBody));
                                // Passes the plugin's JSON path to listeners of EVENT_UPLOAD_MODE.
                                EventBus.Broadcast(EVENT_UPLOAD_MODE, jsonBody.pluginJsonPath);
                                ProgressScreen.showProgress(nameof(onMessageReceived), 100);
                                WindowsWindowHelper.BringProcessToFront(System.Diagnostics.Process.GetCurrentProcess());
                            } catch(UploaderBusyException e)
                            {
                                setErrorResponse(jsonBody, e, (int)UploaderStateMachine.UploaderState.Uploading);
                                response.SetResponseString(JsonHelper.newDefaultWriter().Write(jsonBody));
                                ProgressScreen.showProgress(nameof(onMessageReceived), 100);
                            }
                        });
                        break;
                    default:
                        ProgressScreen.showProgress(nameof(onMessageReceived), 100);
                        throw new Exception("Unknown messageType=" + jsonBody.mode);
                }
            }catch (Exception e)
            {
                ProgressScreen.showProgress(nameof(onMessageReceived), 100);
                response.SetJsonResponse(new ErrorResponse(e));
            }

        }

        /// <summary>
        /// Mutates the received body in place so it can be serialised as the reply.
        /// </summary>
        private static void setErrorResponse(SwitchModeResponse jsonBody, UploaderBusyException e, int mode)
        {
            jsonBody.mode = mode;
            jsonBody.message = e.ToString();
            jsonBody.status = RESPONSE_STATUS_ERROR;
        }

        private void OnDisable()
        {
            if (runningServer != null)
            {
                WebServer.StopServer(runningServer);
            }
        }

        /// <summary>
        /// StartCoroutine must run on the main thread and on a live MonoBehaviour, so the call is
        /// queued there and uses the existing instance without creating one.
        /// </summary>
        public static void startCoroutine(IEnumerator coroutineToStart)
        {
            MainThread.InvokeAsync(() => {
                instance(false).StartCoroutine(coroutineToStart);
            });
        }

        /// <summary>
        /// Messages to the plugin server always carry MODE_IDLE as their messageType.
        /// </summary>
        public void sendToPluginServer(object msgToSend, Action<SwitchModeResponse> resp)
        {
            sendMessageToServer(pluginServerUrl, MODE_IDLE, msgToSend, resp);
        }

        public void sendMessageToServer(string url, string modeToSwitch, object msgToSend, Action<SwitchModeResponse> resp)
        {
            startCoroutine(SendPostWithJson(url, modeToSwitch, msgToSend, resp));
        }

        /// <summary>
        /// The mode goes in the messageType query parameter. After the POST finishes, the reply is
        /// read as SwitchModeResponse and passed to resp if resp is not null.
        /// </summary>
        private IEnumerator SendPostWithJson(string url, string mode, object msgToSend, Action<SwitchModeResponse> resp)
        {
            var www = new UnityWebRequest(url + "?messageType=" + mode);
            yield return www.SendPostWithJson(msgToSend);
            var jsonResp = www.GetResponseAsJson<SwitchModeResponse>();
            resp.InvokeIfNotNull(jsonResp);
        }
    }

    public class AlignmentModeMsg
    {
  
    }

    public class UploadModeMsg
    {
     
    }

    /// <summary>
    /// Used both for incoming mode requests and for replies; mode holds an UploaderState value as
    /// an int.
    /// </summary>
    public class SwitchModeResponse
    {
        public string status;
        public string error;
        public int mode;
        public string message;
        public string pluginJsonPath;
    }

    public class AlignmentResponseMessage
    {
        public Slide floorplanSlide;
        public List<MetaDataPlugin> sidToMetadata;
        public String pathToNavisworksSheet;
        public String pathToProject;
        public double eigenX_0;
        public double eigenX_1;
        public double eigenY_0;
        public double eigenY_1;
        public double originToTranslate_x;
        public double originToTranslate_y;
    }

    public class MetaDataPlugin
    {
        public long sId;
        public string guid;
        public string sceneName;
    }

    public class PluginServerResponse
    {
        public string mode;
        public string message;
        public string error;
    }

    /// <summary>
    /// error holds the full exception text from ToString.
    /// </summary>
    public class ErrorResponse
    {
        public string error;

        public ErrorResponse(Exception e)
        {
            this.error = e.ToString();
        }
    }

    /// <summary>
    /// ToString is overridden so the reply message names the state that blocked the switch.
    /// </summary>
    public class UploaderBusyException : Exception
    {
        private UploaderStateMachine.UploaderState currentState;

        public UploaderBusyException(UploaderStateMachine.UploaderState state)
        {
            this.currentState = state;
        }

        public override string ToString()
        {
            return "Uploader is busy, the current status:" + currentState;
        }
    }
}
