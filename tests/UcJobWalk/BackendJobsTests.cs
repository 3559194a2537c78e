using System;
using System.Linq;
using CaldaDor.DataModel;
using Tests.HoloViewer;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.UI;
using ZentaFen;
using JallaRex;
using RenraVo.SimpleUi.Util;
using Xunit;

namespace Tests.UcJobWalk
{
    /// The program's backend jobs, from JobWalkStart's screens, against the backend stand-in.
    [Collection("UnityEngine scene")]
    public class BackendJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own
        /// backend session, and Dispose runs after each one.
        /// </summary>
        readonly BackendSession backend = new BackendSession();

        /// <summary>
        /// Ending the session after each test keeps one test's server and app state out of the
        /// next.
        /// </summary>
        public void Dispose() => backend.Dispose();

        [Fact]
        public void aWrongPasswordIsRefusedTheRightOneLogsInAndLogOutEndsTheSession()
        {
            // The app must be started before any login screen can be driven.
            backend.startApp();

            // A wrong password must not sign in, and the password field must still be on screen,
            // which shows the login screen was not left.
            Assert.False(backend.logInOnScreen("wrong", 3));
            Assert.NotNull(ViewerUi.find("PasswordInput"));

            Assert.True(backend.logInOnScreen());
            ViewerUi.click("SidebarButton");
            EngineLoop.runFramesFor(0.2f);
            // The sidebar names the signed-in user by email, so the email among the shown texts
            // proves the login reached the UI.
            Assert.Contains(BackendSession.email, ViewerUi.texts());

            ViewerUi.click("BtnLogout");
            // After logout, the list falls back to its login prompt.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Log in to see your online projects"), 10));
            Assert.Null(UserManager.InstanceV2().loggedInUser);
            // The logout is also checked on the server: the later assert needs this request to
            // fault or to return a false Key, so a session that ended only locally would fail the
            // test.
            var stillIn = HoloRestHelper.getLoggedInUserV2();
            Assert.True(EngineLoop.runUntil(() => stillIn.IsCompleted, 10));
            Assert.True(stillIn.IsFaulted || !stillIn.Result.Key);
        }

        // A restart whose session is gone (its cookies cleared) keeps the user on the device: the list
        // asks to log in instead of loading with a refused session, the sidebar shows no one signed in, and the
        // new login loads the list.
        [Fact]
        public void aRestartKeepsTheUserButAsksToLogInAgain()
        {
            // The project is made straight on the server, so the list has something to load once a
            // session exists.
            backend.server.createProject(backend.user, "Site 1");
            backend.startApp();
            Assert.True(backend.logInOnScreen());

            UnityEngine.Networking.UnityWebRequest.ClearCookieCache();
            // Unlike the next test, ClearCookies gets no false here, so the stored session goes
            // too and the restart finds no valid session.
            HTTP.CookieJar.Instance.ClearCookies();
            backend.startApp();

            // The user record survives the lost session, which is why the screens ask for a login
            // and don't treat the user as absent.
            Assert.Equal(backend.user.userId, UserManager.InstanceV2().loggedInUser?.userId);
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Log in to see your online projects"), 10));
            ViewerUi.click("NewProjectButton");
            // Creating a project needs a live session, so the button is refused with this message.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Please log in first, before creating a new project."), 5));
            ViewerUi.clickLabel("Close");
            ViewerUi.click("SidebarButton");
            EngineLoop.runFramesFor(0.2f);
            // No email and no logout button: the sidebar treats the user as signed out even though
            // the user is still stored.
            Assert.DoesNotContain(BackendSession.email, ViewerUi.texts());
            Assert.Null(ViewerUi.find("BtnLogout"));
            ViewerUi.click("BtnLogin");
            Assert.True(backend.logInOnScreen());
            // The fresh login is enough for the list to load the server's project.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Site 1"), 10));
            ViewerUi.click("SidebarButton");
            EngineLoop.runFramesFor(0.2f);
            Assert.Contains(BackendSession.email, ViewerUi.texts());
            Assert.NotNull(ViewerUi.find("BtnLogout"));
        }
    
        // A login on the login screen outlasts a restart: Unity's cookies last one run, the cookie jar keeps
        // the session in the app's data, so the list loads the online projects without a new login.
        [Fact]
        public void aLoginOnTheScreenIsKeptAfterARestart()
        {
            // As in the previous test, one server project gives the list something to show.
            backend.server.createProject(backend.user, "Site 1");
            backend.startApp();
            Assert.True(backend.logInOnScreen());

            UnityEngine.Networking.UnityWebRequest.ClearCookieCache();
            HTTP.CookieJar.Instance.ClearCookies(false); // the run's cookies go with the process, the kept ones stay
            // This second start stands in for an app restart after Unity's cookies are gone.
            backend.startApp();

            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Site 1"), 10));
            // The login prompt must be absent, so the list was loaded with the kept session and
            // not with a new login.
            Assert.DoesNotContain("Log in to see your online projects", ViewerUi.texts());
        }

        // The first page holds ten of the twelve projects: which ten is left open, as projects made in one
        // millisecond share their modification time and the server's order among them.
        [Fact]
        public void theOnlineListPagesRefreshesAndSearches()
        {
            // Twelve projects are more than the first page holds, so loading the rest needs a
            // second page.
            for (int i = 1; i <= 12; i++) backend.server.createProject(backend.user, "Site " + i);
            // Counts how many of the names Site 1 to Site 12 are among the shown texts.
            int sitesShown() { var t = ViewerUi.texts(); return Enumerable.Range(1, 12).Count(i => t.Contains("Site " + i)); }
            backend.startApp();
            Assert.True(backend.logInOnScreen());
            // Waiting for the first name to show and then a few more frames lets the whole first
            // page settle before it is counted.
            Assert.True(EngineLoop.runUntil(() => sitesShown() > 0, 10));
            EngineLoop.runFramesFor(0.3f);
            Assert.Equal(10, sitesShown());

            // The end of the list scrolls into view: the next page arrives.
            var content = ViewerUi.find("Content").GetComponent<RectTransform>();
            // Pushing the content far past its end brings the list's end into view, which triggers
            // the next page. The position is then reset, so the later count is not thrown off by
            // the scroll.
            content.anchoredPosition = new Vector2(0, 100000);
            EngineLoop.runFramesFor(0.2f);
            content.anchoredPosition = Vector2.zero;
            // Twelve shown means the second page added the two missing projects.
            Assert.True(EngineLoop.runUntil(() => sitesShown() == 12, 10));

            // Pull to refresh shows a project made online meanwhile.
            backend.server.createProject(backend.user, "Yard 13");
            // The project was created after the list loaded, so only a refresh can show it.
            ProjectListTests.pullListDown();
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Yard 13"), 10));

            // The lowercase query still finds Yard 13, and the wait also needs Site 12 gone, so
            // the search filters the list and does not just highlight a match.
            ViewerUi.type("SearchInput", "yard");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Yard 13") && !ViewerUi.texts().Contains("Site 12"), 10));
        }
    
        /// <summary>
        /// Sets the dropdown's value directly instead of opening it. Unity's Dropdown raises
        /// onValueChanged when the value changes, so the form reacts as it would to a pick. Entry 0
        /// is the first option.
        /// </summary>
        static void choose(string dropdownHolder, int entry)
        {
            ViewerUi.find(dropdownHolder).GetComponentInChildren<Dropdown>().value = entry;
        }

        // A new project is created in the chosen group and downloaded; its first sheet, a photo from
        // the device's camera, opens on the sheet screen, where a 360 capture shows the waypoint's bar.
        [Fact]
        public void aProjectIsCreatedInTheChosenGroupAndDownloaded() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            // The app is started before the test camera is connected, and both come before the
            // login, so the first sheet can be taken with the camera.
            backend.startApp();
            FloorplanHudTests.connectTestCamera(false);
            Assert.True(backend.logInOnScreen());
            // The user starts with no online projects, so the list shows its empty state.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("NoOnlineProjectsLeft") != null, 10));
            ViewerUi.click("NewProjectButton");
            // The group dropdown fills from the server. Two options go with the single group that
            // is asserted later, which is why entry 1 is chosen below.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("group-dropdown")?.GetComponentInChildren<Dropdown>()?.options.Count == 2, 10));

            // The field warnings show only after a Create with the field empty, and go as it is filled.
            var warnings = new[] { "Please enter a project name", "Please enter a valid project area", "Please enter an address" };
            // Intersect keeps the order of warnings. With all three fields empty after Create, the
            // result equals warnings. Once the name is typed, only the last two are left, which is
            // warnings.Skip(1).
            Assert.Empty(warnings.Intersect(ViewerUi.texts()));
            ViewerUi.click("upload-button");
            Assert.Equal(warnings, warnings.Intersect(ViewerUi.texts()));
            ViewerUi.type("project-name-input-field", "Tower");
            Assert.Equal(warnings.Skip(1), warnings.Intersect(ViewerUi.texts()));
            ViewerUi.type("project-area-input-field", "120");
            ViewerUi.type("project-address-input-field", "Main Street 1");
            Assert.Empty(warnings.Intersect(ViewerUi.texts()));
            // The client field is optional and gets no warning, so its label shows exactly once.
            Assert.Single(ViewerUi.texts(), "Client (optional)");
            ViewerUi.type("project-client-input-field", "Acme");
            choose("group-dropdown", 1);
            // The manager dropdown fills only after a group is chosen. The wait needs its second
            // option to be the user walker before choosing entry 1.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("project-manager-dropdown").GetComponentInChildren<Dropdown>().options.Count == 2
                && ViewerUi.find("project-manager-dropdown").GetComponentInChildren<Dropdown>().options[1].text == "walker", 10));
            choose("project-manager-dropdown", 1);
            ViewerUi.click("upload-button");

            // A valid id on the local copy shows the project was created on the server and taken
            // onto the device.
            Assert.True(EngineLoop.runUntil(() => ProjectStatusManager.getTours().Any(t => t.first.name == "Tower" && t.first.hasValidId()), 20));
            var online = backend.project("Tower");
            // The project lands in the server's only group, the one picked in the dropdown.
            Assert.Equal(backend.server.state.groups.Single().id, online.groupId);
            // The area typed as 120 is stored on the server as sqrftUse.
            Assert.Equal(120, online.p.Value<long>("sqrftUse"));
            Assert.Equal("Acme", online.p.Value<string>("clientName"));
            // The device's copy carries the same client name and the server's id.
            Assert.Equal("Acme", ProjectStatusManager.getTours().Single(t => t.first.name == "Tower").first.clientName);
            Assert.Equal(online.p.Value<string>("id"), ProjectStatusManager.getTours().Single(t => t.first.name == "Tower").first.id);

            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("takeAPhotoGO") != null, 10));
            ViewerUi.click("takeAPhotoGO");
            FloorplanHudTests.takeAndKeepAPhoto();
            var hud = (global::UcJobWalk.UI.JwaFloorplanHudV3)null;
            // The hud is assigned inside the wait so the later taps act on the sheet screen that
            // is shown. The wait ends only when its floorplan image has a sprite, meaning the
            // photo was loaded as the sheet.
            Assert.True(EngineLoop.runUntil(() => (hud = JobWalkStart.getMainScreen().getCurrentUiModifier<global::UcJobWalk.UI.JwaFloorplanHudV3>())?.getFloorplanImage()?.sprite != null, 10));

            // The capture records log lines while the sheet is tapped and the 360 photo is taken.
            // Any line with Exception fails the test even if the screen looks right.
            using (var log = new global::Tests.RenraVo.LogCapture())
            {
                // The tap at the sheet's centre (0.5, 0.5) picks the spot where the capture is
                // taken.
                FloorplanHudTests.tapSheet(hud, 0.5f, 0.5f);
                EngineLoop.runFramesFor(0.3f);
                FloorplanHudTests.clickButton("CaptureButton");
                // The Open360Button appears once the capture has made the waypoint's bar.
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Open360Button") != null, 20));
                EngineLoop.runFramesFor(0.5f);
                Assert.Equal(0, log.count("Exception"));
            }
        });
    
        // The backend restarted meanwhile and forgot the session: the companies for a new project fail to load, the
        // form shows why and stops waiting, and Back leads to the list again.
        [Fact]
        public void aFailedCompaniesRequestShowsTheErrorAndEndsTheWait()
        {
            backend.startApp();
            Assert.True(backend.logInOnScreen());
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("NoOnlineProjectsLeft") != null, 10));
            // A second backend over the same data folder stands in for a restarted server. It
            // holds the projects and users but not the session made at login.
            using (var restarted = new Server.Backend(0, backend.server.dataDir))
            {
                // Both backend host patterns are sent to the restarted server, so the next
                // requests carry a session it does not know.
                Environment.SetEnvironmentVariable("UNITY_HOSTS", $"*.capture-cloud.example={restarted.baseUrl},*.capture-global.example={restarted.baseUrl}");
                ViewerUi.click("NewProjectButton");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Project Creation Error"), 10));
                // After the error shows, the progress screen must close too, otherwise the form
                // would keep blocking input.
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") == null, 5));
                ViewerUi.clickLabel("Close");
                // Close dismisses the error first, because the back button sits below it.
                ViewerUi.click("back-button");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("NewProjectButton") != null, 5));
            }
        }
    
        /// <summary>Opens the project on the device and presses its upload button.</summary>
        internal static void uploadFromProjectScreen(Project project)
        {
            // Opens the project only when its detail screen is not already shown. This lets
            // callers invoke it right after Back from a sheet, or again after an earlier upload.
            if (ViewerUi.find("Prefab_JwaProjDetailScreenV4") == null)
            {
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProjectButton") != null, 10));
                ViewerUi.click("ProjectButton");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_JwaProjDetailScreenV4") != null, 5));
            }
            // The screen moves a changed project to pending upload a second or more after it opens; an upload started
            // before that move would have its status overwritten on the way.
            Assert.True(EngineLoop.runUntil(() => project.status != HoloStatus.dirty, 5));
            // A progress message blocks the screen until the work it stands for (e.g. an earlier upload) has ended.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") == null, 10));
            ViewerUi.click("button-upload");
        }

        [Fact]
        public void aLocalProjectIsUploadedAndAChangeBecomesANewVersion()
        {
            // A local project made before the app starts is on the device list when the screens
            // come up.
            var project = JobWalkStartTests.newLocalProject("Ground floor");
            // A unique name lets backend.project find this project on the server.
            project.name = "Depot";
            backend.startApp();
            Assert.True(backend.logInOnScreen());

            uploadFromProjectScreen(project);
            // The upload must both assign a server id and end Synced.
            Assert.True(EngineLoop.runUntil(() => project.hasValidId() && project.status == HoloStatus.Synced, 30));
            var online = backend.project("Depot");
            Assert.Equal(project.id, online.p.Value<string>("id"));
            // The first upload creates exactly one version on the server.
            Assert.Single(online.versions);

            project.description = "second walk";
            // Setting TOUR_STATUS_INIT marks the project as changed locally, as a spot moved on
            // its sheet does later in this file, so the next upload sends it as a new version.
            project.setStatus(HoloStatus.TOUR_STATUS_INIT);
            uploadFromProjectScreen(project);
            Assert.True(EngineLoop.runUntil(() => online.versions.Count == 2 && project.status == HoloStatus.Synced, 30));
            Assert.Equal("second walk", online.p.Value<string>("description"));
            // After the upload, the local modifiedAt matches the server's, so the next upload does
            // not see the server as ahead.
            Assert.Equal(online.p.Value<long>("modifiedAt"), project.modifiedAt);
            var holo = backend.server.dataDir + new Uri(online.p.Value<string>("fileUrl")).AbsolutePath;
            Assert.True(System.IO.File.Exists(holo));
            // The upload ends (its progress message closes) after the status reads Synced.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") == null, 5));
        }
    
        // The first synced upload stamps the app's first use and keeps it; a week on (the stamp moved 8 days back) and
        // after another start, the next synced upload asks whether the user enjoys the app.
        [Fact]
        public void theRatePromptComesAfterASyncedUploadOnceTheFirstUseIsAWeekBack()
        {
            const string prompt = "Are you enjoying JobWalk app?";
            // Deleting the key makes the first synced upload below the app's first use.
            PlayerPrefs.DeleteKey("RATE_APP_KEY");
            var project = JobWalkStartTests.newLocalProject("Ground floor");
            project.name = "Wharf";
            backend.startApp();
            Assert.True(backend.logInOnScreen());
            uploadFromProjectScreen(project);
            Assert.True(EngineLoop.runUntil(() => project.status == HoloStatus.Synced, 30));
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") == null, 5));
            EngineLoop.runFramesFor(0.3f);
            // Right after the first synced upload the prompt must not appear.
            Assert.DoesNotContain(prompt, ViewerUi.texts());

            // The stamp is read back from the JSON the app keeps in PlayerPrefs.
            var model = JsonUtility.FromJson<RateAppModel>(PlayerPrefs.GetString("RATE_APP_KEY"));
            // firstUseDate is in milliseconds, as the subtraction below shows, so 60000 means the
            // stamp was set within the last minute.
            Assert.InRange(DateTime.UtcNow.toUnixTimestamp() - model.firstUseDate, 0, 60000);
            // Eight days are 691,200,000 ms, which puts the first use more than a week back.
            model.firstUseDate -= (long)TimeSpan.FromDays(8).TotalMilliseconds;
            PlayerPrefs.SetString("RATE_APP_KEY", JsonUtility.ToJson(model));

            // The restart makes the app read the rewritten stamp before the next upload.
            backend.startApp();
            project.description = "a week later";
            project.setStatus(HoloStatus.TOUR_STATUS_INIT);
            uploadFromProjectScreen(project);
            // With the first use over a week back, the synced upload now brings the prompt.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains(prompt), 30));
        }

        /// <summary>Taps the sheet's row in the project screen's sheet list.</summary>
        static void tapSheetRow() => ViewerUi.click(ViewerUi.find("Prefab_SheetListItemJwa").transform.Find("button-main").gameObject);

        /// <summary>Signed in, a new project's sheet opened from its screen, a photo taken on it, then Back to the project screen.</summary>
        Project newProjectWithASpotTakenOnItsSheet(string name, out global::UcJobWalk.UI.JwaFloorplanHudV3 hud, out long waypoint)
        {
            // Starts the app, connects the test camera, logs in, opens the new project's sheet,
            // takes a photo on it and presses Back, returning the shown hud and the new waypoint's
            // id.
            var project = JobWalkStartTests.newLocalProject("Ground floor");
            project.name = name;
            backend.startApp();
            FloorplanHudTests.connectTestCamera(false);
            Assert.True(backend.logInOnScreen());
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProjectButton") != null, 10));
            ViewerUi.click("ProjectButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_SheetListItemJwa") != null, 5));
            tapSheetRow();
            global::UcJobWalk.UI.JwaFloorplanHudV3 shown = null;
            Assert.True(EngineLoop.runUntil(() => (shown = JobWalkStart.getMainScreen().getCurrentUiModifier<global::UcJobWalk.UI.JwaFloorplanHudV3>())?.getFloorplanImage()?.sprite != null, 10));
            FloorplanHudTests.tapSheet(shown, 0.5f, 0.5f);
            // Half a second of frames lets the tap place the spot before the capture.
            EngineLoop.runFramesFor(0.5f);
            FloorplanHudTests.clickButton("CaptureButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Open360Button") != null, 20));
            hud = shown;
            // Single asserts one floorplan slide with one node, so the returned id is the waypoint
            // of this capture.
            waypoint = shown.SlideContainer.getFloorplanSlides().Single().slideNodesV2.Single().sId;
            // Back returns to the project screen, which uploadFromProjectScreen then uses without
            // reopening it.
            ViewerUi.click("BackButton");
            return project;
        }

        // A photo taken on the sheet, Back, Upload: the project screen, still shown, then opens the sheet of the
        // project's current container with its photo, and video mode goes on to its menu.
        [Fact]
        public void theSheetOfAnUploadedProjectOpensWithItsPhoto() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var project = newProjectWithASpotTakenOnItsSheet("Hall", out var hud, out var waypoint);

            using (var log = new global::Tests.RenraVo.LogCapture())
            {
                uploadFromProjectScreen(project);
                Assert.True(EngineLoop.runUntil(() => project.status == HoloStatus.Synced, 30));
                // A second of frames after Synced lets the end of the upload finish before the
                // sheet is tapped.
                EngineLoop.runFramesFor(1f);
                tapSheetRow();
                Assert.True(EngineLoop.runUntil(() => (hud = JobWalkStart.getMainScreen().getCurrentUiModifier<global::UcJobWalk.UI.JwaFloorplanHudV3>())?.getFloorplanImage()?.sprite != null, 10));
                // Assert.Same requires the reopened sheet to show the project's current container
                // from TourManager, not a copy held from before the upload.
                Assert.Same(TourManager.getSlideContainer(project), hud.SlideContainer);
                // Waypoint icons are named WP_ plus the waypoint's sId.
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("WP_" + waypoint) != null, 5));
                ViewerUi.click("VideoModeButton");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("add-new360-video") != null, 5));
                // No log line containing destroyed may appear while the sheet is reopened and
                // video mode opened.
                Assert.Equal(0, log.count("destroyed"));
            }
        });

        // A spot on an uploaded project's sheet, held and dragged 100 px to the right: the project has local changes, and
        // the sheet's Upload sends the sheet with the spot where it was dropped.
        [Fact]
        public void aSpotMovedOnAnUploadedProjectsSheetReachesTheServerWithTheNextUpload() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var project = newProjectWithASpotTakenOnItsSheet("Yard", out var hud, out var waypoint);
            // The first upload makes the project synced, so the later move is a change on top of
            // an uploaded version.
            uploadFromProjectScreen(project);
            Assert.True(EngineLoop.runUntil(() => project.status == HoloStatus.Synced, 30));
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") == null, 5));
            // online stays the same server record, so its versions count can be watched after the
            // next upload.
            var online = backend.project("Yard");

            tapSheetRow();
            Assert.True(EngineLoop.runUntil(() => (hud = JobWalkStart.getMainScreen().getCurrentUiModifier<global::UcJobWalk.UI.JwaFloorplanHudV3>())?.getFloorplanImage()?.sprite != null, 10));
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("WP_" + waypoint) != null, 5));
            // The drag starts from the icon's current screen position.
            var icon = ViewerUi.find("WP_" + waypoint);
            var at = (Vector2)icon.transform.position;
            var touch = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current) { position = at, pressPosition = at };
            // A pointer down followed by 0.7 s of frames makes a long press, which comes before
            // the drag events.
            UnityEngine.EventSystems.ExecuteEvents.Execute(icon, touch, UnityEngine.EventSystems.ExecuteEvents.pointerDownHandler);
            EngineLoop.runFramesFor(0.7f);
            UnityEngine.EventSystems.ExecuteEvents.Execute(icon, touch, UnityEngine.EventSystems.ExecuteEvents.beginDragHandler);
            // The drag moves the pointer 100 px to the right, and position carries that move so
            // handlers reading either value agree.
            touch.delta = new Vector2(100, 0);
            touch.position = at + touch.delta;
            UnityEngine.EventSystems.ExecuteEvents.Execute(icon, touch, UnityEngine.EventSystems.ExecuteEvents.dragHandler);
            UnityEngine.EventSystems.ExecuteEvents.Execute(icon, touch, UnityEngine.EventSystems.ExecuteEvents.endDragHandler);
            UnityEngine.EventSystems.ExecuteEvents.Execute(icon, touch, UnityEngine.EventSystems.ExecuteEvents.pointerUpHandler);
            // Dropping the spot marks the project as changed locally.
            Assert.Equal(HoloStatus.TOUR_STATUS_INIT, project.status);
            // The sheet screen's own upload button sends the change from here.
            ViewerUi.click("UploadButton");

            Assert.True(EngineLoop.runUntil(() => online.versions.Count == 2 && project.status == HoloStatus.Synced, 30));
            var holo = backend.server.dataDir + new Uri(online.p.Value<string>("fileUrl")).AbsolutePath;
            // The uploaded file is a zip whose slides.json holds the sheets.
            using (var zip = System.IO.Compression.ZipFile.OpenRead(holo))
            using (var r = new System.IO.StreamReader(zip.GetEntry("slides.json").Open()))
            {
                // The first sheet must hold exactly one spot, the one captured and moved.
                var spot = Newtonsoft.Json.Linq.JObject.Parse(r.ReadToEnd())["slides"][0]["floorplanDetails"]["hotspotsV2"].Single();
                Assert.Equal(waypoint, spot.Value<long>("sId"));
                // The spot was placed at 0.5 across the sheet, so an x above 0.55 shows the drop
                // moved it right, with room for the sheet's scale on screen.
                Assert.True(spot.Value<float>("x") > 0.55f);
            }
        });

        // After an upload from the project's screen no progress message of that upload stays on screen.
        [Fact]
        public void theUploadsProgressMessageClosesWhenItEnds()
        {
            var project = JobWalkStartTests.newLocalProject("Ground floor");
            project.name = "Kiosk";
            backend.startApp();
            Assert.True(backend.logInOnScreen());
            uploadFromProjectScreen(project);
            // Seeing the progress screen first keeps the final check from passing only because it
            // never appeared.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") != null, 5));
            Assert.True(EngineLoop.runUntil(() => project.status == HoloStatus.Synced, 30));
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") == null, 5));
        }

        [Fact]
        public void anOnlineProjectIsDownloadedWithItsSheet()
        {
            var project = JobWalkStartTests.newLocalProject("Ground floor");
            project.name = "Annex";
            backend.startApp();
            Assert.True(backend.logInOnScreen());
            uploadFromProjectScreen(project);
            Assert.True(EngineLoop.runUntil(() => project.hasValidId() && project.status == HoloStatus.Synced, 30));
            // Three seconds of frames give the upload's last steps time before the restart.
            EngineLoop.runFramesFor(3f);

            backend.startApp();
            // The upload the click queued may still run on this start: it ends before the project is removed.
            Assert.True(EngineLoop.runUntil(() => ProjectStatusManager.getTours().All(t => t.first.status == HoloStatus.Synced), 30));
            // Removing from the device takes the menu, the remove button, then DELETE in the
            // confirmation. A frame between each lets the next element appear.
            ViewerUi.click("ProjMenuButton");
            EngineLoop.runFrame();
            ViewerUi.click("RemoveFromDeviceButton");
            EngineLoop.runFrame();
            ViewerUi.clickLabel("DELETE");
            // With no project left on the device, the list can offer Annex only as an online
            // project.
            Assert.True(EngineLoop.runUntil(() => !ProjectStatusManager.getTours().Any(), 5));
            // The refresh loads the online list, where Annex must show.
            ProjectListTests.pullListDown();
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("OnlineProjects")?.GetComponentsInChildren<Text>().Any(t => t.text == "Annex") == true, 10));
            // The user taps the online project: its menu offers the download.
            ViewerUi.click("ProjectButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("DownloadFullProj") != null, 5));
            ViewerUi.click("DownloadFullProj");

            // The download is done when a local Annex exists and is Synced.
            Assert.True(EngineLoop.runUntil(() => ProjectStatusManager.getTours().Any(t => t.first.name == "Annex" && t.first.status == HoloStatus.Synced), 30));
            var local = ProjectStatusManager.getTours().Single(t => t.first.name == "Annex").first;
            // The sheet keeps the name given when the project was made, so the downloaded
            // slides.json came from the uploaded one.
            Assert.Contains("\"slideName\":\"Ground floor\"", System.IO.File.ReadAllText(System.IO.Path.Combine(local.getProjectFolder().path, "slides.json")));
            var sheet = TourManager.getSlideContainer(local).slides.Single().floorplanDetails;
            // The sheet's URL points at the server's files, and the next check needs its image
            // file on the device.
            Assert.Contains("/files/", sheet.url);
            Assert.True(sheet.getFloorplanToShow(local.getProjectFolder()).isNotNullAndExists());
        }
    
        void publishVersion(string version, bool enforce)
        {
            var feed = System.IO.Path.Combine(backend.server.dataDir, "apps", "jobwalk_com", "jobWalkVersions.txt");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(feed));
            System.IO.File.WriteAllText(feed, "{\"id\":\"jobwalk\",\"latestVersions\":[{\"platform\":\"win64\",\"version\":\"" + version +
                "\",\"updateUrl\":\"https://capture-links.example/update\",\"enforceUpdate\":" + (enforce ? "true" : "false") + "}]}");
        }

        [Fact]
        public void aNewerVersionShowsTheUpdateBannerAndAnEnforcedOneTheForcedUpdateScreen()
        {
            // The test expects 99.0.0 to be newer than the app. Without enforcement, the app shows
            // the banner's download button and not the forced update screen.
            publishVersion("99.0.0", false);
            backend.startApp();
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("DownloadButton") != null, 10));
            Assert.Null(ViewerUi.find("UpdateButton"));

            // The feed is rewritten with enforcement and the app is started again, so it reads the
            // new feed.
            publishVersion("99.0.0", true);
            backend.startApp();
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("UpdateButton") != null, 10));
        }
    
        [Fact]
        public void theRobotWalkMetricsAreUploadedAndMailedWithTheProject()
        {
            var project = JobWalkStartTests.newLocalProject("Ground floor");
            project.name = "Plant";
            backend.startApp();
            // SpotMetrics is set up for the project before login and upload, so the upload has
            // metrics to send.
            IoC.injectComp<SpotMetrics>(this, true).setup(project); // as the dog walk starts
            Assert.True(backend.logInOnScreen());

            uploadFromProjectScreen(project);

            var mails = System.IO.Path.Combine(backend.server.dataDir, "_server", "mail");
            // Exactly one mail with spotwalk in its file name must arrive.
            Assert.True(EngineLoop.runUntil(() => System.IO.Directory.GetFiles(mails, "*spotwalk*").Length == 1, 30));
            var mail = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(System.IO.Directory.GetFiles(mails, "*spotwalk*")[0]));
            Assert.Equal(project.id, mail.Value<string>("projectId"));
            // The mail's metricsUrl maps to a file in dataDir, as fileUrl does above.
            var metricsFile = backend.server.dataDir + new Uri(mail.Value<string>("metricsUrl")).AbsolutePath;
            Assert.True(System.IO.File.Exists(metricsFile));
        }
    
        [Fact]
        public void aChangeOnTopOfAnOlderVersionLeadsToTheMergeScreen() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var project = JobWalkStartTests.newLocalProject("Ground floor");
            project.name = "Hall";
            backend.startApp();
            Assert.True(backend.logInOnScreen());
            uploadFromProjectScreen(project);
            Assert.True(EngineLoop.runUntil(() => project.hasValidId() && project.status == HoloStatus.Synced, 30));
            // The upload has ended (its last steps may set the status again) before the project is changed.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") == null, 5));
            var online = backend.project("Hall");
            // Adding 60000 ms to the server's modifiedAt makes the online copy newer than the one
            // the device last synced.
            online.p["modifiedAt"] = online.p.Value<long>("modifiedAt") + 60000; // saved meanwhile on another device

            project.description = "my change";
            project.setStatus(HoloStatus.TOUR_STATUS_INIT);
            // This upload starts from an older version than the server's, which leads to the merge
            // screen.
            uploadFromProjectScreen(project);

            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("KeepMyVersion") != null, 30));
            ViewerUi.click("KeepMyVersion");
            EngineLoop.runFramesFor(0.2f);
            // Keeping the local version must be confirmed by deleting the online changes.
            ViewerUi.clickLabel("DELETE ONLINE CHANGES");
            // The server takes the local description as a second version.
            Assert.True(EngineLoop.runUntil(() => online.p.Value<string>("description") == "my change" && online.versions.Count == 2, 30));
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") == null, 5));
        });
    
        [Fact]
        public void aProjectFrozenOnTheServerIsRefusedAndShownFrozen() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var project = JobWalkStartTests.newLocalProject("Ground floor");
            project.name = "Quay";
            backend.startApp();
            Assert.True(backend.logInOnScreen());
            uploadFromProjectScreen(project);
            Assert.True(EngineLoop.runUntil(() => project.hasValidId() && project.status == HoloStatus.Synced, 30));
            // The upload has ended (its last step reads the project's quotas) before the server freezes the project.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("ProgressScreen") == null, 5));
            var online = backend.project("Quay");
            // A quota whose current 12 is above its limit 10 and whose deadline is past freezes
            // the project on the server.
            online.quotas.Add(Newtonsoft.Json.Linq.JObject.Parse("{\"identifier\":\"waypoint\",\"current\":12,\"limit\":10,\"deadline\":\"2020-01-01T00:00:00Z\",\"tentative\":false}"));

            project.description = "after the deadline";
            project.setStatus(HoloStatus.TOUR_STATUS_INIT);
            uploadFromProjectScreen(project);
            // The frozen project's upload is refused, and the project ends in UPLOAD_FAILURE.
            Assert.True(EngineLoop.runUntil(() => project.status == HoloStatus.UPLOAD_FAILURE, 30));
            // The refusal leaves the server with the first version only.
            Assert.Single(online.versions);

            // The screen shows why, in a message starting Upload failed.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Any(t => t.StartsWith("Upload failed.")), 5));
        });

        [Fact]
        public void aVideoWalkIsUploadedInChunksAndRegisteredOnItsSheet() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            VideoModeTests.shipTestVideo();
            PlayerPrefs.SetInt("HDRInfoscreenShown", 1);
            var project = JobWalkStartTests.newLocalProject("Ground floor");
            project.name = "Garage";
            backend.startApp();
            Assert.True(backend.logInOnScreen());
            uploadFromProjectScreen(project);
            // The project must have a server id before the walk, so the video can be registered
            // under it.
            Assert.True(EngineLoop.runUntil(() => project.hasValidId() && project.status == HoloStatus.Synced, 30));

            // A video walk is made on the synced project's sheet.
            VideoModeTests.walkAVideo(DogWalkTests.openSheet(project));

            // The longer wait covers the walk and the video's upload before the server records a
            // Video360 element.
            Assert.True(EngineLoop.runUntil(() => backend.server.state.elements.Values.Any(e => e.Value<string>("type") == "Video360"), 60));
            var video = backend.server.state.elements.Values.Single(e => e.Value<string>("type") == "Video360");
            // The video is registered under this project's id.
            Assert.Equal(project.id, video.Value<string>("projectId"));
            // The uploaded video exists under dataDir at the path of its uri.
            Assert.True(System.IO.File.Exists(backend.server.dataDir + new Uri(video.Value<string>("uri")).AbsolutePath));
        });
    }
}
