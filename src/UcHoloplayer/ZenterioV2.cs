/*
 * Coordinates the holoplayer's scene controllers around a shared project. initHoloplayer binds the
 * main controller to the main camera, and showFirstSlide then displays the start slide and the
 * HUD. The split-screen methods add a second controller whose camera renders the right viewport
 * half, while the main camera takes the left half. Listeners registered in OnEnable react to slide
 * clicks, old-slide deletion and link hovers, and route slide changes through
 * switchToSlideWithSimilarTimestampToCurrentSlide. That method re-layers the created slide objects
 * per side and broadcasts the change events.
 */
using System;
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UcCamera;
using UcInput;
using RenraVo.SimpleUi.Util;
using ZentaFen;
using UnityEngine.Events;
using SFB;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;

namespace UcHoloplayer {
    /// <summary>
    /// Drives one main SceneController and, while split view is on, a second one whose slide
    /// objects sit on the right camera layer; splitScreenZenterio being non-null is what marks
    /// split view as active.
    /// </summary>
    public class ZenterioV2 : MonoBehaviour {

        /// <summary>
        /// Set by initHoloplayer; getSlideContainer, showFirstSlide and setupSplitScreen all read
        /// it.
        /// </summary>
        private Project project;
        public Sprite hotspotSprite;
        public Sprite hotspotSpriteActive;

        /// <summary>
        /// Null until initHoloplayer runs, yet the OnEnable listeners dereference it when their
        /// events arrive.
        /// </summary>
        public SceneController mainZenterio;
        public SceneController splitScreenZenterio;

        /// <summary>
        /// Broadcast with the old and the new slide after a successful switch on the main side.
        /// </summary>
        public static string EVENT_UI_CHANGED = "SlideChangedInformUI";
        /// <summary>
        /// Listened for with the old slide's created object and its parent object.
        /// </summary>
        public const string EVENT_DELETING_OLD_SLIDE = "Deleting old slide";

        /// <summary>
        /// Broadcast with the old and the new split-side slide after a successful switch there.
        /// </summary>
        public const string EVENT_UI_SPLITSCREEN_SLIDE_CHANGED = "Split screen slide changed";
        /// <summary>
        /// Carries true when split view is set up or re-synced, and false when it is disabled.
        /// </summary>
        public const string EVENT_UI_SPLITSCREEN = "UI event for split screen";
        /// <summary>
        /// Listened for with the clicked Slide.
        /// </summary>
        public const string EVENT_SLIDE_CLICKED = "SlideClicked";
        


        public static ZenterioV2 instance(bool createIfNull) {
            return Singleton.instance<ZenterioV2>(createIfNull);
        }

        private void OnEnable() {
            // Nothing happens when either object is null. An object other than the active slide's
            // object is simply destroyed. If it is the active one while split view is on, the
            // active slide's createdSlideObject is first re-pointed to a same-named child of the
            // main parent, fetched or created, and only then is the old one destroyed.
            EventBus.AddEventListener(this, EVENT_DELETING_OLD_SLIDE, (GameObject oldSlideCreatedObj, GameObject parentGameObject) => {
                if(oldSlideCreatedObj != null && mainZenterio.activeSlide.createdSlideObject != null) {
                    if(oldSlideCreatedObj != mainZenterio.activeSlide.createdSlideObject) {

                        destroyChildGOIfNeeded(oldSlideCreatedObj, parentGameObject);
                    } else {
                        if(splitScreenZenterio != null) {
                            mainZenterio.activeSlide.createdSlideObject = getMainScreenGameObjParent().aEx_GetOrAddChild(oldSlideCreatedObj.name);

                            destroyChildGOIfNeeded(oldSlideCreatedObj, parentGameObject);
                        } else {
                            destroyChildGOIfNeeded(oldSlideCreatedObj, parentGameObject);
                        }
                    }
                }
            });

            EventBus.AddEventListener(this, EVENT_SLIDE_CLICKED, (Slide slideToShow) => {
                // Floorplan slides are not switched to directly; they are re-broadcast as a
                // floorplan change.
                if (slideToShow.isFloorplanSlide()) {
                    EventBus.Broadcast("floorplanChanged", slideToShow);
                    return;
                }

                // Only a slide other than the main controller's active slide triggers a switch.
                if (slideToShow != mainZenterio.activeSlide || slideToShow != mainZenterio.activeSlide) {

                    var parentFloorplan = slideToShow.getParentFloorplan();
                    // When the slide belongs to a floorplan other than the active one,
                    // floorplanChanged is broadcast first. The switch itself is then deferred to
                    // the next update instead of running in the same call.
                    if (parentFloorplan != null && parentFloorplan.isFloorplanSlide()) {
                        if (parentFloorplan != mainZenterio.getActiveFloorplanSlide()) {
                            EventBus.Broadcast("floorplanChanged", parentFloorplan);

                            MonoCommandFactory.execOnNextUpdate(this, delegate () {
                                // The third argument is true while split view is active, so the
                                // split side is switched to the same slide as well.
                                switchToSlideWithSimilarTimestampToCurrentSlide(slideToShow, false, splitScreenZenterio != null);
                            });
                        } else {
                            switchToSlideWithSimilarTimestampToCurrentSlide(slideToShow, false, splitScreenZenterio != null);
                        }
                    } else {
                        switchToSlideWithSimilarTimestampToCurrentSlide(slideToShow, false, splitScreenZenterio != null);
                    }
                }
            });


            // Answers through the callback with the slide's name, or with null when hovering is
            // pointless.
            EventBus.AddEventListener(this, "EVENT_HOVER_OVER_GOTO_LINK", (long id, Action<string> callback) => {
                callback(GetNameOfCurserHoverOverSlide(id));
            });

            initLightIfNeeded();

            
        }







        [Obsolete("Outdated since it uses UserHead")]
        private static void initLightIfNeeded() {
            // The light is added only once, detected by the child name "Directional Light" under
            // the UserHead camera.
            if(UserHead.mainCamera.aEx_GetChild("Directional Light") == null) {
                UserHead.mainCamera.aEx_addChild(RenraVo.SimpleUi.UI.Helper.LightSettingsHelper.getLightRenderSettings());
            }
            // The main camera's rotation parts, which resetMainZenterioCamera expects also when no
            // 360 slide was shown.
            UserHead.initVrModeWithSensor();
        }



        /// <summary>
        /// An unnamed object is destroyed directly. A named one is looked up by name under
        /// parentGameObject, so the child that gets destroyed is whichever child of the parent
        /// carries that name.
        /// </summary>
        private static void destroyChildGOIfNeeded(GameObject oldSlideCreatedObj, GameObject parentGameObject) {
            if(oldSlideCreatedObj.name.isNullOrEmpty()) {
                oldSlideCreatedObj.aEx_destroy();
            } else {
                parentGameObject.aEx_GetChild(oldSlideCreatedObj.name).aEx_destroy();
            }
        }



        #region getSlideContainer


        public SlideContainer getSlideContainer() {
            return TourManager.getSlideContainer(project);
        }


        #endregion getSlideContainer



        #region Init Holoplayer


        /// <summary>
        /// Must run before showFirstSlide and setupSplitScreen, since both rely on project and
        /// mainZenterio set here.
        /// </summary>
        internal void initHoloplayer(SimpleUiScreen ui, Project proj, bool isFreshDownloaded) {
            project = proj;

            hotspotSprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint");
            hotspotSpriteActive = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint_block_selected");

            mainZenterio = new SceneController(proj.name);

            mainZenterio.targetCamera = getMainCamera();

            // A culling mask of -1 sets every bit, so the main camera renders all layers again.
            mainZenterio.targetCamera.clearAllCullingLayers();
            mainZenterio.targetCamera.cullingMask = -1;

            // Clears whatever children the controller's instance object still holds from an
            // earlier run.
            mainZenterio.getOrAddInstance().gameObject.aEx_destroyAllChildren();

            ui.enabled = false;

            mainZenterio.setParentGameObject(getMainScreenGameObjParent());
            mainZenterio.isFreshDownloaded = isFreshDownloaded;

            mainZenterio.initHoloplayer(proj);

        }

        /// <summary>
        /// Prefers Camera.main and falls back to the legacy UserHead camera only when no main
        /// camera exists, logging an error.
        /// </summary>
        static Camera getMainCamera() {
            if(Camera.main != null) {
                return Camera.main;
            } else {
                return fallbackToOldMainCamera();
            }
        }

        [Obsolete("Uses old userHead!")]
        private static Camera fallbackToOldMainCamera() {
            Log.e("Main Camera not found, fallback to old userhead");
            return UserHead.mainCamera.GetComponent<UnityEngine.Camera>();
        }

        #endregion Init Holoplayer




        #region showFirstSlide
        internal void showFirstSlide(SimpleUiScreen mainScreen) {
            // The HUD and enteredNewSlide are only shown and sent when the controller reports that
            // the first slide was shown. The broadcast slide is recomputed from the project's
            // slide container.
            if(mainZenterio.showFirstSlide(getMainScreenGameObjParent())) {
                var hud = new UcHoloplayer.UI.PlayerMode2dHUD(this);
                mainScreen.show(hud, false);

                EventBus.Broadcast("enteredNewSlide", ZenterioV2Helper.getSlideToStartWith(TourManager.getSlideContainer(project)));
            }
        }
        #endregion showFirstSlide


        #region Split Screen
        /// <summary>
        /// Needs initHoloplayer first, because it reads project and mainZenterio. The steps run in
        /// order: create the second controller with its own camera, split the viewports, restrict
        /// the main camera to the left layer and move the active slide's objects onto it, then open
        /// the same slide on the split side and restrict it to the right layer. Touch input
        /// rectangles follow the same halves.
        /// </summary>
        public void setupSplitScreen() {
            splitScreenZenterio = new SceneController("SplitScreen");
            splitScreenZenterio.targetCamera = splitScreenZenterio.getOrAddInstance().gameObject.AddComponent<UnityEngine.Camera>();
            splitScreenZenterio.initHoloplayer(project);

            splitScreenZenterio.setConfigCam(splitScreenZenterio.targetCamera);

            setupSplitScreenMainCamera();

            // Both cameras are placed at the world origin.
            setupCam(mainZenterio.targetCamera, Vector3.zero, LayerMask.NameToLayer(Constants.LEFT_CAMERA_LAYER_NAME), mainZenterio.getOrAddInstance().GetComponent<ZoomableV2>());

            //we're not using SetLayerInChildren, because it would change userhead too!
            if(mainZenterio.activeSlide.createdSlideObject != null) {
                mainZenterio.activeSlide.createdSlideObject.aEx_setLayerInChildren(LayerMask.NameToLayer(Constants.LEFT_CAMERA_LAYER_NAME));
            }
            // Normalized rectangle: x from 0 to 0.5 covers the left half of the screen.
            mainZenterio.targetCamera.gameObject.GetComponent<RotationByTouchV2>().targetRect = new Rect(0f, 0f, 0.5f, 1f);

            //now setup the Splitcreen
            splitScreenZenterio.initSplitScreen(mainZenterio.activeSlide.sId, getSplitScreenGameObjParent());

            var rightCamLayerId = LayerMask.NameToLayer(Constants.RIGHT_CAMERA_LAYER_NAME);
            //we're not using SetLayerInChildren, because it would change userhead too!
            splitScreenZenterio.activeSlide.createdSlideObject.aEx_setLayerInChildren(rightCamLayerId);

            setupCam(splitScreenZenterio.targetCamera, Vector3.zero, rightCamLayerId, splitScreenZenterio.getOrAddInstance().GetComponent<ZoomableV2>());

            splitScreenZenterio.targetCamera.gameObject.GetComponent<RotationByTouchV2>().targetRect = new Rect(0.5f, 0f, 0.5f, 1f);
            EventBus.Broadcast(EVENT_UI_SPLITSCREEN, true);
        }

        /// <summary>
        /// Cross-wires the two RotationFusers: each fuser's rotation callback adds the same deltas
        /// to the other's touch values. If the main view reports (2, -5), the split fuser's
        /// touchPitchUpDown grows by 2 and its touchRollLeftRight by -5.
        /// </summary>
        private void initOnRotateCallback() {
            var mainRotationFuser = mainZenterio.targetCamera.gameObject.GetComponent<RotationFuser>();
            var splitScreenRotationFuser = splitScreenZenterio.targetCamera.gameObject.GetComponent<RotationFuser>();

            Action<float, float> splitScreenRotateCbk = (float touchPitchUpDown, float touchRollLeftRight) => {

                splitScreenRotationFuser.touchPitchUpDown += touchPitchUpDown;
                splitScreenRotationFuser.touchRollLeftRight += touchRollLeftRight;

            };

            Action<float, float> mainScreenRotationCbk = (float touchPitchUpDown, float touchRollLeftRight) => {

                mainRotationFuser.touchPitchUpDown += touchPitchUpDown;
                mainRotationFuser.touchRollLeftRight += touchRollLeftRight;

            };

            mainRotationFuser.onRotatedCallback = splitScreenRotateCbk;
            splitScreenRotationFuser.onRotatedCallback = mainScreenRotationCbk;
        }

        /// <summary>
        /// Both parents are named singleton objects; fetching one after it was destroyed creates it
        /// anew.
        /// </summary>
        static GameObject getSplitScreenGameObjParent() {
            return Singleton.aEx_GetOrAddGOSingleton("SplitScreen-created-obj");
        }

        public static GameObject getMainScreenGameObjParent() {
            return Singleton.aEx_GetOrAddGOSingleton("MainScreen-created-obj");
        }

        void setupSplitScreenMainCamera() {
            // Viewport rectangles are normalized: the main camera takes the left half, and the
            // split camera the right half with a solid black clear.
            mainZenterio.targetCamera.rect = new Rect(0f, 0f, 0.5f, 1f);
            mainZenterio.targetCamera.setCullingLayerIsRendered(Constants.LEFT_CAMERA_LAYER_NAME, false);

            splitScreenZenterio.targetCamera.rect = new Rect(0.5f, 0f, 0.5f, 1f);
            splitScreenZenterio.targetCamera.setCullingLayerIsRendered(Constants.RIGHT_CAMERA_LAYER_NAME, false);
            splitScreenZenterio.targetCamera.backgroundColor = Color.black;
            splitScreenZenterio.targetCamera.clearFlags = CameraClearFlags.SolidColor;
        }

        /// <summary>
        /// Also runs without split view: the controller teardown is skipped, but the split parent
        /// is still fetched and destroyed, the main camera is reset and false is broadcast.
        /// </summary>
        public void disableSplitScreen() {
            if(splitScreenZenterio != null) {
                splitScreenZenterio.getOrAddInstance().aEx_destroy();
                splitScreenZenterio = null;
            }
            getSplitScreenGameObjParent().aEx_destroy();

            resetMainZenterioCamera();

            EventBus.Broadcast(EVENT_UI_SPLITSCREEN, false);
        }

        /// <summary>
        /// Returns the main camera to the full viewport and full touch area, renders every layer
        /// again, and drops any rotation link to the split side.
        /// </summary>
        void resetMainZenterioCamera() {
            mainZenterio.targetCamera.rect = new Rect(0f, 0f, 1f, 1f);
            mainZenterio.targetCamera.gameObject.GetComponent<RotationByTouchV2>().targetRect = new Rect(0f, 0f, 1f, 1f);

            mainZenterio.targetCamera.clearAllCullingLayers();
            mainZenterio.targetCamera.cullingMask = -1;

            mainZenterio.targetCamera.gameObject.GetComponent<RotationFuser>().onRotatedCallback = null;
        }

        static void setupCam(Camera cam, Vector3 pos, int cullingLayerId, ZoomableV2 zoom) {

            // The camera's culling layers are cleared before the given layer is enabled, and the
            // zoom component is switched on.
            cam.clearAllCullingLayers();
            cam.setCullingLayerIsRendered(cullingLayerId, true);
            zoom.aEx_setEnabled(true);

            // The camera is moved to pos in world space.
            Vector3 myPos = pos;
            cam.transform.position = myPos;
        }



        /// <summary>
        /// Split view counts as on exactly while splitScreenZenterio is non-null.
        /// </summary>
        internal void splitScreenIconClicked() {
            if(splitScreenZenterio == null) {
                setupSplitScreen();
            } else {
                disableSplitScreen();
            }
        }

        /// <summary>
        /// Linking rotations needs both controllers, so these calls do nothing while split view is
        /// off.
        /// </summary>
        internal void lockViewClicked() {
            if(splitScreenZenterio == null) {
                return;
            }
            initOnRotateCallback();
        }

        internal void unlockViewClicked() {
            if(splitScreenZenterio == null) {
                return;
            }

            // Removing both callbacks lets each view rotate independently again.
            mainZenterio.targetCamera.gameObject.GetComponent<RotationFuser>().onRotatedCallback = null;
            splitScreenZenterio.targetCamera.gameObject.GetComponent<RotationFuser>().onRotatedCallback = null;
        }
        #endregion Split Screen

        /// <summary>
        /// splitScreenTT picks which controller switches, and reset only matters on the main path
        /// while split view is on. Traced: the main switch succeeds, the main objects move to the
        /// left layer, and with reset the method calls itself for the split side, then broadcasts
        /// EVENT_UI_SPLITSCREEN true. After that come EVENT_UI_CHANGED and enteredNewSlide. The
        /// recursive call sends its own enteredNewSlide when the split switch succeeds, so that
        /// event can go out twice.
        /// </summary>
        internal void switchToSlideWithSimilarTimestampToCurrentSlide(Slide slideToSwitchTo, bool splitScreenTT, bool reset = false) {
            bool needToBroadCastEnteredNewSlide = false;
            if(!splitScreenTT) {
                // Captured before the switch, because the controller replaces activeSlide.
                var oldSlide = mainZenterio.activeSlide;
                needToBroadCastEnteredNewSlide = mainZenterio.switchToSlideWithSimilarTimestampToCurrentSlide(slideToSwitchTo, getMainScreenGameObjParent());
                if(needToBroadCastEnteredNewSlide && splitScreenZenterio != null) {
                    mainZenterio.activeSlide.createdSlideObject.aEx_setLayerInChildren(LayerMask.NameToLayer(Constants.LEFT_CAMERA_LAYER_NAME));

                    if(reset) {
                        switchToSlideWithSimilarTimestampToCurrentSlide(slideToSwitchTo, true, false);

                        EventBus.Broadcast(EVENT_UI_SPLITSCREEN, true);
                    }
                }

                if(needToBroadCastEnteredNewSlide) {
                    EventBus.Broadcast(EVENT_UI_CHANGED, oldSlide, slideToSwitchTo);
                }

            } else {
                var oldSlideSplit = splitScreenZenterio.activeSlide;
                needToBroadCastEnteredNewSlide = splitScreenSwitchToSlide(slideToSwitchTo);

                if(needToBroadCastEnteredNewSlide) {
                    EventBus.Broadcast(EVENT_UI_SPLITSCREEN_SLIDE_CHANGED, oldSlideSplit, slideToSwitchTo);
                }
            }

            if(needToBroadCastEnteredNewSlide) {
                EventBus.Broadcast("enteredNewSlide", slideToSwitchTo);
            }
        }

        bool splitScreenSwitchToSlide(Slide slideToSwitchTo) {
            var wasSwitchingSuccessfull = splitScreenZenterio.switchToSlideWithSimilarTimestampToCurrentSlide(slideToSwitchTo, getSplitScreenGameObjParent());
            // The active slide's objects are moved to the right layer whether or not the switch
            // reported success.
            splitScreenZenterio.activeSlide.createdSlideObject.aEx_setLayerInChildren(LayerMask.NameToLayer(Constants.RIGHT_CAMERA_LAYER_NAME));

            return wasSwitchingSuccessfull;
        }

        /// <summary>
        /// Tears down split view and then both parent objects; mainZenterio itself stays assigned.
        /// </summary>
        public void destroyZenterio() {
            disableSplitScreen();
            getSplitScreenGameObjParent().aEx_destroy();
            getMainScreenGameObjParent().aEx_destroy();
            splitScreenZenterio = null;
        }

        /// <returns>null if current or already has seen this slide</returns>
        static string GetNameOfCurserHoverOverSlide(long slideId) {
            // Needs an existing instance, since it asks for one without creating it.
            var currZenterio = ZenterioV2.instance(false).mainZenterio;
            var history = currZenterio.getSlideHistory();
            var slideToGoTo = currZenterio.slideContainer.getSlideForId(slideId);
            Slide lastSeenSlide = null;

            // The target is compared with the top of the main controller's slide history; with an
            // empty history it is compared against null.
            if(history.Count > 0) {
                lastSeenSlide = history.Peek();
            }

            //Is last slide seen and current slide the same?
            if(slideToGoTo.Equals(lastSeenSlide)) {
                return null;
            }


            return slideToGoTo.slideName;
        }
    }
}
