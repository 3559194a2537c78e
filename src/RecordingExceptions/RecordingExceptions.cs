/*
 * Holds two camera video-recording exceptions. Each stores a camera name and a message, and the
 * Message override returns that stored text in place of the base one. Static texts built with
 * Tex.t give titles and messages for callers to pass in. The not-supported variant passes its
 * ToString text to Log.e when it is constructed; the failed variant does not.
 */
using System;
using RenraVo.SimpleUi.Util;

namespace RecordingExceptions
{
    public class VideoRecordingNotSupportedException : Exception
    {
        private readonly string camera;
        private readonly string message;

        public override string Message => message;

        /// <summary>
        /// Static initializers run once, when the type is first used, so these texts are fixed at
        /// that moment.
        /// </summary>
        public static string EXCEPTION_TITLE = Tex.t("Video Recording Not Supported");
        public static string RECORDING_EXCEPTION_MESSAGE = Tex.t("This camera doesn't support video recording.");
        public static string METADATA_EXCEPTION_MESSAGE = Tex.t("This camera doesn't expose metadata of its files.");

        public VideoRecordingNotSupportedException(string camera, string message)
        {
            this.camera = camera;
            this.message = message;

            Log.e(ToString() ?? "");
        }

        public override string ToString()
        {
            // Fills placeholder 0 with the camera and placeholder 1 with the stored message.
            return Tex.t("Video Recording is not supported by camera {0} with Exception: {1}", camera, message);
        }
    }

    public class VideoRecordingFailedException : Exception
    {
        private readonly string camera;
        private readonly string message;

        public override string Message => message;

        public static string EXCEPTION_TITLE = Tex.t("Video Recording Failed");
        public static string RECORDING_EXCEPTION_MESSAGE = Tex.t("The recording of the video failed.");
        public static string METADATA_EXCEPTION_MESSAGE = Tex.t("Getting the metadata failed");
        public static string VIDEO_SAVING_EXCEPTION_MESSAGE = Tex.t("Saving the video failed");
        public static string CAMERA_NOT_CONNECTED_EXCEPTION = Tex.t("Camera is not connected");

        public VideoRecordingFailedException(string camera, string message)
        {
            this.camera = camera;
            this.message = message;
        }

        public override string ToString()
        {
            // Message returns the stored text unchanged, while ToString passes it through Tex.t.
            return Tex.t(message);
        }
    }
}
