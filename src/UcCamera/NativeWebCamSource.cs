/*
 * Feeds camera or video frames from a native plugin into the AR background and to a single frame
 * listener. Enabling defers initWebCam to the next update. That step picks a camera id, gives
 * ARBackground an RGB24 texture, starts either the video file or the webcam depending on useVid,
 * and allocates the frame buffer. Each Update then pulls one frame into that shared byte buffer,
 * hands it to the listener with cached settings, and uploads it to the background. The class is
 * marked obsolete as an error, so any code that references it fails to compile.
 */
using System;
using System.Runtime.InteropServices;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Rendering;
using Debug = UnityEngine.Debug;

namespace UcCamera {
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    public class NativeWebCamSource : MonoBehaviour, IWebCamSource {
        /// <summary>
        /// The default is built from the private path constants; initialization is skipped while
        /// this is null or empty, whether or not useVid is set.
        /// </summary>
        public string                         vidPath              = cvAssetsFolder + logitechVideosFolder + "/Videoclip5.avi";
        public int                            requestedFrameWidth  = 640;
        public int                            requestedFrameHeight = 480;
        public int                            requestedCameraFps   = 30;
        /// <summary>
        /// -1 is passed on to the camera selection, and initWebCam overwrites this field with the
        /// id of the camera it picks.
        /// </summary>
        public int                            cameraId             = -1;

        private const  bool                            ARBACKGROUND_FLIPVERTICAL  = true;
        private const  bool                            FLIP_IMAGE                 = false;
        private const  bool                            NATIVE_RENDERING_SUPPORTED = true;
        private const  string                          nativeLibName              = "libVideoSourceNativePlugin";
        private const  string                          cvAssetsFolder             = "../../cvAssets";
        private const  string                          s3VideosFolder             = "/s3TestVideos";
        private const  string                          logitechVideosFolder       = "/logitechHdC920";
        private const  string                          annaBaseballVid            = cvAssetsFolder + s3VideosFolder + "/20160315_112515.mp4";
        private const  string                          officeVid                  = cvAssetsFolder + s3VideosFolder + "/20160315_112515.mp4";
        private const  string                          tableVideo                 = cvAssetsFolder + logitechVideosFolder + "/Videoclip5.avi";
        public         bool                            useVid                     = false;
        /// <summary>
        /// The plugin fills this buffer in place each frame and getByteArray returns it as is, so
        /// readers see the latest frame rather than a snapshot.
        /// </summary>
        private        byte[]                          frameData;
        private        Func<IWebCamSource, WebCamSettings, bool> onNextFrameProcessed;
        private        WebCamSettings                  settings;
        private        ARBackground                    bg;
        private        bool                            init;
        private        bool                            onPause;

        [DllImport(nativeLibName)] internal static extern bool native_startWebCam(int cameraIdx, int width, int height);
        [DllImport(nativeLibName)] internal static extern bool native_startVideo(string vidpath, int width, int height);
        [DllImport(nativeLibName)] internal static extern void native_stopVideo();
        [DllImport(nativeLibName)] internal static extern void native_stopWebCam();
        [DllImport(nativeLibName)] internal static extern bool native_getFrameByteArray(byte[] frameData, int width, int height);

        void OnEnable() {
            // Deferred by one update rather than run in OnEnable itself; until it runs, init stays
            // false and Update returns early.
            MonoCommandFactory.execOnNextUpdate(this, () => { initWebCam(); });
        }

        void OnDisable() {
            stopWebcam();
        }

        public void stopWebcam() {
            // Chooses by the current useVid value, the same switch startNativeCamera uses to pick
            // what to start.
            if (useVid) {
                native_stopVideo();
            } else {
                native_stopWebCam();
            }
        }

        private void initWebCam() {
            // With no path, init stays false, nothing is started and Update keeps returning early.
            if (vidPath == null || vidPath.Equals("")) {
                return;
            }

            var bestCamera = WebCamSelectionHelper.getBestCamera(requestedFrameWidth, requestedFrameHeight, requestedCameraFps, cameraId);
            // Replaces cameraId so a later reset or restart opens the same chosen camera.
            cameraId = WebCamSelectionHelper.getCamIdForCam(bestCamera);

            Texture2D img = new Texture2D(requestedFrameWidth, requestedFrameHeight, TextureFormat.RGB24, false);
            bg               = ARBackground.instance();
            bg.flipVertical = ARBACKGROUND_FLIPVERTICAL;
            bg.setBackgroundTexture(img, "nativeWebCamTexture");

            // init must be set before startNativeCamera is called, or that method would call back
            // into initWebCam instead of starting a source.
            init = true;
            startNativeCamera();

            // Three bytes per pixel for RGB24: at the default 640x480 this is 921,600 bytes.
            frameData = new byte[requestedFrameWidth * requestedFrameHeight * 3];
            if (onNextFrameProcessed == null) Debug.LogWarning("onNextFrameProcessed listener was null");
        }

        public void startNativeCamera() {
            // Before initialization this goes through initWebCam, which sets init and calls back
            // here once, so the second pass starts the source.
            if (!init) {
                initWebCam();
            } else if (useVid) {
                native_startVideo(vidPath, requestedFrameWidth, requestedFrameHeight);
            } else {
                native_startWebCam(cameraId, requestedFrameWidth, requestedFrameHeight);
            }
        }

        public void removeFrameListener() { onNextFrameProcessed = null; }

        public void setFrameListener(Func<IWebCamSource, WebCamSettings, bool> frameListener) { onNextFrameProcessed = frameListener; }

        public void Update() {
            // pause only stops frames being pulled; the native source itself keeps running.
            if (!init || onPause) return;
            int height = (int) ARBackground.frameHeight;
            int width  = (int) ARBackground.frameWidth;

            // Only a successful read notifies the listener and updates the background, so when no
            // frame is ready the last texture stays in place.
            if (native_getFrameByteArray(frameData, height, width)) {
                if (onNextFrameProcessed != null) {
                    // Settings are built on the first delivered frame and reused afterwards; reset
                    // and setRequestedFrameSize don't clear them.
                    if (settings == null) {
                        settings                     = new WebCamSettings();
                        settings.frameWidth          = (int) ARBackground.frameWidth;
                        settings.frameHeight         = (int) ARBackground.frameHeight;
                        settings.colorImg            = useColor();
                        settings.flipImage           = FLIP_IMAGE;
                        settings.nativeRenderingSupported = NATIVE_RENDERING_SUPPORTED;
                    }

                    onNextFrameProcessed(this, settings);
                }

                bg.setBackgroundTexture(frameData);
            }
        }

        public byte[] getByteArray() { return frameData; }

        public bool useColor() { return true; }

        public bool useGray() { return false; }

        public void reset() {
            // Stopping and re-initializing also creates a new background texture and frame buffer
            // at the current requested size.
            stopWebcam();
            initWebCam();
        }

        public void pause(bool pauseVid) {
            onPause = pauseVid;
        }

        public Color32[] getColorPixels() {
            Debug.LogError("Native webcam source has empty Color32[], will return null");
            return null;
        }

        public void setRequestedFrameSize(int width, int height) {
            requestedFrameHeight = height;
            requestedFrameWidth  = width;
            // Calling reset straight away applies the new size at once rather than on the next
            // enable.
            reset();
        }
    }
}
