using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using DropboxStandIn;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UcDropbox;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcJobWalk
{
    /// <summary>
    /// A floor plan from Dropbox, against the Dropbox stand-in: the sign-in in the browser, the folder list, a PDF and
    /// a picture in the sheet preview, a refused token, the sign-out in the settings.
    /// </summary>
    [Collection("UnityEngine scene")]
    public class DropboxTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, so parallel or leftover runs never share files;
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dropbox_" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly DropboxServer server;
        private readonly int port;
        private readonly BackendSession backend = new BackendSession();
        /// <summary>
        /// Collects everything the app writes to the console; signInPage searches it for the opened
        /// sign-in address.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;

        public DropboxTests()
        {
            var plans = Directory.CreateDirectory(Path.Combine(root, "Plans")).FullName;
            File.WriteAllBytes(Path.Combine(plans, "Level 1.pdf"), PdfConverterTests.onePagePdf(100, 50));
            File.Copy(Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg"), Path.Combine(plans, "Site.jpg"));
            File.WriteAllText(Path.Combine(plans, "notes.txt"), "not a plan");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new DropboxServer(root, "walker@example.com", TimeSpan.FromHours(1), TextWriter.Null);
            server.start(port);
            Environment.SetEnvironmentVariable("UNITY_HOSTS", Environment.GetEnvironmentVariable("UNITY_HOSTS")
                + ",www.dropbox.com=http://127.0.0.1:" + port + ",*.dropboxapi.com=http://127.0.0.1:" + port);
            // Clears plans cached by an earlier run, so a pick cannot be served from a stale copy.
            deleteCachedPlans();
            // Synchronized because the app may log from other threads while the test reads the
            // text.
            Console.SetOut(TextWriter.Synchronized(output));
        }

        public void Dispose()
        {
            // The console goes back first, so later output is not captured into a writer nobody
            // reads.
            Console.SetOut(console);
            backend.Dispose();
            server.Dispose();
            // Removing the token and stored email leaves the next test signed out of Dropbox.
            PlayerPrefs.DeleteKey("_BoxitClient_Token");
            PlayerPrefs.DeleteKey("DropBoxClientV2_email");
            deleteCachedPlans();
            Directory.Delete(root, true);
        }

        private static void deleteCachedPlans()
        {
            // The cache keys are lower-cased, both bare and prefixed with the Dropbox folder, so
            // both naming forms are cleared.
            foreach (var name in new[] { "level 1.pdf", "level 1.png", "site.jpg", "plans/level 1.pdf", "plans/level 1.png", "plans/site.jpg", "old/site.jpg" })
                File.Delete(LoadProjectExtension.getTempFileCacheFolder().getChild(name).path);
        }

        /// <summary>
        /// From the start: a project on the device, Add sheet, Dropbox (New project, logged in to the backend, opens
        /// the same floor-plan choice; see the README's run).
        /// </summary>
        private void openDropboxFromAddSheet()
        {
            JobWalkStartTests.newLocalProject("Ground floor");
            backend.startApp();
            ViewerUi.click("ProjectButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("NewAddSheet") != null, 5));
            ViewerUi.click("NewAddSheet");
            EngineLoop.runFrame();
            ViewerUi.click("dropBoxLine");
        }

        /// <summary>The sign-in page the app opened in the browser, once it has.</summary>
        private string signInPage()
        {
            string url = null;
            // The last match is taken, so an address opened again after a refused token is the one
            // returned; after the wait this is null if none was logged.
            EngineLoop.runUntil(() => (url = Regex.Matches(output.ToString(), @"Application\.OpenURL: (\S*oauth2/authorize\S*)").Cast<Match>().LastOrDefault()?.Groups[1].Value) != null, 5);
            return url;
        }

        /// <summary>
        /// The browser's part: the sign-in page (from the stand-in, under its own host name) redirects to the app,
        /// and the system hands that address to the app as an intent.
        /// </summary>
        private void signInInTheBrowser(string page)
        {
            var uri = new Uri(page);
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + uri.PathAndQuery);
            request.Host = uri.Host;
            // Redirects are not followed: the Location is an app address, so it is read and
            // delivered by hand.
            request.AllowAutoRedirect = false;
            string redirect;
            using (var response = (HttpWebResponse)request.GetResponse()) redirect = response.Headers["Location"];
            Assert.StartsWith("jobwalk://dropbox/path#access_token=", redirect);
            // Sends the address to the IntentFilter object, as the system would hand it to the
            // app.
            GameObject.Find("IntentFilter").SendMessage("OnIntentFilter", redirect);
        }

        private static void pick(string file)
        {
            // Selects the file and then imports it, and waits until the sheet preview is open.
            ViewerUi.clickLabel(file);
            ViewerUi.clickLabel("Import");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_SheetPreviewUIV2") != null, 10));
        }

        private static string caption()
        {
            return ViewerUi.find("input-caption").GetComponent<InputField>().text;
        }

        [Fact]
        public void aPdfAndThenAPictureFromDropboxOpenInTheSheetPreviewAndTheSettingsSignOut()
        {
            openDropboxFromAddSheet();
            signInInTheBrowser(signInPage());

            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Plans/"), 5));
            ViewerUi.clickLabel("Plans/");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Level 1.pdf"), 5));
            Assert.Contains("Site.jpg", ViewerUi.texts());
            // Only folders, the PDF and the picture are listed; the text file is filtered out.
            Assert.DoesNotContain("notes.txt", ViewerUi.texts());

            pick("Level 1.pdf");
            // The caption starts with the file name in lower case, without its extension.
            Assert.StartsWith("level 1", caption());
            ViewerUi.click("button-back");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_SheetPreviewUIV2") == null, 5));
            pick("Site.jpg");
            Assert.StartsWith("site", caption());

            backend.startApp();
            ViewerUi.click("SidebarButton");
            EngineLoop.runFrame();
            ViewerUi.click("BtnSettings");
            EngineLoop.runFramesFor(0.2f);
            Assert.Contains("Logout from Dropbox\n(walker@example.com)", ViewerUi.texts());
            ViewerUi.click("button-logoutDropBox");
            EngineLoop.runFramesFor(0.2f);
            // After logout the client is no longer linked and the settings drop the account line.
            Assert.False(DropBoxClientV2.isLinked());
            Assert.DoesNotContain("Logout from Dropbox\n(walker@example.com)", ViewerUi.texts());
        }

        // A picture named like one picked before from another folder is downloaded and previewed itself.
        [Fact]
        public void aPictureNamedLikeOneFromAnotherFolderShowsItselfInTheSheetPreview()
        {
            var old = Directory.CreateDirectory(Path.Combine(root, "Old")).FullName;
            // A 40-pixel-wide picture under the same file name as Plans/Site.jpg; the width tells
            // the two pictures apart.
            using (var picture = new System.Drawing.Bitmap(40, 20)) picture.Save(Path.Combine(old, "Site.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            openDropboxFromAddSheet();
            signInInTheBrowser(signInPage());
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Plans/"), 5));
            ViewerUi.clickLabel("Plans/");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Site.jpg"), 5));
            pick("Site.jpg");
            // The first pick must show the Plans picture, whose width is not 40.
            Assert.NotEqual(40, previewWidth());
            ViewerUi.click("button-back");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_SheetPreviewUIV2") == null, 5));

            ViewerUi.clickLabel("..");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Old/"), 5));
            ViewerUi.clickLabel("Old/");
            Assert.True(EngineLoop.runUntil(() => !ViewerUi.texts().Contains("Level 1.pdf") && ViewerUi.texts().Contains("Site.jpg"), 5));
            pick("Site.jpg");

            // A width of 40 shows the Old picture was downloaded itself and not taken from the
            // cached copy of the same name.
            Assert.Equal(40, previewWidth());
        }

        private static int previewWidth()
        {
            return ViewerUi.find("FloorplanImagePreview").GetComponent<SpriteRenderer>().sprite.texture.width;
        }

        [Fact]
        public void aTokenDropboxRefusesIsForgottenAndTheSignInComesBack()
        {
            PlayerPrefs.SetString("_BoxitClient_Token", "issued-by-nobody");
            PlayerPrefs.SetString("DropBoxClientV2_email", "walker@example.com");
            openDropboxFromAddSheet();

            // The refused token is dropped: sign-in opens again and the stored email is gone.
            Assert.NotNull(signInPage());
            Assert.Null(DropBoxClientV2.getEmailAddr());
        }
    }
}
