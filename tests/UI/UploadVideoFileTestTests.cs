/*
 * Shows the upload-video test screen in a freshly reset engine loop, with a user manager singleton
 * in the scene. It then checks that pressing upload with no file chosen only logs, exactly once, a
 * request to pick a video first.
 */
using Tests.HoloViewer;
using Tests.RenraVo;
using UcAdminApp.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Xunit;

namespace Tests.UI
{
    [Collection("UnityEngine scene")]
    public class UploadVideoFileTestTests
    {
        [Fact]
        public void uploadWithoutASelectedVideoAsksForAFileFirst()
        {
            // Clears the scene objects and frame state left over from earlier tests in the same
            // collection.
            EngineLoop.reset();
            using (var log = new LogCapture())
            {
                // The scene holds the user manager, as the app's scenes do.
                Singleton.instance<global::UcHoloplayer.UI.UserManager>(true);
                new GameObject("UploadVideoFileTest").AddComponent<UploadVideoFileTest>();
                // One frame is enough for the component to build its labels, which the text check
                // below relies on.
                EngineLoop.runFrame();
                Assert.Contains("Select Video File", ViewerUi.texts());

                ViewerUi.clickLabel("Upload Selected File");
                Assert.Equal(1, log.count("Please select a valid video file first"));
            }
        }
    }
}
