/*
 * Adapts the OneXCameraNative wrapper to the Cam360Connection interface. No connection state is
 * stored here, so every check asks OneXCameraNative.IsConnected directly. Photo capture runs
 * through callbacks: the native capture hands back a file or an error, the file is read
 * asynchronously, and its bytes go to the caller. The recording, video and metadata members all
 * throw, and the camera error query returns null.
 */
using UcJobWalk.Osc.OscV2;
using RenraVo.SimpleUi.Util;
using System.Collections.Generic;
using System;
using RenraVo.SimpleUi;
using UcGoogleAnalytics;
using System.Threading.Tasks;
using UnityEngine;

namespace UcJobWalk.Osc
{
    public class InstaOneXNative : MonoBehaviour, Cam360Connection
    {
        public enum CameraStatus
        {
            notConnected, connecting, connected
        }

        private const string CAMERA_NAME = "Insta360OneXNative";

        /// <summary>
        /// Format string whose {0} names the attempted action, e.g. "take picture" gives "Cant take
        /// picture since the camera is not connected".
        /// </summary>
        private string CONNECTION_ERROR_MESSAGE = "Cant {0} since the camera is not connected";

        /// <summary>
        /// Only the native boolean result decides the outcome: true runs onCameraConnected, false
        /// runs onCamNotFound, and either may be null.
        /// </summary>
        public void connect(Action onCameraConnected, int retryCounter = 100, Action onCamNotFound = null, string ipAddress = null, int timeout = -1)
        {
            OneXCameraNative.Connect((bool b) =>
            {
                if (b)
                {
                    onCameraConnected.InvokeIfNotNull();
                }
                else
                {
                    onCamNotFound.InvokeIfNotNull();
                }
            });
        }


        /// <summary>
        /// Returns false only when the camera is not connected at call time; true means capture was
        /// started, not that it succeeded, so later failures reach the caller only through onError.
        /// </summary>
        public bool takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Cam360StatusError> onError, ref Action cancelAction)
        {
            if (!isConnected())
            {
                Log.e(string.Format(CONNECTION_ERROR_MESSAGE, "take picture"));
                // The code "-1" is used here and for native capture errors alike, so callers
                // cannot tell them apart by code.
                var err = new Cam360StatusError("-1", string.Format(CONNECTION_ERROR_MESSAGE, "take picture"));
                onError.InvokeIfNotNull(err);
                return false;
            }

            // Progress comes in two fixed steps: 50 when capture starts and 100 when the native
            // callback returns.
            onProgress.InvokeIfNotNull(50);

            OneXCameraNative.TakePicture((file, error) =>
            {
                if (error == null)
                {
                    AsyncFileReader.ReadFileAsync(file).ContinueWithV2(task =>
                    {
                        // The bytes read from the file are passed on as they are.
                        onPictureTaken.InvokeIfNotNull(task.Result);
                    });
                }
                else
                {
                    onError.InvokeIfNotNull(new Cam360StatusError("-1", error));
                }
                // Sent on both the success and the error path; on success it is sent right after
                // the read starts, so onPictureTaken can arrive after progress has reached 100.
                onProgress.InvokeIfNotNull(100);
            });

            return true;
        }

        public Task<bool> StartRecording()
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME, RecordingExceptions.VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<bool> IsRecording()
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME, RecordingExceptions.VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<CameraCaptureResult> StopRecording()
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME, RecordingExceptions.VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<bool> SaveVideo(CameraCaptureResult camCaptureResult, FileX location, Action<float> onProgress)
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME, RecordingExceptions.VideoRecordingNotSupportedException.RECORDING_EXCEPTION_MESSAGE);
        }

        public Task<Metadata> GetMetadata(CameraCaptureResult camCaptureResult)
        {
            throw new RecordingExceptions.VideoRecordingNotSupportedException(CAMERA_NAME, RecordingExceptions.VideoRecordingNotSupportedException.METADATA_EXCEPTION_MESSAGE);
        }

        /// <summary>
        /// Explicit interface member, so it can only be called through a Cam360Connection
        /// reference.
        /// </summary>
        void Cam360Connection.SetLastCameraUsedAnalytics()
        {
            AnalyticsHelper.addGlobalDimensions("lastCameraUsed", "Insta OneX");
        }

        public void setHdrMode(bool useHDR, Action<bool> onComplete = null)
        {
            // Only the success flag is forwarded; the second callback argument is dropped.
            OneXCameraNative.SetHDR(useHDR, (s, e) =>
            {
                onComplete.InvokeIfNotNull(s);
            });
        }

        public void getAllCamErrors(Action<List<string>> onResult)
        {
            // Passes null rather than an empty list, so handlers must accept null.
            onResult.InvokeIfNotNull(null);
        }

        public void checkCameraConnection(Action<bool> onComplete)
        {
            onComplete.InvokeIfNotNull(OneXCameraNative.IsConnected());
        }

        bool Cam360Connection.destroy()
        {
            // Disconnects the native camera before destroying the game object; the result comes
            // from aEx_destroyGameObject.
            OneXCameraNative.Disconnect();
            return this.aEx_destroyGameObject(false);
        }

        public bool isConnected()
        {
            return OneXCameraNative.IsConnected();
        }

        public Task<bool> IsSDCardMissingAndRequired()
        {
            // Always completes with false, so callers never ask for an SD card with this camera.
            return Task.FromResult(false);
        }

        public string GetCameraModelWhenAlreadyConnected()
        {
            // Returns the fixed name whether or not a camera is connected.
            return CAMERA_NAME;
        }

        /// <summary>
        /// The native wrapper has no firmware query, so there is no version to report.
        /// </summary>
        public string GetCameraFirmwareWhenAlreadyConnected()
        {
            return null;
        }
    }
}
