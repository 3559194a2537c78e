// Part of the Unity engine stand-in: how an image is fit into a rectangle.
namespace UnityEngine
{
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }
}
