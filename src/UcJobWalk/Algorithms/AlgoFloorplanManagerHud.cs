/*
 * Static helpers for capture flows started from the floorplan: connecting a 360 camera, choosing
 * which slide to preview, creating time-travel child slides and starting site-stream camera
 * discovery. Camera checks go through Cam360Manager's shared connection, and the connect screen
 * becomes an awaitable bool through a TaskCompletionSource.
 * openLatestImageInPhotoSphereUIOrTakeNewImage either opens the photo-sphere view placed on the
 * floorplan or fires a capture callback. createNewTimetravelChildSlide builds a child slide and
 * hands it to that method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using UnityEngine;
using RenraVo;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcJobWalk.Osc;
using ZentaFen;
using RenraVo.SimpleUi;
using UcJobWalk.UI;
using UnityEngine.UI;
using CaldaDor.DataModel;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.Algorithms
{
    public static class AlgoFloorplanManagerHud
    {
        public static string EVENT_ON_ITEM_SELECTED_PLACEHOLDER = "OnItemSelectedTagEditor";
        public static string EVENT_ON_REFRESH_ALL_WAYPOINTS = "OnRefreshAllWaypoints";

        /// <summary>
        /// Completes the task with true when the user connects and false when the second callback
        /// fires; TrySetResult keeps a later callback from throwing on a finished task. If neither
        /// callback runs, the task never completes.
        /// </summary>
        public static Task<bool> showConnectTo360CamScreen(bool isContiniousCaptureActive = false)
        {
            var task = new TaskCompletionSource<bool>();

            SimpleUiScreen.getOrAddScreen("Connect Cam Info").show(
                new ConnectCamInfoUIV3(
                    (camConnectInfoUi) =>
                    {
                        task.TrySetResult(true);
                        camConnectInfoUi.saveAndCloseScreen();
                    },
                    () =>
                    {
                        task.TrySetResult(false);
                    },
                    isContiniousCaptureActive)
                );

            return task.Task;
        }

        /// <summary>
        /// Returns true at once when a camera is already connected; otherwise waits for the user's
        /// answer on the connect screen.
        /// </summary>
        public static async Task<bool> checkIfCameraConnectedAndShowConnectionScreen(bool isContiniousCaptureActive = false)
        {
            if (Cam360Manager.getConnection().isConnectedToCamera())
            {
                return true;
            }

            var connected = await showConnectTo360CamScreen(isContiniousCaptureActive);
            return connected;
        }

        /// <summary>
        /// A slide with no photos that is not an AR-without-marker slide is shown as it is;
        /// otherwise the newest slide in its timestamp list is used. Returns early with a toast
        /// when that image file is locked, or when an existing location is neither 360 nor
        /// AR-without-marker. With preview disabled and no photos, only triggerPhotoWithoutPreview
        /// runs, and only while a camera is connected.
        /// </summary>
        public static void openLatestImageInPhotoSphereUIOrTakeNewImage(SimpleUiScreen ui, Project proj, SlideContainer slideContainer, Slide slide, bool showTooltipText, bool isPreviewDisabled, Action triggerPhotoWithoutPreview = null)
        {
            Slide slideToPrevise = null;

            var isNewNodeSlide = !slide.hasOneOrMorePhotos() && !slide.isArWithoutMarkerSlideWithTT();
            if (isNewNodeSlide)
            {
                slideToPrevise = slide;
            }
            else
            {
                var allWpsByTimestamp = slide.slidesByTimestamp();
                // An AR-without-marker slide is taken out of its own list, so only its other
                // entries compete for newest.
                if (slide.isArWithoutMarkerSlideWithTT() && !allWpsByTimestamp.isNullOrEmpty())
                {
                    allWpsByTimestamp.Remove(slide);
                }

                // Example: [A, B, C] is reversed to [C, B, A] and C is taken; an empty list falls
                // back to the slide itself.
                if (!allWpsByTimestamp.isNullOrEmpty())
                {
                    allWpsByTimestamp.Reverse(); // so last WP is at 0
                    slideToPrevise = allWpsByTimestamp[0]; // taking one with latest timestamp
                }
                else
                {
                    slideToPrevise = slide;
                }
            }

            // Time-travel children resolve to their parent, which is what the 360 type check and
            // floorplan lookup use.
            var baseParentSlide = slideToPrevise.isTimetravelChild() ? slideToPrevise.getParentSlide() : slideToPrevise;

            if (isImageCurrentlyProcessing(slideToPrevise))
            {
                Toast.show(Tex.t("Processing image. Please wait, try again later..."), Toast.LENGTH_MEDIUM, 1.5f, false);
                return;
            }

            if (!isNewNodeSlide && !baseParentSlide.is360Slide() && !baseParentSlide.isArWithoutMarkerSlideWithTT())
            {
                Toast.show(Tex.t("Selected location has no 360 images!"), Toast.LENGTH_MEDIUM, 1.5f, false);
                return;
            }

            if (!isPreviewDisabled || slideToPrevise.hasOneOrMorePhotos())
            {
                var displayedSlides = baseParentSlide.slidesByTimestamp();
                Slide previousPhotoV3Slide = null;
                // The second-newest slide becomes the previous photo: from [A, B, C] B is passed,
                // and with one or no slide it stays null.
                if (displayedSlides != null && displayedSlides.Count > 1)
                {
                    previousPhotoV3Slide = displayedSlides[displayedSlides.Count - 2];
                }

                var locationInFloorplan = baseParentSlide.getFloorplanItem();
                // Falls back to the parent slide's floorplan item when this slide has none.
                if (locationInFloorplan == null && baseParentSlide.getParentSlide() != null)
                {
                    locationInFloorplan = baseParentSlide.getParentSlide().getFloorplanItem();
                }

                // use floorplan image that is currently used by FP list (or fallback to default values)
                var floorplanHudV3 = ui.findLatestScreenOfType<JwaFloorplanHudV3>();
                var floorplanTexture = new Texture2D(1024, 1024);
                var floorplanLocalScale = new Vector3(1, 1, 1);
                // The offset is the negated location times texture size and scale: x = 0.25 on a
                // 1024-wide texture at scale 1 gives -256.
                var floorplanPosition = new Vector2(-1f * locationInFloorplan.x * floorplanTexture.width * floorplanLocalScale.x, -1f * locationInFloorplan.y * floorplanTexture.height * floorplanLocalScale.y);

                if (floorplanHudV3 != null)
                {
                    Image floorplanImage = floorplanHudV3.getFloorplanImage();
                    // The placeholder texture is destroyed before the floorplan sprite's texture
                    // replaces it, so it is not left alive unused.
                    UnityEngine.Object.Destroy(floorplanTexture);
                    floorplanTexture = floorplanImage.sprite.texture;
                    floorplanLocalScale = floorplanImage.transform.localScale;
                    // Recomputed because the texture size and scale may have changed.
                    floorplanPosition = new Vector2(-1f * locationInFloorplan.x * floorplanTexture.width * floorplanLocalScale.x, -1f * locationInFloorplan.y * floorplanTexture.height * floorplanLocalScale.y);
                }

                ui.show(new PhotoSphereUIV3(slideToPrevise, previousPhotoV3Slide, slideContainer, proj, showTooltipText, floorplanLocalScale, floorplanPosition, floorplanTexture));
            }
            else
            {
                if (Cam360Manager.getConnection().isConnectedToCamera())
                {
                    triggerPhotoWithoutPreview.InvokeIfNotNull();
                }
            }
        }

        /// <summary>
        /// True only when the newest local 360 photo exists on disk and its file is locked, which
        /// is treated as processing still running.
        /// </summary>
        static bool isImageCurrentlyProcessing(Slide slideToCheck)
        {
            var latestWP = slideToCheck.markerV3.getLatestLocal360Photo();
            return latestWP != null && latestWP.localPhotoFile.isNotNullAndExists() && latestWP.localPhotoFile.IsFileLocked();
        }

        /// <summary>
        /// The child is named, added to parentWp and the container status updated before any camera
        /// check, so it stays even if no camera is connected. Outside dogwalk mode the slide
        /// reaches the callback only through the capture-without-preview path; in dogwalk mode the
        /// callback gets it at once.
        /// </summary>
        public static void createNewTimetravelChildSlide(SimpleUiScreen ui, Project project, SlideContainer slideContainer, Slide parentWp,
            FloorplanManagerV2.Mode mode, Action<Slide> onSlideCreatedWithPreviewDisabled, bool isPreviewDisabled)
        {
            MemoryWarningUI.showMemoryWarningIfNeeded();

            var parentSlide = parentWp.getParentSlide();
            var wp = new Slide(slideContainer);
            wp.setDefault360SlideAttributes();

            // The name is the parent's name plus the creation date in local time, with an
            // abbreviated month, two-digit day and four-digit year.
            wp.slideName = parentWp.slideName + " (" + wp.getTimeStampUtc().ToLocalTime().ToString("MMM. dd, yyyy") + ")";
            parentWp.AddSlideToSlideNodes(wp);
            slideContainer.updateStatus(project);

            if (mode != FloorplanManagerV2.Mode.dogwalk)
            {
                if (Cam360Manager.getConnection().isConnectedToCamera())
                {
                    openLatestImageInPhotoSphereUIOrTakeNewImage(ui, project, slideContainer, wp, false, isPreviewDisabled, () =>
                    {
                        onSlideCreatedWithPreviewDisabled.InvokeIfNotNull(wp);
                    });
                }
                else
                {
                    Toast.show(Tex.t("Please connect 360° camera"));
                }
            }
            else
            {
                onSlideCreatedWithPreviewDisabled?.Invoke(wp);
            }
        }

        /// <summary>
        /// Same steps as createNewTimetravelChildSlide plus setNoMarkerType, with no camera check
        /// or UI; the new slide is returned.
        /// </summary>
        public static Slide createNewEmptyTimetravelChildSlide(Project project, SlideContainer slideContainer, Slide parentWp, FloorplanManagerV2.Mode mode)
        {
            MemoryWarningUI.showMemoryWarningIfNeeded();

            var parentSlide = parentWp.getParentSlide();
            var wp = new Slide(slideContainer);
            wp.setDefault360SlideAttributes();
            wp.setNoMarkerType();

            wp.slideName = parentWp.slideName + " (" + wp.getTimeStampUtc().ToLocalTime().ToString("MMM. dd, yyyy") + ")";
            parentWp.AddSlideToSlideNodes(wp);
            slideContainer.updateStatus(project);

            return wp;
        }

        public static void showSiteStreamInfoScreen(SimpleUiScreen ui)
        {
            ui.show(new SiteStreamHowToUI());
        }

        /// <summary>
        /// Drops the current camera connection, waits 0.2 s on the main thread, then runs discovery
        /// on the current screen's GameObject. The callback runs only if a Wi-Fi client connection
        /// exists when the helper calls back; otherwise a toast reports failure.
        /// </summary>
        public static void startSiteStreamDiscovery(SimpleUiScreen ui, Action onCameraDiscovered)
        {
            Cam360Manager.destroyInstance(Cam360Manager.getConnection());

            MainThread.getInstance().execAfterXSec(.2f, () =>
            {
                var camDiscoveryHelper = new SiteStreamCamDiscovery(() =>
                {
                    if (CameraWiFiClientConnection.instance(false) != null)
                    {
                        onCameraDiscovered.InvokeIfNotNull();
                    }
                    else
                    {
                        Toast.show(Tex.t("Can't find camera for live streaming!"));
                    }
                });
                var uiGO = ui.getCurrentScreenAndUi().second;
                camDiscoveryHelper.startDiscovery(ui, uiGO);
            });
        }
    }
}
