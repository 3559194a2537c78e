/*
 * Reports exceptions and error messages to the Rollbar item API as JSON built from the model
 * classes below. TrackException and TrackError both pass a message and a stack-trace string to
 * newRollbarError. That method parses the trace text into frames, fills in system data, picks a
 * class name and title, and hands the model to sendToRollbar. The JSON is written with null
 * members skipped and the two underscore-prefixed names renamed, then POSTed as a form field. The
 * external IP is requested with a callback and cached, so each report carries whatever the cache
 * holds at that moment.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using JsonFx.Json;
using JsonFx.AddOns;
using JsonFx.Serialization;
using com.zenterio;

// rollbar.net client

namespace rollbar
{
	public class Rollbar
	{
		/// <summary>
		/// Read on every report, so changing it affects later reports only.
		/// </summary>
		public string environment = "Production";
		private const string LINE_BREAK = " \n <br> \n ";
		public const string ENV_PRODUCTION = "Production";
		public const string ENV_BETA = "Beta";
		public const string ENV_EDITOR = "Editor";
		public string accessToken;
		public string appVersion;
		public string dllVersion;

		string externalIp;

		/// <summary>
		/// Starts the IP lookup at construction, so the cache can fill before the first report.
		/// </summary>
		public Rollbar(string accessToken, string appVersion) {
			this.accessToken = accessToken;
			this.appVersion = appVersion;
			dllVersion = RenraVo.SimpleUi.Util.IO.getDllVersion();
			getCurrentExternalIp();
		}

		// async call for current ip, it also returns it...
		// this is just caching...
		string getCurrentExternalIp() {
			// The callback overwrites the cache whenever a response arrives, and the return value
			// is whatever the cache held when the call was made.
			RestExtensions.GET<string>(new Uri("https://ipv4.icanhazip.com/"), (string resp) => {
				externalIp = resp;
			});
			return externalIp;
		}

		public void TrackException(Exception e, bool showErrorToUser = false) {
			// Cancellations are not reported at all.
			if(e is OperationCanceledException) {
				return;
			}
			// The stack trace is printed locally only in debug builds or on request, but the
			// report is sent either way.
			if(DebugBuild.isDebugBuild || showErrorToUser) {
				RenraVo.SimpleUi.Util.Log.printStacktrace(e);
			}
			// An exception that was never thrown has no StackTrace, so the trace of this call site
			// is used instead.
			var stackTrace = e.StackTrace ?? new StackTrace().ToString();
			sendToRollbar(newRollbarError(e.Message, stackTrace, logType: "error"));
		}

		public void TrackError(string err, bool showErrorToUser = true) {
			// The trace is captured here, so its first line is TrackError itself.
			var stackTrace = new StackTrace().ToString();
			sendToRollbar(newRollbarError(err, stackTrace, logType: "error"));
		}

		RollbarModel newRollbarError(string message, string stackTrace, string logType = "error") {
			var rollbarModel = new RollbarModel();
			rollbarModel.access_token = accessToken;

			var body = new Body ();
			var trace = new Trace ();
			var decription = new RException ();
			decription.message = message;
			trace.exception = decription;
			body.trace = trace;

			rollbarModel.data = getSysData ();


			var	stack = toStack (stackTrace);

			trace.frames = toFrames (stack);
			// The class is the text before the first colon of the first parsed line. When that
			// cannot be read, the raw first trace line is used. Both branches store the same full
			// message and trace.
			if (stack.className != null) {
				decription._class = stack.className;
				rollbarModel.data.client.fullStackTrace = message + "\n" + stackTrace;
			} else {
				decription._class = stackTrace.Split ('\n').First ();
				rollbarModel.data.client.fullStackTrace = message + "\n" + stackTrace;
			}
			// The title comes from the parsed stack, so it can be null even though the message is
			// set.
			rollbarModel.data.title = getTitleFromStack(message, stack);
			rollbarModel.data.level = logType;
			rollbarModel.data.body = body;

			return rollbarModel;
		}

		/// <summary>
		/// Builds the title "message:first line of code". For example, "Boom" with a first entry of
		/// "Foo.Bar ()" gives "Boom:Foo.Bar ()". It is null when there are no entries or the first
		/// entry has no code text.
		/// </summary>
		string getTitleFromStack(string logString, Stack stackTrace) {
			if (stackTrace.lines.isNullOrEmpty ()) {
				return null;
			} else if(!stackTrace.lines[0].lineOfCode.isNullOrEmpty()) {
				var logStr = logString.isNullOrEmpty()? "unknown logString" : logString;
				var title = logStr + ":" + stackTrace.lines [0].lineOfCode;
				return title;
			}
			return null;
		}

		/// <summary>
		/// Creates every nested section before filling it, so the assignments below never reach
		/// through a null.
		/// </summary>
		Data getSysData() {
			Data data = new Data ();

			data.server = new Server ();
			data.client = new Client ();
			data.client.javascript = new Javascript ();
			data.request = new Request ();

			data.environment = environment;
			data.platform = System.Environment.OSVersion.VersionString ?? "";
			data.language = "C#";
			data.code_version = dllVersion;

			data.server.host = data.platform; // NOT as supposed to be used...

			data.client.appVersion = appVersion;
			data.client.isDebugMode = DebugBuild.isDebugBuild;
			data.client.javascript.browser = data.platform; // this is used for the platform icons

			// Reads the cache and also starts a fresh lookup, so the IP is refreshed with every
			// report.
			data.request.user_ip = getCurrentExternalIp ();

			return data;
		}
		static string getInternalIp(){
			var host = Dns.GetHostEntry(Dns.GetHostName());
			var ipAdresses = host.AddressList.Filter (ip => ip.AddressFamily == AddressFamily.InterNetwork);
			return ipAdresses.Map(x => x+"").ReduceFold((a,b)=> a+"_"+b);
		}

		/// <summary>
		/// The parsed form of a stack-trace string, with one entry per line.
		/// </summary>
		private class Stack {
			public List<StackEntry> lines = new List<StackEntry>();
			/// <summary>
			/// Reads lines[0], so it is null when the first entry has no code text.
			/// </summary>
			internal string className {
				get {
					try {
						return lines [0].lineOfCode.Split (':') [0];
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

		Stack toStack(string stackTrace) {
			var rows = stackTrace.Split ('\n');
			var resultStack = new Stack ();
			foreach(var row in rows) {
				try {
					var se = new StackEntry();
					// The entry is added before parsing, so a row that fails partway still appears
					// with whatever fields were set.
					resultStack.lines.Add (se);
					var ai = row.IndexOf (" (at ");
					if (ai > 0) {
						se.lineOfCode = row.Substring (0, ai);
						var path = row.Substring (ai + 5);
						var x = path.Split (':');
						if (x.Length == 2) {
							se.path = x [0];
							// Drops the last character, the closing parenthesis, so "42)" gives
							// 42. A non-number throws, the exception is printed, and lineNr stays
							// 0.
							se.lineNr = int.Parse (x [1].Substring (0, x [1].Length - 1));
						} else {
							se.path = path;
						}
					} else {
						se.lineOfCode = row;
					}
				}catch(Exception e) {
					RenraVo.SimpleUi.Util.Log.printStacktrace (e);
				}
			}
			return resultStack;
		}
		/// <summary>
		/// Produces one frame per entry, in the same order. Missing code text becomes an empty
		/// method name, and a missing line number stays 0.
		/// </summary>
		List<Frame> toFrames(Stack stackTrace) {
			var resultList = new List<Frame>();
			foreach(var l in stackTrace.lines) {
				try {
					var f = new Frame ();
					f.filename = l.path;
					f.method = l.lineOfCode ?? "";
					f.lineno = l.lineNr;
					resultList.Add (f);
				}catch(Exception e) {
					RenraVo.SimpleUi.Util.Log.printStacktrace (e);
				}
			}
			return resultList;
		}

		void sendToRollbar (RollbarModel rollbarModel) {

			var json = new JsonWriter (new DataWriterSettings(
					new SkipNullJsonResolverStrategy() //resolverStrategy : how to serialize something (POCO, Collection and such)
				)).Write (rollbarModel);

			// The model names carry underscores because class and params are C# keywords. The
			// replacement acts on the whole JSON text, including the message and trace.
			json = json.Replace ("_class", "class");
			json = json.Replace ("_params", "params");

			var form = new Dictionary<string, string> {{ "payload", json }};
			// The JSON is sent in the "payload" form field, and no response callback is passed.
			RestExtensions.POST<string>(new Uri("https://api.rollbar.com/api/1/item/"), form, null);
		}
	}

	/// <summary>
	/// Serializable classes mirroring the item payload: member names become the JSON keys, and the
	/// skip-null resolver leaves out members that were never set.
	/// </summary>
	[Serializable]
		public class Context {
			public List<string> pre { get; set; }
			public List<object> post { get; set; }
		}
		[Serializable]
		public class Kwargs
		{
			public bool force { get; set; }
		}

		[Serializable]
		public class Frame
		{
			public string filename { get; set; }
			public int lineno { get; set; }
			public int colno { get; set; }
			public string method { get; set; }
			public string code { get; set; }
			public Context context { get; set; }
			public List<object> args { get; set; }
			public Kwargs kwargs { get; set; }
		}
		[Serializable]
		public class RException
		{
			public string _class { get; set; }
			public string message { get; set; }
			public string description { get; set; }
		}
		[Serializable]
		public class Trace
		{
			public List<Frame> frames { get; set; }
			public RException exception { get; set; }
		}
		[Serializable]
		public class Message
		{
			public string body { get; set; }
			public string route { get; set; }
			public double time_elapsed { get; set; }
		}
		[Serializable]
		public class CrashReport
		{
			public string raw { get; set; }
		}
		[Serializable]
		public class Body
		{
			public Trace trace { get; set; }
			public List<object> trace_chain { get; set; }
			public Message message { get; set; }
			public CrashReport crash_report { get; set; }
		}
		[Serializable]
		public class Headers
		{
			public string Accept { get; set; }
			public string Referer { get; set; }
		}

		[Serializable]
		public class Params
		{
			public string controller { get; set; }
			public string action { get; set; }
		}
		[Serializable]
		public class GET
		{
		}
		[Serializable]
		public class POST
		{
		}
		[Serializable]
		public class Request
		{
			public string url { get; set; }
			public string method { get; set; }
			public Headers headers { get; set; }
			public Params _params { get; set; }
			public GET GET { get; set; }
			public string query_string { get; set; }
			public POST POST { get; set; }
			public string body { get; set; }
			public string user_ip { get; set; }
		}
		[Serializable]
		public class Person
		{
			public string id { get; set; }
			public string username { get; set; }
			public string email { get; set; }
		}
		[Serializable]
		public class Server
		{
			public string host { get; set; }
			public string root { get; set; }
			public string branch { get; set; }
			public string code_version { get; set; }
		[Obsolete("Use the full sha.")]
		public string sha { get; set; }
		}
		[Serializable]
		public class Javascript
		{
			public string browser { get; set; }
			public string code_version { get; set; }
			public bool source_map_enabled { get; set; }
			public bool guess_uncaught_frames { get; set; }
		}
		[Serializable]
		public class Client
		{
			public string appVersion;
			public string fullStackTrace;
			public bool isDebugMode;
			public Javascript javascript { get; set; }
		}
		[Serializable]
		public class Custom
		{
		}
		[Serializable]
		public class Notifier
		{
			public string name { get; set; }
			public string version { get; set; }
		}
		[Serializable]
		public class Data
		{
			public string environment { get; set; }
			public Body body { get; set; }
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
			public string title { get; set; }
			public string uuid { get; set; }
			public Notifier notifier { get; set; }
		}
		[Serializable]
		public class RollbarModel
		{
			public string access_token { get; set; }
			public Data data { get; set; }
		}
}
