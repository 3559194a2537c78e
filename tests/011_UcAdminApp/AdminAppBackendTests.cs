using System.Linq;
using Tests.HoloViewer;
using Tests.UcJobWalk;
using UcAdminApp.UI;
using UnityEngine;
using Xunit;

namespace Tests.UcAdminApp
{
    /// The admin app's login and project jobs against the backend stand-in.
    [Collection("UnityEngine scene")]
    public class AdminAppBackendTests : System.IDisposable
    {
        readonly BackendSession backend = new BackendSession();

        public void Dispose() => backend.Dispose();

        [Fact]
        public void anAdminLogsInAndAnalyzesAProjectThroughTheAdminRoute() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var project = backend.server.createProject(backend.user, "Warehouse");
            EngineLoop.reset();
            new GameObject("AdminApp").AddComponent<AdminAppStart>();
            EngineLoop.runFramesFor(0.3f);

            ViewerUi.clickLabel("Login/Logout as Admin");
            Assert.True(backend.logInOnScreen());
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Any(t => t.StartsWith("Logged in as " + BackendSession.email)), 5));

            ViewerUi.clickLabel("Analyze Project");
            EngineLoop.runFramesFor(0.1f);
            ViewerUi.type("project-id", project.p.Value<string>("id"));
            ViewerUi.click("ConfirmButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Any(t => t.Contains("Failed Analyzing project")), 10));

            backend.user.subscrRoles.Add("admin");
            ViewerUi.clickLabel("Analyze Project");
            EngineLoop.runFramesFor(0.1f);
            ViewerUi.type("project-id", project.p.Value<string>("id"));
            ViewerUi.click("ConfirmButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Any(t => t.StartsWith("Found information on this project: " + project.p.Value<string>("id"))), 10));
        });
    }
}
