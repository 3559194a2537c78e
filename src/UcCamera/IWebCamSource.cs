/*
 * Abstracts a camera frame source: callers register a frame callback, request a frame size, then
 * read frame bytes or Color32 pixels.
 */
using System;
using UnityEngine;

namespace UcCamera
{
    public interface IWebCamSource
    {
        void setFrameListener(Func<IWebCamSource, WebCamSettings, bool> frameListener);
        void removeFrameListener();

        byte[] getByteArray();
        bool useColor();

        bool useGray();

        void reset();

        void setRequestedFrameSize(int width, int height);

        Color32[] getColorPixels();
    }
}
