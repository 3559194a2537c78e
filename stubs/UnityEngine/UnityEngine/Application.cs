// Part of the Unity engine stand-in: paths under one data folder (env UNITY_DATA_ROOT), platform, version, Quit, log events.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string root;

        /// <summary>The folder all data paths live under: env UNITY_DATA_ROOT, else a folder in the temp dir.</summary>
        public static string dataRoot
        {
            get
            {
                if (root == null)
                {
                    var r = Environment.GetEnvironmentVariable("UNITY_DATA_ROOT");
                    if (string.IsNullOrEmpty(r)) r = Path.Combine(Path.GetTempPath(), "unity-player-data");
                    root = Path.GetFullPath(r);
                }
                return root;
            }
        }

        static string sub(string name) { var p = Path.Combine(dataRoot, name); Directory.CreateDirectory(p); return p; }

        public static string persistentDataPath { get { return sub("persistent"); } }
        public static string temporaryCachePath { get { return sub("cache"); } }
        static bool streamingAssetsCopied;

        /// <summary>As a built player holds them: the files of every src/**/StreamingAssets folder, copied in once a run (a file changed there is copied again).</summary>
        public static string streamingAssetsPath
        {
            get
            {
                var path = sub("streamingassets");
                lock (typeof(Application))
                {
                    if (streamingAssetsCopied) return path;
                    streamingAssetsCopied = true;
                    foreach (var folder in Resources.sourceFolders("StreamingAssets"))
                        foreach (var f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                        {
                            if (f.EndsWith(".meta")) continue;
                            var to = Path.Combine(path, f.Substring(folder.Length + 1));
                            if (File.Exists(to) && File.GetLastWriteTimeUtc(to) >= File.GetLastWriteTimeUtc(f)) continue;
                            Directory.CreateDirectory(Path.GetDirectoryName(to));
                            File.Copy(f, to, true);
                        }
                }
                return path;
            }
        }
        public static string dataPath { get { return sub("data"); } }
        public static string consoleLogPath { get { return Path.Combine(dataRoot, "player.log"); } }

        // The device the player stands in for: env UNITY_PLATFORM (IPhonePlayer, Android, ...), else the desktop
        // player the program is built for (its desktop code paths are the Windows ones).
        public static RuntimePlatform platform { get; set; } =
            Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.WindowsPlayer;
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }
        public static bool isBatchMode { get { return true; } }
        public static string version { get; set; } = Environment.GetEnvironmentVariable("UNITY_APP_VERSION") ?? "1.0.0";
        public static string unityVersion { get { return "2019.4.0f1"; } }
        public static string identifier { get; set; } = "com.example.app";
        public static string productName { get; set; } = "App";
        public static string companyName { get; set; } = "Company";
        public static string buildGUID { get { return ""; } }
        public static string absoluteURL { get { return ""; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static int targetFrameRate { get { return EngineLoop.framesPerSecond; } set { if (value > 0) EngineLoop.framesPerSecond = value; } }
        public static bool runInBackground { get; set; } = true;
        public static ThreadPriority backgroundLoadingPriority { get; set; }

        /// <summary>Reachability as set by env UNITY_INTERNET_REACHABILITY (NotReachable, ReachableViaLocalAreaNetwork, ...); default via local area network.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                var v = Environment.GetEnvironmentVariable("UNITY_INTERNET_REACHABILITY");
                return v != null && Enum.TryParse(v, out NetworkReachability r) ? r : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;

        internal static void raiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }

        public static void Quit() { Quit(0); }
        public static void Quit(int exitCode)
        {
            if (EngineLoop.quitRequested) return;
            Console.Out.WriteLine("Application.Quit");
            Lifecycle.broadcastAll("OnApplicationQuit", null);
            quitting?.Invoke();
            EngineLoop.quitRequested = true;
        }

        public static void OpenURL(string url) { Console.Out.WriteLine("Application.OpenURL: " + url); }

        // The user allows the camera and microphone when asked (a desktop or phone with a camera grants it).
        private static UserAuthorization authorized;
        public static bool HasUserAuthorization(UserAuthorization mode) { return (authorized & mode) == mode; }
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { authorized |= mode; var op = new AsyncOperation(); op.complete(); return op; }
        public static bool CanStreamedLevelBeLoaded(string levelName) { return false; }
    }
}
