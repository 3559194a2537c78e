/*
 * Builds one error line from any mix of arguments, logs it with Debug.LogError, and returns an
 * exception for the caller to throw or pass on.
 */
using System;
using System.Text;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Error log of the SimpleUi core: writes to the Unity console and hands back an exception,
    /// so callers can write `throw Log.e("...")`.
    public static class Log
    {
        public static Exception e(params object[] args)
        {
            var msg = new StringBuilder();
            Exception ex = null;
            UnityEngine.Object context = null;
            if (args != null) {
                foreach (var a in args) {
                    if (a is Exception) {
                        // The first exception among the arguments is returned unchanged; any later
                        // ones only add to the text.
                        if (ex == null) ex = (Exception)a;
                        if (msg.Length > 0) msg.Append(" ");
                        msg.Append(a);
                    } else if (a is UnityEngine.Object && msg.Length > 0) {
                        context = (UnityEngine.Object)a;
                    } else {
                        if (msg.Length > 0) msg.Append(" ");
                        msg.Append(a == null ? "null" : a.ToString());
                    }
                }
            }
            var text = msg.ToString();
            if (context != null) {
                Debug.LogError(text, context);
            } else {
                Debug.LogError(text);
            }
            // Without an exception argument, a new Exception carrying the message is created, so
            // throw Log.e(...) always throws.
            return ex ?? new Exception(text);
        }

        public static void printStacktrace(Exception ex)
        {
            Debug.LogError(ex == null ? "null" : ex.ToString());
        }
    }
}
