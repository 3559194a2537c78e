/*
 * Loads a project's slide container from an extracted archive, shows one slide at a time under
 * this GameObject, and switches slides in response to node commands, next/previous navigation and
 * history. Loading runs showHoloFromWeb → showHoloProject → loadSlideJson → showFirstSlide, which
 * builds the shared HoloConfig and only then enters showSlide. Every later switch funnels through
 * switchToSlideX into showSlide, which updates activeSlide, slideHistory and the event bus, then
 * fades out the slide being left. Camera input modes (touch rotation, gyro sensors, stereo view)
 * are properties whose state lives in global camera components rather than in fields here. A
 * separate floorplan region overlays a plan sprite with clickable hotspots and temporarily takes
 * over those camera components.
 */
using System;
using System.Collections.Generic;
using UcCamera;
using UcGoogleAnalytics;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using UcInput;
using UcModelLoader;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Commands;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

namespace UcHoloplayer
{
    [Obsolete("Use v2 instead")]
    public class Zenterio : MonoBehaviour
    {
        /// <summary>
        /// Broadcast by showSlide with the new slide's parent floorplan whenever it differs from
        /// the cached active floorplan.
        /// </summary>
        public const string EVENT_FLOORPLAN_CHANGED = "floorplanChanged";
        /// <summary>
        /// Broadcast by showHoloFromWeb with the Project after the downloaded archive has been
        /// processed.
        /// </summary>
        public const string EVENT_OPENHOLO = "openHolo";

        /// <summary>
        /// showSlide broadcasts this with (previous slide, new slide) before activeSlide changes;
        /// the previous slide is null when the first slide is shown.
        /// </summary>
        [Obsolete("Normally use EVENT_SLIDE_CHANGED_FROM_OLD_TO_NEW instead which fires which fires after the slide change and also passed the old active slide")]
        public const string EVENT_LEAVING_CURRENT_SLIDE = "leftOldSlide";

        /// <summary>
        /// Hotspot sprites use this order while the plan sprite uses 1, so hotspots draw above the
        /// plan.
        /// </summary>
        private const int WAYPOINT_SORTING_ORDER = 2;
        public Sprite hotspotSprite { get; private set; }
        public Sprite hotspotSpriteActive { get; private set; }

        public Project project = null;
        public SlideContainer slideContainer = null;

        public Slide activeSlide { get; private set; }

        /// <summary>
        /// Cache of the floorplan that next/previous navigation walks; it is filled lazily from
        /// activeSlide or set explicitly through setActiveFloorplanSlide.
        /// </summary>
        Slide activeFloorplanslide;

        public SimpleUiScreen ui = null;

        public bool isFreshDownloaded = false;
        /// <summary>
        /// When true, the handsfree auto-cursor clicker stays on even outside stereo mode (see the
        /// stereoMode setter).
        /// </summary>
        public bool alwaysUseHandsfreeClick = false;
        /// <summary>
        /// Slides that were left, most recent on top; showSlide pushes to it and
        /// jumpBackInSlideHistory pops from it.
        /// </summary>
        Stack<Slide> slideHistory = new Stack<Slide>();
        /// <summary>
        /// Shared by every HoloConfig created here, including the hidden one used for neighbour
        /// preloading.
        /// </summary>
        ModelLoader modelLoader = new ModelLoader();
        /// <summary>
        /// Stays null until showFirstSlide runs; showSlide writes config.show, so slides can only
        /// be shown after that point.
        /// </summary>
        public HoloConfig config = null;
        /// <summary>
        /// Queue for background slide preloading; clearExistingDownloadCacheTasks aborts whatever
        /// is still pending in it.
        /// </summary>
        TaskQueueV3<bool> downloadSlidesTasks = new TaskQueueV3<bool>(2);

        /// <summary>
        /// One Zenterio per holo name: the named singleton GameObject is created if missing and the
        /// component is added only if absent, so repeated calls return the same instance.
        /// </summary>
        public static Zenterio getOrAddInstance(string holoName)
        {
            var zenterioGORoot = Singleton.aEx_GetOrAddGOSingleton(holoName);
            return zenterioGORoot.aEx_GetOrAddComponent<Zenterio>();
        }

        /// <summary>
        /// The lookup happens only when the cache is empty; afterwards the cached floorplan is
        /// returned until setActiveFloorplanSlide replaces it.
        /// </summary>
        internal Slide getActiveFloorplanSlide()
        {
            if (activeFloorplanslide == null)
            {
                activeFloorplanslide = activeSlide.getParentFloorplan();
            }

            return activeFloorplanslide;
        }

        internal void setActiveFloorplanSlide(Slide floorplanSlide)
        {
            this.activeFloorplanslide = floorplanSlide;
        }

        internal Stack<Slide> getSlideHistory()
        {
            return slideHistory;
        }

        /// <summary>
        /// Assigned in Awake, so with several holos it refers to whichever one awoke last; the
        /// floorplan methods read stereoMode and the GameObject through it.
        /// </summary>
        [Obsolete("use getComponent instead, might be possible to have multiple holos shown at once in the future!")]
        public static Zenterio instance { get; private set; }

        /// <summary>
        /// The static instance always points to the most recently awoken Zenterio; older ones stay
        /// alive but lose the static reference.
        /// </summary>
        public void Awake()
        {
            instance = this;

        }

        /// <summary>
        /// Each enable disables the QR scanner, loads the two hotspot sprites used by addHotspotGO,
        /// caps the frame rate at 60 and attaches the light render settings to the main camera.
        /// </summary>
        public void OnEnable()
        {
            QrCodeScanner.instance(false).aEx_setEnabled(false);
            hotspotSprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint");
            hotspotSpriteActive = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint_block_selected");

            Application.targetFrameRate = 60;

            UserHead.mainCamera.aEx_addChild(LightSettingsHelper.getLightRenderSettings());
        }

        #region Init
        [Obsolete]
        public bool showHoloFromWeb(Project p, FileX folderToExtractTo, Action<bool> onProjectLoaded = null)
        {
            // The same task name is reported at 0 before the download and at 100 in the completion
            // callback, so the progress screen treats both as one task.
            string taskName = "downloadHoloFile";
            ProgressScreen.showProgress(taskName, 0);
            // The returned bool is the download call's result; the loading result reaches the
            // caller only through onProjectLoaded, after showHoloProject has run and openHolo has
            // been broadcast.
            return p.downloadZippedSlideContainerFile(
                folderToExtractTo,
                projectPath =>
                {
                    AnalyticsHelper.TrackEvent("LoadHolo", "from web");
                    ProgressScreen.showProgress(taskName, 100);

                    bool b = showHoloProject(projectPath, folderToExtractTo, p);

                    EventBus.Broadcast(EVENT_OPENHOLO, p);

                    if (onProjectLoaded != null)
                    {
                        onProjectLoaded(b);
                    }
                });
        }

        internal SlideContainer getHoloProject()
        {
            return this.slideContainer;
        }

        /// deprecated. outdated logic for new slideContainer
        /// <summary>
        /// Loads the holo.
        /// </summary>
        [Obsolete]
        public bool showHoloProject(FileX zippedHoloFilePath, FileX folderForAllCachedHolos, Project p)
        {
            // The project is stored first because showFirstSlide later reads its name and id for
            // the window title, and slide loading reads its folder.
            this.project = p;
            string taskName = "processHoloFile";
            ProgressScreen.showProgress(taskName, 0);

            AnalyticsHelper.TrackScreen("Show Holo");

            // A missing archive ends the call before anything is extracted or loaded, leaving the
            // progress screen at 0.
            if (!zippedHoloFilePath.exists)
            {
                Log.e("The file " + zippedHoloFilePath + " does not exist!");
                return false;
            }

            // Each project is extracted into its own child folder named after the project id,
            // inside the shared cache folder.
            FileX targetProjectFolder = folderForAllCachedHolos.getChild(p.id ?? "", false);
            //extract the file
            ZipHelperV2.unzip(zippedHoloFilePath.path, targetProjectFolder.path);

            // The project metadata is written next to the extracted slides, so the folder holds
            // both the project and its slides.json.
            p.saveProjectToJson(targetProjectFolder);

            ProgressScreen.showProgress(taskName, 80);

            bool res = false;
            // The first slide is shown only if slides.json yielded a container.
            if (this.loadSlideJson(p, targetProjectFolder))
            {
                res = showFirstSlide(slideContainer);
            }
            ProgressScreen.showProgress(taskName, 100);

            return res;
        }

        /// <summary>
        /// Order matters: the start slide is resolved first, so a container without one returns
        /// false before any config or UI exists; the config is then built before showSlide, which
        /// depends on it.
        /// </summary>
        internal bool showFirstSlide(SlideContainer container)
        {
            Slide firstSlide = ZenterioV2Helper.getSlideToStartWith(container);
            if(firstSlide == null)
            {
                return false;
            }


            bool res = false;

            config = new HoloConfig(modelLoader);
            // HoloConfig receives createCommandDelegate, which turns a node's command into the
            // UnityAction that runs when the node is used.
            config.onCreateCommandForNode = this.createCommandDelegate;

            res = showSlide(firstSlide);
            this.setupFlyingMenuContainer();

            // HMD devices get the network factory; otherwise the 2D HUD is shown only when not in
            // stereo mode.
            if (VRHelper.IsHmd())
            {
                ZenterioNetworkFactory.instance(true);
            }
            else if (!this.stereoMode)
            {
                this.show2dHUD();
            }

            gameObject.aEx_GetOrAddComponent<Controller.KeyboardInputControl>();

            // The window title changes only when the first slide actually loaded.
            if (res)
            {
                SystemHelper.setWindowTitle("Project " + this.project.name + " (ID: " + this.project.id + ")");
            }

            return res;
        }

        /// <summary>
        /// Idempotent: the radial menu is shown only if the screen does not already have one, and
        /// the controller is fetched or added rather than duplicated.
        /// </summary>
        private void setupFlyingMenuContainer()
        {
            GameObject flyingMenu = getFlyingMenuContainer();
            var uis = flyingMenu.aEx_GetOrAddComponent<SimpleUiScreen>();
            if (uis.getCurrentUiModifier<FlyingRadialMenu>() == null)
            {
                uis.show(ScriptableObject.CreateInstance<FlyingRadialMenu>());
            }

            flyingMenu.aEx_GetOrAddComponent<FlyingMenuController>().aEx_setEnabled(true);
        }

        /// <summary>
        /// Load the ProjectJson
        /// </summary>
        /// fills all models with json data   
        private bool loadSlideJson(Project p, FileX targetProjectFolder)
        {
            // slides.json lies directly in the project folder; when updateToLatestDatamodel
            // reports a change, the upgraded container is written back to the same file.
            var f = targetProjectFolder.getChild("slides.json", true);
            slideContainer = f.loadJsonFile<SlideContainer>();
            if (slideContainer.updateToLatestDatamodel(p))
            {
                IO.saveToJsonFile(slideContainer, f);
            }

            return slideContainer != null;
        }

        /// <summary>
        /// Relies on slideContainer having already been assigned, because nothing here loads it;
        /// only the project reference is replaced.
        /// </summary>
        internal void showHoloProjectV2(Project project)
        {
            this.project = project;

            this.showFirstSlide(slideContainer);
        }

        #region 2d
        void show2dHUD()
        {
        }
        #endregion

        #endregion

        #region Old Floorplan Viewer
        public GameObject getFlyingMenuContainer()
        {
            return gameObject.aEx_GetOrAddChild("FlyingMenuContainer");
        }

        /// <summary>
        /// Sensors are switched off and the head rotation reset before the GameObject tree is
        /// destroyed, so the camera does not keep the holo's orientation; unloading unused assets
        /// then frees what the destroyed slides used.
        /// </summary>
        internal void closeHolo()
        {
            useSensors = false;
            UserHead.transform.localRotation = Quaternion.identity;
            gameObject.aEx_destroyAllChildren();
            gameObject.aEx_destroy();
            Resources.UnloadUnusedAssets();
        }
        #endregion

        #region Main Logic to laod/unload slides etc

        /// <summary>
        /// Shows a slide under this GameObject and makes it active, returning false for null input,
        /// for the already active slide, or when loading throws.
        /// </summary>
        bool showSlide(Slide newSlideToShow)
        {
            if (newSlideToShow == null)
            {
                Log.e("Passed slide was null, cant show slide");
                return false;
            }


            config.show = true;
            Slide prevSlide = activeSlide;

            if (prevSlide != null)
            {
                // Switching to the active slide is rejected before history or events are touched.
                if (prevSlide == newSlideToShow)
                {
                    Log.e("Cant switch to already active slide");
                    return false;
                }

                // Only a previously active slide is recorded, so the first slide never enters
                // history.
                this.slideHistory.Push(prevSlide);
            }

            // activeSlide still holds the slide being left here, so the cache fills with that
            // slide's floorplan and the comparison below tells whether the new slide lies in a
            // different floorplan.
            if (this.activeFloorplanslide == null)
            {
                this.activeFloorplanslide = this.activeSlide.getParentFloorplan();
            }

            EventBus.Broadcast(EVENT_LEAVING_CURRENT_SLIDE, prevSlide, newSlideToShow);

            if (newSlideToShow.getParentFloorplan() != this.getActiveFloorplanSlide())
            {
                EventBus.Broadcast(EVENT_FLOORPLAN_CHANGED, newSlideToShow.getParentFloorplan());
            }

            // activeSlide is switched before loading so setPlayerStateForSlide and later handlers
            // see the new slide.
            this.activeSlide = newSlideToShow;



            try
            {
                // The slide content is created under this GameObject; load errors reported through
                // the callback are logged rather than thrown.
                newSlideToShow.loadSlide(config, this.project.getProjectFolder(), e => Log.e(e), this.gameObject);
                newSlideToShow.createdSlideObject.aEx_SetActive(true);

                this.setPlayerStateForSlide(newSlideToShow);
                ZenterioV2Helper.applyCamRotationAndFovFromSlide(newSlideToShow, this.useSensors);

                // Both events fire only after a successful load; slideChanged carries the old and
                // new slide.
                EventBus.Broadcast("enteredNewSlide", newSlideToShow);
                EventBus.Broadcast("slideChanged", prevSlide, newSlideToShow);
                return true;
            }
            catch (Exception e)
            {
                Log.e("failed loadSlide: " + e);
            }

            return false;
        }


        /// <summary>
        /// Picks the input setup by slide kind, checked in order: 360, AR without marker, AR with
        /// marker; any other combination is only logged with its markerType and slideType.
        /// </summary>
        void setPlayerStateForSlide(Slide newSlideToShow)
        {
            if (newSlideToShow.is360Slide())
            {
                //only make it visible for 360 slides in stereoMode
                this.getFlyingMenuContainer().aEx_SetActive(this.stereoMode);

                this.useRotationViaTouch = true;
                this.showMarker3dModel = true;
            }
            else if (newSlideToShow.isArWithoutMarkerSlide())
            {
                setupFor3dSlideWithoutMarker(newSlideToShow);
            }
            else if (newSlideToShow.isArWithMarkerSlide())
            {
                setupForArWithMarkerSlide(newSlideToShow);
            }
            else
            {
                Log.e("Can't handle slide: markerType=" + newSlideToShow.markerType + ", slideType=" + newSlideToShow.slideType);
            }

        }

        /// <summary>
        /// Adds an ObjectGrabber so the slide object can be grabbed. Touch rotation is set to the
        /// opposite of the resulting sensor state: outside stereo mode sensors go off and touch
        /// rotation on, but in stereo mode the useSensors setter keeps the sensors on, so touch
        /// rotation ends up off.
        /// </summary>
        private void setupFor3dSlideWithoutMarker(Slide newSlideToShow)
        {
            this.useSensors = false; // because can't handle landscape mode of Iphone (for debug purpose) and sensors don't work when flying in a VR headset
            newSlideToShow.createdSlideObject.aEx_GetOrAddComponent<ObjectGrabber>();

            this.useRotationViaTouch = !this.useSensors;
        }

        /// <summary>
        /// Both marker types hide the flying menu; marker UI is then shown and both sensors and
        /// touch rotation are turned off, with the sensor change again ignored in stereo mode.
        /// </summary>
        private void setupForArWithMarkerSlide(Slide newSlideToShow)
        {
            switch (newSlideToShow.markerType)
            {
                case "TYPE_2D":
                    getFlyingMenuContainer().SetActive(false);
                    break;
                case "TYPE_3D":
                    getFlyingMenuContainer().SetActive(false);
                    break;
            }
            showMarker3dModel = true;

            useSensors = false;
            useRotationViaTouch = false;
        }

        [Obsolete("use extension instead")]
        public void loadThumnailForSlide(Slide s, Action<FileX> onLoaded)
        {
            s.loadThumnailForSlide(
                project.getProjectFolder(),
                onLoaded);
        }

        [Obsolete("use extension instead")]
        public void loadBrandingLogo(Branding b, int slideId, Action<FileX> onLoaded)
        {
            b.loadBrandingLogo(
                slideId,
                project.getProjectFolder(),
                onLoaded
                );
        }
        #endregion

        #region Helpers
        /// <summary>
        /// If the command parses as JSON instructions, the node gets an animation built from them
        /// on its GameObject; otherwise the returned delegate calls executeCommand with the
        /// captured command, object and folder when invoked.
        /// </summary>
        private UnityAction createCommandDelegate(Node n, FileX extractTo, GameObject nodeObj)
        {
            var command = n.command;
            InfoTextTables animation = SceneController.valueIsJsonInstructions(command);
            if (animation != null)
            {
                return AnimationController.createAnimationForJsonCommand(animation, nodeObj);
            }
            else
            {
                return (() => { executeCommand(command, nodeObj, extractTo); });
            }
        }

        public void executeCommand(HoloCommand command, GameObject goWithCommand, FileX extractTo)
        {
            // In stereo mode a command runs only if StereoModeController allows it on click;
            // otherwise the click does nothing.
            if (stereoMode && !StereoModeController.shouldEnableOnClickInStereoMode(command))
            {
                return;
            }

            switch (command.name)
            {
                case "gotoSlide":
                    gotoSlide(command.value.getGotoCmdTargetSlideId());
                    break;
                case "openUrl":
                    ShareHelper.openUrl((string)command.value.url);
                    break;
                case "showInfoText":
                    DialogBoxOverlayV2.showInfo("Info", command.value.info, "Close", () => { });
                    break;
                case "showWarningText":
                    DialogBoxOverlayV2.showError("Warning", command.value.warningText, "Close", () => { });
                    break;
                // Each listed group on the active slide has its visibility flipped, so invoking
                // the same command twice restores the original state.
                case "showHide":
                    foreach (var groupId in command.value.groupIDs)
                    {
                        showHideGroupNode(activeSlide, groupId);
                    }
                    break;

                case "attachFile":
                    // The file name is delivered through a callback, and the file is then resolved
                    // inside the project folder and shown next to the node that carried the
                    // command.
                    command.getFileNameForCommandFile(fileName => HoloCommandShowFileHelper.showFile(project.getProjectFolder().getChild(fileName, true), goWithCommand));
                    break;
                case "sendMail":
                    ShareHelper.sendMail(command.value.mailAddress);
                    break;
                case "callNumber":
                    // The number is appended to a tel: URI, so "123" opens "tel:123" through the
                    // platform URL handler.
                    Application.OpenURL("tel:" + command.value.telNumber);
                    break;
                case "addSound":
                    playAudioCommand(command, extractTo, goWithCommand);
                    break;

                default:
                    Log.e("Can't handle command " + command.name);
                    break;
            }
        }

        /// <summary>
        /// Unknown group ids are skipped because the lookup result is checked for null before
        /// toggling.
        /// </summary>
        static void showHideGroupNode(Slide activeSlide, string groupId)
        {
            var groupNode = activeSlide.getOuterGroupNode(groupId);
            if (groupNode != null)
            {
                var v = groupNode.getGroupVisibility();
                groupNode.setGroupVisibility(!v);
            }
        }

        /// <summary>
        /// Acts as a toggle: a node whose sound player is already playing is stopped and nothing
        /// else happens.
        /// </summary>
        private void playAudioCommand(HoloCommand c, FileX extractTo, GameObject nodeObj)
        {
            var g = nodeObj.aEx_GetOrAddChild("SoundPlayer");
            var sp = g.aEx_GetOrAddComponent<SoundPlayer>();

            if (sp.isPlaying())
            {
                sp.stopSound();
                return;
            }


            // The file name arrives through a callback, so the player setup is marshalled onto the
            // main thread, where Unity objects may be touched.
            c.getFileNameForCommandFile(fallbackFileName =>
            {
                var fileName = fallbackFileName;
                MainThread.InvokeAsync(() =>
                {
                    FileX soundFile = extractTo.getChild(fileName, false);
                    sp.config(c.value.repeat, c.value.autoplay, (string)c.value.urlToAudio, extractTo, fallbackFileName);
                    // With autoplay set, playSound is not called here because && short-circuits;
                    // without it, a failed playSound on desktop falls back to showing the sound
                    // file itself.
                    if (!c.value.autoplay && !sp.playSound())
                        if (SystemHelper.isDesktop())
                        {
                            HoloCommandShowFileHelper.showFile(project.getProjectFolder().getChild(fallbackFileName, true), nodeObj);
                        }
                });
            });
        }

        #region holo logic
        /// <summary>
        /// Resolves the id within the loaded container; an unknown id yields null, which makes the
        /// switch below return false.
        /// </summary>
        public void gotoSlide(long sId)
        {
            var targetSlide = this.slideContainer.getSlideForId(sId);

            this.switchToSlideWithSimilarTimestampToCurrentSlide(targetSlide);
        }

        /// <summary>
        /// Time-travel parents are replaced by their child with the closest timestamp to the
        /// current slide, so moving between them keeps the same moment; the substitution is skipped
        /// when that match is the current slide itself.
        /// </summary>
        public bool switchToSlideWithSimilarTimestampToCurrentSlide(Slide slideToSwitchTo)
        {
            if (slideToSwitchTo == null)
            {
                return false;
            }

            if (slideToSwitchTo.isTimetravelParent() && this.activeSlide.hasValidTimeStamp())
            {
                var closestTimeSlide = slideToSwitchTo.getSlideWithSimilarTimestamp(this.activeSlide);
                if (closestTimeSlide != this.activeSlide)
                {
                    slideToSwitchTo = closestTimeSlide;
                }
            }

            return switchToSlideX(slideToSwitchTo);
        }

        /// <summary>
        /// Returns true only when showSlide succeeded; a same-slide request, a null slide or any
        /// exception gives false.
        /// </summary>
        public bool switchToSlideX(Slide slideToSwitchTo)
        {
            if (slideToSwitchTo == null)
            {
                return false;
            }

            bool res = false;
            try
            {
                var oldSlide = activeSlide;
                if (oldSlide == slideToSwitchTo)
                {
                    Debug.LogWarning("cant switch to already current slide");
                    return false;
                }

                var targetSlide = slideToSwitchTo;
                // A floorplan slide with nodes is never shown itself: the request lands on the
                // first entry of slideNodesV2.
                if (slideToSwitchTo.isFloorplanSlide() && slideToSwitchTo.slideNodesV2.isNullOrEmpty() == false)
                {
                    //redirect from floorplanslide to the first waypoint
                    targetSlide = slideToSwitchTo.slideNodesV2[0];
                }

                res = showSlide(targetSlide);

                // The old slide is faded out only after the new one loaded, so a failed switch
                // leaves the old slide's object in place.
                if (res == true)
                {
                    this.fadeOudOldSlide(oldSlide);

                }
            }
            catch (Exception e)
            {
                Log.e("switchToSlideX: " + e);
            }

            return res;
        }

        //makes objects invisible
        void enableCurrentScene(bool enable)
        {
            // The slide's scene object is found as a child named after the active slide's
            // slideName.
            var holoSceneGO = this.gameObject.aEx_GetChild(this.activeSlide.slideName);
            holoSceneGO.aEx_SetActive(enable);
        }

        /// <summary>
        /// Starts the fade-out of a slide's scene object and returns false when there is no slide
        /// or no created object.
        /// </summary>
        bool fadeOudOldSlide(Slide slideToFadeOut)
        {
            if (slideToFadeOut == null || slideToFadeOut.createdSlideObject == null)
            {
                return false;
            }

            var outerGo = slideToFadeOut.createdSlideObject;
            var innerSlideContent = outerGo.aEx_GetChild(0);
            Action<GameObject> fadeOutCompleteHandler = slideContentObject =>
            {
                if (outerGo == null)
                {
                    innerSlideContent.aEx_destroy();
                    outerGo.aEx_destroy();
                    outerGo = null;
                }
                Resources.UnloadUnusedAssets();
            };

            // Off HMD, the inner content is reparented to the main camera and the outer object
            // destroyed immediately, so the fading content follows the camera and the slide's
            // object reference is cleared at once.
            if (!VRHelper.IsHmd())
            {
                innerSlideContent.transform.parent = Camera.main.transform;
                slideToFadeOut.createdSlideObject.aEx_destroy();
                slideToFadeOut.createdSlideObject = null;
            }
            // Shrinks the content before the fade, e.g. a scale of (1,1,1) becomes (0.8,0.8,0.8).
            innerSlideContent.transform.localScale *= 0.8f;

            var mc = innerSlideContent.AddComponent<SlideFadeOutAnimation>();
            // The handler runs when SlideFadeOutAnimation reports completion and ends by unloading
            // unused assets.
            mc.onFadeOutComplete = fadeOutCompleteHandler;

            return true;

        }

        [Obsolete("Will not work correctly at the moment because it uses .getNextSlide and .getPreviousSlide")]
        void loadAssetsForNeighbourSlidesOf(Slide currentSlide)
        {
            // A hidden copy of the config (show = false) shares the model loader, so neighbours
            // load without appearing.
            var cfg = new HoloConfig(config.modelLoader);
            cfg.show = false;

            // Pending preload tasks are cancelled first, so only the neighbours of the current
            // slide are queued: next slide, every goto target found in its nodes, then previous
            // slide.
            this.clearExistingDownloadCacheTasks();
            downloadSlidesTasks.addTask(() => this.slideContainer.slides.getNextSlide(currentSlide).loadSlide(cfg, project.getProjectFolder(), e => Log.e(e)));

            foreach (var n in currentSlide.nodes)
            {
                var targetSlide = ZenterioV2Helper.getTargetSlideInGotoCommand(this.slideContainer, n.command);
                if (targetSlide != null)
                {
                    downloadSlidesTasks.addTask(() => targetSlide.loadSlide(cfg, project.getProjectFolder(), e => Log.e(e)));
                }
            }
            downloadSlidesTasks.addTask(() => this.slideContainer.slides.getPreviousSlide(currentSlide).loadSlide(cfg, project.getProjectFolder(), e => Log.e(e)));
        }

        static TaskQueueV3<bool> newDownloadQueue()
        {
            return new TaskQueueV3<bool>(5);
        }

        void clearExistingDownloadCacheTasks()
        {
            downloadSlidesTasks.AbortAndCancelAllTasks();
        }


        #endregion

        #region slide navigation

        //enabylign and disablign the arrow when you have no more slides to the left/right

        public bool hasPreviousSlide()
        {
            return this.getPreviousSlidesToShow() != null;
        }

        public bool switchToPreviousSlide()
        {

            // A null or failed target makes the device vibrate once and the method return false;
            // switchToNextSlide behaves the same way.
            var prevSlide = this.getPreviousSlidesToShow();
            if (!this.switchToSlideWithSimilarTimestampToCurrentSlide(prevSlide))
            {
                CommandDeviceVibrate.vibrateOnce();
                return false;
            }
            return true;
        }

        public bool hasNextSheet()
        {

            return this.GetNextSlideToShow() != null;
        }

        public bool switchToNextSlide()
        {
            var nextSlide = this.GetNextSlideToShow();

            if (!this.switchToSlideWithSimilarTimestampToCurrentSlide(nextSlide))
            {

                CommandDeviceVibrate.vibrateOnce();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Next and previous are taken within the active floorplan's slideNodesV2 relative to
        /// activeSlide; without an active floorplan both return null, so the has* checks report
        /// false.
        /// </summary>
        private Slide GetNextSlideToShow()
        {
            var currentFP = this.getActiveFloorplanSlide();
            if (currentFP == null)
            {
                return null;
            }
            return currentFP.slideNodesV2.getNextSlide(this.activeSlide);
        }

        private Slide getPreviousSlidesToShow()
        {
            var currentFP = this.getActiveFloorplanSlide();
            if (currentFP == null)
            {
                return null;
            }
            return currentFP.slideNodesV2.getPreviousSlide(this.activeSlide);
        }

        /// <summary>
        /// Walks back in slide-history by 2 steps
        /// </summary>
        /// <returns><c>true</c>, if in slide history was jumped, <c>false</c> otherwise.</returns>
        public bool jumpBackInSlideHistory()
        {
            // showSlide pushes the slide being left, so after a successful switch the second Pop
            // discards that fresh entry and the history shrinks instead of growing back.
            if (this.slideHistory.Count < 1)
            {
                return false;
            }

            var prevSlide = this.slideHistory.Pop();
            var switchedimation = this.switchToSlideX(prevSlide);
            this.slideHistory.Pop();

            return switchedimation;
        }
        #endregion

        /// <summary>
        /// State lives in the RotationByTouchV2 component, so the getter reflects the component's
        /// enabled flag; the setter toggles touch rotation and zoom together, then recomputes the
        /// rotation fuser from both input flags.
        /// </summary>
        public bool useRotationViaTouch
        {
            set
            {
                RotationFuser.instance(value);
                RotationByTouchV2.instance(value).aEx_setEnabled(value);
                ZoomableV2.instance(value).aEx_setEnabled(value);
                ZenterioV2Helper.updateRotationFuserState(useSensors, useRotationViaTouch);
            }

            get
            {
                return RotationByTouchV2.instance(false).aEx_isEnabled();
            }
        }

        public bool useSensors
        {
            set
            {
                // Turning sensors off is refused while stereo mode is active; turning them on is
                // always passed through.
                if (value == false)
                {
                    if (stereoMode)
                    {
                        Debug.LogWarning("Will not turn of sensors while cardboard mode is active");
                        return;
                    }
                }

                RotationFuser.instance(value);
                GyroControllerV3.instance(value).aEx_setEnabled(value);

                ZenterioV2Helper.updateRotationFuserState(useSensors, useRotationViaTouch);
            }
            get
            {
                // Reports true only when the device has a gyroscope and the gyro controller is
                // enabled, so on hardware without a gyroscope it reads false even after being set
                // to true.
                return SystemInfo.supportsGyroscope && GyroControllerV3.instance(false).aEx_isEnabled();
            }
        }

        public void blockPitchUpDown(bool block)
        {
            RotationFuser.instance().blockPitchUpDown = block;
        }

        /// <summary>
        /// makes the marker visible
        /// </summary>
        public bool showMarker3dModel
        {
            // Only marker objects whose parent is active in the hierarchy are switched, and errors
            // during the search or toggling are logged instead of thrown.
            set
            {
                try
                {
                    var markerUiElements = CoreUnityExtensions.aEx_FindGameObjectsWithTagSmart("MarkerUiTag");
                    if (markerUiElements == null || markerUiElements.Length == 0)
                    {
                        return;
                    }

                    foreach (var m in markerUiElements)
                    {
                        if (m.aEx_GetParent().activeInHierarchy)
                        {
                            m.SetActive(value);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.e(e);
                }
            }
            get
            {
                // True as soon as any tagged marker object is active in the hierarchy.
                var markerUiElements = CoreUnityExtensions.aEx_FindGameObjectsWithTagSmart("MarkerUiTag");

                foreach (var m in markerUiElements)
                {
                    if (m.activeInHierarchy)
                    {
                        return true;
                    }
                }

                return false;
            }
        }


        public bool stereoMode
        {
            set
            {
                // StereoView is switched first, so the stereoMode getter already returns the new
                // value when useSensors is set below; this is what lets sensors be turned off when
                // leaving stereo mode.
                StereoView.instance(value).aEx_setEnabled(value);

                if (value)
                {
                    // Entering stereo forces sensors on, clears any touch rotation offset and
                    // destroys the 2D HUD child; leaving turns sensors off and calls show2dHUD.
                    this.useSensors = true;
                    resetPossibleTouchRotation();

                    //remove the 2d hud
                    this.gameObject.aEx_GetChild("Holo2dHUD").aEx_destroy();
                }
                else
                {
                    this.useSensors = false;
                    show2dHUD();
                }
                // The auto-cursor clicker is on in stereo mode or whenever alwaysUseHandsfreeClick
                // is set.
                HandsfreeClick.useAutoCursorClicker(alwaysUseHandsfreeClick || value);


                return;
            }
            get
            {
                return StereoView.instance(false).aEx_isEnabled();
            }
        }

        private static void resetPossibleTouchRotation()
        {
            // Does nothing when the main camera has no RotationFuser.
            var rt = Camera.main.gameObject.GetComponent<RotationFuser>();
            if (rt != null)
            {
                rt.resetTouchRotation();
            }
        }
        #endregion


        #region Floorplan Viewer 
        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        void destroyFloorplanGameobject()
        {
            // Uses the static instance's "Floorplan" child, creating it if absent, then closes it
            // like any floorplan wrapper.
            var FpwViewerRootGO = instance.gameObject.aEx_GetOrAddChild("Floorplan");
            closeFloorplan(FpwViewerRootGO);
        }


        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        internal void showActiveFloorplan(GameObject fpWrapper, Slide floorplanSlide)
        {
            if (floorplanSlide == null)
            {
                return;
            }

            // Hides the flying menu and the current scene, then hands the camera to floorplan mode
            // before the plan sprite is loaded.
            getFlyingMenuContainer().aEx_SetActive(false);
            this.enableCurrentScene(false);
            resetCamComponentsForFloorplan(true);
            showFloorplanSprite(fpWrapper, floorplanSlide.floorplanDetails);
        }

        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        internal void showActiveFloorplan(GameObject fpWrapper)
        {
            // Requires the container to have floorplan slides and an active floorplan; otherwise
            // it logs and returns without showing anything.
            if (this.slideContainer.getFloorplanSlides().isNullOrEmpty() || this.getActiveFloorplanSlide() == null)
            {
                Log.e("showFirstFloorplan::slide doesn't have floorplan slide");
                return;
            }

            this.showActiveFloorplan(fpWrapper, this.getActiveFloorplanSlide());
        }


        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        private async void showFloorplanSprite(GameObject fpWrapper, Floorplan plan)
        {
            // The sprite is set up only after the floorplan download task completes.
            await plan.downloadFloorplan(
                this.project.getProjectFolder(), 30);
                {
                    this.setupFloorplanSprite(fpWrapper, plan);
                }
        }

        /// <summary>
        /// Uses to setup the floorplans when the project is as the opened "holo" currently
        /// </summary>
        /// <param name="fpWrapper"></param>
        /// <param name="floorplan"></param>
        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        internal void showFloorplan(GameObject fpWrapper, Floorplan floorplan)
        {
            // The flying menu is hidden even when the method then returns early because the
            // container has no floorplan slides.
            getFlyingMenuContainer().aEx_SetActive(false);

            if (this.slideContainer.getFloorplanSlides().isNullOrEmpty())
            {
                Log.e("showFirstFloorplan::slide doesn't have floorplan slide");
                return;
            }

            this.setupFloorplanSprite(fpWrapper, floorplan);


        }

        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        void setupFloorplanSprite(GameObject fpWrapper, Floorplan floorplan)
        {
            // The plan image is resolved from the floorplan's folder inside the project folder and
            // loaded as a sprite.
            var floorplanImg = floorplan.getUploadedFloorplanFilename(floorplan.getFloorplanFolder(this.project.getProjectFolder()));

            var planGo = fpWrapper.aEx_GetOrAddChild("fpImg");
            var sprRenderer = planGo.aEx_GetOrAddComponent<SpriteRenderer>();
            var baseTex = IO.loadAsset<Sprite>(floorplanImg);
            sprRenderer.sprite = baseTex;
            sprRenderer.sortingOrder = 1; //otherwise waypoints are behind plan? thx unity

            // When the plan object is destroyed, the texture behind its sprite is destroyed too,
            // so the loaded image does not outlive the plan.
            planGo.AddComponent<OnDestroyListener>().onDestroy = () =>
            {

                Texture2D oldTex = (sprRenderer.sprite.texture);
                if (oldTex != null)
                {
                    oldTex.destroy();
                }
            };

            // height receives the sprite's x extent and width its y extent; initLocalPos and
            // addHotspotGO use them in that same pairing.
            var height = sprRenderer.bounds.size.x;
            var width = sprRenderer.bounds.size.y;

            planGo.transform.localScale = new Vector3(1, 1, 1);
            planGo.aEx_GetOrAddComponent<DragableObjectOldEventSystem>().aEx_setEnabled(true);

            // Runs one update later; existing children of the plan are removed before hotspots are
            // added, so repeated setup does not duplicate them.
            fpWrapper.execOnNextUpdate(() =>
            {
                this.initLocalPos(planGo, height, width);

                if (floorplan.hotspotsV2 != null)
                {
                    planGo.aEx_destroyAllChildren();
                    foreach (var spot in floorplan.hotspotsV2)
                    {
                        addHotspotGO(spot, height, width, fpWrapper, planGo);
                    }
                }
            });
        }

        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        private static void resetCamComponentsForFloorplan(bool floorplanIsActive)
        {
            GyroControllerV3.instance(false).aEx_setEnabled(!floorplanIsActive);
            RotationFuser.instance().aEx_setEnabled(!floorplanIsActive);
            RotationByTouchV2.instance().aEx_setEnabled(!floorplanIsActive);
            var zoomable = ZoomableV2.instance();
            zoomable.aEx_setEnabled(true);
            zoomable.minFov = 2;
            zoomable.maxFov = 90;
            //set default fovs for head and all virtual cams attached to it
            UserHead.resetVirtualCamFovs();
        }

        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        private void initLocalPos(GameObject planGO, float height, float width)
        {
            // Moves the plan along the camera's line of sight until it fits the view. Example:
            // viewRange (4, 3), width 2 and height 1 give scale factors 2 and 3; the smaller, 2,
            // halves the distance to the centre point, so the plan appears twice as large.
            var cam = UserHead.mainCamera.GetComponent<Camera>();

            //find out by how much it has to be scaled, so that an object is fully visible given a screen width x height
            Vector3 centerPosition;
            Vector2 viewRange;
            cam.calcWorldSpaceCoordsToCenterObject(out centerPosition, out viewRange, 0.5f);
            var scaleByWidth = viewRange.x / width;
            var scaleByHeight = viewRange.y / height;
            var scaleByWhatFits = scaleByWidth < scaleByHeight ? scaleByWidth : scaleByHeight;
            var distToCam = centerPosition - cam.transform.position;
            distToCam *= 1f / scaleByWhatFits;
            //scale
            planGO.transform.localPosition = cam.transform.position + distToCam;
            //also make the rotation fit, but not the scale

            planGO.transform.localRotation = cam.transform.rotation;
        }

        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        private void addHotspotGO(FloorplanItem spot, float height, float width, GameObject fpWrapper, GameObject planGo)
        {
            var hotspotGo = planGo.aEx_addChild(new GameObject("hotspot"));

            var r = hotspotGo.AddComponent<SpriteRenderer>();
            r.sortingOrder = WAYPOINT_SORTING_ORDER;

            // The hotspot of the slide that is currently active gets the highlighted sprite; all
            // others get the plain one.
            var spr = spot.sId.Equals(this.activeSlide.sId) ? hotspotSpriteActive : hotspotSprite;
            r.sprite = spr;

            // Clicking a hotspot closes the floorplan overlay.
            hotspotGo.aEx_GetOrAddComponent<OnClickCommand>().onClick = (eventData) =>
            {
                closeFloorplan(fpWrapper);
            };

            normalizeWPSize(hotspotGo, planGo);

            // The plan takes the camera's rotation in initLocalPos, so a negative local z places
            // the hotspot slightly toward the camera, in front of the plan.
            var zOffset = -0.1f; //we dont have a seperate camera that only busies itself with <=0
            // Spot coordinates are fractions of the plan mapped around its centre: with height 4
            // and spot.x 0.25, the x position is 4·0.25 − 2 = −1; spot.x 0 gives the left edge at
            // −2.
            hotspotGo.transform.localPosition = new Vector3(height * (spot.x) - (height / 2), width * (spot.y) - (width / 2), zOffset);

        }

        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        private void normalizeWPSize(GameObject go, GameObject fpGo)
        {
            // Target on-screen size is a tenth of the mean screen dimension, divided by the plan's
            // scale magnitude. Example: 1920×1080 gives 1500; at lossyScale (1,1,1), magnitude √3
            // ≈ 1.732, that becomes about 866, then about 86.6.
            var a = (Screen.height + Screen.width) / 2f;

            a /= fpGo.transform.lossyScale.magnitude; //parent must have scale of 1
            a *= 0.1f;

            var scaler = go.aEx_GetOrAddComponent<LockToScreenSize>();
            scaler.sizeOnScreen = a;
            scaler.maxScaleFactor = 1;

            Log.e("waypointFirstScale: " + this.waypointFirstScale);
            // waypointFirstScale starts at −1, so setFirstScale is skipped until it holds a
            // positive value.
            if (this.waypointFirstScale > 0)
            {
                scaler.setFirstScale(this.waypointFirstScale);
            }

            scaler.resize();
        }

        float waypointFirstScale = -1f;

        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        internal void closeFloorplan(GameObject fpWrapper)
        {
            // Camera input is restored before the wrapper is destroyed; the flying menu comes back
            // only in stereo mode, and the hidden scene is re-enabled.
            resetCamComponentsForFloorplan(false);

            fpWrapper.aEx_destroy();

            if (instance.stereoMode)
            {
                this.getFlyingMenuContainer().aEx_SetActive(true);
            }
            this.enableCurrentScene(true);

        }

        [Obsolete("3d floorplan logic outdated by JwaFloorplanHudV3")]
        GameObject getFloorplanViewerSingleton()
        {
            // Returns the shared named "FloorplanViewer" GameObject, creating it if it does not
            // exist yet.
            return Singleton.aEx_GetOrAddGOSingleton("FloorplanViewer");
        }


        #endregion


    }
}
