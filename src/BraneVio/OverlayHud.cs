/*
 * Shows an overlay HUD in which a project floorplan image is laid over a plugin sheet image so the
 * user can align the two, then sends the alignment to the plugin server. createUi instantiates the
 * prefab and builds the link map that every later lookup of images, sliders and anchors goes
 * through. It then starts loading both images in sequence, after which the floorplan is either
 * fitted by centering and scaling or aligned from four user-selected points. Waypoints become
 * child objects of the floorplan image, keyed by sId, so they move with it; on apply, their world
 * positions are re-expressed as normalized positions on the plugin sheet. Both buttons complete
 * one shared TaskCompletionSource once the server answers, and apply does nothing until
 * floorplansLoaded is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UEImage = UnityEngine.UI.Image;
using UELayout = UnityEngine.UI.LayoutGroup;
using UEButton = UnityEngine.UI.Button;
using UEToggle = UnityEngine.UI.Toggle;
using UESlider = UnityEngine.UI.Slider;
using UEDropdown = UnityEngine.UI.Dropdown;
using UEGraphic = UnityEngine.UI.Graphic;
using UECanvas = UnityEngine.Canvas;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.Util;
using ZentaFen;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;


namespace BraneVio {

    public class OverlayHud : UiScreen {

        /// <summary>
        /// Prefab that createUi instantiates under the target; its named children
        /// (NV-FloorplanImage, HB-FloorplanImage, the transparence slider and the buttons) are
        /// found later through the link map.
        /// </summary>
        private string prefabNameHud = "OverlayHudV4";
        private readonly string hbWaypointContainerPrefab = "HB-WaypointContainer";
        private readonly string navisworksWaypointContainerPrefab = "Navisworks-WaypointContainer";
        private SlideContainer slideContainer;
        private Slide floorplanSlide;
        FileX navisworksSheet = null;
        FileX hbSheet = null;
        private readonly string projectPath;
        /// <summary>
        /// Normalized (0..1) points in alternating order: indices 0 and 2 lie on the plugin sheet,
        /// 1 and 3 on the floorplan sheet; null or empty means no manual alignment.
        /// </summary>
        private readonly List<Vector2> allUserSelectedPoints;
        private readonly Sprite hotspotSprite;
        private UiInjectionLinkMap map;
        private Vector3 worldPosFP;
        private Vector3 worldEulerAnglesFP;
        private Image zenterioFloorplanImage;
        private Image navisworksFloorplanImage;
        private GameObject rightBottom;
        private GameObject leftTop;
        private GameObject leftBottomHB;
        /// <summary>
        /// Passed to the image loader for both sheets, so both images are sized with the same
        /// factor.
        /// </summary>
        private float floorplanUIScale = 0.9f;
        /// <summary>
        /// Waypoint objects parented to the floorplan image, keyed by the hotspot sId;
        /// Dictionary.Add throws if two hotspots share an sId.
        /// </summary>
        private Dictionary<long, GameObject> waypointGOList = new Dictionary<long,GameObject>();
        /// <summary>
        /// Completed by whichever button's server callback runs first; TrySetResult ignores any
        /// later completion.
        /// </summary>
        private TaskCompletionSource< bool > taskCompletionSource = new TaskCompletionSource< bool >();
        /// <summary>
        /// Set only after both images are loaded and the fit or alignment has run; the apply
        /// handler reads it so it never works on null images.
        /// </summary>
        private bool floorplansLoaded = false;



        /// <summary>
        /// Registers a slide-nodes loader provider for the project when the floorplan slide has no
        /// loaded nodes yet; image references stay null until createUi loads them.
        /// </summary>
        public OverlayHud(FileX pluginSheetImageFile, Project project, Slide floorplanSlide, FileX hbSheet,
         string projectPath, List<Vector2> allUserSelectedPoints = null) {
            this.slideContainer = TourManager.getSlideContainer(project);
            this.floorplanSlide = floorplanSlide;
            if (!floorplanSlide.hasLoadedSlideNodes())
                SlideNodesLoaderExtensions.registerSlideNodesLoaderProviderV2(project);
            this.navisworksSheet = pluginSheetImageFile;
            this.hbSheet = hbSheet;
            this.projectPath = projectPath;
            this.allUserSelectedPoints = allUserSelectedPoints;
            hotspotSprite = IO.loadAsset<Sprite>("RenraVo/SimpleUi/Icons/hotspot_simple");
            this.init();
        }

        private void init() {
            this.navisworksFloorplanImage = null;
            this.zenterioFloorplanImage = null;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            var go = target.aEx_addChild(IO.loadPrefab(prefabNameHud, false), false, false);
            map = go.createUiInjectionLinkMap();
            // The load is not awaited, so the buttons below are wired while the images are still
            // loading; this is why the apply handler checks floorplansLoaded.
            this.loadBothFloorplansAndAlignIfNeeded(ui, target).LogTaskErrors();
            UIHelperClass.initSignOutButton(this.map, ui, target);
            // Sends an empty AlignmentResponseMessage; if UploaderWebServer.instance returns null,
            // the ?. skips the send and the callback, so the shared task stays pending.
            map.setupButton("button-navisworks", a => {
                SystemHelper.MinimizeWindow();

                var alignmentResultMsg = new AlignmentResponseMessage();

                UploaderWebServer.instance(false)?.sendToPluginServer(alignmentResultMsg, (resp) => {
                    IoC.injectComp<UploaderStateMachine>(this).switchToIdleMode();
                    taskCompletionSource.TrySetResult(true);
                });
            }).GetComponentInChildren<Text>().text = RevitPluginHelper.isRevitBuild() ?
            "Return to Revit" :"Return to Navisworks";
            // Builds the full alignment result: transformation matrices, waypoints re-expressed on
            // the plugin sheet, a reduced copy of the floorplan slide, per-node metadata and the
            // two paths.
            map.setupButton("button-apply", delegate(GameObject a) {
                if (!this.floorplansLoaded)
                    return;
                // Save Changes on Floorplan
                Vector3 deltaPos = this.zenterioFloorplanImage.gameObject.transform.position - this.worldPosFP;
                Vector3 deltaRot = this.zenterioFloorplanImage.gameObject.transform.localRotation.eulerAngles - this.worldEulerAnglesFP;
        
                // From now on, all data to send
                var alignmentResultMsg = new AlignmentResponseMessage();
                alignmentResultMsg.sidToMetadata = new List<MetaDataPlugin>();
                SaveTransformationMatrices(alignmentResultMsg);

                // HB-Waypoints with new position (use slideNodes)
                var filteredZenterioWaypoints = this.filterZenterioWaypoints(this.floorplanSlide.floorplanDetails.hotspotsV2);

 
                // Floorplan Slide with new position
                alignmentResultMsg.floorplanSlide = new Slide(this.slideContainer);
                alignmentResultMsg.floorplanSlide.sId = this.floorplanSlide.sId;
                alignmentResultMsg.floorplanSlide.slideName = this.floorplanSlide.slideName;
                if (!this.floorplanSlide.slideNodesV2.isNullOrEmpty()) {
                    alignmentResultMsg.floorplanSlide.slideNodesV2 = new List<Slide>();
                    alignmentResultMsg.floorplanSlide.slideNodesV2.AddRange(this.floorplanSlide.slideNodesV2);
                }
                alignmentResultMsg.floorplanSlide.floorplanDetails = new Floorplan();
                // The size was overwritten with the real texture dimensions during loading, so the
                // receiver gets pixel sizes that match the loaded image.
                alignmentResultMsg.floorplanSlide.floorplanDetails.size = this.floorplanSlide.floorplanDetails.size;
                alignmentResultMsg.floorplanSlide.floorplanDetails.hotspotsV2 = filteredZenterioWaypoints;
            
                // Collect metadata
                collectMetadataForFloorplanSlide(alignmentResultMsg, this.floorplanSlide);

                alignmentResultMsg.pathToNavisworksSheet = this.navisworksSheet.getFullPath();
                alignmentResultMsg.pathToProject = this.projectPath;

            // Whatever the status, the state machine goes idle and the task completes; only on
            // "success" is the window minimized and the screen history cleared back to
            // NoActionSelectedUI.
            UploaderWebServer.instance(false)?.sendToPluginServer(alignmentResultMsg, (resp) => {
                    IoC.injectComp<UploaderStateMachine>(this).switchToIdleMode();
                    if (resp.status == "success") {
                        SystemHelper.MinimizeWindow();
                        ui.clearHistoryUntilScreenFound(false,
                            x => (x is NoActionSelectedUI));
                    }
                    taskCompletionSource.TrySetResult(true);
                });
            });
            map.getTargetComp<Button>("button-apply").interactable = true;

            this.map.getTargetComp<GameObject>("RightBottom");
            this.map.getTargetComp<GameObject>("LeftBottom");
            this.map.getTargetComp<GameObject>("LeftTop");

            if (RevitPluginHelper.isRevitBuild()) {
                map.setupText("ButtonText-return", "Return to Revit");
            }

            // First cancel while fullscreen only leaves fullscreen and returns false; a cancel
            // outside fullscreen returns true.
            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => {
                if (Screen.fullScreen) {
                    Screen.fullScreen = false;
                    return false;
                }

                return true;
            };
        }

        /// <summary>
        /// Composing autodeskLocalToWorld with zenterioWorldToLocal maps a point from the plugin
        /// image's local space through world space into the floorplan image's local space. The
        /// result therefore captures the current overlay placement, including user edits and
        /// alignment.
        /// </summary>
        private void SaveTransformationMatrices(AlignmentResponseMessage msgToSend) {

            msgToSend.autodeskLocalToWorld = new MatrixTRS().FromMatrix4x4(this.navisworksFloorplanImage.GetComponent<RectTransform>().transform.localToWorldMatrix);
            msgToSend.zenterioWorldToLocal = new MatrixTRS().FromMatrix4x4(this.zenterioFloorplanImage.GetComponent<RectTransform>().transform.worldToLocalMatrix);
            msgToSend.pluginSheetHeightInPixel = this.map.getTargetComp<UEImage>("NV-FloorplanImage").sprite.texture.height;
            msgToSend.pluginSheetWidthInPixel = this.map.getTargetComp<UEImage>("NV-FloorplanImage").sprite.texture.width;
        }
        /// <summary>
        /// Keeps only waypoints whose world position lies inside a rectangle anchored at the plugin
        /// image's bottom-left corner, and returns them as positions normalized to the plugin
        /// texture size.
        /// </summary>
        private List<FloorplanItem> filterZenterioWaypoints(List<FloorplanItem> hotspotsV2) {
            if (hotspotsV2.isNullOrEmpty())
                return hotspotsV2;
            List<FloorplanItem> newFloorplanItems = new List<FloorplanItem>();
            var navisworksImage = this.map.getTargetComp<UEImage>("NV-FloorplanImage");
            // Marker with anchors at (0,0), parented to the plugin image; placing it at relative
            // (0,0) puts it at the image's bottom-left corner, because the scaled size drops out
            // when the position is zero.
            var referencePointGO = new GameObject("nv00Point");
            referencePointGO.transform.localScale = new Vector3(10, 10);
            var referencePointRect = referencePointGO.aEx_GetOrAddComponent<RectTransform>();
            referencePointRect.anchorMin = new Vector2();
            referencePointRect.anchorMax = new Vector2();
            this.navisworksFloorplanImage.gameObject.aEx_addChild(referencePointGO, true, false);
            this.setItemPositionOnCurrentSheet(referencePointGO, new Vector2(0f, 0f));

            Vector3 offsetPointPos = referencePointGO.GetComponent<RectTransform>().position;

            Texture wpTexture = navisworksImage.mainTexture;
            // The rectangle starts at that corner's world position and spans the texture's pixel
            // width and height.
            Rect wpAreaRect = new Rect(offsetPointPos.x, offsetPointPos.y,
                    wpTexture.width, wpTexture.height);

            foreach (var waypoint in waypointGOList) {
                Vector3 wpPosition = waypoint.Value.GetComponent<RectTransform>().position;
                if (!wpAreaRect.Contains(new Vector2(wpPosition.x,wpPosition.y))) {
                    continue;
                }
                try {
                    // Single throws when no hotspot or more than one hotspot has this sId; the
                    // catch logs it and that waypoint is left out of the result.
                    var hb2Waypoint = hotspotsV2.Single(x => x.sId == waypoint.Key);
                    Vector2 wpPosOnNVSheet = this.navisworksFloorplanImage.GetComponent<RectTransform>().InverseTransformPoint(wpPosition);
                    var newfpItem = new FloorplanItem();
                    newfpItem.sId = hb2Waypoint.sId;
                    // Local coordinates divided by texture size; for example, a local point (512,
                    // 256) on a 1024x512 texture gives (0.5, 0.5).
                    newfpItem.x = wpPosOnNVSheet.x / this.map.getTargetComp<UEImage>("NV-FloorplanImage").sprite.texture.width;
                    newfpItem.y = wpPosOnNVSheet.y / this.map.getTargetComp<UEImage>("NV-FloorplanImage").sprite.texture.height;

                    newFloorplanItems.Add(newfpItem);
                }
                catch (Exception e) {
                    Log.e("Filtering waypoints throwing an exception: " + e);
                }
            }
            return newFloorplanItems;
        }

        /// <summary>
        /// Puts a hotspot marker on the given image at a normalized position scaled by the image's
        /// rect size, so (0.5, 0.5) on a 400x300 image lands at (200, 150).
        /// </summary>
        private void placeRecentPositionSelection(Image placeOnImage, Float4 recentPosition) {
            var imageContainer = placeOnImage.gameObject;
            var selectionPointGo = AlgoFloorplanHelper.newItemOnCurrentSheet("old_selection", this.hotspotSprite, 25);
            imageContainer.aEx_addChild(selectionPointGo, true, false);
            selectionPointGo.GetComponent<RectTransform>().anchoredPosition =
                Vector2.Scale(new Vector2(recentPosition.x, recentPosition.y), imageContainer.GetComponent<RectTransform>().GetSize());

        }

        /// <summary>
        /// Order matters: the plugin image must exist before the floorplan image is fitted or
        /// aligned onto it, and floorplansLoaded is set last. If a load throws, the flag stays
        /// false.
        /// </summary>
        private async Task loadBothFloorplansAndAlignIfNeeded(SimpleUiScreen ui, GameObject target) {
            await this.loadNavisworksFloorplan(ui, target);
            await this.loadZenterioFloorplan(ui, target);
            // Without user points the floorplan is auto-fitted; with points, alignZenterioSheet
            // needs exactly four of them.
            if (this.allUserSelectedPoints.isNullOrEmpty()) {
                this.centerAndScaleZenterioSheetOnAutodeskSheet();
            }
            else {
                this.alignZenterioSheet();
            }
            this.floorplansLoaded = true;
        }

        /// <summary>
        /// Scales the floorplan uniformly to match the plugin image's height when that image is
        /// landscape or square, and its width when it is portrait, then offsets it to the middle.
        /// Example: plugin 1600x900 and floorplan 800x600 give scale 900/600 = 1.5 and offset (800
        /// - 400*1.5, 450 - 300*1.5) = (200, 0).
        /// </summary>
        private void centerAndScaleZenterioSheetOnAutodeskSheet() {
            var agHeight = this.zenterioFloorplanImage.gameObject.GetComponent<RectTransform>().GetHeight();
            var agWidth = this.zenterioFloorplanImage.gameObject.GetComponent<RectTransform>().GetWidth();
            var nvHeight = this.navisworksFloorplanImage.gameObject.GetComponent<RectTransform>().GetHeight();
            var nvWidth = this.navisworksFloorplanImage.gameObject.GetComponent<RectTransform>().GetWidth();
            float scale = 1f;

            if (nvWidth >= nvHeight) {
                scale = nvHeight / agHeight;
            } else {
                scale = nvWidth / agWidth;
            }
            this.zenterioFloorplanImage.GetComponent<RectTransform>().localScale = new Vector3().setTo(scale);

            Vector2 centerPoint = new Vector2(
                nvWidth / 2 - (agWidth / 2) * scale,
                nvHeight / 2 - (agHeight / 2) * scale
            );

            this.zenterioFloorplanImage.GetComponent<RectTransform>().localPosition = centerPoint;
        }

        /// <summary>
        /// Adds one entry per slide node holding its name, sId and the latest plugin GUID, with an
        /// empty string when no metadata or GUID exists.
        /// </summary>
        private void collectMetadataForFloorplanSlide(AlignmentResponseMessage messageToSend, Slide floorplanSlide) {
            // Replaces any list set earlier, so calling this twice on one message does not
            // duplicate entries.
            messageToSend.sidToMetadata = new List<MetaDataPlugin>();
            if(!floorplanSlide.hasLoadedSlideNodes()) {
                var slideNodes = floorplanSlide.slideNodesV2;
            }
            if (!floorplanSlide.slideNodesV2.isNullOrEmpty()) {
                floorplanSlide.slideNodesV2.ForEach(slide => {
                    var msgData = new MetaDataPlugin();
                    var latestMetaData = getLatestSlideMetadata(slide);
                    if (latestMetaData != null) {
                        msgData.guid = latestMetaData.navisworksGuid.isNullOrEmpty() ? "" : latestMetaData.navisworksGuid;
                    }
                    else {
                        msgData.guid = "";
                    }

                    msgData.sceneName = slide.slideName;
                    msgData.sId = slide.sId;
                    messageToSend.sidToMetadata.Add(msgData);
                });
            }
        }

        /// <summary>
        /// Starts with the slide's own metadata, and then the last child node with non-null
        /// metadata wins; for node metadata [m1, null, m3] the result is m3.
        /// </summary>
        private SlideMetadata getLatestSlideMetadata(Slide slide) {
            var latestMetaData = slide.metadata;
            if (slide.slideNodesV2.isNullOrEmpty()) {
                return latestMetaData;
            }

            slide.slideNodesV2.ForEach(sn => {
                if (sn.metadata != null) {
                    latestMetaData = sn.metadata;
                }
            });
            return latestMetaData;
        }

        /// <summary>
        /// Derives two basis vectors and an origin in plugin texture pixels from the RightBottom,
        /// LeftTop and LeftBottom anchors. Each is first expressed in the plugin image's local
        /// space, then taken relative to LeftBottom.
        /// </summary>
        private void calculateEigenVectorsV2(AlignmentResponseMessage msgToSend) {

            msgToSend.pluginSheetHeightInPixel = this.map.getTargetComp<UEImage>("NV-FloorplanImage").sprite.texture.height;
            msgToSend.pluginSheetWidthInPixel = this.map.getTargetComp<UEImage>("NV-FloorplanImage").sprite.texture.width;

            /* Pixelpositionsberechnung der Ankerpunkte im Autodesksheet */
            Vector3 corner00PosAutodesk = this.map.getTargetComp<UEImage>("NV-FloorplanImage").gameObject.transform.InverseTransformPoint(
                this.map.getTargetComp<GameObject>("RightBottom").gameObject.transform.position);
            Vector3 cornerXPosAutodesk = this.map.getTargetComp<UEImage>("NV-FloorplanImage").gameObject.transform.InverseTransformPoint(
                this.map.getTargetComp<GameObject>("LeftTop").gameObject.transform.position);
            Vector3 cornerYPosAutodesk = this.map.getTargetComp<UEImage>("NV-FloorplanImage").gameObject.transform.InverseTransformPoint(
                this.map.getTargetComp<GameObject>("LeftBottom").gameObject.transform.position);

            Vector3 a = corner00PosAutodesk - cornerYPosAutodesk;
            Vector3 b = cornerXPosAutodesk - cornerYPosAutodesk;


            float sheetWidthInPixelsInScene = this.map.getTargetComp<UEImage>("NV-FloorplanImage").gameObject.GetComponent<RectTransform>().rect.width;
            float sheetHeightPixelsInScene = this.map.getTargetComp<UEImage>("NV-FloorplanImage").gameObject.GetComponent<RectTransform>().rect.height;

            float textureWidthInPixel = this.map.getTargetComp<UEImage>("NV-FloorplanImage").sprite.rect.width;
            float textureHeightInPixel =
                this.map.getTargetComp<UEImage>("NV-FloorplanImage").sprite.rect.height;

            /* Berechnung der Scalierung des Autodesk Sheets: 
             * Berechnung des Verhältnisses der Sheetbreite,
             * Sheethöhe auf das Bild normalisiert und in der Szene */

            float lengthOfXCorInSheetSpaceNormalized = a.x / sheetWidthInPixelsInScene;
            float lengthOfXCorInSheetSpaceNormalizedY = a.y / sheetHeightPixelsInScene;
            float lengthOfYCorInSheetSpaceNormalized = b.x / sheetWidthInPixelsInScene;
            float lengthOfYCorInSheetSpaceNormalizedY = b.y / sheetHeightPixelsInScene;


            float lengthOfXCorInTextureSpaceX = lengthOfXCorInSheetSpaceNormalized * textureWidthInPixel;
            float lengthOfXCorInTextureSpaceY = lengthOfXCorInSheetSpaceNormalizedY * textureHeightInPixel;

            float lengthOfYCorInTextureSpaceX = lengthOfYCorInSheetSpaceNormalized * textureWidthInPixel;
            float lengthOfYCorInTextureSpaceY = lengthOfYCorInSheetSpaceNormalizedY * textureHeightInPixel;

            // Rounded to six decimals before being placed in the message.
            msgToSend.eigenX_0 = Math.Round(lengthOfXCorInTextureSpaceX, 6);
            msgToSend.eigenX_1 = Math.Round(lengthOfXCorInTextureSpaceY, 6);
            msgToSend.eigenY_0 = Math.Round(lengthOfYCorInTextureSpaceX, 6);
            msgToSend.eigenY_1 = Math.Round(lengthOfYCorInTextureSpaceY, 6);

            // Berechnung des Translationsvektors: Distanz von unten links nach ZERO zu unten links
            // Richtungsumkehrung von y ist schon anderes Vector 'b' in der space Berechnung und wird hier auch berücksichtigt
            float lengthZeroPointXNormalized = cornerYPosAutodesk.x / sheetWidthInPixelsInScene;
            float lengthZeroPointYNormalized = cornerYPosAutodesk.y / sheetHeightPixelsInScene;

            float lengthZeroPointXInTextureSpace = lengthZeroPointXNormalized * textureWidthInPixel;
            float lengthZeroPointYInTextureSpace = lengthZeroPointYNormalized * textureHeightInPixel;

            msgToSend.originToTranslate_x = lengthZeroPointXInTextureSpace;
            msgToSend.originToTranslate_y = lengthZeroPointYInTextureSpace;
        }

        /// <summary>
        /// Two-point similarity fit: a uniform scale from the ratio of the point-pair distances, a
        /// rotation about z from the signed angle between the pair vectors, and a translation that
        /// brings the first floorplan point onto the first plugin point.
        /// </summary>
        private void alignZenterioSheet() {
            // Does nothing until both images are loaded.
            if (zenterioFloorplanImage == null || navisworksFloorplanImage == null)
                return;

            // Any count other than four only shows a toast; the sheet keeps its loaded placement
            // and the caller still marks the floorplans as loaded.
            if (this.allUserSelectedPoints.Count != 4) {
                global::RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast.show("4 selected points necessary for the two-point alignment!", 16, 1.5f, false);
                return;
            }

            var autodeskPoints = new List<Vector2> {
                this.allUserSelectedPoints[0],
                this.allUserSelectedPoints[2]
            };

            var zenterioPoints = new List<Vector2> {
                this.allUserSelectedPoints[1],
                this.allUserSelectedPoints[3]
            };

            // Markers are children of the sheet they belong to, so they follow that sheet's later
            // scale and rotation; LockToScreenSizeV2 is turned off so the fixed 10x scale applies.
            foreach (var apnt in autodeskPoints) {
                var selectionPointGo = AlgoFloorplanHelper.newItemOnCurrentSheet("old_selection", this.hotspotSprite, 25);
                this.navisworksFloorplanImage.gameObject.aEx_addChild(selectionPointGo, true, false);
                selectionPointGo.GetComponent<RectTransform>().anchoredPosition =
                    Vector2.Scale(new Vector2(apnt.x, apnt.y), this.navisworksFloorplanImage.gameObject.GetComponent<RectTransform>().GetSize());
                //set the marker to be (always) normally visible, not in fullscreen only
                selectionPointGo.GetComponent<LockToScreenSizeV2>().aEx_setEnabled(false);
                selectionPointGo.transform.localScale = new Vector3(10, 10,10);
            }

            foreach (var apnt in zenterioPoints) {
                var selectionPointGo = AlgoFloorplanHelper.newItemOnCurrentSheet("old_selection", this.hotspotSprite, 25);
                this.zenterioFloorplanImage.gameObject.aEx_addChild(selectionPointGo, true, false);
                selectionPointGo.GetComponent<RectTransform>().anchoredPosition =
                    Vector2.Scale(new Vector2(apnt.x, apnt.y), this.zenterioFloorplanImage.gameObject.GetComponent<RectTransform>().GetSize());
                //set the marker to be (always) normally visible, not in fullscreen only
                selectionPointGo.GetComponent<LockToScreenSizeV2>().aEx_setEnabled(false);
                selectionPointGo.transform.localScale = new Vector3(10, 10, 10);
            }

            // Normalized points are converted to texture pixels; for example, (0.25, 0.5) on a
            // 2000x1000 texture becomes (500, 500).
            var zenterioFpPoints = zenterioPoints.Map<Vector2, Vector2>(x => {
                return x * this.zenterioFloorplanImage.sprite.textureRect.size;
            }).ToList();

            var autodeskFpPoints = autodeskPoints.Map<Vector2, Vector2>(x => {
                return x * this.navisworksFloorplanImage.sprite.textureRect.size;
            }).ToList();
            var autodeskTwoPointVector = autodeskFpPoints[1] - autodeskFpPoints[0];
            var autodeskMagnituteSheetSize = autodeskTwoPointVector.magnitude;
            var zenterioTwoPointVector = zenterioFpPoints[1] - zenterioFpPoints[0];
            var zenterioMagnituteSheetSize = zenterioTwoPointVector.magnitude;

            // For example, a plugin pair 200 px apart and a floorplan pair 100 px apart give scale
            // 2. If both floorplan points coincide, the divisor is zero and the float result is
            // infinite or NaN.
            var scaleFactor = autodeskMagnituteSheetSize / zenterioMagnituteSheetSize;

            this.zenterioFloorplanImage.gameObject.transform.localScale = scaleFactor * Vector3.one;

            // Signed angle from the floorplan vector to the plugin vector about Vector3.forward,
            // so a counterclockwise turn is positive.
            var rotationAngle = Vector3.SignedAngle(zenterioTwoPointVector, autodeskTwoPointVector, Vector3.forward);

            this.zenterioFloorplanImage.gameObject.transform.localRotation = Quaternion.AngleAxis(rotationAngle, Vector3.forward);

            // The first floorplan point is taken through the new scale and rotation into world
            // space, then into the plugin image's local space, to measure how far it sits from its
            // plugin counterpart.
            Vector2 rotatedMovePointPos = this.zenterioFloorplanImage.GetComponent<RectTransform>().TransformPoint(zenterioFpPoints[0]);
            Vector2 rotatedMovePointPosition = this.navisworksFloorplanImage.GetComponent<RectTransform>().InverseTransformPoint(rotatedMovePointPos);
            var deltaV = autodeskFpPoints[0] - rotatedMovePointPosition;

            this.zenterioFloorplanImage.gameObject.transform.localPosition = deltaV;
        }

        /// <summary>
        /// Hides the floorplan image while the plugin sheet loads into its wrapper;
        /// loadZenterioFloorplan shows it again.
        /// </summary>
        private async Task loadNavisworksFloorplan(SimpleUiScreen ui, GameObject target) {

            this.map.getTargetComp<UEImage>("HB-FloorplanImage").gameObject.aEx_SetActive(false);
            this.navisworksFloorplanImage = this.map.getTargetComp<UEImage>("NV-FloorplanImage");
            GameObject sheetWrapper = this.map.getTargetComp<GameObject>("NavisworksSheetWrapper");

            await UIHelperClass.loadFloorplanImageIntoUI(
                                                this.navisworksFloorplanImage,
                                                this.navisworksSheet,
                                                sheetWrapper,
                                                this.floorplanUIScale
                                                );
        }

        private async Task loadZenterioFloorplan(SimpleUiScreen ui, GameObject target) {

            this.zenterioFloorplanImage = this.map.getTargetComp<UEImage>("HB-FloorplanImage");

            this.zenterioFloorplanImage.gameObject.aEx_SetActive(true);

            await UIHelperClass.loadFloorplanImageIntoUI(
                                                this.zenterioFloorplanImage,
                                                this.hbSheet,
                                                this.zenterioFloorplanImage.gameObject,
                                                this.floorplanUIScale
                                                );

            // The slide's stored size is overwritten with the loaded texture's pixel dimensions,
            // which mutates the shared floorplanSlide that apply later copies.
            if (this.floorplanSlide.floorplanDetails.size.x != this.zenterioFloorplanImage.sprite.texture.width ||
                this.floorplanSlide.floorplanDetails.size.y != this.zenterioFloorplanImage.sprite.texture.height) {
                this.floorplanSlide.floorplanDetails.size.x = this.zenterioFloorplanImage.sprite.texture.width;
                this.floorplanSlide.floorplanDetails.size.y = this.zenterioFloorplanImage.sprite.texture.height;
            }

            UESlider uiScaleSlider = this.map.getTargetComp<UESlider>("transparence");
            // Alpha comes from the slider's current value, so the slider drives the floorplan's
            // transparency over the plugin sheet.
            this.zenterioFloorplanImage.color = new Color(
                this.zenterioFloorplanImage.color.r,
                this.zenterioFloorplanImage.color.g,
                this.zenterioFloorplanImage.color.b,
                uiScaleSlider.value);

            uiScaleSlider.interactable = true;
            uiScaleSlider.value = this.zenterioFloorplanImage.color.a;
            uiScaleSlider.onValueChanged.AddListener(a =>
            {
                this.zenterioFloorplanImage.color = new Color(
                    this.zenterioFloorplanImage.color.r,
                    this.zenterioFloorplanImage.color.g,
                    this.zenterioFloorplanImage.color.b,
                    uiScaleSlider.value);
            });

            // With both fields still at their zero defaults on the first load, these hold the
            // image's world position and euler angles just after loading, before fitting or
            // alignment. The apply handler measures its deltas against them.
            this.worldPosFP = this.zenterioFloorplanImage.gameObject.transform.position - this.worldPosFP;
            this.worldEulerAnglesFP = this.zenterioFloorplanImage.gameObject.transform.rotation.eulerAngles - this.worldEulerAnglesFP;

            // Runs after the image is loaded, so the waypoints are placed against the final image
            // size.
            this.loadWaypointIfNeeded();
        }

        /// <summary>
        /// Lets callers await until the plugin server has answered either button.
        /// </summary>
        internal Task<bool> manualSelectionCompleteTask {
            get { return taskCompletionSource.Task; }
        }

        /// <summary>
        /// Creates one anchored child object per hotspot under the floorplan image, so waypoints
        /// follow the sheet's transform, and records each by sId for filtering at apply time.
        /// </summary>
        private void loadWaypointIfNeeded() {
            if (this.zenterioFloorplanImage == null || this.floorplanSlide.floorplanDetails.hotspotsV2.isNullOrEmpty())
                return;
            for (var i = 0; i< this.floorplanSlide.floorplanDetails.hotspotsV2.Count; i++) {
                var waypoint = this.floorplanSlide.floorplanDetails.hotspotsV2[i];
                var waypointGo = new GameObject("WP_" + waypoint.sId.ToString());
                // Same 10x scale and bottom-left anchors as the reference point in
                // filterZenterioWaypoints, so both are measured the same way.
                waypointGo.transform.localScale = new Vector3(10, 10);
                var wpRect = waypointGo.aEx_GetOrAddComponent<RectTransform>();
                wpRect.anchorMin = new Vector2();
                wpRect.anchorMax = new Vector2();
                this.zenterioFloorplanImage.gameObject.aEx_addChild(waypointGo, true, false);
                this.setItemPositionOnCurrentSheet(waypointGo, waypoint.GetPosition());
                waypointGOList.Add(waypoint.sId, waypointGo);
            }
        }

        /// <summary>
        /// Relative (0..1) position scaled by the floorplan image's rect size from a bottom-left
        /// anchor; (0.5, 0.5) on an 800x600 image gives (400, 300).
        /// </summary>
        private void setItemPositionOnCurrentSheet(GameObject itemGo, Vector2 relativePosition) {
            itemGo.GetComponent<RectTransform>().anchoredPosition =
                Vector2.Scale(relativePosition, this.zenterioFloorplanImage.gameObject.GetComponent<RectTransform>().GetSize());
        }

        /// <summary>
        /// Looks up a GameObject by name in the link map.
        /// </summary>
        private GameObject GetWaypointContainer(string prefabName) {
            return this.map.getGameObject(prefabName);
        }

        /// <summary>
        /// Rect size of the GameObject found under that name.
        /// </summary>
        private Vector2 getSheetSize(string prefabName) {
            return this.GetWaypointContainer(prefabName).GetComponent<RectTransform>().GetSize();
        }
    }
}
