using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using Tests.RenraVo;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcRest;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    /// Jobs that read the backend's answers, with a server on this machine standing in for its hosts
    /// (UNITY_HOSTS) and answering what each test sets up.
    [Collection("UnityEngine scene")]
    public class BackendAnswersTests : IDisposable
    {
        private readonly Project project;
        private readonly ConcurrentQueue<string> requests = new ConcurrentQueue<string>();
        private readonly System.Threading.SynchronizationContext xunitContext = System.Threading.SynchronizationContext.Current;

        public BackendAnswersTests()
        {
            // Project folders are named by the second: a fresh second keeps an earlier test's project apart.
            System.Threading.Thread.Sleep(1000);
            project = JobWalkStartTests.newLocalProject("Ground floor");
            BackendSession.forgetProgressMessages();
        }

        public void Dispose()
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(xunitContext);
            // No user stays logged in for the next test.
            UserManager.InstanceV2().loggedInUser = null;
            var stored = System.IO.Path.Combine(Application.persistentDataPath, "user");
            if (System.IO.Directory.Exists(stored)) System.IO.Directory.Delete(stored, true);
            Environment.SetEnvironmentVariable("UNITY_HOSTS", null);
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
            EngineLoop.reset();
            if (ProjectStatusManager.getTours().Exists(p => p.first == project)) ProjectStatusManager.deleteHoloFromDevice(project);
            EngineLoop.reset();
        }

        /// The backend's hosts go to a server answering with answer (path and body read); a PUT to
        /// storage gets its body's MD5 back, as a storage host does.
        private LocalHttpServer backend(Func<string, string, string> answer)
        {
            var server = new LocalHttpServer((path, body) => { requests.Enqueue(path + " " + (path.StartsWith("/storage/") ? "" : body)); return Tuple.Create(200, answer(path, body) ?? "{}"); });
            server.addHeaders = (path, body, response) => {
                if (path.StartsWith("/storage/")) using (var md5 = MD5.Create()) response.AddHeader("Content-MD5", Convert.ToBase64String(md5.ComputeHash(body)));
            };
            Environment.SetEnvironmentVariable("UNITY_HOSTS", "*.example=" + server.baseUrl);
            return server;
        }

        private void openProjectOnline(LocalHttpServer server)
        {
            JobWalkStartTests.startOffline(() => UserManager.InstanceV2().loggedInUser = new HoloUser { userId = "u-22" });
            EngineLoop.runFramesFor(0.3f);
            ViewerUi.click(ViewerUi.active().First(g => g.name == "ProjectButton" && g.GetComponentsInChildren<Text>().Any(t => t.text == project.name)));
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_JwaProjDetailScreenV4") != null, 5));
            InternetConnectionHelper.instance().domainUsedForInetTests = server.baseUrl;
            // The screens' awaits continue on the frame loop, as in the player.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
        }

        // An upload the server can't place in one group asks for the group on the project screen; the
        // upload into the chosen group hands on the server's answer (here its refusal for the plan), which
        // the upload answers with the upgrade dialog.
        [Fact]
        public void anUploadIntoAChosenGroupHandsOnTheServersAnswer()
        {
            var stored = 0;
            using (var server = backend((path, body) =>
                path == "/v1/users/getLoggedInUser" ? "{\"status\":\"success\",\"data\":{\"userId\":\"u-22\"}}"
                : path.StartsWith("/v1/file/signedUrl") ? "{\"status\":\"success\",\"data\":{\"uploadUrl\":\"https://files.example/storage/" + ++stored + "\",\"type\":\"image/jpeg\",\"headers\":{}}}"
                : path == "/v2/projects" ? "{\"status\":\"error\",\"error_v2\":\"ambiguous_target_group\",\"errorData\":{\"details\":{\"companyId\":\"c1\",\"groups\":[{\"id\":\"g1\",\"name\":\"Site\"},{\"id\":\"g2\",\"name\":\"Office\"}]}}}"
                : path == "/v3/dashboard/company/c1/project" ? "{\"status\":\"error\",\"code\":\"projectMergeRejected\"}" : null))
            {
                openProjectOnline(server);
                Assert.True(EngineLoop.runUntil(() => project.status != HoloStatus.dirty, 5));
                ViewerUi.click("button-upload");
                Dropdown groups = null;
                Assert.True(EngineLoop.runUntil(() => (groups = UnityEngine.Object.FindObjectOfType<Dropdown>()) != null, 20), string.Join("\n", requests));
                groups.value = 1;
                ViewerUi.clickLabel("CONTINUE");

                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("UpgradeProjectToCollaboration") != null, 10), string.Join("\n", requests));
                Assert.Contains(requests, r => r.StartsWith("/v3/dashboard/company/c1/project ") && r.Contains("\"groupId\":\"g2\""));

                // Leaving for the pricing page keeps the upload failed, not synced.
                ViewerUi.click("UpgradeProjectToCollaboration");
                EngineLoop.runFramesFor(1);
                Assert.True(project.isStatusUploadErr(), project.status.ToString());
            }
        }

        // A 2D image deleted on the device is deleted on the server by the next upload.
        [Fact]
        public void aDeleted2dImageIsDeletedOnTheServerByTheUpload()
        {
            using (var server = backend((path, body) =>
                path == "/v3/auth/token" ? "{\"status\":\"success\",\"data\":{\"token\":\"t1\"}}"
                : path.StartsWith("/v1/file/signedUrl") ? "{\"status\":\"success\",\"data\":{\"uploadUrl\":\"https://files.example/storage/" + Guid.NewGuid() + "\",\"type\":\"image/jpeg\",\"headers\":{}}}"
                : path == "/v1/image2ds/img-9" ? "{\"uuid\":\"img-9\",\"type\":\"Image2d\",\"deleted\":true}" : null))
            {
                MainThread.getInstance();
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                IElementManager.initIElementManager(project);
                var db = IElementLiteDB.instance(project);
                db.addIElement(new com.zenterio.model.Image2d { uuid = "img-9", type = "Image2d", url = "https://files.example/img-9.jpg" }, true);
                db.deleteIElement("img-9");

                var upload = HoloUploadLogicV3.uploadProjectSC(project);
                Assert.True(EngineLoop.runUntil(() => upload.IsCompleted, 20), string.Join("\n", requests));
                Assert.Contains(requests, r => r.StartsWith("/v1/image2ds/img-9 "));
                Assert.Empty(db.getIElementsToUpload());
            }
        }

        // Opening a synced project syncs it: the server's copy (here with a quota past its deadline)
        // is taken over and saved, so the details screen shows the project frozen.
        [Fact]
        public void openingASyncedProjectTakesTheServersQuotasOver()
        {
            project.id = "p22";
            project.creatorId = "u-22";
            project.status = HoloStatus.Synced;
            project.saveToJson();
            using (var server = backend((path, body) =>
                path == "/v2/projects/p22" ? "{\"status\":\"success\",\"data\":{\"id\":\"p22\",\"name\":\"" + project.name + "\",\"creatorId\":\"u-22\"}}"
                : path == "/v3/projects/p22/context" ? "{\"status\":\"success\",\"data\":{\"quotas\":[{\"identifier\":\"number_of_waypoints\",\"limit\":10,\"current\":12,\"deadline\":\"2020-01-01T00:00:00Z\"}]}}"
                : null))
            {
                openProjectOnline(server);

                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("BannerProjectFrozen") != null, 10), string.Join("\n", requests));
                Assert.Equal(12, HoloLoader.loadProjDescFromFile(project.getProjectDescrJsonFile()).quotas.Single().current);
            }
        }

        // The CAD-plugin uploader's start names its component on the backend requests the program
        // sends, through SendV2 (its login check) and through Rest alike, and on no other host's.
        [Fact]
        public void theUploaderNamesItselfOnBackendRequests()
        {
            var seen = new ConcurrentQueue<string>();
            LocalHttpServer server = null;
            using (server = backend((path, body) => { seen.Enqueue(server.lastHeaders["Host"] + path + " " + server.lastHeaders["X-Zenterio-Component"]); return null; }))
            {
                try
                {
                    UserManager.InstanceV2().loggedInUser = new HoloUser { userId = "u-22" };
                    new GameObject("Uploader").AddComponent<global::BraneVio.NavisworksUploaderStart>();
                    var backendHost = new Uri(Constants.secureURL).Host;
                    Assert.True(EngineLoop.runUntil(() => seen.Contains(backendHost + "/v1/users/getLoggedInUser navisworks-plugin"), 10), string.Join("\n", seen));
                    bool? companies = null;
                    HoloRestHelper.getUserCompanies((found, list) => companies = found);
                    Assert.True(EngineLoop.runUntil(() => companies != null, 10));

                    Assert.Contains(backendHost + "/v3/dashboard/company navisworks-plugin", seen);
                    var versions = new Uri(Constants.navisworksUpdateUrl);
                    Assert.Contains(versions.Host + versions.AbsolutePath + " ", seen);
                }
                finally
                {
                    CoreUnityWebRequestExtensions.apiRequestHeaderSetter = null;
                }
            }
        }
    }
}
