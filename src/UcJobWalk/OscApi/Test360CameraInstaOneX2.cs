/*
 * Simulates a dual-fisheye 360 camera behind Cam360Connection. Saving a recording copies two
 * bundled clips from StreamingAssets into the target folder, one after the other. Connection and
 * status queries answer at once with fixed values. StartRecording and StopRecording track a flag
 * and a UTC start time in the same way as Test360Camera. SaveVideo copies the same two clips
 * whatever capture result it gets; GetMetadata echoes the result's url and labels the clip
 * Dual-Fisheye.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using UcJobWalk.Osc;
using UcCamera;
using UnityEngine;
using UnityEngine.Networking;
using UcGoogleAnalytics;
using UcJobWalk.Osc.OscV2;
using RenraVo.SimpleUi.Util;
using static RenraVo.SimpleUi.Util.IO;

namespace UcJobWalk.OscApi
{
    public partial class Test360CameraInstaOneX2 : MonoBehaviour, Cam360Connection
    {
        /// <summary>
        /// This class's own fake progress speed, separate from the field of the same name in
        /// Test360Camera. Each of the 100 steps waits 10 * seconds milliseconds, and 0 removes the
        /// delay.
        /// </summary>
        public static int seconds = 2;
        private static string MOCK_PICTURE_PATH = "/UcJobWalk/Test360Camera/360mock.jpg";
        
        /// <summary>
        /// Both clip paths are appended directly to Application.streamingAssetsPath. Their file
        /// names are reused as the destination names in SaveVideo.
        /// </summary>
        private static string MOCK_VIDEO_PATH_10 = "/UcJobWalk/Test360Camera/_10_.mp4";
        private static string MOCK_VIDEO_PATH_00 = "/UcJobWalk/Test360Camera/_00_.mp4";
        
        private DateTime captureStartTimestamp;
        private bool isRecording;

        /// <summary>
        /// Ignores every argument and reports the camera as connected at once.
        /// </summary>
        public void connect(Action onCameraConnected, int retryCounter = 100, Action onCamNotFound = null, string ipAddress = null, int timeout = -1)
        {
            onCameraConnected.InvokeIfNotNull();
        }

        public bool destroy()
        {
            return this.aEx_destroyGameObject();
        }

        public string GetCameraModelWhenAlreadyConnected()
        {
            return "Test Camera";
        }

        public string GetCameraFirmwareWhenAlreadyConnected()
        {
            return "TestFirmwareXXX";
        }

        public void getAllCamErrors(Action<List<string>> onResult)
        {
            onResult.InvokeIfNotNull(new List<string >());
        }

        /// <summary>
        /// Every field is fixed except fileUrl. The name and size describe a single clip, although
        /// SaveVideo writes two.
        /// </summary>
        public Task<Metadata> GetMetadata(CameraCaptureResult camCaptureResult)
        {
            var tcs = new TaskCompletionSource<Metadata>();
            var metadata = new Metadata()
            {
                fileUrl = camCaptureResult.url,
                name = "10.mp4",
                width = 4096,
                height = 2048,
                lat = 42,
                lng = -12,
                size = 43979434,
                frameRate = 30,
                projectionType = "Dual-Fisheye",
                recordTime = 10,
                codec = "H.264/MPEG-4 AVC",
                dateTime = "09-48-07-06-2022",
                dateTimeZone = "09-48-07-06-2022TPST"
                
            };

            tcs.SetResult(metadata);
            return tcs.Task;
        }

        /// <summary>
        /// Always reports that no SD card is needed.
        /// </summary>
        public Task<bool> IsSDCardMissingAndRequired()
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Copies the _00_ clip first and then the _10_ clip, each into a child of the given folder
        /// under the same name. Both copies run with no progress callback, and the second does not
        /// start until the first has finished.
        /// </summary>
        public async Task<bool> SaveVideo(CameraCaptureResult url, FileX folderToLocalVideos, Action<float> onProgress)
        {
            FileX srcVideoLow = new FileX(Application.streamingAssetsPath + MOCK_VIDEO_PATH_00, true);
            await SaveVideoAsync(srcVideoLow, folderToLocalVideos.getChild("_00_.mp4", true), null);

            FileX srcVideoHigh = new FileX(Application.streamingAssetsPath + MOCK_VIDEO_PATH_10, true);
            await SaveVideoAsync(srcVideoHigh, folderToLocalVideos.getChild("_10_.mp4", true), null);
            
            return true;
        }

        /// <summary>
        /// Waits for the full fake delay before opening either file. A missing source therefore
        /// fails only after the delay.
        /// </summary>
        private async Task SaveVideoAsync(FileX srcVideo, FileX location, Action<float> onProgress)
        {
            // Fake progress
            if (seconds != 0)
            {
                for (int i = 0; i < 100; i++)
                {
                    await Task.Delay(10 * seconds);
                    onProgress?.InvokeIfNotNull(i);
                }
            }

            // This method provides a way to handle large file operations without storing the entire file in memory.
            const int bufferSize = 4096;
            // FileMode.Create overwrites a file left by an earlier save, and FileShare.None keeps
            // other handles off it until the copy ends.
            using (var destinationStream = new FileStream(location.path, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize, true))
            {
                using (var sourceStream = srcVideo.getFileStream(FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    await sourceStream.CopyToAsync(destinationStream);
                }
            }
        }

        public void setHdrMode(bool useHDR, Action<bool> onComplete = null)
        {
        }

        public void SetLastCameraUsedAnalytics()
        {
        }

        /// <summary>
        /// Returns a task that has already completed after setting the flag and the UTC start time.
        /// </summary>
        public Task<bool> StartRecording()
        {
            isRecording = true;
            captureStartTimestamp = DateTime.UtcNow;

            var tcs = new TaskCompletionSource<bool>();
            tcs.SetResult(true);
            return tcs.Task;
        }

        public Task<bool> IsRecording()
        {
            return Task.FromResult(isRecording);
        }

        /// <summary>
        /// The returned url is the _10_ clip's path constant. The length is always 10 seconds, and
        /// the start time is whatever StartRecording stored.
        /// </summary>
        public Task<CameraCaptureResult> StopRecording()
        {
            isRecording = false;
            var tcs = new TaskCompletionSource<CameraCaptureResult>();
            var result = new CameraCaptureResult()
            {
                url = MOCK_VIDEO_PATH_10,
                videoLength = new TimeSpan(0,0,0,10),
                startCaptureTimeUnix = captureStartTimestamp.toUnixTimestamp()
            };

            tcs.SetResult(result);
            return tcs.Task;
        }

        /// <summary>
        /// Always reports that the camera is connected.
        /// </summary>
        public bool isConnected()
        {
            return true;
        }
    }
}
