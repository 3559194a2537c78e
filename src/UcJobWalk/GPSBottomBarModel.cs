/*
 * Handles the GPS bottom bar's capture actions on a floorplan sheet: a 2D photo or a 360 sphere
 * taken at the user's GPS position. Each capture needs gpsManager's user position object, clears
 * the current waypoint selection, looks for a waypoint near that position and logs an analytics
 * event. A nearby waypoint gets the new image attached. Otherwise a new slide or an invisible
 * placeholder is created at the user's position. SetModelProperties and gpsManager must both be
 * set before any capture, because every path uses the HUD, the project and the user marker.
 */
using System;
using System.Threading.Tasks;
using UcCamera.TakePhoto;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcJobWalk.Algorithms;
using UcJobWalk.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using CaldaDor.DataModel;
using GalroLia;

namespace UcJobWalk
{
    public class GPSBottomBarModel
    {
        /// <summary>
        /// Assigned from outside, not by SetModelProperties, and both capture methods dereference
        /// it, so it must be set before either runs.
        /// </summary>
        internal JWGPSManager gpsManager;
        JwaFloorplanHudV3 floorplanHud;
        Project project;
        SimpleUiScreen ui;

        public void SetModelProperties(
            JwaFloorplanHudV3 fpHud,
            Project project,
            SimpleUiScreen ui)
        {
            this.floorplanHud = fpHud;
            this.project = project;
            this.ui = ui;
        }

        internal async Task PhotoImage2dButtonClicked()
        {
            if (gpsManager.userPositionGameObject == null)
            {
                throw new Exception("User location game object is null!");
            }

            floorplanHud.deselectCurrentWaypointInUi();

            Slide nearbyWaypointSlide = floorplanHud.GetWaypointCloseToGpsPos(
                gpsManager.userPositionGameObject, gpsManager.userPosGameObjectOffset);

            UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("sheet", "capture location",
                AnalyticsEventsHelper.getEventProperties_CaptureLocation(
                    nearbyWaypointSlide == null, "2DPhoto", true));

            // The nearby waypoint is selected before capturing and deselected only after a
            // successful capture, so a cancelled capture leaves it selected.
            if (nearbyWaypointSlide != null)
            {
                floorplanHud.setNewSelectedWaypoint(nearbyWaypointSlide);
                
                Slide capturedImageSlide = await CaptureImage2dAsync(nearbyWaypointSlide);
                if (capturedImageSlide != null)
                {
                    await floorplanHud.on2DImageCaptured(nearbyWaypointSlide);
                    floorplanHud.deselectCurrentWaypointInUi();
                }
            }
            else
            {
                // The new slide is created before the position check; if the user is off the
                // floorplan, nothing is captured and the method returns without any message.
                Slide newSlide = floorplanHud.createNewSlideObj();
                Float4 gameObjectRelativePos = GetRelativeGpsPositionOnSheet();

                if (AlgoFloorplanHelper.IsRelativePosOnFloorplan(gameObjectRelativePos))
                {
                    Slide r = await CaptureImage2dAsync(newSlide);
                    if (r != null)
                    {
                         // Not awaited: creating the marker for the new image runs on its own, and
                         // its errors are only logged.
                         floorplanHud.createGameObjectForNewCaptured2DImage(r, gameObjectRelativePos)
                            .LogTaskErrors();
                    }
                }
            }
            
        }

        internal void CenterButtonCicked(bool centeringIsEnabled)
        {
            gpsManager.EnableSheetCentering(centeringIsEnabled);
        }

        public async Task CaptureNewSphere()
        {
            if (gpsManager.userPositionGameObject == null)
            {
                throw new Exception("User location game object is null!");
            }

            floorplanHud.deselectCurrentWaypointInUi();

            Slide nearbyWaypoint = floorplanHud.GetWaypointCloseToGpsPos(
                gpsManager.userPositionGameObject, gpsManager.userPosGameObjectOffset);

            UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("sheet", "capture location",
                AnalyticsEventsHelper.getEventProperties_CaptureLocation(
                    nearbyWaypoint == null, "360Sphere", false));
            
            // Any result other than true ends in CameraConnectionCanceledException for the caller,
            // and nothing is captured.
            var cameraStatus = await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(false);
            if (cameraStatus == true)
            {
                if (nearbyWaypoint != null)
                {
                    floorplanHud.setNewSelectedWaypoint(nearbyWaypoint);
                    await floorplanHud.addImageToCurrentlySelectedWaypoint();
                    floorplanHud.deselectCurrentWaypointInUi();
                }
                else
                {
                    // With no nearby waypoint, an invisible placeholder is placed at the user's
                    // world position and handed to the HUD as the capture location.
                    GameObject closeWaypoint = CreateNewWaypointGameObjectPlaceholder();
                    closeWaypoint.transform.position = gpsManager.userPositionGameObject.transform.position;

                    await floorplanHud.CaptureNew360SlideOnSheet(closeWaypoint);
                }
            }
            else
            {
                throw new OscApiHelper.CameraConnectionCanceledException();
            }
        }

        private GameObject CreateNewWaypointGameObjectPlaceholder()
        {
            GameObject newObject = new GameObject("New WP");
            newObject.aEx_GetOrAddComponent<Image>().enabled = false;
            
            // Parenting the placeholder under the user marker's parent keeps it in the same
            // coordinate space as the marker whose position it copies.
            gpsManager.userPositionGameObject.aEx_GetParent().aEx_addChild(newObject);
            return newObject;
        }

        async Task<Slide> CaptureImage2dAsync(Slide slideObj)
        {
            TaskCompletionSource<Slide> res = new TaskCompletionSource<Slide>();

            // The file name has one-second resolution, so two captures within the same second get
            // the same name.
            FileX fileX = IElementManager.instance(project).getImage2DFolder().getChild(DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg");

            FileX takePhoto = await TakePhoto.startCapturePhotoProcessV2(ui, fileX);

            if (takePhoto.isNotNullAndExists())
            {
                if (JobWalkSettings.getSave2dEnabled() == true)
                {
                   // The gallery copy is started with an empty callback, so its outcome does not
                   // affect the result.
                   SaveImageToGallery.saveImageToGallery(takePhoto, success =>
                    {
                     });
                }

                string picDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string picDesc = "";

                await IElementManager.instance(project).saveImage(takePhoto, picDate, picDesc, slideObj);
                res.SetResult(slideObj);
            }
            else
            {
                res.SetResult(null);
                DialogBoxOverlayV2.showError(
                    Tex.t("Error"),
                    Tex.t("Image not correctly captured. Please capture again."),
                    Tex.t("Close"),
                    () => { }
                );
            }

            // The completion source is already set before this await, so it returns at once:
            // success yields the passed slide, and failure yields null after the error dialog is
            // shown.
            return await res.Task;
        }

        private Float4 GetRelativeGpsPositionOnSheet()
        {
            // The world position is projected onto the sheet, then scaled by the sheet size into
            // the relative coordinates that IsRelativePosOnFloorplan checks.
            Vector2 onSheet = floorplanHud.GetPosOnSheet(gpsManager.userPositionGameObject.transform.position);
            return AlgoFloorplanHelper.toRelativeV2(new Vector3(onSheet.x, onSheet.y, 0), floorplanHud.getSheetSize().x,
                floorplanHud.getSheetSize().y);
        }
    }
    
}
