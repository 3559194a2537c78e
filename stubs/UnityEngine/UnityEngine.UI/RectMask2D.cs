// Part of the Unity engine stand-in: a rectangular mask (nothing is clipped).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class RectMask2D : UIBehaviour
    {
        public Vector4 padding { get; set; }
        public Rect canvasRect { get { return rectTransform.rect; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
}
