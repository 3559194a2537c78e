/*
 * Static helpers for the holoplayer. They pick the start slide, resolve goto commands, apply a 360
 * slide's camera rotation and field of view, and toggle the rotation fuser. They also build
 * toolbar buttons: one for project handover, whose folder chooser leads to HandoverUiScreen, and
 * one for fullscreen.
 */
using System;
using UcCamera;
using UcInput;
using UcModelLoader;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.UI;
using SFB;
using System.Linq;

namespace UcHoloplayer {
    public static class ZenterioV2Helper {

        /// <summary>
        /// Scans slides in order. The first non-floorplan slide wins with its latest version by
        /// timestamp. A floorplan with nodes wins with its first node's latest slide. A floorplan
        /// without nodes is only remembered as a fallback, and the first one found is kept. For
        /// [empty floorplan A, floorplan B with nodes] the result is B's first node's latest slide.
        /// For [A] alone it is A, and an empty container gives null.
        /// </summary>
        public static Slide getSlideToStartWith(SlideContainer container) {

            Slide startSlide = null;
            for(var i = 0; i < container.slides.Count; i++) {
                var slide = container.slides[i];

                if(slide.isFloorplanSlide()) {
                    if(!slide.slideNodesV2.isNullOrEmpty()) {
                        return slide.slideNodesV2.First().getLatestSlideByTimestampV2();
                    } else if(startSlide == null) {
                        startSlide = slide;
                    }
                } else {
                    return slide.getLatestSlideByTimestampV2();
                }
            }

            return startSlide;
        }




        /// <summary>
        /// Returns null for a missing command or value, or for any name other than exactly
        /// "gotoSlide".
        /// </summary>
        public static Slide getTargetSlideInGotoCommand(SlideContainer slideContainer, HoloCommand command) {
            if(command == null || command.value == null) {
                return null;
            }
                
            if(!command.name.Equals("gotoSlide")) {
                return null;
            }

            return slideContainer.getSlideForId(command.value.getGotoCmdTargetSlideId());
        }


        /// <summary>
        /// AR slides get their field of view reset first. For 360 slides the rotation comes from
        /// slide.camera, converted from web to Unity coordinates, or else from the saved legacy
        /// rotation. Off an HMD, the main camera's field of view becomes slide.camera.fov, or 80
        /// when the slide has no camera.
        /// </summary>
        public static void applyCamRotationAndFovFromSlide(Slide slide, bool useSensors) {

            //first of all: apply fov if need/possible
            if(slide.isArSlide()) {
                applyFovForArMode();
            }

            if(slide.is360Slide()) {
                if(slide.camera != null) {
                    var quat = CoordSysConvMath.fromWebToUnityQuat4(slide.camera.rotation);
                    var euler = quat.eulerAngles;

                    applyCamRotFrom360Slide(slide, euler.x, euler.y, useSensors);
                } else if(slide.savedCamRot != null) {
                    applyOldCamRotFrom360Slide(slide, useSensors);
                }
                if(VRHelper.IsHmd() == false) {
                    float fov = 80f;
                    if(slide.camera != null) {
                        fov = slide.camera.fov;
                    }
                    Camera.main.fieldOfView = fov;
                }
            }
        }

        [Obsolete("Not needed anymore with ArFoundation and VR solutions")]
        private static void applyFovForArMode() {

            UserHead.resetVirtualCamFovs();
        }

        private static bool applyOldCamRotFrom360Slide(Slide slide, bool useSensors) {
            // Radians become negated degrees: a y of 0.5 gives 0.5 * -57.29578 = -28.65, passed as
            // the second angle with 0 as the first.
            var pitchUpDown = slide.savedCamRot.y * -57.29578f;     // 1 rad = 57.29578 deg

            return applyCamRotFrom360Slide(slide, 0, pitchUpDown, useSensors);
        }

        private static bool applyCamRotFrom360Slide(Slide slide, float pitchUpDown, float rollLeftRight, bool useSensors) {
            // Non-360 slides are rejected with a warning and false.
            if(!slide.is360Slide()) {
                Debug.LogWarning("applyCamRotFrom360Slide called on a non 360 slide! slide.slideType=" + slide.slideType);
                return false;
            }

            return true;        // success
        }

        public static void updateRotationFuserState(bool useSensors, bool useRotationViaTouch) {
            // The fuser is disabled only when both sensors and touch rotation are off.
            if(useSensors == false && useRotationViaTouch == false) {
                RotationFuser.instance(false).aEx_setEnabled(false);
            } else {
                RotationFuser.instance(true).aEx_setEnabled(true);
            }
        }


        /// <summary>
        /// The button opens an overlay listing the handover steps, with a button that starts the
        /// folder chooser.
        /// </summary>
        public static GameObject newHelpTutorialPanelButton(SimpleUiScreen ui, SimpleUiFactory f, SceneController zenterio, float iconHeight) {

            return f.newImage("UcHoloplayer/Icons/white/ic_usb_download", iconHeight, (a) => {


                TransparentOverlay.showOverlay((sui, sf, starget) => {

                    VerticalLayoutGroup vertLy = starget.GetComponent<VerticalLayoutGroup>();

                    vertLy.setPadding(60);
                    vertLy.spacing = 32;

                    string text = "To handover your project, please follow the 3 steps:\n";
                    text += "\t1. Click on CHOOSE LOCATION\n";
                    text += "\t2. Choose the location where the project should be copied to (e.g. USB drive (E:) )\n";
                    text += "\t3. Click \"Choose folder\"\n";

                    text += "Your project will be copied to the chosen location";

                    starget.aEx_addChild(f.newTextCaption(text, f.usedColors.colorElementBackground, 20, TextAnchor.MiddleLeft, 1));


                    starget.aEx_addChild(f.newButton("CHOOSE LOCATION", 0.4f, f.usedColors.colorButtonBg, (a1) => {
                        // Single folder selection; the panel returns an array of paths.
                        var path = StandaloneFileBrowser.OpenFolderPanel("Destination folder", "", false);

                        if(path != null && path.Count() > 0) {
                            var clickedPath = Uri.UnescapeDataString(path.First());
                            if(clickedPath.StartsWith("file:")) {
                                clickedPath = clickedPath.Substring("file://".Length);
                            }

                            var dest = new FileX(clickedPath, true);
                            // The overlay is closed before the handover screen is shown on the
                            // outer screen.
                            sui.cancelAndCloseScreen();
                            ui.show(new UcHoloplayer.UI.HandoverUiScreen(zenterio, dest));
                        }
                    }));
                }, true, true, 200);
            });
        }

        public static GameObject newFullscreenButton(SimpleUiFactory f, float iconHeight) {

            return f.newImage("RenraVo/SimpleUi/Icons/white/toolbar/ic_fullscreen", iconHeight, (a) => {

                // Each click flips the current fullscreen state.
                Screen.fullScreen = !Screen.fullScreen;
            });
        }
    }
}
