// Part of the Unity engine stand-in: the root of a UI (nothing is drawn).
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        /// <summary>
        /// Not linked to sortingLayerName here, where in Unity setting either one sets the other.
        /// </summary>
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool pixelPerfect { get; set; }
        public float planeDistance { get; set; } = 100f;
        public bool isRootCanvas { get { var p = transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas { get { Canvas r = this; for (var t = transform.parent; t != null; t = t.parent) { var c = t.GetComponent<Canvas>(); if (c != null) r = c; } return r; } }
        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }
        public static void ForceUpdateCanvases() { }
    }
}
