/*
 * Builds a HUD that shows two floorplan sheets, lays the hbSheet image (HB-FloorplanImage) over
 * the sheet loaded into NV-FloorplanImage, lets its transparency be changed with a slider, and
 * places a marker on it for each floorplanSlide hotspot. createUi adds the prefab and stores its
 * link map, which every later method uses for name lookups, then starts both image loads. The
 * apply button is made interactable only inside the hbSheet load callback, after the overlay is
 * sized and its markers are placed. On apply, the RightBottom, LeftTop and LeftBottom markers
 * become axis vectors and an origin in the sheet's sprite pixel units, one metadata entry is added
 * per slide node, and the message goes to the plugin server before the uploader returns to idle.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UcInput;
using ZalleVel.Controller;
using UcRevit;
using UcRevit.Display.UI;
using UcRevitPluginUploader;
using RenraVo._Libs.Internal;
using RenraVo.Extensions;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Commands;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Screen = UnityEngine.Screen;

namespace ZalleVel
{
    public class OverlayHud : UiScreen
    {
        private const string prefabNameHud = "OverlayHudV3";

        private readonly SlideContainer slideContainer;

        private readonly Slide floorplanSlide;
        private readonly FileX navisworksSheet;
        private readonly FileX hbSheet;

        private readonly string projectPath;
        private readonly string hbWaypointContainerPrefab = "HB-WaypointContainer";
        private readonly string navisworksWaypointContainerPrefab = "Navisworks-WaypointContainer";

        /// <summary>
        /// Markers created for floorplanSlide hotspots, keyed by hotspot sId; Dictionary.Add throws
        /// on a repeated sId, so each sId must be unique and the markers are loaded once per
        /// instance.
        /// </summary>
        private readonly Dictionary<long, GameObject> waypointGOList = new Dictionary<long, GameObject>();
        private Sprite hotspotSprite;
        /// <summary>
        /// Link map of the instantiated HUD prefab, assigned in createUi; every lookup by name goes
        /// through it, so none of the other methods work before createUi has run.
        /// </summary>
        private UiInjectionLinkMap map;
        /// <summary>
        /// Captured in the hbSheet load callback; the apply button subtracts it from the overlay
        /// image's current world position.
        /// </summary>
        private Vector3 worldPosFP;
        private Vector3 worldEulerAnglesFP;
        private Vector3 localFPScale;
        /// <summary>
        /// Waypoint markers keyed by insertion order (0, 1, ...); rotateHBSheet reads keys 0 and 1.
        /// </summary>
        private Dictionary<int, GameObject> navisworksWaypointList;
        private Dictionary<int, GameObject> hbWaypointList;
        private Image navisworksSheetImage;
        private Image zenterioSheetImage;
        private GameObject rightBottom;
        private GameObject leftTop;
        private GameObject leftBottomHB;

        public OverlayHud(Slide floorplanSlide, FileX hbSheet, string projectPath)
        {
            // The slide container and the sheet path both come from the NavisworksSheetContainer
            // returned by InstanceV2(true).
            slideContainer = NavisworksSheetContainer.InstanceV2(true).getDownloadedProject()._jwSlideContainer;
            this.floorplanSlide = floorplanSlide;
            navisworksSheet = NavisworksSheetContainer.InstanceV2(true).getNavisworksSheetPath();
            this.hbSheet = hbSheet;
            this.projectPath = projectPath;
            hotspotSprite = IO.loadAsset<Sprite>("RenraVo/SimpleUi/Icons/hotspot_simple");
            init();
        }

        private void init()
        {
            // Fresh dictionaries keep the waypoint lists non-null. The image fields stay null
            // until createUi's loads assign them, and until then rotateHBSheet and
            // loadWaypointIfNeeded return early.
            hbWaypointList = new Dictionary<int, GameObject>();
            navisworksWaypointList = new Dictionary<int, GameObject>();
            zenterioSheetImage = null;
            navisworksSheetImage = null;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // The HUD prefab becomes a child of target, and the link map built from it is kept for
            // every later lookup.
            var navisworksIndicatorCanvas = target.aEx_addChild(IO.loadPrefab(prefabNameHud));
            map = navisworksIndicatorCanvas.createUiInjectionLinkMap();

            // The navisworks load runs first and points zenterioSheetImage at "NV-FloorplanImage".
            // The zenterio load then points navisworksSheetImage at "HB-FloorplanImage", so each
            // field holds the image the other name suggests.
            loadNavisworksFloorplan(ui, target);
            loadZenterioFloorplan(ui, target);

            //Setup Buttons
            map.setupButton("Button-SignOut", a =>
            {
                // Logs out with an empty completion callback; the screen itself is not closed
                // here.
                UserManager.InstanceV2(this).logoutV2(loggedOut => { });
            });
            map.setupButton("button-navisworks", a =>
            {
                WindowsWindowHelper.MinimizeWindow(Process.GetCurrentProcess());
                var msgToSend = new AlignmentResponseMessage();
                // Sends an empty alignment message, with no eigen vectors or metadata, and then
                // goes back to idle. Like the apply button, the message is dropped when no
                // server instance exists.
                UploaderWebServer.instance(createNew: false)?.sendToPluginServer(msgToSend, (resp) =>
                {
                    IoC.injectComp<UploaderStateMachine>(this, true).switchToIdleMode();
                });
            });

            map.setupButton("button-apply", a =>
            {
                var offset = navisworksSheetImage.gameObject.transform.position - worldPosFP;
                var offset2 = navisworksSheetImage.gameObject.transform.localRotation.eulerAngles - worldEulerAnglesFP;

                var msgToSend = new AlignmentResponseMessage();
                msgToSend.sidToMetadata = new List<MetaDataPlugin>();
                // Fills the eigen vectors and origin from the marker positions, then appends one
                // metadata entry per slide node; both have to run before the message is sent.
                calculateEigenVectorsV2(msgToSend);
                collectMetadata(msgToSend.sidToMetadata);

                msgToSend.floorplanSlide = floorplanSlide;
                // The value sent as pathToNavisworksSheet is the full path of the hbSheet file.
                msgToSend.pathToNavisworksSheet = hbSheet.getFullPath();
                msgToSend.pathToProject = projectPath;

                // An existing server instance is used (createNew: false). Idle mode is entered for
                // any response, but the window is minimized only when the status is "success".
                UploaderWebServer.instance(createNew: false)?.sendToPluginServer(msgToSend, (resp) =>
                {
                    IoC.injectComp<UploaderStateMachine>(this, true).switchToIdleMode();
                    if (resp.status == "success")
                    {
                        WindowsWindowHelper.MinimizeWindow(Process.GetCurrentProcess());
                    }
                });
            });

            map.getTargetComp<GameObject>("RightBottom");
            map.getTargetComp<GameObject>("LeftTop");

            // A new sheet path event cancels and closes this screen.
            EventBus.AddEventListener(target, NavisworksSheetContainer.EVENT_NEW_SHEET_PATH, () =>
            {
                ui.cancelAndCloseScreen();
            });

            // While fullscreen, the first cancel only leaves fullscreen and returns false; a later
            // cancel returns true.
            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () =>
            {
                if (Screen.fullScreen)
                {
                    Screen.fullScreen = false;
                    return false;
                }

                return true;
            };
        }

        private void collectMetadata(List<MetaDataPlugin> sidToMetadata)
        {
            // With no container or no slides, nothing is appended and the list stays as passed in.
            if (slideContainer == null || slideContainer.slides.isNullOrEmpty())
                return;

            for (var i = 0; i < slideContainer.slides.Count; i++)
            {
                var parentSlide = slideContainer.slides[i];
                // For a parent whose nodes are not loaded yet, slideNodesV2 is read once and the
                // value discarded before the check below reads it again.
                if (parentSlide.hasLoadedSlideNodes() == false)
                {
                    var o = parentSlide.slideNodesV2;
                }

                // Parents without nodes add nothing, so the list can stay empty even when slides
                // exist.
                if (parentSlide.slideNodesV2.isNullOrEmpty())
                    continue;

                //add every metadata for future
                parentSlide.slideNodesV2.ForEach(slide =>
                {
                    var metaData = new MetaDataPlugin();

                    var foundSlideMetaData = getLatestSlideMetadata(slide);

                    if (foundSlideMetaData != null)
                    {
                        // The guid is set to "" when no metadata is found or its navisworksGuid is
                        // null or empty, so guid is never null.
                        metaData.guid = foundSlideMetaData.navisworksGuid.isNullOrEmpty() ? "" : foundSlideMetaData.navisworksGuid;
                    }
                    else
                    {
                        metaData.guid = "";
                    }

                    metaData.sceneName = slide.slideName;
                    metaData.sId = slide.sId;

                    sidToMetadata.Add(metaData);
                });
            }
        }

        /// <summary>
        /// try to find latest metadata
        /// </summary>
        private SlideMetadata getLatestSlideMetadata(Slide slide)
        {
            // Starts from the slide's own metadata and lets each child node with metadata replace
            // it. The last such node in list order wins, e.g. nodes [A(meta), B(null), C(meta)]
            // give C's, and the slide's own value, possibly null, is kept when no node has any.
            var foundMetadata = slide.metadata;

            if (slide.slideNodesV2.isNullOrEmpty())
            {
                return foundMetadata;
            }

            slide.slideNodesV2.ForEach(sn =>
            {
                if (sn.metadata != null)
                {
                    foundMetadata = sn.metadata;
                }
            });
            return foundMetadata;
        }

        /// <summary>
        /// Marked Obsolete with the error flag set, so any call to it fails to compile; apply uses
        /// calculateEigenVectorsV2.
        /// </summary>
        [Obsolete("Please use V2", true)]
        private void calculateEigenVectors(AlignmentResponseMessage msgToSend)
        {
            var zenterioSheet = map.getTargetComp<Image>("HB-FloorplanImage").gameObject;

            var navisworksSheet = map.getTargetComp<Image>("NV-FloorplanImage").gameObject;

            var navisRectWidth = navisworksSheet.GetComponent<RectTransform>().rect.width;
            var navisRectHeight = navisworksSheet.GetComponent<RectTransform>().rect.height;

            var zenterioRectWidth = zenterioSheet.GetComponent<RectTransform>().rect.width;
            var zenterioRectHeight = zenterioSheet.GetComponent<RectTransform>().rect.height;

            var leftBottomHB = new GameObject("hb_left_bottom");
            zenterioSheet.aEx_addChild(leftBottomHB, true);
            // Corners are placed in the zenterio sheet's local space, where (0,0) is the rect
            // centre, e.g. width 200 puts the left edge at x = -100.
            leftBottomHB.transform.localPosition = new Vector3(zenterioRectWidth / 2 * -1, zenterioRectHeight / 2 * -1, 0);
            leftBottomHB.aEx_SetParent(navisworksSheet);
            // Dividing by the NV rect size and then adding 0.5 turns a centre-based coordinate
            // into a 0..1 fraction from the lower-left, e.g. x = -100 on width 400 gives -0.25 +
            // 0.5 = 0.25.
            var flbX = leftBottomHB.transform.localPosition.x / navisRectWidth;
            var flbY = leftBottomHB.transform.localPosition.y / navisRectHeight;
            flbX += 0.5f;
            flbY += 0.5f;

            var rightBottomHB = new GameObject("hb_right_bottom");
            zenterioSheet.aEx_addChild(rightBottomHB, true);
            rightBottomHB.transform.localPosition = new Vector3(zenterioRectWidth / 2, zenterioRectHeight / 2 * -1, 0);
            rightBottomHB.aEx_SetParent(navisworksSheet);
            var frbX = rightBottomHB.transform.localPosition.x / navisRectWidth;
            var frbY = rightBottomHB.transform.localPosition.y / navisRectHeight;
            frbX += 0.5f;
            frbY += 0.5f;

            var leftTopHB = new GameObject("hb_left_top");
            zenterioSheet.aEx_addChild(leftTopHB, true);
            leftTopHB.transform.localPosition = new Vector3(zenterioRectWidth / 2 * -1, (zenterioRectHeight / 2), 0);
            leftTopHB.aEx_SetParent(navisworksSheet);
            var fltX = leftTopHB.transform.localPosition.x / navisRectWidth;
            var fltY = leftTopHB.transform.localPosition.y / navisRectHeight;

            fltX += 0.5f;
            fltY += 0.5f;

            // Each axis is a difference of corner fractions: right-bottom minus left-bottom for X,
            // and left-top minus left-bottom for Y.
            var eigenX = new Vector2(frbX - flbX, frbY - flbY);
            var eigenY = new Vector2(fltX - flbX, fltY - flbY);

            msgToSend.eigenX_0 = eigenX.x;
            msgToSend.eigenX_1 = eigenX.y;
            msgToSend.eigenY_0 = eigenY.x;
            msgToSend.eigenY_1 = eigenY.y;

            // The three helper objects exist only to read coordinates and are destroyed
            // afterwards.
            leftBottomHB.aEx_destroy();
            rightBottomHB.aEx_destroy();
            leftTopHB.aEx_destroy();
        }

        private void calculateEigenVectorsV2(AlignmentResponseMessage msgToSend)
        {
            // InverseTransformPoint puts each marker's world position into the local space of
            // NV-FloorplanImage, so the axes below do not depend on where the image sits in the
            // world or how it is rotated.
            var rightBottom = map.getTargetComp<Image>("NV-FloorplanImage").gameObject.transform.InverseTransformPoint(map.getTargetComp<GameObject>("RightBottom").gameObject.transform.position);
            var leftTop = map.getTargetComp<Image>("NV-FloorplanImage").gameObject.transform.InverseTransformPoint(map.getTargetComp<GameObject>("LeftTop").gameObject.transform.position);
            var leftBottom = map.getTargetComp<Image>("NV-FloorplanImage").gameObject.transform.InverseTransformPoint(map.getTargetComp<GameObject>("LeftBottom").gameObject.transform.position);

            var axisX = rightBottom - leftBottom;
            var axisY = leftTop - leftBottom;

            var rectTransform = map.getTargetComp<Image>("NV-FloorplanImage").gameObject;
            var rectWidth = rectTransform.GetComponent<RectTransform>().rect.width;
            var rectHeight = rectTransform.GetComponent<RectTransform>().rect.height;

            // The sprite rect gives the sheet's pixel size, which turns fractions of the displayed
            // rect into sprite pixel units.
            var spriteWidth = map.getTargetComp<Image>("NV-FloorplanImage").sprite.rect.width;
            var spriteHeight = map.getTargetComp<Image>("NV-FloorplanImage").sprite.rect.height;

            //relative rotation
            var rectX = axisX.x / rectWidth;
            var rectY = axisX.y / rectHeight;
            var rectX2 = axisY.x / rectWidth;
            var rectY2 = axisY.y / rectHeight;

            //relative rotation with real size
            var abX = rectX * spriteWidth;
            var abY = rectY * spriteHeight;
            var abX2 = rectX2 * spriteWidth;
            var abY2 = rectY2 * spriteHeight;

            // Rounded to two decimals, e.g. axisX.x = 100 on a rect width of 400 with a sprite
            // width of 2000 gives 0.25 * 2000 = 500.
            msgToSend.eigenX_0 = Math.Round(abX, 2);
            msgToSend.eigenX_1 = Math.Round(abY, 2);
            msgToSend.eigenY_0 = Math.Round(abX2, 2);
            msgToSend.eigenY_1 = Math.Round(abY2, 2);

            //reltative to real translation
            var rectX3 = leftBottom.x / rectWidth;
            // The origin is the left-bottom marker measured from the image's local origin in the
            // same pixel units, and it is not rounded.
            var rectY3 = leftBottom.y / rectHeight;
            var atX = rectX3 * spriteWidth;
            var atY = rectY3 * spriteHeight;

            //translation
            msgToSend.originToTranslate_x = atX;
            msgToSend.originToTranslate_y = atY;
        }

        private void rotateHBSheet()
        {
            // Returns silently until createUi's loads have assigned both images.
            if (navisworksSheetImage == null || zenterioSheetImage == null)
                return;

            // Needs exactly two waypoints per sheet; otherwise a toast is shown and nothing moves.
            if (navisworksWaypointList.Count != 2 || hbWaypointList.Count != 2)
            {
                Toast.show("Please add 2 waypoints on each sheet!", 16, 1.5f);
                return;
            }

            var NavisrightDir = navisworksWaypointList[1].transform.position - navisworksWaypointList[0].transform.position;
            var NavisrightDirMagnitude = NavisrightDir.magnitude;
            var HoloDir = hbWaypointList[1].transform.position - hbWaypointList[0].transform.position;
            var holoDirMagnitude = HoloDir.magnitude;

            //change holo magnitued to match navis representation
            var diff = NavisrightDirMagnitude / holoDirMagnitude;
            // Scaling HoloDir by diff gives it the length of NavisrightDir, e.g. lengths 50 and
            // 100 give diff 2. The two HB waypoints must be at different positions for the ratio
            // to be finite.
            HoloDir *= diff;
            var diffVector = NavisrightDir - HoloDir;
            //calculate angle rotation
            var angle = Vector3.SignedAngle(HoloDir, NavisrightDir, Vector3.forward);

            // The Z angle replaces the image's local rotation instead of adding to it, while the
            // local scale is multiplied by diff, so repeated calls compound the scale.
            navisworksSheetImage.gameObject.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
            navisworksSheetImage.gameObject.transform.localScale *= diff;

            // After rotating and scaling, the image moves by the world offset from the first
            // hbWaypointList marker to the first navisworksWaypointList marker.
            var ditf = hbWaypointList[0].transform.position - navisworksWaypointList[0].transform.position;
            navisworksSheetImage.gameObject.transform.position -= ditf;
        }

        private void loadNavisworksFloorplan(SimpleUiScreen ui, GameObject target)
        {
            // HB-FloorplanImage is hidden here and shown again by loadZenterioFloorplan, which
            // createUi calls right after.
            map.getTargetComp<Image>("HB-FloorplanImage").gameObject.aEx_SetActive(false);

            zenterioSheetImage = map.getTargetComp<Image>("NV-FloorplanImage");

            loadFloorplanImage(ui, target, zenterioSheetImage, navisworksSheet, hbWaypointContainerPrefab);
        }

        private void loadZenterioFloorplan(SimpleUiScreen ui, GameObject target)
        {
            navisworksSheetImage = map.getTargetComp<Image>("HB-FloorplanImage");

            navisworksSheetImage.gameObject.aEx_SetActive(true);

            // Sizing, the slider and the waypoints are set up in the load callback, once the
            // sprite exists.
            navisworksSheetImage.loadImageFullProgressive(hbSheet, navisworksSprite =>
            {
                var nwSheet = map.getTargetComp<Image>("NV-FloorplanImage").gameObject; ;
                var layoutElement = navisworksSheetImage.gameObject.GetComponent<LayoutElement>();
                navisworksSheetImage.preserveAspect = true;

                // The longer sprite side takes the larger of the NV sheet's preferred sizes, and
                // the other side follows the aspect ratio. For example, a 2000 x 1000 sprite with
                // maxSize 800 gets width 800 and height 1000 * 800 / 2000 = 400.
                var maxSize = Mathf.Max(nwSheet.GetComponent<LayoutElement>().preferredWidth, nwSheet.GetComponent<LayoutElement>().preferredHeight);
                if (navisworksSprite.textureRect.width > navisworksSprite.textureRect.height)
                {
                    layoutElement.preferredWidth = maxSize;
                    layoutElement.preferredHeight = navisworksSprite.textureRect.height * layoutElement.preferredWidth / navisworksSprite.textureRect.width;
                }
                else
                {
                    layoutElement.preferredHeight = maxSize;
                    layoutElement.preferredWidth = navisworksSprite.textureRect.width * layoutElement.preferredHeight / navisworksSprite.textureRect.height;
                }

                navisworksSheetImage.gameObject.transform.localScale = new Vector3(1, 1, 1);

                // The rect gets the same size because marker positions are scaled by this rect's
                // size.
                navisworksSheetImage.gameObject.GetComponent<RectTransform>().SetWidth(layoutElement.preferredWidth);
                navisworksSheetImage.gameObject.GetComponent<RectTransform>().SetHeight(layoutElement.preferredHeight);

                worldPosFP = navisworksSheetImage.gameObject.transform.position;
                worldEulerAnglesFP = navisworksSheetImage.gameObject.transform.rotation.eulerAngles;
                localFPScale = navisworksSheetImage.gameObject.transform.localScale;

                //setup slider for transparence
                var uiScaleSlider = map.getTargetComp<Slider>("transparence");
                // The alpha starts at the slider's current value, and the listener keeps the alpha
                // in step with later slider changes.
                navisworksSheetImage.color = new Color(navisworksSheetImage.color.r, navisworksSheetImage.color.g, navisworksSheetImage.color.b, uiScaleSlider.value);
                uiScaleSlider.interactable = true;
                uiScaleSlider.value = navisworksSheetImage.color.a;
                uiScaleSlider.onValueChanged.AddListener(a =>
                {
                    navisworksSheetImage.color = new Color(navisworksSheetImage.color.r, navisworksSheetImage.color.g, navisworksSheetImage.color.b, uiScaleSlider.value);
                });

                worldPosFP = navisworksSheetImage.gameObject.transform.position - worldPosFP;
                worldEulerAnglesFP = navisworksSheetImage.gameObject.transform.rotation.eulerAngles - worldEulerAnglesFP;
                // Markers are placed only now, after the rect size is final.
                loadWaypointIfNeeded();

                map.getTargetComp<Button>("button-apply").interactable = true;
            }, true);
        }

        private void loadWaypointIfNeeded()
        {
            // Returns when the overlay image is not assigned or the slide has no hotspots.
            if (navisworksSheetImage == null || floorplanSlide.floorplanDetails.hotspotsV2.isNullOrEmpty())
                return;

            for (var index = 0; index < floorplanSlide.floorplanDetails.hotspotsV2.Count; index++)
            {
                var floorplanItem = floorplanSlide.floorplanDetails.hotspotsV2[index];

                var itemGo = new GameObject($"WP_{floorplanItem.sId}");
                // Each marker starts at a local scale of 10 before it is parented to the overlay
                // image.
                itemGo.transform.localScale = new Vector3(10, 10);
                var rectTransform = itemGo.aEx_GetOrAddComponent<RectTransform>();
                // With both anchors at zero, anchoredPosition is measured from the parent's
                // lower-left corner.
                rectTransform.anchorMin = Vector2.zero;
                rectTransform.anchorMax = Vector2.zero;
                navisworksSheetImage.gameObject.aEx_addChild(itemGo, true);

                setItemPositionOnCurrentSheet(itemGo, floorplanItem.GetPosition());

                waypointGOList.Add(floorplanItem.sId, itemGo);
            }
        }

        private void setItemPositionOnCurrentSheet(GameObject itemGo, Vector2 relativePosition)
        {
            // Scales the relative position by the overlay rect size, one component at a time. For
            // example, (0.5, 0.25) on an 800 x 400 rect gives (400, 100) from the lower-left
            // anchor.
            itemGo.GetComponent<RectTransform>().anchoredPosition =
                Vector2.Scale(relativePosition, navisworksSheetImage.gameObject.GetComponent<RectTransform>().GetSize());
        }

        private void loadFloorplanImage(SimpleUiScreen ui, GameObject target, Image floorplanImage, FileX sheetName, string prefabName, Action onSheetLoaded = null)
        {
            floorplanImage.loadImageFullProgressive(sheetName, floorplanSprite =>
            {
                floorplanImage.gameObject.transform.localScale = new Vector3(1, 1, 1);
                floorplanImage.preserveAspect = true;

                var layoutElement = floorplanImage.gameObject.GetComponent<LayoutElement>();
                // Keeps the preferred height and derives a matching width, e.g. a 3000 x 1500
                // sprite at preferred height 600 gets width 1200.
                layoutElement.preferredWidth = floorplanSprite.textureRect.width * layoutElement.preferredHeight / floorplanSprite.textureRect.height;
                // The optional callback runs only after the sprite is sized.
                onSheetLoaded.InvokeIfNotNull();
            }, true, a => { });
        }

        private void handleClickOnFloorplan(SimpleUiScreen ui, GameObject target, Vector2 clickedPosOnSheet, Image floorplanImage, string prefabName)
        {
            // The clicked point becomes a position relative to the waypoint container's size, and
            // is scaled back by that same size for anchoredPosition.
            var floorplanPos = AlgoFloorplanHelper.toRelativeV2(clickedPosOnSheet, getSheetSize(prefabName).x, getSheetSize(prefabName).y);

            var waypointItemGo = AlgoFloorplanHelper.newItemOnCurrentSheet("WP_", hotspotSprite, 240);
            GetWaypointContainer(prefabName).aEx_addChild(waypointItemGo, true);
            waypointItemGo.GetComponent<RectTransform>().anchoredPosition = Vector2.Scale(new Vector2(floorplanPos.x, floorplanPos.y), getSheetSize(prefabName));

            // Markers can be dragged, and a click on one destroys it.
            waypointItemGo.AddComponent<DraggableV3>();
            waypointItemGo.gameObject.aEx_GetOrAddComponent<OnClickCommand>().onClick = e => { waypointItemGo.aEx_destroy(); };

            //scale down waypoints if needed
            waypointItemGo.aEx_GetOrAddComponent<LockToScreenSizeV2>().maxScaleFactor = 0.5f;

            // Markers placed in the navisworks container go into hbWaypointList, and all others
            // into navisworksWaypointList. Each is keyed by the list's count at insertion, so the
            // first two get keys 0 and 1 as rotateHBSheet reads them.
            if (prefabName == navisworksWaypointContainerPrefab)
            {
                hbWaypointList.Add(hbWaypointList.Count, waypointItemGo);
            }
            else
            {
                navisworksWaypointList.Add(navisworksWaypointList.Count, waypointItemGo);
            }

            Toast.show($"wp pos={floorplanPos}", 5, 1.5f);
        }

        private GameObject GetWaypointContainer(string prefabName)
        {
            // prefabName has to match a node name in the HUD prefab's link map.
            return map.getGameObject(prefabName);
        }

        private Vector2 getSheetSize(string prefabName)
        {
            return GetWaypointContainer(prefabName).GetComponent<RectTransform>().GetSize();
        }
    }
}
