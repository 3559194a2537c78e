/*
 * Opens a local project's detail screen after an offline start, checks its sheet list and checks
 * two cases where the upload button does not upload. The online cases answer requests from a
 * LocalHttpServer and point the internet check at it; in the frozen case the backend host names
 * point there too. Dispose clears both environment variables and deletes the project only if the
 * device still lists it.
 */
using System;
using System.Collections.Generic;
using CaldaDor.DataModel;
using Tests.HoloViewer;
using Tests.RenraVo;
using UcRest;
using UnityEngine;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class ProjectDetailsTests : IDisposable
    {
        private readonly Project project = JobWalkStartTests.newLocalProject("Ground floor");

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
            Environment.SetEnvironmentVariable("UNITY_HOSTS", null);
            EngineLoop.reset();
            if (ProjectStatusManager.getTours().Exists(p => p.first == project)) ProjectStatusManager.deleteHoloFromDevice(project);
            EngineLoop.reset();
        }

        private void openProject()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);
            ViewerUi.click("ProjectButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_JwaProjDetailScreenV4") != null, 5));
        }

        [Fact]
        public void openingAProjectOnTheDeviceListsItsSheets()
        {
            openProject();

            Assert.Contains("Ground floor", ViewerUi.texts());
            Assert.Contains(project.name, ViewerUi.texts());
        }

        [Fact]
        public void uploadingAFrozenProjectShowsTheFrozenPopupInstead()
        {
            // The waypoint quota's current value of 12 is above its limit of 10.
            project.quotas = new List<Quotas> { new Quotas { identifier = "number_of_waypoints", limit = 10, current = 12, deadline = "2020-01-01T00:00:00Z" } };
            project.SaveProjectQuotasToFile(); // as a download stores them
            // A concurrent queue, because the server's handler records paths on its own threads
            // while the test reads them.
            var paths = new System.Collections.Concurrent.ConcurrentQueue<string>();
            using (var backend = new LocalHttpServer((path, body) => { paths.Enqueue(path); return Tuple.Create(200, "{}"); }))
            {
                openProject();
                // Online, with the backend's hosts on this machine.
                Environment.SetEnvironmentVariable("UNITY_HOSTS", "*.example=" + backend.baseUrl);
                InternetConnectionHelper.instance().domainUsedForInetTests = backend.baseUrl;
                Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
                // Captured so the test can show that the refused upload left the status unchanged.
                var status = project.status;

                ViewerUi.click("button-upload");
                // A fixed run of frames rather than runUntil, because the assertions that follow
                // also check things that must not happen.
                EngineLoop.runFramesFor(1f);

                Assert.NotNull(ViewerUi.find("Prefab_VPMProjectFrozenPopup"));
                Assert.Equal(status, project.status);
                // Neither file nor project endpoints were requested, so no upload reached the
                // backend.
                Assert.DoesNotContain(paths, p => p.StartsWith("/v1/file/") || p.StartsWith("/v2/projects"));
            }
        }

        [Fact]
        public void uploadingOnlineWithoutUserAsksTheUserToLogIn()
        {
            // No user is logged in, and the server answers 200 with an empty body so the internet
            // check passes; the upload must then ask for the password.
            using (var internet = new LocalHttpServer((path, body) => Tuple.Create(200, "")))
            {
                openProject();
                InternetConnectionHelper.instance().domainUsedForInetTests = internet.baseUrl;
                Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);

                ViewerUi.click("button-upload");

                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("PasswordInput") != null, 8));
            }
        }
    }
}
