/*
 * Builds the radial, world-space menu of holo controls, choosing which icons to add from the
 * device and project state: sensor and stereo toggles, floorplan, slide navigation, a sphere slide
 * picker on head-mounted displays, and share or exit. Each icon callback writes straight to
 * Zenterio.instance, and most also send an analytics event. The sphere picker queues one wrapper
 * per slide plus a close button for SphereUi to lay out. Each slide wrapper receives its thumbnail
 * icon later, when that thumbnail has loaded.
 */
using System.Collections.Generic;
using UcGoogleAnalytics;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

namespace UcHoloplayer.UI
{
    class FlyingRadialMenu : ScriptableObject, UiScreen
    {

        /// <summary>
        /// Set at the end of createUi, after all icons have become children of the panel.
        /// </summary>
        public RadialLayoutGroup radialLayoutController;

        /// <summary>
        /// Passed to both the 3D icon and its animation wrapper for the slide and close buttons on
        /// the sphere.
        /// </summary>
        private const float _3dIconScale = 4f;

        private float iconHeight = 90;

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            ui.lastScreenCanBeClosed = false;

            var holoLayers = target.aEx_addChild(f.newFillParentPanel(Color.clear));

            //sensor PlayerModel
            if (VRHelper.supportsGyroscope && !VRHelper.IsExternalMainCam)
            {
                // Each switch callback stores the new value and returns the value read back from
                // Zenterio after that write.
                holoLayers.aEx_addChild(f.newImageSwitch("UcHoloplayer/Icons/direction38", Zenterio.instance.useSensors, iconHeight, (useSensors) =>
                {
                    Zenterio.instance.useSensors = useSensors;
                    AnalyticsHelper.TrackScreenEvent("RadialMenu", "use sensors");
                    return Zenterio.instance.useSensors;
                }));
                // sensor stereoMode
                holoLayers.aEx_addChild(f.newImageSwitch("UcHoloplayer/Icons/ic_mono_stereo", Zenterio.instance.stereoMode, iconHeight, (enableStereoMode) =>
                {
                    Zenterio.instance.stereoMode = enableStereoMode;
                    AnalyticsHelper.TrackScreenEvent("RadialMenu", "stereo mode");
                    return Zenterio.instance.stereoMode;
                }));
            }

            if (!Zenterio.instance.getHoloProject().getFloorplanSlides().isNullOrEmpty() && Zenterio.instance.getHoloProject().getFloorplanSlides().Count > 0)
            {
                holoLayers.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/25613", 1, (a) =>
                {
                    // Enabling the viewer on the reused Floorplan child runs its OnEnable, which
                    // asks Zenterio to show the floorplan.
                    Zenterio.instance.gameObject.aEx_GetOrAddChild("Floorplan").aEx_GetOrAddComponent<ALFloorplanViewer>().aEx_setEnabled(true);
                }, iconHeight));
            }
            // Navigation icons appear only when the holo has more than one slide; on head-mounted
            // displays the slide picker sits between back and next.
            if (LoadProjectExtension.holoHasMoreThenOneSlide(Zenterio.instance.slideContainer))
            {
                holoLayers.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/back", 1, a =>
                {
                    AnalyticsHelper.TrackScreenEvent("RadialMenu", "previous slide");
                    Zenterio.instance.switchToPreviousSlide();
                }, iconHeight));
                if (VRHelper.IsHmd())
                {
                    holoLayers.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/menu33", 1, a =>
                    {
                        AnalyticsHelper.TrackScreenEvent("RadialMenu", "SlideList Menu");

                        // The picker object is reused across opens; closeCommand hides it and
                        // destroys its children, so each open rebuilds the slide icons from
                        // scratch.
                        var sphereUiObj = Zenterio.instance.gameObject.aEx_GetOrAddChild("SphereSlideListMenuUi");
                        sphereUiObj.aEx_SetActive(true);
                        sphereUiObj.aEx_GetOrAddComponent<StayAtCamera>();

                        var placeOnSphere = new Queue<GameObject>();

                        var closeCommand = new UnityAction<GameObject>(iconButton =>
                        {
                            // add destroy button after elements have been fully created and remove on close

                            sphereUiObj.SetActive(false);
                            sphereUiObj.aEx_destroyAllChildren();
                        });

                        // Queue order is placement order on the sphere: slides in project order,
                        // then the close button last.
                        foreach (var slide in Zenterio.instance.getHoloProject().slides)
                        {
                            placeOnSphere.Enqueue(createSphereUiForSlide(f, placeOnSphere, closeCommand, slide));
                        }

                        GameObject closeWrapper = new GameObject("CloseButton");
                        GameObject closeButton = f.createIconIn3dSpace("RenraVo/SimpleUi/Icons/white/25364", closeCommand, _3dIconScale);
                        closeWrapper.aEx_addChild(SpherePlacingLogic.wrapWithAnimation(closeButton, 1, 1, true, _3dIconScale));
                        placeOnSphere.Enqueue(closeWrapper);

                        sphereUiObj.aEx_GetOrAddComponent<SphereUi>().createSphereUi(placeOnSphere);
                    }, iconHeight));
                }
                holoLayers.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/next", 1, a =>
                {
                    AnalyticsHelper.TrackScreenEvent("RadialMenu", "next slide");
                    Zenterio.instance.switchToNextSlide();
                }, iconHeight));
            }


            // Share appears only off head-mounted displays and exit only on them, where exit is
            // placed in the middle of the ring.
            if (!VRHelper.IsHmd())
            {
                holoLayers.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/toolbar/social24", 0.1f,
                    a =>
                        ShareHelper.shareUrl(LoadProjectExtension.getShareUrlForHolo(Zenterio.instance.project), "ZenteRio.com - " + Zenterio.instance.project.name,
                            "Share.."), iconHeight));
            }
            if (VRHelper.IsHmd())
            {
                RadialLayoutGroup.placeInCenter(holoLayers.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/exit22", 1, a =>
                {
                    Zenterio.instance.closeHolo();
                    AnalyticsHelper.TrackScreenEvent("RadialMenu", "close holo");
                }, iconHeight)));
            }
            // Added after every icon so the radial layout sees the full set of children.
            radialLayoutController = holoLayers.aEx_GetOrAddComponent<RadialLayoutGroup>();
            target.aEx_setImageShader("UI/DefaultToTop");
            f.placeScreenInWorldSpace(target, 1f, true);

        }

        /// <summary>
        /// Returns an empty named wrapper at once so it can be queued for placement; the clickable
        /// thumbnail icon is added to it inside the thumbnail-load callback, whenever that callback
        /// runs.
        /// </summary>
        private static GameObject createSphereUiForSlide(SimpleUiFactory f, Queue<GameObject> toBePlacedOnSphere, UnityAction<GameObject> closeSphereUiCommand, Slide slide)
        {

            GameObject wrapper = new GameObject("SlideWrapper " + slide.slideName);

            Zenterio.instance.loadThumnailForSlide(slide, thumb =>
            {
                var path = thumb.path;
                var iconButton = f.createIconIn3dSpace(path, iconButtonClicked =>
                    {
                        Zenterio.instance.switchToSlideX(slide);
                        // first close and then call event
                        // problem can occur that popup to ask to show floorplan appears in userinput mode on mobile
                        closeSphereUiCommand(iconButtonClicked);
                    },
                    _3dIconScale);

                // wrap icon to place it at the correct 3d position
                wrapper.aEx_addChild(SpherePlacingLogic.wrapWithAnimation(iconButton, 1, 1, true, _3dIconScale));

            });
            return wrapper;
        }
    }
}
