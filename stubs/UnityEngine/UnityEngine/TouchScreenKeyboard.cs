// Part of the Unity engine stand-in: the on-screen keyboard (never shown here).
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        public static bool visible { get { return false; } }
        public static bool isSupported { get { return false; } }
        public static bool hideInput { get; set; }
        public static Rect area { get { return new Rect(); } }
        public string text { get; set; } = "";
        public bool active { get; set; }
        /// <summary>
        /// Always true, so input reads as finished at once; Unity sets it when the user closes the
        /// keyboard.
        /// </summary>
        public bool done { get { return true; } }
        public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard { text = text }; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return Open(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return Open(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return Open(text); }
    }
}
