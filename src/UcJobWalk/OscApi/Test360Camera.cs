/*
 * Simulates a 360 camera behind Cam360Connection. Connection, status and error queries answer at
 * once with fixed values, while picture capture and video saving fake progress with timed delays
 * and then deliver files bundled under StreamingAssets. StartRecording sets a flag and records a
 * UTC start time; StopRecording clears the flag and returns a CameraCaptureResult carrying
 * MOCK_URL and that start time. SaveVideo accepts only that url, so it must receive a result
 * produced by StopRecording. GetMetadata returns fixed values apart from echoing the url it is
 * given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UcJobWalk.Osc;
using UcCamera;
using UnityEngine;
using UnityEngine.Networking;
using UcGoogleAnalytics;
using UcHoloplayer;
using UcJobWalk.Osc.OscV2;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using static RenraVo.SimpleUi.Util.IO;
namespace UcJobWalk.OscApi
{
    public class Test360Camera : MonoBehaviour, Cam360Connection
    {
        /// <summary>
        /// Sets the fake progress speed for every instance. Each of the 100 steps waits 10 *
        /// seconds milliseconds, so the default of 2 gives about 2 seconds in total, and 0 skips
        /// the delays entirely.
        /// </summary>
        public static int seconds = 2;
        /// <summary>
        /// These paths are appended directly to Application.streamingAssetsPath, so they need their
        /// leading slash.
        /// </summary>
        private static string MOCK_PICTURE_PATH = "/UcJobWalk/Test360Camera/360mock.jpg";
        private static string MOCK_VIDEO_PATH = "/UcJobWalk/Test360Camera/Short10_longer.mp4";
        /// <summary>
        /// The url StopRecording hands out. SaveVideoAsync throws for any other url.
        /// </summary>
        private static string MOCK_URL = "203.0.113.1/videos/1000001.mp4";
        
        /// <summary>
        /// Set by StartRecording. If StopRecording runs first, it reports the default DateTime
        /// converted to a Unix time.
        /// </summary>
        private DateTime captureStartTimestamp;
        private bool isRecording;

        /// <summary>
        /// Ignores every argument and reports the camera as connected at once.
        /// </summary>
        public void connect(Action onCameraConnected, int retryCounter = 100, Action onCamNotFound = null, string ipAddress = null, int timeout = -1)
        {
            onCameraConnected.InvokeIfNotNull();
        }

        /// <summary>
        /// Starts the simulated capture without awaiting it and returns true before the picture
        /// arrives. Task failures are only logged, onError is not invoked and cancelAction is left
        /// unchanged.
        /// </summary>
        public bool takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Cam360StatusError> onError, ref Action cancelAction)
        {
            SimulateCapture(onProgress, onPictureTaken).LogTaskErrors();
            return true;
        }

        private static async Task SimulateCapture(Action<float> onProgress, Action<byte[]> onPictureTaken)
        {
            // Progress is reported as 0 through 99 and never reaches 100. When seconds is 0, no
            // progress is reported at all.
            if (seconds != 0)
            {
                for (int i = 0; i < 100; i++)
                {
                    await Task.Delay(10 * seconds);
                    onProgress?.InvokeIfNotNull(i);
                }
            }

            // Reads the whole mock picture into memory, unlike the streamed copy in
            // SaveVideoAsync.
            var picture = new FileX(Application.streamingAssetsPath + MOCK_PICTURE_PATH, true);
            Debug.Log("+++++++ "+ picture);
            onPictureTaken?.InvokeIfNotNull(picture.readAllBytes());
        }

        /// <summary>
        /// Returns a task that has already completed, so awaiting it never waits.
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
        /// The video length is always 10 seconds, however long the recording flag was set.
        /// </summary>
        public Task<CameraCaptureResult> StopRecording()
        {
            isRecording = false;
            var tcs = new TaskCompletionSource<CameraCaptureResult>();
            var result = new CameraCaptureResult()
            {
                url = MOCK_URL,
                videoLength = new TimeSpan(0,0,0,10),
                startCaptureTimeUnix = captureStartTimestamp.toUnixTimestamp()
            };

            tcs.SetResult(result);
            return tcs.Task;
        }
        /// <summary>
        /// The copy always goes to a child named video-test.mp4 inside location, whatever the
        /// capture result says.
        /// </summary>
        async Task<bool> Cam360Connection.SaveVideo(CameraCaptureResult camCaptureResult, FileX location, Action<float> onProgress)
        {
            var videoFile = location.getChild("video-test.mp4", true);
            await SaveVideoAsync(camCaptureResult.url, videoFile, onProgress);
            return true;
        }

        private async Task SaveVideoAsync(string url, FileX location, Action<float> onProgress)
        {
            // The url check happens before any fake delay or file access, so a rejected url fails
            // immediately. A null url throws here as well.
            if (!url.Equals(MOCK_URL))
            {
                throw new RecordingExceptions.VideoRecordingFailedException("Test360Camera", RecordingExceptions.VideoRecordingFailedException.VIDEO_SAVING_EXCEPTION_MESSAGE);
            }
            
            if (seconds != 0)
            {
                for (int i = 0; i < 100; i++)
                {
                    await Task.Delay(10 * seconds);
                    onProgress?.InvokeIfNotNull(i);
                }
            }
            
            // The source is opened only after the fake progress has finished.
            var sourceFile = new FileX(Application.streamingAssetsPath + MOCK_VIDEO_PATH, true);
            
            // This method provides a way to handle large file operations without storing the entire file in memory.
            const int bufferSize = 4096;
            // FileMode.Create overwrites an earlier copy, and FileShare.None keeps other handles
            // off the file until the copy ends. The final argument requests asynchronous I/O.
            using (var destinationStream = new FileStream(location.path, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize, true))
            {
                using (var sourceStream = sourceFile.getFileStream(FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    await sourceStream.CopyToAsync(destinationStream);
                }
            }
        }

        private async Task<bool> GetAndroidFileFromStreamingAssets(FileX location)
        {
            // Fetches the mock video through UnityWebRequest instead of FileX.
            UnityWebRequest www = UnityWebRequest.Get(Application.streamingAssetsPath + MOCK_VIDEO_PATH);
            www.SendWebRequest();

            while (!www.downloadHandler.isDone) ;

            try
            {
                // Save failures are logged rather than rethrown, so the method returns true in
                // either case.
                IO.saveToFile(location, www.downloadHandler.data);
            }
            catch (Exception e)
            {
                Log.e(e);
            }

            return true;
        }

        /// <summary>
        /// Every field is fixed except fileUrl, which echoes the given capture result.
        /// </summary>
        public Task<Metadata> GetMetadata(CameraCaptureResult camCaptureResult)
        {
            var tcs = new TaskCompletionSource<Metadata>();
            var metadata = new Metadata()
            {
                fileUrl = camCaptureResult.url,
                name = "1000001.mp4",
                width = 4096,
                height = 2048,
                lat = 42,
                lng = -12,
                size = 143905342,
                frameRate = 30,
                projectionType = "Equirectangular",
                recordTime = 10,
                codec = "H.264/MPEG-4 AVC",
                dateTime = "09-48-07-06-2022",
                dateTimeZone = "09-48-07-06-2022TPST"
                
            };

            tcs.SetResult(metadata);
            return tcs.Task;
        }

        /// <summary>
        /// onComplete receives the opposite of useHDR, and no camera state changes.
        /// </summary>
        public void setHdrMode(bool useHDR, Action<bool> onComplete = null)
        {
            onComplete?.InvokeIfNotNull(!useHDR);
        }

        /// <summary>
        /// Always reports an empty error list.
        /// </summary>
        public void getAllCamErrors(Action<List<string>> onResult)
        {
            onResult.InvokeIfNotNull(new List<string >());
        }

        public void checkCameraConnection(Action<bool> onComplete)
        {
            onComplete.InvokeIfNotNull(true);
        }

        /// <summary>
        /// Tags analytics with a fixed camera name so test sessions can be told apart.
        /// </summary>
        void Cam360Connection.SetLastCameraUsedAnalytics()
        {
            AnalyticsHelper.addGlobalDimensions("lastCameraUsed", "Test Camera");
        }

        /// <summary>
        /// Passes on the result of destroying this component's GameObject.
        /// </summary>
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

        public bool isConnected()
        {
            return true;
        }

        /// <summary>
        /// Always reports that no SD card is needed, so callers never reach an SD card prompt.
        /// </summary>
        public Task<bool> IsSDCardMissingAndRequired()
        {
            return Task.FromResult(false);
        }
    }
}
