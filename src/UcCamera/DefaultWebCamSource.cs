/*
 * Runs a webcam as the source for the AR background and passes its frames to one listener.
 * Enabling starts the camera on the next update. Update then waits until the texture reports real
 * dimensions, hands it to ARBackground, which sets the static frameWidth and frameHeight, and from
 * then on calls the listener on each frame that brought a new image. getByteArray turns the
 * current image into grayscale or RGB bytes sized from those static values. Disabling stops the
 * camera and drops the texture, so the next enable selects a camera again.
 */
using System;
using UcCamera;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcCamera {
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    public class DefaultWebCamSource : MonoBehaviour, IWebCamSource {
        /// <summary>
        /// The frame settings below hard-code true instead of using these constants.
        /// </summary>
        private const bool FLIP_IMAGE = true;
        private bool useColorImg;
        /// <summary>
        /// Null until initWebCam runs and again after stopWebcam; Update does nothing with frames
        /// while it is null.
        /// </summary>
        private WebCamTexture webcamTexture;
        public int requestedFrameWidth = 640;
        public int requestedFrameHeight = 480;
        public int requestedCameraFps = 30;
        /// <summary>
        /// -1 lets WebCamSelectionHelper choose; on other platforms -1 is always passed.
        /// </summary>
        public int fixedCamIdDesktop = -1;
        private bool webCamIsInitializing;
        private const bool NATIVE_RENDERING_SUPPORTED = true;

        /// <summary>
        /// Only one listener is held, and setting a new one replaces the old one. Update ignores
        /// the bool it returns.
        /// </summary>
        private Func<IWebCamSource, WebCamSettings, bool> onNextFrameProcessed;
        private Color32[] frameBuffer;
        private byte[] frameBufferByteArray;
        private WebCamSettings frameSettings;
        /// <summary>
        /// While set, Update returns at once, so neither the background setup nor the listener
        /// runs, but the camera keeps playing.
        /// </summary>
        private bool onPause = false;

        void OnEnable() {
            MonoCommandFactory.execOnNextUpdate(this, () => {
                initWebCam();
            });
        }

        void OnDisable() {
            this.stopWebcam();
        }

        private void stopWebcam() {
            if (webcamTexture != null && webcamTexture.isPlaying) {
                webcamTexture.Stop();
            }
            // Clearing both makes Update idle until OnEnable starts a camera again.
            webCamIsInitializing = false;
            webcamTexture = null;
        }

        private void initWebCam() {
            if (webcamTexture == null) {
                // Only desktop honours a fixed device id.
                int deviceId = SystemHelper.isDesktop() ? fixedCamIdDesktop : -1;

                webcamTexture = WebCamSelectionHelper.getBestCamera(requestedFrameWidth, requestedFrameHeight, requestedCameraFps, deviceId);
            }

            // webCamIsInitializing stays set until Update sees real frame dimensions.
            if (!webcamTexture.isPlaying) {
                webcamTexture.Play();
                webCamIsInitializing = true;
            }
        }

        public void Update() {
            if (onPause)
                return;

            if (webcamTexture == null || webCamIsInitializing) {
                // Before the first frame, WebCamTexture reports a placeholder size of about 16x16,
                // so the background is set only after the real size is known.
                if (webcamTexture != null && webcamTexture.width > 16 && webcamTexture.height > 16) {
                    webCamIsInitializing = false;
                    ARBackground arBackground = ARBackground.instance(true);
                    arBackground.setBackgroundTexture(webcamTexture);
                    // Set after setBackgroundTexture has already scaled the plane, so this flip
                    // shows only at the next rescale, after an orientation or stereo change.
                    arBackground.flipVertical = webcamTexture.videoVerticallyMirrored;
                }
            }
            else if (onNextFrameProcessed != null) {
                // The listener runs at most once per new camera image, not on every Update.
                if (webcamTexture.didUpdateThisFrame) {

                    // Created once; later changes to the frame size or colour mode are not picked
                    // up.
                    if (frameSettings == null) {
                        frameSettings = new WebCamSettings();
                        // The casts truncate the static float sizes that setBackgroundTexture set
                        // from this texture.
                        frameSettings.frameWidth = (int)ARBackground.frameWidth;
                        frameSettings.frameHeight = (int)ARBackground.frameHeight;
                        frameSettings.colorImg = this.useColorImg;
                        frameSettings.flipImage = true;
                        frameSettings.nativeRenderingSupported = true;
                    }

                    this.onNextFrameProcessed(this, frameSettings);
                }
            }
        }

        internal void pause(bool pauseUpdate) {
            onPause = pauseUpdate;
        }

        public void removeFrameListener() {
            this.onNextFrameProcessed = null;
        }

        public void setFrameListener(Func<IWebCamSource, WebCamSettings, bool> frameListener) {
            this.onNextFrameProcessed = frameListener;
        }

        public byte[] getByteArray() {
            int frameHeight = (int)ARBackground.frameHeight;
            int frameWidth = (int)ARBackground.frameWidth;

            // Buffers are allocated at the current frame size and not resized when the frame size changes.
            if (frameBuffer == null) {
                frameBuffer = new Color32[frameWidth * frameHeight];
            }

            // The expected length is the pixel count times bytes per pixel, so switching between
            // colour and gray reallocates. Example: 640x480 needs 307200 bytes in gray and 921600
            // in RGB.
            if (frameBufferByteArray == null || frameBufferByteArray.Length != frameBuffer.Length * (useColorImg ? 3 : 1)) {
                if (useColorImg) {
                    // RGB output takes 3 bytes per pixel; grayscale takes 1 byte per pixel.
                    frameBufferByteArray = new byte[frameBuffer.Length * 3];
                }
                else {
                    frameBufferByteArray = new byte[frameBuffer.Length];
                }
            }

            if (useColorImg) {
                if (frameBufferByteArray == null) {
                    frameBufferByteArray = new byte[frameBuffer.Length * 3];
                }
                TextureToByteArray.getByteArrayRGB(this.webcamTexture, frameBuffer, frameBufferByteArray);
                return frameBufferByteArray;
            }
            else {
                if (frameBufferByteArray == null)
                    frameBufferByteArray = new byte[frameBuffer.Length];
                TextureToByteArray.getByteArrayGrayscale(this.webcamTexture, frameBuffer, frameBufferByteArray);
                return frameBufferByteArray;
            }
        }

        public bool useColor() {
            // Takes effect on the next getByteArray call, which then reallocates the byte buffer.
            useColorImg = true;
            return true;
        }

        public bool useGray() {
            useColorImg = false;
            return true;
        }

        public Color32[] getColorPixels() {
            // Reads straight from the webcam texture, not from frameBuffer, and throws if no
            // camera has been started.
            return webcamTexture.GetPixels32();
        }

        /**
         * Reset
         */
        public void reset() {
        }

        public void setRequestedFrameSize(int width, int height) {
            // Only the next camera selection in initWebCam uses these values; a camera that is
            // already running keeps its size.
            requestedFrameHeight = height;
            requestedFrameWidth = width;
        }
    }
}
