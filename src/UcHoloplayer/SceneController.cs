/*
 * Drives slide playback for one holo project: it loads the project's slide container, builds the
 * HoloConfig that turns nodes into click actions, and switches the visible slide under a parent
 * GameObject. Callers run initHoloplayer first, then showFirstSlide or one of the switch methods.
 * Every switch goes through switchToSlideX, which pushes the previous slide onto slideHistory,
 * loads the new slide, fades the old GameObject out and reapplies the camera settings. Clicked
 * nodes call back into createCommandDelegate, which returns a markup dialog, a JSON-driven
 * animation or a closure into executeCommand. Input components are added to targetCamera on
 * demand.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using UcInput;

using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.Controls;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.Controller;
using UcModelLoader;
using UcHoloplayer.UI;
using UcHttp;
using UnityEngine.Networking;
using RenraVo.SimpleUi.UI.Helper;
using ZentaFen;
using System.Linq;

namespace UcHoloplayer
{
    public class SceneController
    {
        /// <summary>
        /// Created by initHoloplayer, or earlier by setConfigCam, and passed to every slide load in
        /// switchToSlideX.
        /// </summary>
        public HoloConfig config;

        public Project project;

        /// <summary>
        /// Filled from initHoloplayer's callback; initSplitScreen, showFirstSlide and
        /// executeCommand read it and need it to be set.
        /// </summary>
        public SlideContainer slideContainer;
        /// <summary>
        /// While true, sensor input cannot be switched off, and executeCommand filters commands
        /// through shouldEnableOnClickInStereoMode.
        /// </summary>
        private bool stereoMode;

        private Slide _activeSlide;
        public Slide activeSlide
        {
            get => _activeSlide;
            // Only assignments through this setter are logged; the class's own code writes
            // _activeSlide directly and skips the log.
            set
            {
                _activeSlide = value;
                Log.e("_activeSlide=" + _activeSlide);
            }
        }
        /// <summary>
        /// Cached floorplan of the active slide; switchToSlideX refreshes it, and
        /// getActiveFloorplanSlide recomputes it only when it is null.
        /// </summary>
        private Slide activeFloorplanslide;
        internal Stack<Slide> getSlideHistory()
        {
            return slideHistory;
        }
        /// <summary>
        /// Each switch that gets past the same-slide check pushes the slide being left, so the top
        /// of the stack is the previous slide.
        /// </summary>
        public Stack<Slide> slideHistory = new Stack<Slide>();
        private ModelLoader modelLoader = new ModelLoader();

        internal bool isFreshDownloaded;

        private GameObject _mainParentGO;

        public Camera targetCamera;
        private string holoName;

        public SceneController(string holoName)
        {
            this.holoName = holoName;
        }

        public GameObject getOrAddInstance()
        {
            return Singleton.aEx_GetOrAddGOSingleton(holoName);
        }

        [Obsolete("Uses old userHead logic")]
        public bool useSensors
        {
            // True only when the device has a gyroscope and the gyro controller reports itself
            // enabled.
            get => SystemInfo.supportsGyroscope &&
                GyroControllerV3.instance(false).aEx_isEnabled();

            set
            {
                // In stereo mode a request to turn sensors off is ignored; a request to turn them
                // on is always passed through.
                if (!value && stereoMode)
                    return;
                GyroControllerV3.instance(value).aEx_setEnabled(
                    value
                );
            }
        }

        public bool useRotationViaTouch
        {
            // Reading this adds RotationByTouchV2 to the camera if it is missing, so targetCamera
            // must be set first.
            get => targetCamera.gameObject
                .aEx_GetOrAddComponent<RotationByTouchV2>()
                .aEx_isEnabled();

            set
            {
                // Only true is acted on; assigning false leaves the touch and zoom components as
                // they are.
                if (value)
                {
                    targetCamera.gameObject.aEx_GetOrAddComponent<RotationFuser>();
                    targetCamera.gameObject
                    .aEx_GetOrAddComponent<RotationByTouchV2>()
                    .aEx_setEnabled(
                        value
                    );
                    // Right after being enabled, the touch rotator is given the camera it should
                    // rotate.
                    targetCamera.gameObject
                    .aEx_GetOrAddComponent<RotationByTouchV2>()
                    .targetCam = targetCamera;

                    targetCamera.gameObject
                    .aEx_GetOrAddComponent<ZoomableV2>()
                    .aEx_setEnabled(
                        value
                    );
                }
            }
        }

        /// <summary>
        /// When no floorplan is cached, an active slide must exist, because the floorplan is
        /// derived from _activeSlide's parent floorplan.
        /// </summary>
        internal Slide getActiveFloorplanSlide()
        {
            if (activeFloorplanslide == null)
                activeFloorplanslide = _activeSlide.getParentFloorplan();
            return activeFloorplanslide;
        }
        internal void setActiveFloorplanSlide(Slide floorplanSlide)
        {
            activeFloorplanslide = floorplanSlide;
        }


        /// <summary>
        /// Call this before setConfigCam: it replaces config with a fresh HoloConfig, and a camera
        /// set on an earlier config is not carried over.
        /// </summary>
        public void initHoloplayer(Project proj)
        {
            project = proj;
            TourManager.getSlideContainerAsync(proj, sc =>
            {
                slideContainer = sc;
            });


            config = new HoloConfig(modelLoader);
            // Every node the config builds asks this delegate for its click action.
            config.onCreateCommandForNode = this.createCommandDelegate;
            config.show = true;

            Application.targetFrameRate = 60; //needed for vr


        }
        /// <summary>
        /// Creates config on demand, so a camera can be set even before initHoloplayer has run.
        /// </summary>
        public void setConfigCam(Camera cam)
        {
            if (this.config == null)
            {
                this.config = new HoloConfig(this.modelLoader);
            }
            this.config.cam = cam;
        }
        internal void initSplitScreen(long sId, GameObject splitScreenParentGO)
        {
            switchToSlideWithSimilarTimestampToCurrentSlide(slideContainer.getSlideForId(sId), splitScreenParentGO);
        }

        internal bool showFirstSlide(GameObject parentGO)
        {
            // When the container offers no start slide, this shows a toast and returns false
            // without touching the active slide.
            var slideToStartWith = ZenterioV2Helper.getSlideToStartWith(slideContainer);
            if (slideToStartWith == null)
            {
                global::RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast.show("no image can be loaded", 16, 1.5f);
                return false;
            }

            var success = false;

            success = switchToSlideX(slideToStartWith, parentGO);

            // On success the active slide becomes the start slide itself. This overwrites what
            // switchToSlideX stored, which for a floorplan with nodes was its first node.
            if (success)
                _activeSlide = slideToStartWith;

            if (success)
                SystemHelper.setWindowTitle("Project " + project.name + " (ID: " + project.id + ")");
            return success;
        }

        internal void setParentGameObject(GameObject mainParentGO)
        {
            this._mainParentGO = mainParentGO;
        }

        /// <summary>
        /// Returns false for a null target, for the slide already active, or when any step throws.
        /// It returns true once the new slide is loaded, shown and configured.
        /// </summary>
        private bool switchToSlideX(Slide slideToSwitchTo, GameObject parentGO)
        {
            if (slideToSwitchTo == null)
                return false;

            var isSuccess = false;

            try
            {
                var oldActiveSlide = _activeSlide;

                if (_activeSlide != null && oldActiveSlide == slideToSwitchTo)
                {
                    Log.e("cant switch to already current slide");
                    return false;
                }

                if (oldActiveSlide != null)
                {
                    // The old slide is pushed before loading, so the history grows even when a
                    // later step throws.
                    slideHistory.Push(oldActiveSlide);
                }

                Slide slideToActivate = slideToSwitchTo;
                // A floorplan with child slides is never shown itself; its first entry in
                // slideNodesV2 is shown instead. Example: for a floorplan F with nodes [A, B], A
                // is activated and activeFloorplanslide becomes A's parent floorplan.
                if (slideToSwitchTo.isFloorplanSlide() && !slideToSwitchTo.slideNodesV2.isNullOrEmpty())
                {
                    slideToActivate = slideToSwitchTo.slideNodesV2[0];
                }

                activeFloorplanslide = slideToActivate.getParentFloorplan();


                // Load errors are only logged through this callback; they do not make the method
                // return false.
                slideToActivate.loadSlide(config, project.getProjectFolder(true), e =>
                {
                    Log.e(e);
                }, parentGO);

                // The child at index 0 is treated as the previous slide's object, and it fades out
                // only when a slide was active before.
                var oldGameObj = parentGO.aEx_GetChild(0);
                if (oldActiveSlide != null && oldGameObj != null)
                {
                    fadeOudOldSlide(oldGameObj, parentGO);
                }

                _activeSlide = slideToActivate;

                slideToActivate.createdSlideObject.aEx_SetActive(true);

                setPlayerStateForSlide(slideToActivate);


                // Camera rotation and field of view are taken from the slide, together with the
                // current sensor state.
                ZenterioV2Helper.applyCamRotationAndFovFromSlide(slideToActivate, useSensors);

                isSuccess = true;

            }
            catch (Exception e)
            {
                Log.e("switchToSlideX: " + e);
            }

            return isSuccess;
        }



        /// <summary>
        /// Only 360 slides change the player state, turning touch rotation and zoom on; other
        /// slides leave the earlier setting unchanged.
        /// </summary>
        private void setPlayerStateForSlide(Slide newSlideToShow)
        {
            if (newSlideToShow.is360Slide())
            {
                useRotationViaTouch = true;
            }
        }

        /// <summary>
        /// Returns false only for a null object; otherwise the fade starts and the object is left
        /// to the animation's completion callback.
        /// </summary>
        private bool fadeOudOldSlide(GameObject oldGameObj, GameObject parentGO)
        {
            if (oldGameObj == null)
                return false;

            var animationGo = oldGameObj;

            Action<GameObject> onAnimationFinish = slideContentObject =>
            {
                // On a head-mounted display the deletion broadcast is skipped, but unused assets
                // are unloaded either way.
                if (!VRHelper.IsHmd())
                {
                    EventBus.Broadcast("Deleting old slide", oldGameObj, parentGO);
                }
                Resources.UnloadUnusedAssets();
            };

            // The old object shrinks at once to 80 percent before the fade component takes over; a
            // scale of (1, 1, 1) becomes (0.8, 0.8, 0.8).
            animationGo.transform.localScale *= 0.8f;

            var fadeoutAnim = animationGo.AddComponent<SlideFadeOutAnimation>();
            fadeoutAnim.onFadeOutComplete = onAnimationFinish;
            return true;
        }

        public bool switchToSlideWithSimilarTimestampToCurrentSlide(Slide slideToSwitchTo, GameObject parentGO)
        {
            if (slideToSwitchTo == null)
                return false;

            // Time matching applies only when the target is a time-travel parent and the current
            // slide has a valid timestamp. The matched slide replaces the target unless the match
            // is the current slide itself, in which case the parent is used.
            if (slideToSwitchTo.isTimetravelParent() && _activeSlide != null && _activeSlide.hasValidTimeStamp())
            {
                var slideWithSimilarTimestamp = slideToSwitchTo.getSlideWithSimilarTimestamp(_activeSlide);
                if (slideWithSimilarTimestamp != _activeSlide)
                    slideToSwitchTo = slideWithSimilarTimestamp;
            }
            // With more than one child under the parent, the child at index 0 is destroyed before
            // the switch starts.
            if (parentGO.aEx_GetChildCount() > 1)
            {
                parentGO.aEx_GetChild(0)
                    .aEx_destroy(false);
            }
            return switchToSlideX(slideToSwitchTo, parentGO);
        }

        public void executeCommand(HoloCommand command, GameObject goWithCommand, FileX extractTo)
        {
            // In stereo mode, commands rejected by shouldEnableOnClickInStereoMode are dropped
            // without any message.
            if (stereoMode)
            {
                if (!shouldEnableOnClickInStereoMode(command))
                    return;
            }
            switch (command.name)
            {
                case "gotoSlide":
                    // gotoSlide does not switch slides here; it broadcasts the target slide as
                    // SlideClicked for listeners to act on.
                    var goToSlide = slideContainer.getSlideForId(command.value.getGotoCmdTargetSlideId());
                    EventBus.Broadcast<Slide>("SlideClicked", goToSlide);
                    break;
                case "openUrl":
                    ShareHelper.openUrl(command.value.url);
                    break;
                case "showInfoText":

                    DialogBoxOverlayV2.showInfo("Info", command.value.info, "Close", () =>
                    {
                    });
                    break;
                case "showWarningText":
                    DialogBoxOverlayV2.showError("Warning", command.value.warningText, "Close", () =>
                          {
                          });
                    break;
                case "showHide":
                    // Each listed group in the active slide has its visibility toggled, so one
                    // click shows a hidden group and hides a shown one.
                    foreach (string id in command.value.groupIDs)
                    {
                        showHideGroupNode(_activeSlide, id);
                    }
                    break;
                case "attachFile":
                    command.getFileNameForCommandFile(fileName =>
                    {
                        HoloCommandShowFileHelper.showFile(project.getProjectFolder(true).getChild(fileName, true), goWithCommand);
                    });
                    break;
                case "sendMail":
                    // Only the mail address is filled in; the other arguments are empty strings or
                    // null.
                    ShareHelper.sendMail(command.value.mailAddress, "", "", null);
                    break;
                case "callNumber":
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
        /// null, openUrl, sendMail and callNumber are blocked in stereo mode. attachFile passes
        /// only for an image file type, and every other name passes, including unknown ones.
        /// </summary>
        public static bool shouldEnableOnClickInStereoMode(HoloCommand command)
        {
            if (command == null)
                return false;
            switch (command.name)
            {
                case "openUrl":
                    return false;
                case "attachFile":
                    if (HoloCommand.validImageExtensions.Contains(command.value.fileType))
                    {
                        return true;
                    }
                    return false;
                case "sendMail":
                    return false;
                case "callNumber":
                    return false;
            }
            return true;
        }

        static private void showHideGroupNode(Slide activeSlide, string groupId)
        {
            // A group id with no matching outer group node is ignored.
            var node = activeSlide.getOuterGroupNode(groupId);
            if (node != null)
                node.setGroupVisibility(!node.getGroupVisibility());
        }

        /// <summary>
        /// Playback toggles per node: the SoundPlayer sits on a reused SoundPlayer child, so a
        /// click while it plays stops it and returns, and the next click starts it again.
        /// </summary>
        private void playAudioCommand(HoloCommand c, FileX extractTo, GameObject nodeObj)
        {
            var soundPlayerGO = nodeObj.aEx_GetOrAddChild("SoundPlayer");
            var sp = soundPlayerGO.aEx_GetOrAddComponent<SoundPlayer>();
            if (sp.isPlaying())
            {
                sp.stopSound();
                return;
            }
            c.getFileNameForCommandFile(fallbackFileName =>
            {
                MainThread.InvokeAsync(() =>
                {
                    var expectedFile = extractTo.getChild(fallbackFileName);
                    sp.config(c.value.repeat, c.value.autoplay, c.value.urlToAudio, extractTo, fallbackFileName);

                    // With autoplay, config has already started the download and playback.
                    // Otherwise playSound is called here, and a false result on desktop opens the
                    // file from the project folder on the next frame instead.
                    if (!c.value.autoplay)
                        if (sp.playSound() == false)
                        {
                            if (SystemHelper.isDesktop())
                            {
                                Action a = () =>
                                {
                                    HoloCommandShowFileHelper.showFile(project.getProjectFolder(true).getChild(fallbackFileName, true), nodeObj);
                                };
                                nodeObj.execOnNextFrame(a);
                            }
                        }
                });
            });

        }

        /// <summary>
        /// Markup nodes get a dialog, commands whose info text reads as InfoTextTables become an
        /// animation, and all other nodes run executeCommand. Only that last path applies the
        /// stereo-mode filter.
        /// </summary>
        private UnityEngine.Events.UnityAction createCommandDelegate(Node n, FileX extractTo, GameObject nodeObj)
        {
            if (n.isMarkupObj())
                return () =>
                {

                    var title = n?.markupData?.title;
                    // An empty or missing markup title falls back to the node's display name.
                    if (title.isNullOrEmpty())
                        title = n.displayName;
                    var description = n?.markupData?.description;
                    DialogBoxOverlayV2.showInfo(
                        title,
                        description,
                        "Close",
                        () =>
                        {

                        }
                    );
                };

            {
                var cmd = n.command;

                var jsonInstructions = valueIsJsonInstructions(cmd);
                if (jsonInstructions != null)
                {
                    return AnimationController.createAnimationForJsonCommand(jsonInstructions, nodeObj);
                }

                return () =>
                {
                    executeCommand(cmd, nodeObj, extractTo);
                };
            }
        }

        /// <summary>
        /// Returns null when the info text is empty or cannot be read as InfoTextTables; any
        /// exception, including one from a null command or value, is turned into null.
        /// </summary>
        public static InfoTextTables valueIsJsonInstructions(HoloCommand cmd)
        {
            try
            {
                if (cmd.value.info.isNullOrEmpty())
                    return null;
                return IO.newDefaultJsonReader().Read<InfoTextTables>(cmd.value.info);
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
