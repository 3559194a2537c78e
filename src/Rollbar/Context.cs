/*
 * Serializable data classes that mirror the JSON payload posted to the Rollbar item API.
 * RollbarModel holds the access token and one Data object, and Data nests the body (trace, message
 * or crash report), request, person, server, client and notifier sections. RollbarApi fills these
 * objects and writes them to JSON. Two members whose wire names are C# keywords get an underscore
 * prefix and a DataMember name.
 */
namespace Rollbar {
    using System.Collections.Generic;

    [System.Serializable]
    public class Context
    {
        /// <summary>
        /// Surrounding source lines for a frame; RollbarApi never fills this, so it stays null.
        /// </summary>
        public List<string> pre { get; set; }
        public List<object> post { get; set; }
    }

    [System.Serializable]
    public class Kwargs
    {
        public bool force { get; set; }
    }

    [System.Serializable]
    public class Frame
    {
        public string filename { get; set; }
        /// <summary>
        /// Filled from the number after the colon in the "(at path:line)" part of a Unity stack
        /// line, and stays 0 when none could be parsed.
        /// </summary>
        public int lineno { get; set; }
        /// <summary>
        /// RollbarApi never sets a column, so this stays 0.
        /// </summary>
        public int colno { get; set; }
        /// <summary>
        /// Holds the stack line text before " (at ", or the whole line when there is no location;
        /// toFrames turns a null into "".
        /// </summary>
        public string method { get; set; }
        public string code { get; set; }
        public Context context { get; set; }
        public List<object> args { get; set; }
        public Kwargs kwargs { get; set; }
    }

    [System.Serializable]
    public class RException
    {
        /// <summary>
        /// "class" is a C# keyword, so the property is named _class; sendRollbarPostRequest also
        /// renames it in the written JSON text.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "class")]

        public string _class { get; set; }
        public string message { get; set; }
        public string description { get; set; }
    }

    [System.Serializable]
    public class Trace
    {
        public List<Frame> frames { get; set; }
        public RException exception { get; set; }
    }

    [System.Serializable]
    public class Message
    {
        public string body { get; set; }
        public string route { get; set; }
        /// <summary>
        /// Seconds since startup, taken from Time.realtimeSinceStartup in newRollbarMessage.
        /// </summary>
        public double time_elapsed { get; set; }
    }

    [System.Serializable]
    public class CrashReport
    {
        public string raw { get; set; }
    }
    [System.Serializable]
    public class Body
    {
        public Trace trace { get; set; }
        /// <summary>
        /// Not set by RollbarApi, so it stays null.
        /// </summary>
        public List<object> trace_chain { get; set; }
        public Message message { get; set; }
        public CrashReport crash_report { get; set; }
    }

    [System.Serializable]
    public class Headers
    {
        public string Accept { get; set; }
        public string Referer { get; set; }
    }
    [System.Serializable]
    public class Params
    {
        public string controller { get; set; }
        public string action { get; set; }
    }
    /// <summary>
    /// Empty shape; RollbarApi never assigns Request.GET or Request.POST, so both stay null.
    /// </summary>
    [System.Serializable]
    public class GET
    {
    }
    [System.Serializable]
    public class POST
    {
    }
    [System.Serializable]
    public class Request
    {
        public string url { get; set; }
        public string method { get; set; }
        public Headers headers { get; set; }
        /// <summary>
        /// "params" is a C# keyword, so the property is named _params and DataMember carries the
        /// wire name.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "params")]

        public Params _params { get; set; }
        public GET GET { get; set; }
        public string query_string { get; set; }
        public POST POST { get; set; }
        public string body { get; set; }
        /// <summary>
        /// The only Request field RollbarApi sets, to the "$remote_ip" marker.
        /// </summary>
        public string user_ip { get; set; }
    }
    [System.Serializable]
    public class Person
    {
        public string id { get; set; }
        public string username { get; set; }
        public string email { get; set; }
    }
    [System.Serializable]
    public class Server
    {
        public string host { get; set; }
        public string root { get; set; }
        public string branch { get; set; }
        public string code_version { get; set; }
    }
    [System.Serializable]
    public class Javascript
    {
        public string browser { get; set; }
        public string code_version { get; set; }
        public bool source_map_enabled { get; set; }
        public bool guess_uncaught_frames { get; set; }
    }
    /// <summary>
    /// Unlike most classes here, this one uses public fields. RollbarApi fills them from
    /// Application and SystemInfo, once per cached Data object.
    /// </summary>
    [System.Serializable]
    public class Client
    {
        /// <summary>
        /// A new Guid is made only when the system data is first built. Because later reports are
        /// read back from the cached JSON, they reuse the same id.
        /// </summary>
        public string unityId;
        public string unityOS;
        public string unityDevice;
        public string unityProductName;
        public string unitySystemLanguage;
        public string unityCpuName;
        public int unityCpuMHz;
        public int unityCpuCount;
        public int unityRamSize;
        public string unityGpuName;
        public int unityGpuVram;
        public string unityGpuVersion;
        /// <summary>
        /// Set on each error report to the log string, a newline, then the raw stack trace.
        /// </summary>
        public string unityFullStackTrace;
        public string unityApplicationVersion;
        public string unityParsedUserAgent;
        public Javascript javascript { get; set; }
    }
    [System.Serializable]
    public class Custom
    {
    }
    [System.Serializable]
    public class Notifier
    {
        public string name { get; set; }
        public string version { get; set; }
    }

    [System.Serializable]
    public class Data
    {
        public string environment { get; set; }
        public Body body { get; set; }
        /// <summary>
        /// Set to the Unity LogType name, such as "Error", "Assert" or "Exception".
        /// </summary>
        public string level { get; set; }
        public int timestamp { get; set; }
        public string code_version { get; set; }
        public string platform { get; set; }
        public string language { get; set; }
        public string framework { get; set; }
        public string context { get; set; }
        public Request request { get; set; }
        public Person person { get; set; }
        public Server server { get; set; }
        public Client client { get; set; }
        public Custom custom { get; set; }
        public string fingerprint { get; set; }
        /// <summary>
        /// Log string plus ":" plus the code part of the first stack line, or null; see
        /// getTitleFromStack.
        /// </summary>
        public string title { get; set; }
        public string uuid { get; set; }
        public Notifier notifier { get; set; }
    }

    /// <summary>
    /// One instance is built for each report and waits in RollbarApi's offline queue until it is
    /// posted.
    /// </summary>
    [System.Serializable]
    public class RollbarModel {
        public string access_token { get; set; }
        public Data data { get; set; }
    }
}
