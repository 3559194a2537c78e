// Part of the Unity engine stand-in: logging to the console, raising Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Fixed to true here, whereas Unity gives false in a player built without the development
        /// option.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }
        public static bool developerConsoleVisible { get; set; }

        static void write(LogType type, string message, string stackTrace)
        {
            var line = type == LogType.Log ? message : type + ": " + message;
            lock (typeof(Debug))
            {
                if (type == LogType.Log || type == LogType.Warning) Console.Out.WriteLine(line);
                else Console.Out.WriteLine(line + (string.IsNullOrEmpty(stackTrace) ? "" : "\n" + stackTrace));
                Console.Out.Flush();
            }
            if (raising) return;
            raising = true;
            try { Application.raiseLog(message, stackTrace ?? "", type); }
            finally { raising = false; }
        }

        [ThreadStatic] static bool raising;

        static string str(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { write(LogType.Log, str(message), ""); }
        /// <summary>
        /// The context is dropped here, whereas Unity uses it to select that object when the
        /// console entry is clicked.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogFormat(Object context, string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { write(LogType.Warning, str(message), ""); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogWarningFormat(Object context, string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { write(LogType.Error, str(message), ""); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { write(LogType.Exception, exception.GetType().FullName + ": " + exception.Message, trimmed(exception.StackTrace)); }

        /// <summary>The stack trace without the frames of the engine's reflective call into a script.</summary>
        static string trimmed(string stackTrace)
        {
            if (stackTrace == null) return "";
            var lines = stackTrace.Split('\n');
            return string.Join("\n", Array.FindAll(lines, l => !l.Contains("(wrapper managed-to-native)") && !l.Contains("System.Reflection.") && !l.Contains("UnityEngine.Lifecycle.")));
        }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        public static void LogAssertion(object message) { write(LogType.Assert, str(message), ""); }
        public static void Assert(bool condition) { if (!condition) LogAssertion("Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) LogAssertion(message); }
        public static void Assert(bool condition, string message) { if (!condition) LogAssertion(message); }
        public static void Assert(bool condition, object message, Object context) { if (!condition) LogAssertion(message); }

        /// <summary>
        /// Draws nothing here, whereas Unity draws these lines in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        /// <summary>
        /// Does nothing here, whereas Unity pauses the editor.
        /// </summary>
        public static void Break() { }
    }
}
