using System.Linq;
using UnityEngine;

namespace UcDropBox.Util
{
    /// <summary>
    /// Grabs the screen as a texture with the UI canvases hidden for the frame (the 3D view only).
    /// </summary>
    public static class ScreenshotHelper
    {
        public static Texture2D takeScreenshotWithoutUiCanvases()
        {
            var shown = Object.FindObjectsOfType<Canvas>().Where(c => c.enabled).ToList();
            shown.ForEach(c => c.enabled = false);
            var tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            tex.Apply();
            shown.ForEach(c => c.enabled = true);
            return tex;
        }
    }
}
