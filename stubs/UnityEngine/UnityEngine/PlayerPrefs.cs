// Part of the Unity engine stand-in: key/value preferences kept in a JSON file under Application.dataRoot.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file { get { return Path.Combine(Application.dataRoot, "playerprefs.json"); } }

        static Dictionary<string, object> prefs
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(file))
                        values = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file)) ?? values;
                }
                return values;
            }
        }

        /// <summary>
        /// Every change rewrites the whole JSON file at once, whereas Unity keeps changes in memory
        /// until Save is called or the application quits.
        /// </summary>
        static void set(string key, object value) { lock (typeof(PlayerPrefs)) { prefs[key] = value; Save(); } }
        static bool get(string key, out object v) { lock (typeof(PlayerPrefs)) return prefs.TryGetValue(key, out v); }

        public static void SetInt(string key, int value) { set(key, (long)value); }
        public static void SetFloat(string key, float value) { set(key, (double)value); }
        public static void SetString(string key, string value) { set(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return get(key, out var v) && (v is long || v is double) ? System.Convert.ToInt32(v) : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return get(key, out var v) && (v is long || v is double) ? System.Convert.ToSingle(v) : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return get(key, out var v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return get(key, out _); }
        public static void DeleteKey(string key) { lock (typeof(PlayerPrefs)) { prefs.Remove(key); Save(); } }
        public static void DeleteAll() { lock (typeof(PlayerPrefs)) { prefs.Clear(); Save(); } }

        public static void Save()
        {
            lock (typeof(PlayerPrefs))
            {
                Directory.CreateDirectory(Application.dataRoot);
                File.WriteAllText(file, JsonConvert.SerializeObject(prefs));
            }
        }
    }
}
