/*
 * Runs a local HTTP listener while this component is enabled and turns each incoming JSON message
 * into a switch of the uploader state machine into alignment or upload mode. Each request body is
 * read as a SwitchModeResponse, and its mode picks the branch; the state machine and UI work then
 * runs through MainThread.Invoke, and the reply is written to the listener response. A busy state
 * machine yields the request echoed back with error fields. Other exceptions yield an
 * ErrorResponse. Outgoing messages go the other way: a JSON POST to the plugin server runs as a
 * coroutine on the singleton, and its parsed reply goes to a callback.
 */
using System;
using System.Collections;
using System.Net;
using UcHoloplayer.Util;
using UcRest;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

namespace BraneVio
{
    public class UploaderWebServer : MonoBehaviour // as Singleton<UploaderWebServer>
    {
        /// <summary>
        /// The listener binds to serverUrl; pluginServerUrl is only the target of outgoing posts.
        /// </summary>
        public const string serverUrl = "http://localhost:5677/api/";
        public const string pluginServerUrl = "http://localhost:5688/api/";

        /// <summary>
        /// Kept so OnDisable can stop the same listener; it stays null if OnEnable never ran.
        /// </summary>
        HttpListener runningServer;

        /// <summary>
        /// Invoked after a successful switch to alignment mode, with the incoming message.
        /// </summary>
        public Action<SwitchModeResponse> onAlignReceived;

        public const string EVENT_UPLOAD_MODE = "Event upload mode";
        

        public enum PluginCommand
        {
            location,
            label
        }
        public const string MODE_ALIGNMENT = "AlignmentMode";
        public const string MODE_UPLOAD = "UploadMode";
        public const string MODE_IDLE = "IdleMode";
        /// <summary>
        /// RESPONSE_STATUS_ERROR is what setErrorResponse writes into a busy reply.
        /// </summary>
        public const string RESPONSE_STATUS_SUCCESS = "success";
        public const string RESPONSE_STATUS_ERROR = "error";

        public static UploaderWebServer instance(bool createIfNull = true)
        {
            return Singleton.instance<UploaderWebServer>(createIfNull);
        }

        /// <summary>
        /// The listener's life follows the component's enabled state, and OnDisable stops it.
        /// </summary>
        void OnEnable()
        {
            runningServer = WebServer.StartServer(new[] {serverUrl}, onMessageReceived);
        }

        /// <summary>
        /// OnMessageRecieved always get an SwitchModeMessage
        /// </summary>
        /// <param name="context"></param>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <exception cref="Exception"></exception>
        void onMessageReceived(HttpListenerContext context, HttpListenerRequest request, HttpListenerResponse response)
        {                                    
            // Progress goes to 0 on arrival and 20 once the mode is known, and each path shown
            // ends at 100.
            ProgressScreen.showProgress(nameof(onMessageReceived), 0);
            var messageObject = request.GetJsonBody<SwitchModeResponse>();

            try
            {   
                // The message carries mode as an int, so it is compared with UploaderState values
                // cast to int.
                switch (messageObject.mode)
                {
                    //answer with SWITCH_MODE
                    case (int) UploaderStateMachine.UploaderState.Align:
                        //show progressscreen
                        ProgressScreen.showProgress(nameof(onMessageReceived), 20);
                        // The state machine and window calls are marshalled onto Unity's main
                        // thread.
                        MainThread.Invoke(() =>
                        {                                                                                    
                            try
                            {
                                // The reply body is whatever string switchToAlignmentMode returns.
                                response.SetResponseString(IoC.injectComp<UploaderStateMachine>(this).switchToAlignmentMode(messageObject));

                                ProgressScreen.showProgress(nameof(onMessageReceived), 100);

                                onAlignReceived(messageObject);
                                SystemHelper.BringApplicationWindowToFront();

                            }catch(UploaderBusyException e)
                            {
                                // The incoming message is reused as the error reply, with mode set
                                // to the branch that was attempted.
                                setErrorResponse(messageObject, e, UploaderStateMachine.UploaderState.Align);                                
                                response.SetResponseString(JsonHelper.newDefaultWriter().Write(messageObject));

                                ProgressScreen.showProgress(nameof(onMessageReceived), 100);                                
                            }
                        });                        
                        break;

                    case (int) UploaderStateMachine.UploaderState.Uploading:
                        ProgressScreen.showProgress(nameof(onMessageReceived), 20);
                        MainThread.Invoke(() =>
                        {                            
                            try
                            {
                                response.SetResponseString(IoC.injectComp<UploaderStateMachine>(this).switchToUploadMode(messageObject));
                                // Listeners of EVENT_UPLOAD_MODE receive the plugin JSON path, the
                                // label-or-location command and the metadata path, in that order.
                                EventBus.Broadcast(EVENT_UPLOAD_MODE, messageObject.pluginJsonPath, messageObject.labelOrLocationCommand, messageObject.pathToMetadataFile);

                                ProgressScreen.showProgress(nameof(onMessageReceived), 100);
                                SystemHelper.BringApplicationWindowToFront();
                            }
                            catch (UploaderBusyException e)
                            {
                                setErrorResponse(messageObject, e, UploaderStateMachine.UploaderState.Uploading);                                
                                response.SetResponseString(JsonHelper.newDefaultWriter().Write(messageObject));

                                ProgressScreen.showProgress(nameof(onMessageReceived), 100);
                            }
                        });
                        break;
                        
                    default:
                        ProgressScreen.showProgress(nameof(onMessageReceived), 100);
                        // A mode matching neither Align nor Uploading lands here, and the outer
                        // catch converts the exception into an ErrorResponse.
                        throw new Exception("Unknown messageType=" + messageObject.mode);
                }
            }
            catch (Exception e)
            {                
                ProgressScreen.showProgress(nameof(onMessageReceived), 100);
                // This catch only sees exceptions thrown on this thread, not ones raised inside
                // the main-thread delegates.
                response.SetJsonResponse(new ErrorResponse(e));
            }
        }

        /// <summary>
        /// Changes the passed message in place, and the caller then serialises that same object.
        /// </summary>
        private static void setErrorResponse(SwitchModeResponse messageObject, UploaderBusyException e,
            UploaderStateMachine.UploaderState mode)
        {
            messageObject.mode = (int) mode;
            messageObject.message = e.ToString();
            messageObject.status = UploaderWebServer.RESPONSE_STATUS_ERROR;
        }

        void OnDisable()
        {
            if (runningServer != null)
                WebServer.StopServer(runningServer);
        }

        /// <summary>
        /// Uses instance(false), so no singleton is created here, and the coroutine is started
        /// asynchronously on the main thread.
        /// </summary>
        public static void startCoroutine(IEnumerator coroutineToStart)
        {
            MainThread.InvokeAsync(() => { 
                instance(false).StartCoroutine(coroutineToStart);
            });
            
        }

        /// <summary>
        /// Send a message to the plugin server asynchronously.
        /// </summary>
        public void sendToPluginServer(object msgToSend, Action<SwitchModeResponse> resp)
        {
            // Plugin messages always carry MODE_IDLE as their messageType.
            sendMessageToServer(pluginServerUrl, MODE_IDLE, msgToSend, resp);
        }

        public void sendMessageToServer(string url, string modeToSwitch, object msgToSend, Action<SwitchModeResponse> resp)
        {
            startCoroutine(SendPostWithJson(url, modeToSwitch, msgToSend, resp));            
        }

        IEnumerator SendPostWithJson(string url, string mode, object msgToSend, Action<SwitchModeResponse> resp)
        {                        
            // The mode is appended as a messageType query parameter, so sending with MODE_IDLE
            // ends the address with "?messageType=IdleMode".
            var www = new UnityWebRequest(url+"?messageType="+mode);
            yield return www.SendPostWithJson(msgToSend);
            var msg = www.GetResponseAsJson<SwitchModeResponse>();
            // The callback is invoked only when it is not null, and it receives the parsed reply.
            resp.InvokeIfNotNull(msg);
        }
    }
}
