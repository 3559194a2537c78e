/*
 * Drives the project list through its real UI against one local project, checking search,
 * pull-to-refresh, removal from the device, and what a user who is not logged in is offered. Every
 * test begins with JobWalkStartTests.startOffline, and the tests that need a network then call
 * goOnline. goOnline points the internet check at a local HTTP server that answers every request
 * with status 200 and an empty body. The constructor's project is the one row the list shows.
 * Dispose logs out, clears cookies, unsets the reachability variable and deletes that project if a
 * test left it on the device.
 */
using System;
using CaldaDor.DataModel;
using Tests.HoloViewer;
using Tests.RenraVo;
using UcHoloplayer.UI;
using UcRest;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class ProjectListTests : IDisposable
    {
        private readonly Project project;
        /// <summary>
        /// Every path and body get the same 200 reply, so the internet check gets an answer
        /// whatever it asks for; the server is disposed last in Dispose.
        /// </summary>
        private readonly LocalHttpServer internet = new LocalHttpServer((path, body) => Tuple.Create(200, ""));

        public ProjectListTests()
        {
            // The local project is made with one sheet named Ground floor; its name is then
            // changed to the text the search and removal tests look for in the list.
            project = JobWalkStartTests.newLocalProject("Ground floor");
            project.name = "Site North";
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
            EngineLoop.reset();
            UserManager.InstanceV2().loggedInUser = null;
            HTTP.CookieJar.Instance.ClearCookies();
            // The removal test has already deleted the project, so deletion runs only while the
            // project is still among the stored tours.
            if (ProjectStatusManager.getTours().Exists(p => p.first == project)) ProjectStatusManager.deleteHoloFromDevice(project);
            EngineLoop.reset();
            internet.Dispose();
        }

        /// <summary>
        /// The device comes online: the internet check answers from this machine.
        /// </summary>
        private void goOnline()
        {
            // The tests call this after startOffline, so from here on the internet check is sent
            // to the local server.
            InternetConnectionHelper.instance().domainUsedForInetTests = internet.baseUrl;
            // Passing null removes the variable from the process environment, as Dispose also
            // does.
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
        }

        /// <summary>
        /// The user's finger pulls the list down 200 pixels over half a second and lets go.
        /// </summary>
        internal static void pullListDown()
        {
            var list = ViewerUi.find("Content");
            var at = (Vector2)list.transform.position;
            // The touch starts where the list's transform sits, so the press position and the
            // current position are equal until the drag moves it.
            var touch = new PointerEventData(EventSystem.current) { position = at, pressPosition = at };
            // Pointer down bubbles up to the first object at or above Content that handles it, as
            // a real press would.
            ExecuteEvents.ExecuteHierarchy(list, touch, ExecuteEvents.pointerDownHandler);
            // The drag events go to the nearest object at or above Content that handles dragging,
            // such as a scroll view that holds it.
            var scroll = ExecuteEvents.GetEventHandler<IDragHandler>(list);
            ExecuteEvents.Execute(scroll, touch, ExecuteEvents.beginDragHandler);
            for (int i = 1; i <= 10; i++)
            {
                // Step i puts the finger 20 × i pixels below the start, so step 10 ends 200 pixels
                // down; 0.05 s of frames after each of the ten steps make up the half second.
                touch.position = at + new Vector2(0, -20 * i);
                ExecuteEvents.Execute(scroll, touch, ExecuteEvents.dragHandler);
                EngineLoop.runFramesFor(0.05f);
            }
            ExecuteEvents.Execute(scroll, touch, ExecuteEvents.endDragHandler);
            ExecuteEvents.Execute(list, touch, ExecuteEvents.pointerUpHandler);
        }

        [Fact]
        public void theSearchHidesTheLocalProjectsWhoseNameLacksTheText()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);

            // The text south does not occur in Site North, so the row must go; NORTH does match,
            // which shows the search ignores case.
            ViewerUi.type("SearchInput", "south");
            EngineLoop.runFramesFor(0.3f);
            Assert.DoesNotContain("Site North", ViewerUi.texts());

            ViewerUi.type("SearchInput", "NORTH");
            EngineLoop.runFramesFor(0.3f);
            Assert.Contains("Site North", ViewerUi.texts());
        }

        [Fact]
        public void pullingTheListDownOfflineTellsTheProjectsCouldNotBeLoaded()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);

            pullListDown();

            // runUntil reports whether the condition became true within the limit of 5; with no
            // network, the refresh must end in this error message.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Loading projects error. Please try again..."), 5));
        }

        [Fact]
        public void removeFromDeviceInTheProjectMenuTakesTheProjectOffTheList()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);

            ViewerUi.click("ProjMenuButton");
            EngineLoop.runFrame();
            ViewerUi.click("RemoveFromDeviceButton");
            EngineLoop.runFrame();
            ViewerUi.clickLabel("DELETE");
            EngineLoop.runFramesFor(0.3f);

            Assert.DoesNotContain("Site North", ViewerUi.texts());
            // The stored tours are checked as well as the list, so a row that was only hidden from
            // the UI would fail the test.
            Assert.DoesNotContain(ProjectStatusManager.getTours(), p => p.first == project);
        }

        [Fact]
        public void onlineWithoutUserTheLoginButtonOpensTheLoginScreen()
        {
            JobWalkStartTests.startOffline();
            goOnline();
            // The pull makes the list reload with the device now online; with no user logged in, a
            // login button is expected.
            pullListDown();
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("LoginButton") != null, 5));

            ViewerUi.click("LoginButton");

            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("PasswordInput") != null, 5));
        }

        [Fact]
        public void newProjectWithoutUserAsksToLogInFirst()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);

            ViewerUi.click("NewProjectButton");
            EngineLoop.runFrame();

            Assert.Contains("Please log in first, before creating a new project.", ViewerUi.texts());
        }

        [Fact]
        public void newProjectOfALoggedInUserOpensTheProjectForm()
        {
            // The setup action given to startOffline logs a user in and adds a session cookie;
            // Dispose clears both.
            JobWalkStartTests.startOffline(() => { UserManager.InstanceV2().loggedInUser = new HoloUser { userId = "u-t020b" }; UserManager.addJsessionCookie("s-t020b"); });
            goOnline();
            EngineLoop.runFramesFor(0.3f);

            ViewerUi.click("NewProjectButton");

            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Create project"), 5));
        }
    }
}
