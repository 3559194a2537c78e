/*
 * Builds the start menu of a holo player and routes the ways of opening a holo to a holo instance,
 * then tears the start screens down. Those ways are the user's list, public pages, the offline
 * cache, QR scans, pasted URLs and intent broadcasts. displayMainScreen creates the singleton root
 * and attaches MainScreen, whose createUi fills the menu. The HMD listener later moves that same
 * UI into world space and turns on sensor input. In VR, project lists become thumbnails on a
 * sphere under the shared VrMainScene singleton, which closeAllStartUis destroys. QR scanning
 * switches the webcam, AR background, scanner and the qrMarkerFound listener on and off together.
 */
using System;
using System.Collections.Generic;
using UcCamera;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.Photosphere;
using UcHoloplayer.UI;
using UcHttp;
using UcInput;
using UcModelLoader;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.Events;
using ZXing;

namespace UcHoloplayer.UI
{
    [Obsolete("Not used anymore, see new AfterLife app", true)]
    internal class MainScreen : MonoBehaviour, UiScreen
    {
        /// <summary>
        /// Event carrying a bool. The ShowHideEventListener on the root listens for it:
        /// displayMainScreen sends true, and closeAllStartUis sends false to hide the menu.
        /// </summary>
        public const string EVENT_SHOW_HIDE_MAIN_SCREEN = "showHideMainScreen";

        /// <summary>
        /// Name of the singleton GameObject holding the menu. showMainScreenInWorldSpace looks it
        /// up by this name and expects a child called "UI" below it.
        /// </summary>
        public const string MAIN_SCREEN = "MainScreen";

        /// <summary>
        /// Singleton root for all 3D content: the sphere of thumbnails under "3dUi" and the
        /// background photosphere. destroyVrMainSceneIfNeeded removes the whole tree, and get3dUi
        /// rebuilds it on demand.
        /// </summary>
        public const string VR_MAIN_SCENE = "VrMainScene";

        /// <summary>
        /// Page size for public holos. It is also used for the placeholder label and to advance the
        /// offset from page to page.
        /// </summary>
        private const int nrOfProjectsPerExplorePage = 12;

        /// <summary>
        /// Assigned last in initFolders, so a non-null value means all three folders were set up.
        /// </summary>
        private FileX testHolosFolder;

        /// <summary>
        /// Offline cache folder. It is passed to every holo instance and thumbnail download, and it
        /// is scanned for the "Recently Opened Holos" entry.
        /// </summary>
        private FileX cachedHolosFolder;

        private FileX scannedObjectsFolder;

        /// <summary>
        /// When true, createUi appends the debug buttons below the menu grid.
        /// </summary>
        public bool showDebugUi;

        /// <summary>
        /// When false, newMenuForOtherFeatures returns null instead of the "More.." image button.
        /// </summary>
        public bool show3dScannerButton;

        ModelLoader modelLoader = new ModelLoader();

        /// <summary>
        /// Only controls whether showVrBgImage creates or re-shows the background sphere.
        /// </summary>
        bool show3dSphereUiBackground = true;
        /// <summary>
        /// Size passed to createIconIn3dSpace for the project thumbnails and the close button, so
        /// the sphere items stay uniform.
        /// </summary>
        float elemSize = 4f;

        /// <summary>
        /// Set by the HMD listener. createUi reads it once, so the "Construction Examples" entry
        /// appears only if an HMD was detected before the menu was built.
        /// </summary>
        bool vrModeIsNowEnabled;

        /// <summary>
        /// Order matters here. The root is activated and given its listener before the true
        /// broadcast, so the listener sees the broadcast. The GetOrAdd calls let repeated calls
        /// reuse the same objects. The MainScreen component then starts HMD listening on the "UI"
        /// child.
        /// </summary>
        public static void displayMainScreen()
        {
            var screenRoot = Singleton.aEx_GetOrAddGOSingleton(MAIN_SCREEN);
            screenRoot.aEx_SetActive(true);
            screenRoot.aEx_GetOrAddComponent<ShowHideEventListener>().eventName = EVENT_SHOW_HIDE_MAIN_SCREEN;
            EventBus.Broadcast<bool>(EVENT_SHOW_HIDE_MAIN_SCREEN, true);

            var rootForUi = screenRoot.aEx_GetOrAddChild("UI");
            rootForUi.aEx_GetOrAddComponent<RenraVo.SimpleUi.SimpleUiScreen>();
            rootForUi.aEx_GetOrAddComponent<MainScreen>().listenForHmdDetected();
        }

        /// <summary>
        /// Folders are prepared before the intent subscription, because OnIntentFilter needs
        /// cachedHolosFolder. OnDestroy removes the subscription.
        /// </summary>
        public void OnEnable()
        {
            initFolders();
            EventBus.AddEventListener<string>(this, "OnIntentFilter", OnIntentFilter);
        }

        /// <summary>
        /// Uses the singleton factory rather than one handed to createUi, so this can run from a
        /// button callback.
        /// </summary>
        private void showExample3dUi(List<string> pList)
        {
            var f = Singleton.instance<SimpleUiFactory>(true);
            showProjectsIn3d(f, pList);
        }

        /// <summary>
        /// Idempotent. Because the guard field is assigned last, an exception in an earlier step
        /// leaves it null, and the next call retries every step.
        /// </summary>
        private void initFolders()
        {
            if (testHolosFolder != null)
            {
                return;
            }
            cachedHolosFolder = new FileX(IO.getFolderForCaching(), "OfflineCache", false);
            if (!cachedHolosFolder.exists)
            {
                cachedHolosFolder.createDir();
            }
            var holodata = IO.getFolderForUserFriendlyInteraction("Zenterio", false, true);
            scannedObjectsFolder = new FileX(holodata, "Scanned_3D_Objects", false);
            if (!scannedObjectsFolder.exists)
            {
                scannedObjectsFolder.createDir();
            }
            testHolosFolder = IO.getFolderForUserFriendlyInteraction("TestHolos", true, true);
        }

        public void OnDisable()
        {
        }

        /// <summary>
        /// Builds the menu into target: the action bar, a grid of entry buttons, asynchronous
        /// connectivity warnings and optional debug buttons. initFolders runs first so
        /// cachedHolosFolder exists before the cached-projects button reads it.
        /// </summary>
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            initFolders();
            // The colour alphas are lowered on the factory before any element is created, so every
            // element built below picks up the transparency.
            if (VRHelper.IsHmd())
            {
                Debug.LogWarning("Will make main menu ui transparent because isHeadMountedDevice==true");
                f.usedColors.colorBg.a = 0.5f;
                f.usedColors.colorButtonBg.a = 0f;
                f.usedColors.colorPrimary.a = 0.5f;
            }

            var verticalPanel = f.newDefaultVerticalContainer(target);
            verticalPanel
                .aEx_addChild(f.newActionbar(ui, "Holo Player", TextAnchor.MiddleLeft))
                .aEx_addChild(newMenuForOtherFeatures(ui, f, scannedObjectsFolder), false);

            // The connectivity result arrives asynchronously and is applied on the next update of
            // this GameObject. By then the grid, and any debug buttons, are already in
            // verticalPanel, so a warning lands below them.
            InternetConnectionHelper.hasInternet(delegate (bool hasInternet)
            {
                gameObject.execOnNextUpdate(delegate
                {
                    if (!hasInternet)
                    {
                        verticalPanel.aEx_addChild
                        (
                            f.newWarningText("No Iternet Connection!", -1f, TextAnchor.MiddleCenter)
                        );
                    }
                    else
                    {
                        // Internet is reachable but not over Wi-Fi, which gets its own warning.
                        if (!InternetConnectionHelper.currentlyInWifiMode())
                        {
                            verticalPanel.aEx_addChild
                            (
                                f.newWarningText("Not connected to WiFi!", -1f, TextAnchor.MiddleCenter)
                            );
                        }
                    }
                });
            }, 1.5f);

            var gridForMenuEntries = f.newSquareGridContainer(-1f, 4, 2);
            verticalPanel.aEx_addChild(gridForMenuEntries);

            gridForMenuEntries.aEx_addChild
            (
                f.newIconButtonWithText
                (
                    "RenraVo/SimpleUi/Icons/white/toolbar/user168",
                    "My Holos",
                    delegate (GameObject a)
                     {
                         showUsersHolos(ui, f);
                     }
                )
            );
            // Returns null when the cache holds no readable project or reading it throws, so the
            // "Recently Opened" entry may be missing.
            gridForMenuEntries.aEx_addChild(newIconButtonForCachedProjects(ui, f));
            gridForMenuEntries.aEx_addChild(newIconButtonForQrScanner(ui, f));

            gridForMenuEntries.aEx_addChild
            (
                f.newIconButtonWithText
                (
                    "RenraVo/SimpleUi/Icons/white/toolbar/settings48",
                    "Settings",
                    delegate (GameObject a)
                    {
                        // The settings dialog is only built when the screen is shown. Each
                        // checkbox writes its setting immediately and returns true to accept the
                        // change.
                        ui.show
                        (
                            "Settings",
                            delegate (SimpleUiScreen sui, SimpleUiFactory sf, GameObject starget)
                            {
                                var v = sf.newDefaultDialogBox(starget, 8, 16);

                                v.aEx_addChild(sf.newActionbar(sui, "Settings", TextAnchor.MiddleLeft));

                                v.aEx_addChild
                                (
                                    sf.newCheckbox
                                    (
                                        "Show Pause Buttons",
                                        HoloSettings.getShowPauseButtons(),
                                        delegate (bool newValue)
                                        {
                                            HoloSettings.setShowPauseButtons(newValue);
                                            return true;
                                        }
                                    )
                                );
                                v.aEx_addChild
                                (
                                    sf.newCheckbox
                                    (
                                        "Show Multi User Button",
                                        HoloSettings.getShowNetwork(),
                                        delegate (bool newValue)
                                        {
                                            HoloSettings.setShowNetwork(newValue);
                                            return true;
                                        }
                                    )
                                );
                                // Parses the entry and clamps it to 10..1000. For example "5"
                                // becomes 10, "2000" becomes 1000 and "60" stays 60. A non-number
                                // makes int.Parse throw, which is logged and shown in a toast, and
                                // false rejects the input.
                                v.aEx_addChild
                                (
                                    sf.newInputField
                                    (
                                        "Framerate",
                                        1f,
                                        Application.targetFrameRate + string.Empty,
                                        delegate (string newValue)
                                        {
                                            try
                                            {
                                                var i = int.Parse(newValue);
                                                if (i < 10)
                                                {
                                                    i = 10;
                                                }
                                                if (i > 1000)
                                                {
                                                    i = 1000;
                                                }
                                                Application.targetFrameRate = i;
                                                return true;
                                            }
                                            catch (Exception t)
                                            {
                                                Debug.LogWarning(t);
                                            }
                                            global::RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast.show("Framerate=" + newValue + " is not a valid number");
                                            return false;
                                        }
                                    )
                                );
                                v.aEx_addChild(sf.newCancelOkButtonsV2(ui, "Save"));
                            },
                            false
                        );
                    }
                )
            );

            gridForMenuEntries.aEx_addChild
            (
                f.newIconButtonWithText
                (
                    "RenraVo/SimpleUi/Icons/white/dot13",
                    "Public Holos",
                    delegate (GameObject a)
                    {
                        // A fresh list and action bar are built on each tap, so each visit starts
                        // again from offset 0.
                        var actionBar = f.newActionbar(ui, "Latest public holos", TextAnchor.MiddleLeft);

                        List<Project> projects = new List<Project>();
                        // The list starts with only a placeholder at offset 0. The first page is
                        // fetched once the list UI reaches that entry, at offset 0.
                        addNewPlaceholderProject(projects, 0);
                        ui.show(new ProjectListUi(projects, actionBar, openHoloProject, cachedHolosFolder), false);
                    }
                )
            );

            // vrModeIsNowEnabled is only true here if HMD detection already fired before the menu
            // was built.
            if (vrModeIsNowEnabled)
            {
                gridForMenuEntries.aEx_addChild
                (
                    f.newIconButtonWithText
                    (
                        "RenraVo/SimpleUi/Icons/white/menu33",
                        "Construction Examples",
                        delegate (GameObject a)
                        {
                            showExample3dUi(ExampleHoloLists.getContructionExamples());
                        }
                    )
                );
            }

            // Set before the Quit button is added, so closing the last screen through that button
            // follows this setting.
            ui.killAppOnLastScreenClosed = true;
            gridForMenuEntries.aEx_addChild(f.newIconButtonWithText("RenraVo/SimpleUi/Icons/white/technology", "Quit", delegate (GameObject a)
            {
                ui.cancelAndCloseScreen();
            }));

            if (showDebugUi)
            {
                addDebugUi(ui, f, verticalPanel);
            }
        }

        /// <summary>
        /// Tracks HMD state with vrModeIsNowEnabled. The first detection switches to world space,
        /// enables sensors and shows the background. Further detections only log. A loss after
        /// detection turns sensors off and clears the flag, but the UI stays in world space. A loss
        /// while already off does nothing.
        /// </summary>
        private void listenForHmdDetected()
        {
            vrModeIsNowEnabled = false;
            VRHelper.listenForHmdDetected(gameObject, delegate (bool hmdDetected)
            {
                var externalCamScene = VRHelper.IsExternalMainCam;
                if (hmdDetected && vrModeIsNowEnabled)
                {
                    Debug.LogWarning("Ignoring subsequent vr mode calls");
                }
                if (hmdDetected && !vrModeIsNowEnabled)
                {
                    vrModeIsNowEnabled = hmdDetected;
                    showMainScreenInWorldSpace(vrModeIsNowEnabled);
                    switchOnSensorInput(vrModeIsNowEnabled);
                    showVrBgImage(vrModeIsNowEnabled);
                }
                else if (vrModeIsNowEnabled && !hmdDetected)
                {
                    vrModeIsNowEnabled = hmdDetected;
                    switchOnSensorInput(vrModeIsNowEnabled);
                    Debug.LogError("Not yet implemented to show the UI in 2d mode again");
                }
            });
        }

        /// <summary>
        /// Deferred to the next update on the main thread. The same flag is given to each input
        /// component's instance(...) and to its enabled state, so enabling and disabling toggle the
        /// same set together.
        /// </summary>
        static void switchOnSensorInput(bool enable)
        {
            MainThread.getInstance().execOnNextUpdate(delegate
            {
                HandsfreeClick.useAutoCursorClicker(enable);

                var rf = RotationFuser.instance(enable);
                rf.aEx_setEnabled(enable);
                var g = GyroControllerV3.instance(enable);
                g.aEx_setEnabled(enable);

                var rbt = RotationByTouchV2.instance(enable);
                rbt.aEx_setEnabled(enable);
                var z = ZoomableV2.instance(enable);
                z.aEx_setEnabled(enable);
            });
        }

        /// <summary>
        /// Adds a VrUiConverter with a 640x640 pixel size to the "UI" child, and needs that child
        /// to exist already. With external controllers, camera following is turned off and the root
        /// is pinned at a fixed position, rotated 270 degrees about Y.
        /// </summary>
        static void showMainScreenInWorldSpace(bool vrModeActive)
        {
            var screenRoot = Singleton.aEx_GetGOSingleton(MAIN_SCREEN);

            var c = screenRoot
                .aEx_GetChild("UI")
                .aEx_GetOrAddComponent<VrUiConverter>();
            c.fixedPixelSize = new Vector2(640, 640);

            if (VRHelper.hasExternalControllersEnabled())
            {
                c.enableFollowCameraLogic = false;
                screenRoot.transform.position = new Vector3(-1.379f, 0.9f, 0.397f);
                Quaternion rot;
                rot = default(Quaternion);
                rot.eulerAngles = new Vector3(0, 270, 0);
                screenRoot.transform.rotation = rot;
            }
        }

        /// <summary>
        /// Returns null when show3dScannerButton is off. Otherwise returns a small image button
        /// that opens the "More.." dialog on a new canvas.
        /// </summary>
        GameObject newMenuForOtherFeatures(SimpleUiScreen pUi, SimpleUiFactory pF, FileX scannedObjectsFolder)
        {
            if (!show3dScannerButton)
            {
                return null;
            }

            return pF.newImage("RenraVo/SimpleUi/Icons/white/toolbar/dot11", 0.1f, delegate (GameObject a)
            {
                pUi.show(new UiModifier(delegate (SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
                    {
                        f.setupAsCanvas(target);

                        var dialogBox = f.newDefaultDialogBox(target, 8, 16);
                        dialogBox.aEx_addChild(f.newActionbar(ui, "More..", TextAnchor.MiddleLeft));
                        var content = dialogBox.aEx_addChild(f.newVerticalPanel(5, 5));

                        content.aEx_addChild(
                            f.newText("You can scan 3d markers to be used for AR 'object tracing' in zenterio.com", 1f)
                        );

                        content.aEx_addChild(
                            f.newButtonWithImage("RenraVo/SimpleUi/Icons/white/toolbar/eye50", "3D Object Scanner",
                                (UnityAction<GameObject>)delegate (GameObject d)
                                {
                                    Log.e("FIXME 3dScanner is part of UcSlam!");
                                }, -1f, 1f, true
                            )
                        );
                    }),
                    false
                );
            }, -1);
        }

        private void addNewPlaceholderProject(List<Project> projects, int offset)
        {
            var p = new Project();
            p.name = "Loading holo " + offset + " - " + (offset + nrOfProjectsPerExplorePage) + "...";
            // The placeholder carries the action that loads the next page, so reaching it in the
            // list triggers loading and each loaded page appends a fresh placeholder. For offset 0
            // the label reads "Loading holo 0 - 12..." and the request uses offset 0.
            p.onItemInListReached = createLoadMoreProjectsAction(projects, offset, p);

            // Appended at the end, so the placeholder is always the last entry and is reached only
            // after the page before it.
            projects.Add(p);
        }

        private Action createLoadMoreProjectsAction
        (
            List<Project> projects,
            int offset,
            Project parentPlaceholderProject
        )
        {
            return delegate
            {
                // When the page arrives, the placeholder that triggered it is removed before the
                // new projects are appended, so at most one placeholder sits at the end of the
                // list. The next placeholder is built with offset + 12, so its own load asks for
                // offset + 12.
                HoloRestHelper.loadPublicHolos(delegate (HoloProjectListResponse r)
                {
                    // Removing the triggering placeholder first keeps it from staying among the
                    // real projects when the new page is appended.
                    if (parentPlaceholderProject != null)
                    {
                        projects.Remove(parentPlaceholderProject);
                    }
                    // The new page's items are appended to the same list instance the
                    // ProjectListUi holds, so no new screen is needed.
                    projects.AddRange(r.data.data);
                    addNewPlaceholderProject(projects, offset + nrOfProjectsPerExplorePage);
                    // The list was changed in place, so this broadcast makes the list UI redraw.
                    // For example, after the offset-0 page the list holds 12 projects plus
                    // "Loading holo 12 - 24...".
                    EventBus.Broadcast("listUiForceRefresh");
                },
                    offset, nrOfProjectsPerExplorePage);
            };
        }

        /// <summary>
        /// Fetches the user's projects first and builds everything in the callback. The action bar
        /// gets a download-all button and a logout button, and then showProjectList picks the flat
        /// or the 3D view.
        /// </summary>
        private void showUsersHolos(SimpleUiScreen ui, SimpleUiFactory f)
        {
            UserManager.Instance.getUserProjects(ui, delegate (List<Project> projects)
               {
                   var actionBar = f.newActionbar(ui, "My Holos", TextAnchor.MiddleLeft);
                   actionBar.aEx_addChild
                   (
                       f.newImage("RenraVo/SimpleUi/Icons/white/toolbar/download11", 0.1f,
                           delegate (GameObject a)
                           {
                               DialogHelper.showQuestion
                               (
                                   "Confirmation",
                                   "Do you really want to download all your projects? This could take up to 2 min for each project, and drain your data plan.",
                                   delegate
                                   {
                                       // One queue is shared by every project download started by
                                       // this confirmation, and each failure is logged without
                                       // stopping the others.
                                       var q = new TaskQueueV3<bool>(5);
                                       foreach (var project in projects)
                                       {
                                           project.downloadFullAssetsProject(new SlideContainer(), null, q,
                                               (Exception e) => Log.e(e, null), null);
                                       }
                                   }, "Cancel", "Ok", null, true
                               );
                           }, -1
                       )
                   );
                   actionBar.aEx_addChild
                   (
                       f.newImage("RenraVo/SimpleUi/Icons/white/exit22", 0.1f,
                           delegate (GameObject a)
                           {
                               // The screen only closes when the logout callback reports true, so
                               // a failed logout leaves the list open.
                               UserManager.Instance.logoutV2(delegate (bool onLoggedOut)
                               {
                                   if (onLoggedOut)
                                   {
                                       ui.cancelAndCloseScreen();
                                   }
                               });
                           }, -1f)
                   );
                   showProjectList(ui, f, projects, actionBar);
                   // Reports the "userLogin" progress at 100 once the list is shown.
                   RenraVo.SimpleUi.Util.ProgressScreen.showProgress("userLogin", 100, true, null, 30000);
               }
            );
        }

        /// <summary>
        /// The singleton factory gets its translucent colours when the grid button is built, not
        /// when it is tapped. Those colours apply to the QR screen overlaid on the camera image.
        /// </summary>
        private GameObject newIconButtonForQrScanner(SimpleUiScreen ui, SimpleUiFactory f)
        {
            var qrUiF = Singleton.instance<SimpleUiFactory>(true);
            qrUiF.usedColors.colorBg.a = 0.6f;
            qrUiF.usedColors.colorButtonBg.a = 0.5f;
            qrUiF.usedColors.colorPrimary.a = 0.5f;

            return f.newIconButtonWithText
           (
               "RenraVo/SimpleUi/Icons/white/qrCode",
               "Scan QR Code",
               delegate (GameObject a)
               {
                   UcGoogleAnalytics.AnalyticsHelper.TrackScreen("OfflineProjects");

                   var qrUi = new DefaultUiScreen();
                   var v = qrUi.getVerticalPanel(qrUiF);

                   // The AR background is enabled before the screen is shown, and
                   // enableQrScanning(true) below enables it again along with the webcam and
                   // scanner.
                   ARBackground.instance(true).aEx_setEnabled(true);
                   var onCancelListener = v.AddComponent<OnCancelListener>();
                   // Cancelling the QR screen stops the camera, the scanner and the qrMarkerFound
                   // listener; true lets the cancel proceed.
                   onCancelListener.onCancel = delegate
                                               {
                                                   enableQrScanning(false);
                                                   return true;
                                               };

                   v.aEx_addChild(qrUiF.newActionbar(ui, "QR Scanner", TextAnchor.MiddleLeft));
                   v.aEx_addChild(qrUiF.newTextWithImage("RenraVo/SimpleUi/Icons/white/qrCode",
                       "Point the camera on a QR Code of any holo project to open it. The QR code is shown in the share window of a holo."));

                   // Scanning starts before the URL bar is added, so it is active while the user
                   // types.
                   enableQrScanning(true);

                   generateUrlBarForHoloLinks(qrUiF, v);

                   ui.show(qrUi, false);
               }
           );
        }

        /// <summary>
        /// Pressing Save in the input field and pressing "Open holo" both reach loadHoloFromUrl.
        /// The button invokes the field's OnSaveListener, so there is one code path.
        /// </summary>
        void generateUrlBarForHoloLinks(SimpleUiFactory f, GameObject target)
        {
            if (VRHelper.IsHmd())
            {
                return; //not usable in vr due missing keyboard
            }
            var card = f.newVerticalCard(target, ColorUtil.HexToColor("E4E4E442"));
            card.aEx_addChild(f.newTextWithImage("RenraVo/SimpleUi/Icons/white/toolbar/social24", "You can Copy & Paste a zenterio.com link here as well:"));
            var hori = card.aEx_addChild(f.newHorizontalPanel());
            var input = hori.aEx_addChild(f.newInputField("ZenteRio URL", 0.8f, "",
                delegate (string url)
                {
                    loadHoloFromUrl(url);
                    return true;
                }));
            hori.aEx_addChild
            (
                f.newButton("Open holo", 0.2f,
                delegate
                {
                    input.GetComponentInChildren<OnSaveListener>().onSave();
                })
            );
        }

        /// <summary>
        /// The cache is read once here, only to decide whether the button exists. The click handler
        /// reads it again, so the list reflects the cache at the moment of the tap. Any exception
        /// is logged and no button is returned.
        /// </summary>
        private GameObject newIconButtonForCachedProjects(SimpleUiScreen ui, SimpleUiFactory f)
        {
            try
            {
                List<Project> cachedProjects = getCachedProjectsIn(cachedHolosFolder);
                if (cachedProjects == null || cachedProjects.Count <= 0)
                {
                    return null;
                }
                return f.newIconButtonWithText("RenraVo/SimpleUi/Icons/white/toolbar/download11", "Recently Opened Holos", delegate (GameObject a)
                {
                    UcGoogleAnalytics.AnalyticsHelper.TrackScreen("OfflineProjects");

                    var actionBar = f.newActionbar(ui, "Offline Available Holos", TextAnchor.MiddleLeft);
                    ui.show(new ProjectListUi(getCachedProjectsIn(cachedHolosFolder), actionBar, openHoloProject, cachedHolosFolder), false);
                });
            }
            catch (Exception e)
            {
                Log.e(e);
            }
            return null;
        }

        /// <summary>
        /// Returns null for a missing folder or an empty child list. Otherwise each subdirectory
        /// holding projectDescr.json yields one Project. Unparseable JSON is logged and skipped,
        /// and plain files are ignored, so an empty list can also come back.
        /// </summary>
        private List<Project> getCachedProjectsIn(FileX cachedHolosFolder)
        {
            if (cachedHolosFolder == null || !cachedHolosFolder.exists)
            {
                return null;
            }
            List<FileX> children = cachedHolosFolder.getChildren();
            if (children != null && children.Count == 0)
            {
                return null;
            }
            List<Project> projects = new List<Project>();
            foreach (FileX f in children)
            {
                if (f.isDirectory())
                {
                    FileX projectChild = f.getChild("projectDescr.json", false);
                    if (projectChild.exists)
                    {
                        try
                        {
                            projects.Add(projectChild.loadJsonFile<Project>());
                        }
                        catch (Exception e)
                        {
                            Log.e(e);
                        }
                    }
                }
            }
            return projects;
        }

        /// <summary>
        /// Each button broadcasts OnIntentFilter with its URL, so it runs through the same handler
        /// as an external intent. One entry starts a file from the test folder instead.
        /// </summary>
        private void addDebugUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject verticalPanel)
        {
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "slides 1 2 3", "https://www.zenterio.com/app/index.html#player/5714979843997696"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "sundial", "https://www.zenterio.com/explore?page=details&id=6264835692036096"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "json changing info box 3", "https://www.zenterio.com/explore?page=details&id=5264254919770112"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "json changing info boxes 2", "https://www.zenterio.com/explore?page=details&id=6498813741105152"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "info und warning boxes", "https://www.zenterio.com/explore?page=details&id=5643486464311296"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "info und warning boxes v2", "https://www.zenterio.com/app/index.html?x=y#player/5695099354742784"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "json changing info box", "https://www.zenterio.com/explore?page=details&id=5756927061524480"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "TextBox", " https://www.zenterio.com/explore?page=details&id=5735842890907648"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "info and warning dialog", "https://www.zenterio.com/app/index.html#player/4814806280306688"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "floorplan test", "https://www.zenterio.com/explore?page=details&id=5732855288168448"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "paris", "https://www.zenterio.com/explore?page=details&id=6281392488972288"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "FIR v3", "https://www.zenterio.com/explore?page=details&id=5158055754858496"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "FIR v2", "http://zenterio.com/explore?page=details&id=6638864462512128"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "3d content", "https://www.zenterio.com/explore?page=details&id=6395598974484480"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "Group Tests", "https://www.zenterio.com/explore?page=details&id=5196766831968256"));
            verticalPanel.aEx_addChild(newButtonForHoloFileInTestFolder(f, "holoWithLayers.holo"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "graka tests", "https://www.zenterio.com/explore?page=details&id=5822560763641856"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "Animated Objects in Groups", "https://www.zenterio.com/explore?page=details&id=5738190023426048&debug=true"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "save test", "https://www.zenterio.com/app/index.html#player/4728388451303424"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "pumba", "https://www.zenterio.com/explore?page=details&id=6578120807153664"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "FIR", "https://www.zenterio.com/app/index.html#player/6263070863130624"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "model group tests", "https://www.zenterio.com/app/index.html#player/6201884624814080"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "testers rohre demo", "https://www.zenterio.com/explore?page=details&id=5391189146599424"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "2 markers", "https://www.zenterio.com/explore?page=details&id=5456807791165440"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "FIR model test", "https://www.zenterio.com/explore?page=details&id=5558649250381824"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "Marker 3d test v4", "https://www.zenterio.com/explore?page=details&id=5142677540569088"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "Gear", "https://www.zenterio.com/app/index.html#player/4832437389492224"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "Marker 3d test", "https://www.zenterio.com/explore?page=details&id=4777540157702144"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "Marker 3d test", "https://www.zenterio.com/explore?page=details&id=5631159471964160"));
            verticalPanel.aEx_addChild(addButtonToTestIntentFilters(ui, f, "Marker 3d test", "https://www.zenterio.com/explore?page=details&id=6484543703875584"));
        }

        /// <summary>
        /// On an HMD, an info screen shows the action bar and the projects are placed on a sphere
        /// around the user. Otherwise a flat ProjectListUi shows the same list.
        /// </summary>
        private void showProjectList(SimpleUiScreen ui, SimpleUiFactory f, List<Project> projects, GameObject actionBar)
        {
            if (VRHelper.IsHmd())
            {
                ui.show("VrProjectsAroundYouInfoUi",
                    delegate (SimpleUiScreen ui2, SimpleUiFactory f2, GameObject target2)
                    {
                        createVrProjectsAroundYouInfoUi(ui2, f2, target2, actionBar);
                    },
                    false
                );
                showProjectsIn3d(f, projects);
                return;
            }
            ui.show(new ProjectListUi(projects, actionBar, openHoloProject, cachedHolosFolder), false);
        }

        /// <summary>
        /// Cancelling this screen also destroys the 3D thumbnails, so they do not stay around after
        /// the info screen closes.
        /// </summary>
        private void createVrProjectsAroundYouInfoUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, GameObject actionBar)
        {
            var v = f.newDefaultVerticalContainer(target);
            v.aEx_addChild(actionBar);
            v.aEx_addChild(f.newTextWithImage("RenraVo/SimpleUi/Icons/white/info44", "The projects will appear around you."));
            target.AddComponent<OnCancelListener>().onCancel = delegate
                                                               {
                                                                   get3dUi().aEx_destroy();
                                                                   return true;
                                                               };
        }

        /// <summary>
        /// Projects without a thumbnail URL are skipped, and the loop stops once 29 wrappers exist.
        /// Of 40 projects with thumbnails, only the first 29 are placed. Existing children of the
        /// 3D root are kept. Each wrapper starts empty and receives its icon when the thumbnail
        /// download finishes.
        /// </summary>
        private bool showProjectsIn3d(SimpleUiFactory f, List<Project> projects)
        {
            var g = get3dUi();
            Queue<GameObject> toBePlacedOnSphere = new Queue<GameObject>();
            var d = new Downloader();
            int nrOfSphereElements = 0;
            foreach (Project project in projects)
            {
                if (!project.thumbnailUrl.isNullOrEmpty())
                {
                    var wrapper = new3dUiForProject(f, d, project);
                    g.aEx_addChild(wrapper);
                    toBePlacedOnSphere.Enqueue(wrapper);
                    nrOfSphereElements++;
                    if (nrOfSphereElements >= 29)
                    {
                        break;
                    }
                }
            }
            switchOnSensorInput(true);
            g.aEx_GetOrAddComponent<StayAtCamera>();
            g.aEx_GetOrAddComponent<SphereUi>().createSphereUi(toBePlacedOnSphere);
            return true;
        }

        /// <summary>
        /// Created on demand under the VrMainScene singleton, so it is rebuilt after
        /// destroyVrMainSceneIfNeeded.
        /// </summary>
        private static GameObject get3dUi()
        {
            var sceneRoot = Singleton.aEx_GetOrAddGOSingleton(VR_MAIN_SCENE);
            return sceneRoot.aEx_GetOrAddChild("3dUi");
        }

        /// <summary>
        /// Reuses an existing background found by its id and only reactivates it. Otherwise it
        /// loads the texture and creates a photosphere with the shader that keeps it drawn behind
        /// everything, under the VrMainScene root.
        /// </summary>
        void showVrBgImage(bool vrModeActive)
        {
            if (show3dSphereUiBackground)
            {
                var id = "MainScreenSphereBg";
                var sceneRoot = Singleton.aEx_GetOrAddGOSingleton(VR_MAIN_SCENE);
                var old = sceneRoot.aEx_GetChild(id);
                if (old != null)
                {
                    old.aEx_SetActive(true);
                    return;
                }

                var bg = IO.loadAsset<Texture2D>("UcHoloplayer/backgrounds/bg_1");
                var photosphere = new Photosphere.Photosphere().createPhotosphere(id, 4, 300f, bg);
                photosphere.GetComponent<Renderer>().aEx_setShader("Unlit/UnlitTextureAlwaysInBack");
                sceneRoot.aEx_addChild(photosphere);

            }
        }

        /// <summary>
        /// Clears the 3D root first, then adds one wrapper per URL whether or not a project loads,
        /// with no limit on the count. Each wrapper is filled later by newGoForUrl.
        /// </summary>
        private bool showProjectsIn3d(SimpleUiFactory f, List<string> projectsUrls)
        {
            var g = get3dUi();
            g.aEx_destroyAllChildren();
            Queue<GameObject> toBePlacedOnSphere = new Queue<GameObject>();
            var d = new Downloader();
            foreach (var projectUrl in projectsUrls)
            {
                var wrapper = newGoForUrl(f, d, projectUrl);
                g.aEx_addChild(wrapper);
                toBePlacedOnSphere.Enqueue(wrapper);
            }
            switchOnSensorInput(true);
            g.aEx_GetOrAddComponent<StayAtCamera>();
            g.aEx_GetOrAddComponent<SphereUi>().createSphereUi(toBePlacedOnSphere);
            return true;
        }

        /// <summary>
        /// The wrapper is returned at once so it can be queued for the sphere. Its thumbnail is
        /// only added if the project loads and has a thumbnail URL; otherwise it stays empty.
        /// </summary>
        private GameObject newGoForUrl(SimpleUiFactory f, Downloader d, string projectUrl)
        {
            var wrapper = new GameObject("3dUiWrapper for project " + projectUrl);
            HoloRestHelper.loadHoloFromUrl(projectUrl, delegate (Project project)
            {
                if (project != null && !project.thumbnailUrl.isNullOrEmpty())
                {
                    wrapper.aEx_addChild(new3dUiForProject(f, d, project));
                }
            });
            return wrapper;
        }

        /// <summary>
        /// Tapping it destroys the 3D scene, turns sensor input off and rebuilds the flat main
        /// screen through displayMainScreen.
        /// </summary>
        private GameObject new3dCloseButton(SimpleUiFactory f, Queue<GameObject> toBePlacedOnSphere)
        {
            UnityAction<GameObject> unityAction = delegate (GameObject a)
            {
                destroyVrMainSceneIfNeeded();
                switchOnSensorInput(false);
                displayMainScreen();
            };
            var go = new GameObject("CloseButton");
            var closeButton = f.createIconIn3dSpace("RenraVo/SimpleUi/Icons/white/25364", unityAction, elemSize);
            go.aEx_addChild(closeButton.wrapWithAnimation());
            return go;
        }

        /// <summary>
        /// The wrapper is returned empty and named after the project. The thumbnail is downloaded
        /// into the offline cache and becomes a clickable icon that destroys the 3D scene and opens
        /// the project.
        /// </summary>
        private GameObject new3dUiForProject(SimpleUiFactory f, Downloader d, Project p)
        {
            UnityAction<GameObject> onProjectClicked = delegate (GameObject a)
            {
                destroyVrMainSceneIfNeeded();
                openHoloProject(p);
            };
            var wrapper = new GameObject(p.name);
            HoloRestHelper.downloadThumnailForProject(d, p, cachedHolosFolder, delegate (FileX thumbFile)
            {
                // A destroyed Unity object compares equal to null, so this catches the VR scene
                // having been destroyed while the download was still running.
                if (wrapper == null)
                {
                    //the main ui is already closed, dont show any other stuff
                    return;
                }
                var clicky = f.createIconIn3dSpace(thumbFile.path, onProjectClicked, elemSize);
                var toBePlacedOnSphere = clicky.wrapWithAnimation();

                wrapper.aEx_addChild(toBePlacedOnSphere);
            });
            return wrapper;
        }

        /// <summary>
        /// Same construction as new3dUiForProject, but the wrapper is only handed out through
        /// OnWrapped, after its thumbnail has been added.
        /// </summary>
        private void new3dUiForProjectV2(SimpleUiFactory f, Downloader d, Project p, Action<GameObject> OnWrapped)
        {
            UnityAction<GameObject> onProjectClicked = delegate (GameObject a)
            {
                destroyVrMainSceneIfNeeded();
                openHoloProject(p);
            };
            var wrapper = new GameObject(p.name);
            HoloRestHelper.downloadThumnailForProject(d, p, cachedHolosFolder, delegate (FileX thumbFile)
            {
                if (wrapper == null)
                {
                    //the main ui is already closed, dont show any other stuff
                    return;
                }
                var clicky = f.createIconIn3dSpace(thumbFile.path, onProjectClicked, elemSize);
                var toBePlacedOnSphere = clicky.wrapWithAnimation();

                wrapper.aEx_addChild(toBePlacedOnSphere);
                if (OnWrapped != null)
                {
                    OnWrapped(wrapper);
                }
            });
        }

        /// <summary>
        /// Projects with an invalid id are rejected with a warning. Otherwise the holo is started
        /// from the web with the offline cache, and only then are the start screens closed.
        /// </summary>
        private void openHoloProject(Project p)
        {
            if (!p.hasValidId())
            {
                Debug.LogWarning("openHoloProject: invalid Project ID. project.id=0");
                return;
            }
            newZenterioInstance(p.name).showHoloFromWeb(p, cachedHolosFolder);
            closeAllStartUis();
        }

        private void OnIntentFilter(string intentData)
        {
            if (intentData.StartsWith("file://"))
            {
                if (showHoloFromFile(intentData, cachedHolosFolder))
                {
                    closeAllStartUis();
                }
                else
                {
                    Debug.LogError("Could not load holo from FILEPATH=" + intentData);
                }
            }
            else
            {
                loadHoloFromUrl(intentData);
            }
        }

        /// <summary>
        /// The project name is the file name without its extension, so demo.holo gives "demo". The
        /// holo instance is keyed by the full file string, and the result of showHoloProject is
        /// passed straight back to the caller.
        /// </summary>
        public static bool showHoloFromFile(string fileUri, FileX targetCacheFolder)
        {
            var file = IO.uriToFilePath(fileUri);
            var nameWoE = file.GetFileNameWithoutExtension();
            var hb = newZenterioInstance(file.ToString());
            Project p = new Project();
            p.name = nameWoE;
            return hb.showHoloProject(file, targetCacheFolder, p);
        }

        /// <summary>
        /// Returns true as soon as HoloRestHelper accepts the URL, before the project arrives. A
        /// null project later only shows a toast. A loaded project first closes the start screens,
        /// then opens the holo.
        /// </summary>
        bool loadHoloFromUrl(string url)
        {
            if (HoloRestHelper.loadHoloFromUrl(url, delegate (Project loadedProject)
               {
                   if (loadedProject == null)
                   {
                       global::RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast.show("Could not load Holo-Project from URL " + url);
                   }
                   else
                   {
                       closeAllStartUis();
                       var hb = newZenterioInstance(loadedProject.name);
                       hb.showHoloFromWeb(loadedProject, cachedHolosFolder);
                   }
               }
                )
                )
            {
                return true;
            }
            else
            {
                global::RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast.show("Invalid URL " + url);
                return false;
            }
        }

        /// <summary>
        /// Steps run in order inside one try. An exception is logged and skips the remaining steps,
        /// but never reaches the caller.
        /// </summary>
        private void closeAllStartUis()
        {
            try
            {
                EventBus.RemoveEventListener(this, "qrMarkerFound");
                enableQrScanning(false);
                EventBus.Broadcast<bool>(EVENT_SHOW_HIDE_MAIN_SCREEN, false);
                destroyVrMainSceneIfNeeded();
            }
            catch (Exception e)
            {
                Log.e(e);
            }
        }

        private static void destroyVrMainSceneIfNeeded()
        {
            Singleton.aEx_GetGOSingleton(VR_MAIN_SCENE).aEx_destroy(true);
        }

        /// <summary>
        /// Removes every listener this component registered, which covers OnIntentFilter and
        /// qrMarkerFound.
        /// </summary>
        public void OnDestroy()
        {
            EventBus.RemoveAllEventListeners(this);
        }

        /// <summary>
        /// Scanning stays on when the URL is rejected, so the next detected code is tried as well.
        /// </summary>
        void onQrCodeDetected(Result scanResult, QrCodeScanner scanner)
        {
            var wasSuccessful = loadHoloFromUrl(scanResult.Text);
            if (wasSuccessful)
            {
                enableQrScanning(false);
            }
        }

        /// <summary>
        /// Each component is looked up with the same flag it is enabled with. The listener is added
        /// only while scanning is on, so detections outside scanning are not handled.
        /// </summary>
        void enableQrScanning(bool qrScanningLogicActive)
        {
            WebCamSource.instance(qrScanningLogicActive).aEx_setEnabled(qrScanningLogicActive);

            if (qrScanningLogicActive)
            {
                EventBus.AddEventListener<Result, QrCodeScanner>(this, "qrMarkerFound", onQrCodeDetected);
            }
            else
            {
                EventBus.RemoveEventListener(this, "qrMarkerFound");
            }

            ARBackground.instance(qrScanningLogicActive).aEx_setEnabled(qrScanningLogicActive);
            QrCodeScanner.instance(qrScanningLogicActive).aEx_setEnabled(qrScanningLogicActive);
        }

        /// <summary>
        /// The label includes both the name and the intent data. The tap only broadcasts, so
        /// OnIntentFilter does all the handling.
        /// </summary>
        private static GameObject addButtonToTestIntentFilters(SimpleUiScreen ui, SimpleUiFactory f, string holoname, string intentData)
        {
            return f.newButton("holo " + holoname + " via intent " + intentData,
                delegate
                {
                    EventBus.Broadcast("OnIntentFilter", intentData);
                }
            );
        }

        /// <summary>
        /// Instances are keyed "holo " plus the name, so opening a holo with the same name reuses
        /// the existing instance.
        /// </summary>
        private static Zenterio newZenterioInstance(string holoName)
        {
            return Zenterio.getOrAddInstance("holo " + holoName);
        }

        [Obsolete("add test holos via addButtonToTestIntentFilters(..) instead")]
        private GameObject newButtonForHoloFileInTestFolder(SimpleUiFactory f, string holoFileName)
        {
            var holoFile = new FileX(testHolosFolder, holoFileName, false);
            return newButtonForHoloFile(f, holoFileName, holoFile);
        }

        /// <summary>
        /// File existence is checked once, when the button is built. A missing file yields a text
        /// line instead of a button, and a failed start logs an error and keeps the start screens
        /// open.
        /// </summary>
        private GameObject newButtonForHoloFile(SimpleUiFactory f, string holoName, FileX holoFile)
        {
            if (holoFile.exists)
            {
                return f.newButton("Start " + holoName,
                    delegate
                    {
                        var hb = newZenterioInstance(holoName);
                        Project p = new Project();
                        p.name = holoName;
                        if (hb.showHoloProject(holoFile, cachedHolosFolder, p))
                        {
                            closeAllStartUis();
                        }
                        else
                        {
                            Debug.LogError("loadHoloFile failed");
                        }
                    }
                );
            }
            return f.newText("Cant find holo " + holoFile);
        }
    }
}
