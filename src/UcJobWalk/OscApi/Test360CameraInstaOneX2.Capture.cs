/*
 * Fakes a capture: takePicture starts simulateCapture without waiting and returns true at once,
 * and any failure is only logged by LogTaskErrors. onError is never called. The picture is read
 * from the StreamingAssets file at MOCK_PICTURE_PATH and handed to onPictureTaken.
 */
using System;
using RenraVo.SimpleUi;
using System.Threading.Tasks;
using UcJobWalk.Osc;
using UnityEngine;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.OscApi
{
    /// <summary>
    /// Photo capture of the test Insta camera, as the test camera does it: fake progress, then
    /// the bundled sample picture.
    /// </summary>
    public partial class Test360CameraInstaOneX2
    {
        public bool takePicture(Action<byte[]> onPictureTaken, Action<float> onProgress, Action<Cam360StatusError> onError, ref Action cancelAction)
        {
            simulateCapture(onProgress, onPictureTaken).LogTaskErrors();
            return true;
        }

        private static async Task simulateCapture(Action<float> onProgress, Action<byte[]> onPictureTaken)
        {
            if (seconds != 0)
            {
                for (int i = 0; i < 100; i++)
                {
                    // 100 steps of 10 × seconds ms add up to about seconds seconds, and progress
                    // goes out as the step numbers 0 to 99. When seconds is 0, no progress is sent
                    // before the picture.
                    await Task.Delay(10 * seconds);
                    onProgress?.InvokeIfNotNull(i);
                }
            }
            var picture = new FileX(Application.streamingAssetsPath + MOCK_PICTURE_PATH, true);
            onPictureTaken?.InvokeIfNotNull(picture.readAllBytes());
        }

        public void checkCameraConnection(Action<bool> onComplete)
        {
            onComplete.InvokeIfNotNull(true);
        }
    }
}
