/*
 * Contract for a 360 camera connection: connecting, still capture, video recording, settings and
 * status checks. Most operations report through callbacks, while recording and SD-card queries
 * return tasks; StopRecording yields the CameraCaptureResult that SaveVideo and GetMetadata take.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcJobWalk.Osc.OscV2;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcJobWalk.Osc
{
    public interface Cam360Connection
    {
        void connect(Action onCameraConnected, int retryCounter = 100, Action onCamNotFound = null, string ipAddress = null, int timeout = -1);
        /// <summary>
        /// cancelAction is passed by ref, so the call can assign the delegate the caller invokes to
        /// cancel the capture.
        /// </summary>
        bool takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Cam360StatusError> onError, ref Action cancelAction);
        Task<bool> StartRecording();
        Task<bool> IsRecording();
        Task<CameraCaptureResult> StopRecording();
        Task<bool> SaveVideo(CameraCaptureResult url, FileX folderToLocalVideos, Action<float> onProgress);
        Task<Metadata> GetMetadata(CameraCaptureResult camCaptureResult);
        void setHdrMode(bool useHDR, Action<bool> onComplete = null);
        void getAllCamErrors(Action<List<string>> onResult);
        Task<bool> IsSDCardMissingAndRequired();
        void checkCameraConnection(Action<bool> onComplete);
        void SetLastCameraUsedAnalytics();
        /// <summary>
        /// Use .destroyInstance(); instead
        /// </summary>
        [Obsolete("Use .destroyInstance(); instead")]
        bool destroy();
        string GetCameraModelWhenAlreadyConnected();
        string GetCameraFirmwareWhenAlreadyConnected();
    }
}
