using System;
using System.IO;
using System.Threading.Tasks;
using UcJobWalk.OscApi;
using UnityEngine;
using Xunit;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class TestCameraTests
    {
        // Unity copies StreamingAssets into the player's data folder; the test does that copy.
        private static byte[] shipSamplePicture()
        {
            var src = Path.Combine(Resources.appRoot, "020_UcJobWalk/src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg");
            var dst = Path.Combine(Application.streamingAssetsPath, "UcJobWalk/Test360Camera/360mock.jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(dst));
            File.Copy(src, dst, true);
            return File.ReadAllBytes(src);
        }

        [Fact]
        public void testCameraTakesItsPhotoFromTheShippedPicture()
        {
            var expected = shipSamplePicture();
            Test360Camera.seconds = 0;
            var camera = new GameObject("Test360Camera").AddComponent<Test360Camera>();
            var taken = new TaskCompletionSource<byte[]>();
            Action cancel = null;

            Assert.True(camera.takePicture(bytes => taken.TrySetResult(bytes), null, null, ref cancel));

            Assert.True(taken.Task.Wait(5000));
            Assert.Equal(expected, taken.Task.Result);
        }
    }
}
