/*
 * A Unity component that forwards error, assert and exception log messages to Rollbar. While
 * enabled, it listens to Application.logMessageReceived and drops any message whose stack trace is
 * already in its recent-trace queue. It then turns the stack text into frames and wraps everything
 * in a RollbarModel built on a cached copy of system attributes. Each model goes into a queue
 * created with size 200. A coroutine drains that queue one POST at a time once an internet check
 * succeeds or an "InternetNowAvailable" event arrives. Reporting stays off in edit mode, and
 * inside the editor unless enableRollbarEventsInUnityEditor is set.
 */
namespace Rollbar {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using JsonFx.AddOns;
    using JsonFx.Json;
    using JsonFx.Serialization;

    using UcRest;

    using UnityEngine;
    using UnityEngine.Networking;

    using RenraVo.SimpleUi.Util;

    [DisallowMultipleComponent]
    public class RollbarApi : MonoBehaviour {
        private const string LINE_BREAK = " \n <br> \n ";

        /// <summary>
        /// Copied into access_token of every model built here.
        /// </summary>
        public string accessToken = "put your server-side access token here";

        /// Where reports are posted (a setting, so that a run here can point it at this machine).
        public string apiUrl = "https://api.rollbar.com/api/1/item/";

        public const string ENV_PRODUCTION = "Production";
        public const string ENV_BETA = "Beta";
        public const string ENV_EDITOR = "Editor";
        /// <summary>
        /// Copied into Data only when the system data is first built. A change after the first
        /// report therefore does not reach later reports that are read back from the cache.
        /// </summary>
        public string environment = ENV_PRODUCTION;

        /// <summary>
        /// getSysData replaces null with an empty Person once and attaches this same object to
        /// every report.
        /// </summary>
        public Person user;

        /// <summary>
        /// JSON of the first Data built. getSysData reads it back so each report gets its own copy,
        /// which it can change without touching the others.
        /// </summary>
        private string dataAsJsonString;

        private FixedSizedQueue<RollbarModel> offlineQueue = new FixedSizedQueue<RollbarModel>(200);

        private bool _enableRollbarEventsInUnityEditor;
        [ShowInInspector]
        public bool enableRollbarEventsInUnityEditor {
            get { return _enableRollbarEventsInUnityEditor; }
            set {
                _enableRollbarEventsInUnityEditor = value;
                //if they set enableRollbarEventsInUnityEditor to true, make sure the Component is enabled to receive callbacks.
                if (value) { this.aEx_setEnabled(true); }
            }
        }

        /// <summary>
        /// With createIfNull false, the enable check is skipped, so a missing instance is returned
        /// as is and never touched.
        /// </summary>
        public static RollbarApi instance(bool createIfNull = true) {
            var instance = Singleton.instance<RollbarApi>(createIfNull);
            if (createIfNull && !instance.aEx_isEnabled() ) {
                instance.aEx_setEnabled(true);
            }

            return instance;
        }

        private FixedSizedQueue<string> logStrings = new FixedSizedQueue<string>(10);
        /// <summary>
        /// Created with size 10; errorRecentlyReported looks up each incoming stack trace here to
        /// suppress repeats.
        /// </summary>
        private FixedSizedQueue<string> stackTraces = new FixedSizedQueue<string>(10);

        public void OnEnable() {
            // Edit-mode script runs return before anything is subscribed or changed.
            if (SystemHelper.isExecutingScriptInEditMode()) { return; }

            //if in Editor, turn off error reporting to server by default.
            if (SystemHelper.isRunningInUnityEditor() && this.environment == ENV_PRODUCTION) {
                this.environment = ENV_EDITOR;
            }

            if (isRollbarEnabled()) {
                // OnDisable removes this handler, so each disable/enable cycle subscribes it
                // exactly once.
                Application.logMessageReceived += onListenForErrorLogEvents;
                //register for unity log messages.
                InternetConnectionHelper.instance(true);
                // Drains reports that were queued while the connection check failed.
                EventBus.AddEventListener(this, "InternetNowAvailable", delegate {
                    //If there is an internet connection, make sure all offline work is posted.
                    if (offlineQueue.Count > 0) {
                        StartCoroutine(sendAllPendingRollbarEvents(offlineQueue));
                    }
                });
            } else {
                // Turning the component off here means OnEnable runs again when
                // enableRollbarEventsInUnityEditor is later set to true.
                enabled = false;
            }
        }
        
        public void OnDisable() {
            Application.logMessageReceived -= this.onListenForErrorLogEvents;
        }
        
        private bool isRollbarEnabled() {
            if (SystemHelper.isExecutingScriptInEditMode()) { return false; }

            // In a built player this is true whatever the flag says. In the editor it follows the
            // flag.
            return enableRollbarEventsInUnityEditor || !SystemHelper.isRunningInUnityEditor();
        }

        private void onListenForErrorLogEvents(string logString, string stackTrace, LogType type) {
            // Each reported type passes its own LogType name, which becomes the report's level.
            switch (type) {
                case LogType.Error: {
                        TrackException(type, LogType.Error.ToString(), logString, stackTrace);
                    } break;
                case LogType.Assert: {
                        TrackException(type, LogType.Assert.ToString(), logString, stackTrace);
                    }
                    break;
                case LogType.Exception: {
                        TrackException(type, LogType.Exception.ToString(), logString, stackTrace);
                    }
                    break;
                case LogType.Warning:
                case LogType.Log:
                default:
                    return; //ignore Warning and Log
            }
        }

        private void TrackException(LogType type, string tpyeAsString, string logString, string stackTrace = null) {
            string extraInfo = tpyeAsString + " : " + LINE_BREAK + logString;

            if (stackTrace != null) {
                extraInfo += LINE_BREAK + stackTrace;
            }

            sendToRollbar(tpyeAsString, logString, stackTrace);
        }

        private bool sendToRollbar(string tpyeAsString, string logString, string stackTrace) {
            // Returns false without building anything when the same stack trace was already
            // recorded.
            if (errorRecentlyReported(logString, stackTrace)) {
                return false;
            }

            sendToRollbar(newRollbarError(tpyeAsString, logString, stackTrace));
            return true;
        }

        /// <summary>
        /// Returns true only when the stack trace is already queued. Otherwise it records the
        /// non-empty log string and stack trace and returns false. An empty stack trace is never
        /// recorded, so such errors are never suppressed.
        /// </summary>
        private bool errorRecentlyReported(string logString, string stackTrace) {
            if (stackTraces.Contains(stackTrace)) {
                return true;
            }

            if (!logString.isNullOrEmpty()) {
                logStrings.Enqueue(logString);
            }

            if (!stackTrace.isNullOrEmpty()) {
                stackTraces.Enqueue(stackTrace);
            }

            return false;
        }
        
        /// <summary>
        /// Builds an error report from a trace carrying the log string as message and the parsed
        /// frames. It attaches a fresh copy of the system data, then sets the class, full stack
        /// text, level, body and title.
        /// </summary>
        private RollbarModel newRollbarError(string tpyeAsString, string logString, string stackTrace) {
            var rollbarModel = new RollbarModel();
            rollbarModel.access_token = this.accessToken;

            var body = new Body();

            Trace trace = new Trace();

            Rollbar.RException e = new Rollbar.RException();
            e.message = logString;
            Stack stackObject = toStack(stackTrace);

            trace.exception = e;
            //trace/stack is tied to a method where the Exception should be caught.
            trace.frames = toFrames(stackObject);

            body.trace = trace;

            rollbarModel.data = getSysData();
            // Example: a first line "Player:Update () (at Assets/Player.cs:12)" gives className
            // "Player". It is null only when the first entry has no lineOfCode.
            if (stackObject.className != null) {
                e._class = stackObject.className; //can be the name of the class/method where we caught the error.
                rollbarModel.data.client.unityFullStackTrace = logString + "\n" + stackTrace;
            } else {
                e._class = stackTrace.Split('\n').First();//if there is no class in the Stack Trace, just get the first line of the error.
                rollbarModel.data.client.unityFullStackTrace = logString + "\n" + stackTrace;
            }

            rollbarModel.data.level = tpyeAsString;
            rollbarModel.data.body = body;

            // Must run after data is assigned, since the title is stored on it.
            rollbarModel.data.title = getTitleFromStack(logString, stackObject);

            return rollbarModel;
        }

        /// <summary>
        /// Example: logString "NullRef" with the first line "Player:Update () (at
        /// Assets/Player.cs:12)" gives "NullRef:Player:Update ()". An empty logString becomes
        /// "unknown logString". No lines, or an empty first code part, gives null.
        /// </summary>
        private string getTitleFromStack(string logString, Stack stackTrace) {
            if (stackTrace.lines.isNullOrEmpty()) { return null; }
            if (!stackTrace.lines[0].lineOfCode.isNullOrEmpty()){
                return (logString.isNullOrEmpty() ? "unknown logString" : logString) + ":" +  stackTrace.lines[0].lineOfCode;
            } else {
                return null;
            }
        }


        /// <summary>
        /// Serializes the first Data it builds, and on later calls deserializes that JSON into a
        /// new object. Each step's exceptions are swallowed so that reporting itself does not
        /// throw.
        /// </summary>
        private Data getSysData() {
            Data data = null;
            try {
                if (dataAsJsonString != null) {
                    data = RenraVo.SimpleUi.Util.IO.newDefaultJsonReader().Read<Data>(dataAsJsonString);
                }
            }
            catch (Exception) { /*all good*/ }
            
            try {
                if (data == null) {
                    data = newDataObjectFilledWithSystemAttributes();
                    dataAsJsonString = RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter().Write(data);
                }
            }
            catch (Exception) { /*all good*/ }
            
            try {
                if (user == null) {
                    user = new Person();
                }
                data.person = user;
            }
            catch (Exception) { /*all good*/ }
            
            return data;
        }

        private Data newDataObjectFilledWithSystemAttributes() {
            var data = new Data();
            data.server = new Server();
            data.client = new Client();
            data.client.javascript = new Javascript();
            data.request = new Request();

            data.environment = this.environment;

            // Example: running as a Windows player gives "u3d:WindowsPlayer".
            data.platform = "u3d:" + Application.platform.ToString();
            data.language = "C#";
            data.framework = "Unity " + Application.unityVersion;
            data.code_version = Application.version;
            data.server.host = SystemInfo.operatingSystem;
            data.client.unityId = System.Guid.NewGuid().ToString();
            data.client.unityApplicationVersion = Application.unityVersion;
            data.client.unityParsedUserAgent = getUserAgent();
            data.client.unitySystemLanguage = Application.systemLanguage.ToString() ?? "";
            data.client.unityProductName = Application.productName;
            data.client.unityDevice = SystemInfo.deviceModel;
            data.client.unityOS = SystemInfo.operatingSystem;
            data.client.unityCpuCount = SystemInfo.processorCount;
            data.client.unityCpuMHz = SystemInfo.processorFrequency;
            data.client.unityCpuName = SystemInfo.processorType;
            data.client.unityRamSize = SystemInfo.systemMemorySize;
            data.client.unityGpuVram = SystemInfo.graphicsMemorySize;
            data.client.unityGpuVersion = SystemInfo.graphicsDeviceVersion;
            data.client.unityGpuName = SystemInfo.graphicsDeviceName;
            data.client.javascript.browser = SystemInfo.operatingSystem;
            data.request.user_ip = "$remote_ip";//set this so rollbar knows where to get our IP
            return data;
        }

        private string getUserAgent() {
            return new UnityEngine.Networking.UnityWebRequest().GetRequestHeader("user-agent");
        }

        /// <summary>
        /// Calls to this method are removed at compile time unless UNITY_ASSERTIONS is defined; the
        /// same holds for printException.
        /// </summary>
        [Conditional("UNITY_ASSERTIONS")]
        private void Logw(string v) {
            if (SystemHelper.isRunningInUnityEditor()) {
                gameObject.execOnNextUpdate(() => { });
            }
        }

        [Conditional("UNITY_ASSERTIONS")]
        private void printException(Exception e) {
            if (SystemHelper.isRunningInUnityEditor()) {
                gameObject.execOnNextUpdate(() => { });
            }
            
        }

        /// <summary>
        /// Parsed form of a Unity stack trace text, one entry per line.
        /// </summary>
        private class Stack {
            public List<StackEntry> lines = new List<StackEntry>();

            /// <summary>
            /// Text before the first ':' of the first entry's code part. Any failure, such as a
            /// null lineOfCode, yields null.
            /// </summary>
            internal string className {
                get {
                    try {
                        return lines[0].lineOfCode.Split(':')[0];
                    } catch {
                        return null;
                    }
                }
            }
        }
        private class StackEntry {
            public string lineOfCode;
            internal int lineNr;
            internal string path;
        }

        /// <summary>
        /// Splits on '\n' and makes one entry per line, blank lines included. Example:
        /// "Player:Update () (at Assets/Player.cs:12)" gives lineOfCode "Player:Update ()", path
        /// "Assets/Player.cs" and lineNr 12, after the trailing ')' is dropped. A location with
        /// more than one ':' keeps the whole location text as path, and lineNr stays 0.
        /// </summary>
        private Stack toStack(string stackTrace) {
            var lines = stackTrace.Split('\n');
            var stack = new Stack();
            foreach (string line in lines) {
                try {
                    var stackEntry = new StackEntry();
                    // Added before parsing, so a line that throws still leaves an entry with
                    // whatever was set so far.
                    stack.lines.Add(stackEntry);

                    int atIndex = line.IndexOf(" (at ");
                    // Greater than 0 rather than not -1, so a line starting with " (at " is kept
                    // whole as code.
                    if (atIndex > 0) {
                        stackEntry.lineOfCode = line.Substring(0, atIndex);
                        string loc = line.Substring(atIndex + 5);
                        string[] split = loc.Split(':');
                        if (split.Length == 2) {
                            stackEntry.path = split[0];

                            stackEntry.lineNr = int.Parse(split[1].Substring(0, split[1].Length-1));
                        } else {
                            stackEntry.path = loc;
                        }
                    } else {
                        stackEntry.lineOfCode = line;
                    }
                } catch (Exception) { /*all good*/ }
            }
            return stack;
        }

        /// <summary>
        /// Maps each stack entry to a frame: path to filename, code part to method and line number
        /// to lineno.
        /// </summary>
        private List<Frame> toFrames(Stack stackTrace) {
            var frames = new List<Frame>();
            foreach (StackEntry entry in stackTrace.lines) {
                try {
                    var frame = new Frame();
                    frame.filename = entry.path;
                    frame.method = entry.lineOfCode ?? "";
                    frame.lineno = entry.lineNr;

                    frames.Add(frame);
                } catch (Exception) { /*all good*/ }
            }
            return frames;
        }

        /// <summary>
        /// Builds a message-type report instead of a trace: text, route and seconds since startup,
        /// on a fresh copy of the system data.
        /// </summary>
        private RollbarModel newRollbarMessage(string msgText, string route) {
            var rollbarModel = new RollbarModel {
                access_token = this.accessToken
            };

            var message = new Message {
                body = msgText,
                route = route,
                time_elapsed = (double)Time.realtimeSinceStartup
            };

            var body = new Body {
                message = message
            };
            
            rollbarModel.data = getSysData();
            rollbarModel.data.body = body;
            return rollbarModel;
        }

        /// <summary>
        /// Queues the report first, so it is kept while offline and sent by a later drain.
        /// </summary>
        private void sendToRollbar(RollbarModel rollbarModel) {
            offlineQueue.Enqueue(rollbarModel);
            InternetConnectionHelper.hasInternet(delegate(bool hasInternet) {
                if (hasInternet) {
                    StartCoroutine(sendAllPendingRollbarEvents(offlineQueue));
                }
            });
        }

        private IEnumerator sendAllPendingRollbarEvents(FixedSizedQueue<RollbarModel> queueToConsume) {
            while (queueToConsume.Count > 0) {
                yield return new WaitForSeconds(.1f); // yield to UI a little.
                // Checked again after the delay because another drain coroutine, started by the
                // event or a later check, may have emptied the queue meanwhile.
                if (queueToConsume.Count > 0) {
                    yield return sendRollbarPostRequest(queueToConsume.Dequeue());
                }
            }
        }

        private IEnumerator sendRollbarPostRequest(RollbarModel rollbarModel) {
            var jsonWriter = new JsonWriter(new JsonFx.Serialization.DataWriterSettings(new SkipNullJsonResolverStrategy()));
            string json = jsonWriter.Write(rollbarModel);
            // Gives the exception class its wire name "class", which C# cannot use as a property
            // name.
            json = json.Replace("_class", "class");

            var form = new WWWForm();
            // The whole JSON is posted as a single form field named "payload".
            form.AddField("payload", json);
            var www = UnityWebRequest.Post(apiUrl, form);
            
            yield return www.Send();
            if (www.isNetworkError) {
                //..  ignore
            }
            yield return null;
        }

        /// <summary>
        /// Exposes the private stack parsing and title logic to tests.
        /// </summary>
        [Obsolete("Should only be used for testing")]
        public string forTesting_getTitleFromStack(string logString, string stackTrace) {
            return getTitleFromStack(logString, toStack(stackTrace));
        }
    }
}
