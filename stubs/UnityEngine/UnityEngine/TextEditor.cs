// Part of the Unity engine stand-in: text editing helper (Copy/Paste through GUIUtility.systemCopyBuffer).
namespace UnityEngine
{
    public class TextEditor
    {
        public string text { get; set; } = "";
        public void SelectAll() { }
        public void Copy() { GUIUtility.systemCopyBuffer = text; }
        public bool Paste() { text = GUIUtility.systemCopyBuffer; return true; }
    }
}
