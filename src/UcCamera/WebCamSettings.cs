/*
 * Carries the frame settings handed to frame listeners alongside the source.
 */
using UnityEngine;

namespace UcCamera
{
    public class WebCamSettings
    {
        public int frameWidth;
        public int frameHeight;
        public bool colorImg;
        public bool flipImage;
        public bool nativeRenderingSupported;
    }
}
