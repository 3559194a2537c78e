/*
 * Builds a floorplan mini map inside a Unity UI panel: a dropdown of floorplan slides, a clipped
 * area holding the floorplan image with clickable waypoint markers, and a column of icon buttons
 * for expand, compress, fit, focus and zoom. The constructor stores the scene objects, and
 * setMiniMap must then be called once to create the widgets and register EventBus listeners for
 * "floorplanChanged" and "enteredNewSlide". The floorplanSpriteGO field holds the floorplan image
 * currently shown. When the floorplan changes, resetFloorplanSpriteGO replaces it, and the
 * closures read the field again when they run. Expanding and compressing move the panel between
 * two parent containers. Most size work is deferred with execOnNextUpdate so that RectTransform
 * sizes read after a reparent reflect the rebuilt layout.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.Commands;
using RenraVo.SimpleUi.EventSystems;
using RenraVo.SimpleUi.Util;
using UnityEngine.EventSystems;
using UcInput;
using RenraVo.SimpleUi;
using static RenraVo.SimpleUi.UI.DropdownExt;
using UcHoloplayer.UI;
using UcHoloplayer.DataModel;

namespace UcHoloplayer.UI
{
    [Obsolete("see JwaFloorplanHudV3 for new version")]
    public class MiniMapUI
    {

        /// <summary>
        /// Taken from mainZenterio of the manager passed to the constructor; it supplies the slide
        /// container, the active slide, the active floorplan slide and the project folder.
        /// </summary>
        private SceneController zenterio;
        /// <summary>
        /// Supplies the hotspot sprites and slide switching, and hosts the deferred commands that
        /// update the waypoint markers.
        /// </summary>
        private ZenterioV2 zenterioManager;
        /**
         * Has sprites for floorplan images.
         */
        private GameObject floorplanSpriteGO;

		/// <summary>
		/// Set to verticalPanelChild by setMiniMap; until then it is null, so setMapActive must
		/// only be called after setMiniMap.
		/// </summary>
		private GameObject miniMapUIGO;

		/// <summary>
		/// Called with true when the map is expanded and false when it is compressed; may be null,
		/// and each call site checks for that.
		/// </summary>
		private Action<bool> onMapExpanded;

		public void setMapActive(bool active) {
			miniMapUIGO.SetActive(active);
		}

		/// <summary>
		/// Only stores references; no UI exists until setMiniMap runs.
		/// </summary>
		public MiniMapUI(ZenterioV2 zenterio) {
            this.zenterioManager = zenterio;
            this.zenterio = zenterio.mainZenterio;
        }

        //Set up the miniMap UI
        public static float preferredWidthHorizontalLayoutEl = 200;
        /// <summary>
        /// In compact mode the floorplan area is 200 wide and the icon column is 40 wide; in
        /// expanded mode the floorplan area gets the panel width minus these 40.
        /// </summary>
        public static float preferredWidthIconsverticalLayoutEl = 40;

        /// <summary>
        /// When the container has no floorplan slides, nothing is added to verticalPanelChild and
        /// no listeners are registered. parentVerticalPanel is where the panel returns on compress,
        /// and parentHorizontalContainer is where it goes on expand.
        /// </summary>
        public void setMiniMap(SimpleUiFactory f, GameObject parentHorizontalContainer, GameObject parentVerticalPanel, GameObject verticalPanelChild, Action<bool> onMapExpanded = null) {
            //cache to outer scope.
            this.onMapExpanded = onMapExpanded;
            miniMapUIGO = verticalPanelChild;

            // Passed into the dropdown so the "floorplanChanged" listener can move the dropdown
            // selection when the floorplan is changed elsewhere, for example from the dropdown
            // itself.
            RemoteContr dropdownContrForFloorplan = new RemoteContr();

            List<Pair<Dropdown.OptionData, Action>> floorplanOptions = new List<Pair<Dropdown.OptionData, Action>>();

            int selectedIdx = 0;

            List<Slide> floorplanSlides = zenterio.slideContainer.getFloorplanSlides();

            var floorplanParentLayout = new GameObject("FloorplanParentLayout");

            if (floorplanSlides.isNullOrEmpty()) {
                //Don't make part for no floorplans
            }
            else {

                //get reference to floorplan image
                Slide shownFloorplanSlide = zenterio.getActiveFloorplanSlide() ?? floorplanSlides[0];
                // Falls back to the first floorplan when none is active, so an image is always
                // shown when floorplans exist.
                floorplanSpriteGO = getFloorplanGO(shownFloorplanSlide, shownFloorplanSlide.floorplanDetails);

                //Scene scripting
                floorplanSpriteGO.AddComponent<DraggableV3>();
                floorplanSpriteGO.AddComponent<ZoomableViaScale>();

                selectedIdx = getSelectedFloorplanIdx(floorplanSlides, zenterio.getActiveFloorplanSlide());

                for (int i = 0; i < floorplanSlides.Count; i++) {
                    Slide floorplanSlide = floorplanSlides[i];
                    // floorplanSlide is declared inside the loop, so each option's closure
                    // captures its own slide; choosing an option only broadcasts the event, and
                    // the listener further down does the rebuild.
                    floorplanOptions.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(floorplanSlide.slideName), () => {
                        EventBus.Broadcast("floorplanChanged", floorplanSlide);
                    }));
                }

                // With no active floorplan the image shows the first slide, yet the dropdown gets
                // -1. For example, with floorplans [A, B] and none active, A is drawn and no entry
                // is selected.
                if (zenterio.getActiveFloorplanSlide() == null) {
                    selectedIdx = -1;
                }


                // The panel fills its parent; stretching matters again after each reparent, which
                // is why the expand and compress handlers repeat it.
                verticalPanelChild.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchStretch();

                var vlgVertical = verticalPanelChild.GetComponent<VerticalLayoutGroup>();
                vlgVertical.childAlignment = TextAnchor.UpperLeft;
                vlgVertical.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.Unconstrained;
                // The dropdown is built from the option list and preselects selectedIdx in the
                // given colors.
                GameObject dropdownFloorplan = f.newDropdown(floorplanOptions, selectedIdx, Color.white, f.usedColors.colorContrastToBackground, dropdownContrForFloorplan);

                dropdownFloorplan.aEx_GetChild("BlackLine").GetComponent<Image>().color = f.usedColors.colorAccent;
                dropdownFloorplan.AddComponent<Image>().color = f.usedColors.colorTransparent;

                verticalPanelChild.aEx_addChild(dropdownFloorplan);
                var floorplanHorizontalPanel = verticalPanelChild.aEx_addChild(f.newHorizontalPanel());
                floorplanHorizontalPanel.AddComponent<Image>().color = f.usedColors.colorTransparent;
                // Forcing child height lets the floorplan area and icon column take the full
                // height of the row.
                floorplanHorizontalPanel.aEx_GetOrAddComponent<HorizontalLayoutGroup>().childForceExpandHeight = true;

                floorplanHorizontalPanel.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.Unconstrained;

                floorplanHorizontalPanel.aEx_addChild(floorplanParentLayout);

                // The RectMask2D clips the floorplan image, which can be dragged and zoomed beyond
                // this area.
                floorplanParentLayout.AddComponent<RectMask2D>();
                floorplanParentLayout.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchStretch();
                var floorplanParentLayoutlayoutEl = floorplanParentLayout.AddComponent<LayoutElement>();
                floorplanParentLayoutlayoutEl.preferredWidth = MiniMapUI.preferredWidthHorizontalLayoutEl;

                //Every time it's added to the sliderContainer it recalculates the size.
  
                MonoCommandFactory.execOnNextUpdate(floorplanSpriteGO, () => calculateFloorplanSpriteSize(floorplanParentLayout));

                // The size calculation was queued just before, so it runs after the image has been
                // parented here and the layout has been built.
                floorplanParentLayout.aEx_addChild(floorplanSpriteGO);

                //Icons
                var floorplanIcons = floorplanHorizontalPanel.aEx_addChild(f.newVerticalPanel(8, 8));

                // The preferred width of 40 here matches the value subtracted from the panel width
                // when expanding.
                floorplanIcons.AddComponent<LayoutElement>().preferredWidth = preferredWidthIconsverticalLayoutEl;
                floorplanIcons.aEx_GetOrAddComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;


                // Both are declared before assignment so each click handler can reach the other
                // icon; the closures read the variables when clicked, after both images exist.
                GameObject expandIcon = null;
                GameObject compressIcon = null;

                // Expanding moves the panel into parentHorizontalContainer, widens the floorplan
                // area to the row width minus the icon column, recenters the image and shrinks the
                // waypoint markers.
                expandIcon = f.newImage("RenraVo/SimpleUi/Icons/white/ic_expand", .05f, (a) => {
                    if (onMapExpanded != null) {
                        onMapExpanded(true);
                    }

                    verticalPanelChild.aEx_SetParent(parentHorizontalContainer);

                    var rectTransform = verticalPanelChild.aEx_GetOrAddComponent<RectTransform>();
                    rectTransform.aEx_initStretchStretch();

                    LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);

                    //Will contain image. Fit to parent height same as a square.
                    floorplanHorizontalPanel.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.Unconstrained;

                    floorplanHorizontalPanel.GetComponent<HorizontalLayoutGroup>().childForceExpandHeight = true;
                    floorplanHorizontalPanel.GetComponent<HorizontalLayoutGroup>().childForceExpandWidth = true;

                    //Will contain floorplan. 
                    floorplanParentLayoutlayoutEl = floorplanParentLayout.aEx_GetOrAddComponent<LayoutElement>();
                    // For example, a row 800 wide gives the floorplan area a preferred width of
                    // 760; the row width is read right after the forced rebuild above.
                    floorplanParentLayoutlayoutEl.preferredWidth = floorplanHorizontalPanel.aEx_GetOrAddComponent<RectTransform>().GetWidth() - preferredWidthIconsverticalLayoutEl;

                    // The image is placed horizontally at the area's origin and half the row
                    // height down.
                    floorplanSpriteGO.transform.localPosition = new Vector3(0, -floorplanHorizontalPanel.aEx_GetOrAddComponent<RectTransform>().GetHeight() / 2, 0);

                    // Deferred so the scale is computed from the widened layout rather than from
                    // the compact one.
                    MonoCommandFactory.execOnNextUpdate(floorplanSpriteGO, () => {
                        calculateFloorplanSpriteSize(floorplanParentLayout);
                        floorplanSpriteGO.transform.ForEachChild((waypointGO) => {
                            // The screen-size lock is disabled while the scale is set to 0.05 and
                            // then enabled again, so the new scale is applied first.
                            var lockToScreenSize = waypointGO.aEx_GetOrAddComponent<LockToScreenSizeV2>();
                            lockToScreenSize.aEx_setEnabled(false);
                            waypointGO.transform.localScale = new Vector3(.05f, .05f, .05f);
                            lockToScreenSize.aEx_setEnabled(true);
                        });
                    });

                    expandIcon.SetActive(false);
                    compressIcon.SetActive(true);
                }, -1f); //intensionalInvincationIntoOuterScoeForFloorPlanLayoutElement


                //won't move with slider
                EventBus.AddEventListener(vlgVertical, "enteredNewSlide", (Slide newSlide) => {
                    // A visible compress icon means the map is expanded, so entering a new slide
                    // first returns it to compact mode.
                    if (compressIcon.activeInHierarchy) {
                        onCompressIconClicked(parentVerticalPanel, verticalPanelChild, expandIcon, compressIcon, floorplanSpriteGO, floorplanParentLayout);
                    }
                    //slideSelect should be done after the parent was changed
                    MonoCommandFactory.execOnNextUpdate(zenterioManager, () => {
                        // Delayed through the manager so the marker highlight is updated after the
                        // parent change above has taken effect.
                        updateWaypointSpritesV2(floorplanSpriteGO, newSlide);
                    }, 1, 1);
                });

 
                compressIcon = f.newImage("RenraVo/SimpleUi/Icons/white/ic_compress", .05f, (a) => {
                    // Assigning the return value updates the local that the expand handler also
                    // uses; both end up with the same LayoutElement from GetOrAdd.
                    floorplanParentLayoutlayoutEl = onCompressIconClicked(parentVerticalPanel, verticalPanelChild, expandIcon, compressIcon, floorplanSpriteGO, floorplanParentLayout);
                }, -1f); //intensionalInvincationIntoOuterScoeForFloorPlanLayoutElement

                floorplanIcons.aEx_addChild(expandIcon);
                // Compact mode is the initial state, so only the expand icon starts visible.
                floorplanIcons.aEx_addChild(compressIcon).SetActive(false);
                floorplanIcons.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/ic_fit_to_width", 0.05f, (a) => {
                    onFitToWidthClicked(floorplanParentLayout);
                }, -1f));
                floorplanIcons.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/ic_focus", 0.05f, (a) => {
                    // When the active slide belongs to another floorplan, its waypoint is not on
                    // this image, so the view is fitted instead of focused.
                    if (zenterio.activeSlide.getParentFloorplan() != zenterio.getActiveFloorplanSlide()) {
                        onFitToWidthClicked(floorplanParentLayout);
                        return;
                    }

                    focusOnCurrentWaypoint(floorplanParentLayout);
                }, -1f));
                floorplanIcons.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/toolbar/ic_zoom_in_white_48dp", .1f, (a) => {
                    // Zoom is delegated to the ZoomableViaScale added to the current floorplan
                    // image.
                    floorplanSpriteGO.GetComponent<ZoomableViaScale>().zoomIn();
                }, -1f));
                floorplanIcons.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/toolbar/ic_zoom_out_white_48dp", .1f, (a) => {
                    floorplanSpriteGO.GetComponent<ZoomableViaScale>().zoomOut();
                }, -1f));


                // A null slide is logged and ignored. An index of -1 (not in the list) is ignored.
                // Choosing the floorplan that is already active does nothing. Otherwise the
                // dropdown moves, the image is rebuilt, the floorplan becomes active and the
                // marker highlight is refreshed a frame later.
                EventBus.AddEventListener(this, "floorplanChanged", (Slide parentFloorplan) => {
                    if (parentFloorplan == null) {
                        Log.e("Passed slide was null");
                        return;
                    }
                    int idx = getSelectedFloorplanIdx(zenterio.slideContainer.getFloorplanSlides(), parentFloorplan);


                    if (dropdownContrForFloorplan != null && idx > -1 && zenterio.getActiveFloorplanSlide() != zenterio.slideContainer.getFloorplanSlides()[idx]) {
                        dropdownContrForFloorplan.selectEntry(idx);
                        //Need to make new floorplan if it changes
                        resetFloorplanSpriteGO(zenterio.slideContainer.getFloorplanSlides()[idx],floorplanParentLayout);
                        // Set after the image rebuild, so getActiveFloorplanSlide still returns
                        // the old floorplan while the new image is created.
                        zenterio.setActiveFloorplanSlide(zenterio.slideContainer.getFloorplanSlides()[idx]);

                        MonoCommandFactory.execOnNextUpdate(zenterioManager, () => {
                            updateWaypointSpritesV2(floorplanSpriteGO, zenterio.activeSlide);
                        }, 1, 1);
                    }
                });

            }

        }

        /// <summary>
        /// Puts the image back at the area's horizontal origin and half its height down, rebuilds
        /// the layout, then rescales so the whole floorplan fits inside the area.
        /// </summary>
        private void onFitToWidthClicked(GameObject floorplanParentLayout) {
            floorplanSpriteGO.transform.localPosition = new Vector3(0, -floorplanParentLayout.GetComponent<RectTransform>().GetHeight() / 2, 0);

            LayoutRebuilder.ForceRebuildLayoutImmediate(floorplanParentLayout.aEx_GetOrAddComponent<RectTransform>());

            calculateFloorplanSpriteSize(floorplanParentLayout);

        }

        /// <summary>
        /// Reverses the expand handler. The panel returns to parentVerticalPanel as its first
        /// child, the floorplan area goes back to 200 wide, and markers return to scale 0.15. The
        /// view is then focused on the current waypoint, or fitted when that waypoint lies on
        /// another floorplan. Returns the LayoutElement whose width was reset.
        /// </summary>
        private LayoutElement onCompressIconClicked(GameObject parentVerticalPanel, GameObject verticalPanelChild, GameObject expandIcon, GameObject compressIcon, GameObject floorplanSpriteGO, GameObject floorplanParentLayout) {

            if (onMapExpanded != null) {
                onMapExpanded(false);
            }

            verticalPanelChild.aEx_SetParent(parentVerticalPanel);
            // Sibling index 0 keeps the map above the other children of the vertical panel.
            verticalPanelChild.transform.SetSiblingIndex(0);
            RectTransform rectTransform = verticalPanelChild.aEx_GetOrAddComponent<RectTransform>();
            rectTransform.aEx_initStretchStretch();

            LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);

            LayoutElement floorplanParentLayoutlayoutEl = floorplanParentLayout.aEx_GetOrAddComponent<LayoutElement>();

            floorplanParentLayoutlayoutEl.preferredWidth = MiniMapUI.preferredWidthHorizontalLayoutEl;

            // Unlike the expand handler, the image is offset by half the area width as well as
            // half the height.
            floorplanSpriteGO.transform.localPosition = new Vector3(floorplanParentLayout.GetComponent<RectTransform>().GetWidth() / 2, -floorplanParentLayout.GetComponent<RectTransform>().GetHeight() / 2, 0);

            MonoCommandFactory.execOnNextUpdate(floorplanSpriteGO, () => {
                calculateFloorplanSpriteSize(floorplanParentLayout);
                //adjust waypoint sizes. Should prob rather be their own function.
                floorplanSpriteGO.transform.ForEachChild((waypointGO) => {
                    var lockToScreenSize = waypointGO.aEx_GetOrAddComponent<LockToScreenSizeV2>();
                    lockToScreenSize.aEx_setEnabled(false);
                    // 0.15 is the compact marker scale, the same value normalizeWPSizeV2 uses for
                    // floorplan scales up to 3.
                    waypointGO.transform.localScale = new Vector3(.15f, .15f, .15f);
                    lockToScreenSize.aEx_setEnabled(true);
                });

                if (zenterio.activeSlide.getParentFloorplan() != zenterio.getActiveFloorplanSlide()) {
                    onFitToWidthClicked(floorplanParentLayout);
                    return;
                }
                // The marker scale is set before focusing, so the focus uses the compact layout
                // computed above.
                focusOnCurrentWaypoint(floorplanParentLayout);
                
            });

            expandIcon.SetActive(true);
            compressIcon.SetActive(false);
            return floorplanParentLayoutlayoutEl;
        }

        private void resetFloorplanSpriteGO(Slide floorplanSlide, GameObject floorplanParentLayout) {
            // Destroying the old image also destroys its texture through the OnDestroyListener set
            // in getFloorplanGO.
            floorplanSpriteGO.aEx_destroy();
            // The new image carries the same drag and zoom components as the first one; the marker
            // setup inside getFloorplanGO runs a frame later.
            floorplanSpriteGO = getFloorplanGO(floorplanSlide, floorplanSlide.floorplanDetails);

            //Scene scripting
            floorplanSpriteGO.AddComponent<DraggableV3>();
            floorplanSpriteGO.AddComponent<ZoomableViaScale>();

            floorplanSpriteGO.transform.localPosition = new Vector3(0, 0, 0);
            LayoutRebuilder.ForceRebuildLayoutImmediate(floorplanSpriteGO.aEx_GetOrAddComponent<RectTransform>());
            floorplanParentLayout.aEx_addChild(floorplanSpriteGO);

            // Unlike the first image, the scale here is computed at once instead of on the next
            // update.
            calculateFloorplanSpriteSize(floorplanParentLayout);
        }

        /// <summary>
        /// The waypoint matching the active slide is moved to where the image origin sat, by
        /// shifting the whole image by the difference of their world positions.
        /// </summary>
        private void focusOnCurrentWaypoint(GameObject floorplanParentLayout) {
            var floorplanParentLayoutRecT = floorplanParentLayout.GetComponent<RectTransform>();
            //Even though the floorplan has been assigned a new parent the miniMapUI hasn't been updated yet. Here we set its parent to get correct results from 'activeslide'
            floorplanSpriteGO.transform.localPosition = new Vector3(0, -floorplanParentLayoutRecT.GetHeight() / 2, 0);
            // Markers are named after waypoint ids, and a time-travel child has no marker of its
            // own, so its parent slide's id is used.
            long waypointId = zenterio.activeSlide.sId;
            if (zenterio.activeSlide.isTimetravelChild()) {
                waypointId = zenterio.activeSlide.getParentSlide().sId;
            }
            var child = floorplanSpriteGO.aEx_GetChild(waypointId.ToString());
            // The image moves by (image position minus marker position), so the marker ends up at
            // the image's previous world position.
            var moveVector = floorplanSpriteGO.transform.position - child.transform.position;
            floorplanSpriteGO.transform.position += moveVector;
        }

        /// <summary>
        /// Scales the image uniformly so it fits inside the parent area. The start factor is the
        /// parent's longest side divided by the image's longest side, since the two corner
        /// distances reduce to those lengths. It is then lowered to fit the width and then the
        /// height.
        /// </summary>
        private void calculateFloorplanSpriteSize(GameObject floorplanParentLayout) {
            var floorplanParentLayoutRectT = floorplanParentLayout.GetComponent<RectTransform>();


            //maxDist
            //onthe layoutRectT
            float longestSide1 = floorplanParentLayoutRectT.rect.width > floorplanParentLayoutRectT.rect.height ? floorplanParentLayoutRectT.rect.width : floorplanParentLayoutRectT.rect.height;
            Vector2 corner1 = new Vector2(floorplanParentLayoutRectT.rect.position.x + longestSide1, floorplanParentLayoutRectT.rect.position.y);
            Vector2 corner2 = new Vector2(floorplanParentLayoutRectT.rect.position.x, floorplanParentLayoutRectT.rect.position.y);

            RectTransform floorplanSpriteRectT = floorplanSpriteGO.GetComponent<RectTransform>();

            float longestSide2 = floorplanSpriteRectT.rect.width > floorplanSpriteRectT.rect.height ? floorplanSpriteRectT.rect.width : floorplanSpriteRectT.rect.height;

            Vector2 corner3 = new Vector2(floorplanSpriteRectT.rect.position.x - longestSide2 / 2, floorplanSpriteRectT.rect.y);
            Vector2 corner4 = new Vector2(floorplanSpriteRectT.rect.position.x + longestSide2 / 2, floorplanSpriteRectT.rect.y);

            // Example: parent 200x300 and image 400x100 give 300 / 400 = 0.75. The width check
            // gives 400 * 0.75 = 300, which is over 200, so the factor becomes 0.5. The height
            // check gives 100 * 0.5 = 50, which fits, so the scale is 0.5.
            float percentage = (corner2 - corner1).magnitude / (corner3 - corner4).magnitude;

            //below contain the image in layout, but doesn't fit on width.
            if (floorplanSpriteRectT.rect.width * percentage > floorplanParentLayoutRectT.rect.width) {
                percentage = floorplanParentLayoutRectT.rect.width / floorplanSpriteRectT.rect.width; //this gives us an image that is same width as maxDist on the canvasArea
            }

            if (floorplanSpriteRectT.rect.height * percentage > floorplanParentLayoutRectT.rect.height) {
                percentage = floorplanParentLayoutRectT.rect.height / floorplanSpriteRectT.rect.height;
            }


            // All three axes get the same factor, which also scales the waypoint markers that are
            // children of the image.
            floorplanSpriteGO.transform.localScale = new Vector3(percentage, percentage, percentage);
        }

        /// <summary>
        /// Compares entries with == and returns the index of the last match, or -1 when the list is
        /// null, empty or has no match; callers treat -1 as no selection.
        /// </summary>
        private int getSelectedFloorplanIdx(List<Slide> floorplanSlides, Slide activeFloorplanSlide) {
            int selectedIdx = -1;
            if (floorplanSlides.isNullOrEmpty()) {
                return selectedIdx;
            }

            for (int i = 0; i < floorplanSlides.Count; i++) {
                if (floorplanSlides[i] == activeFloorplanSlide) {
                    selectedIdx = i;
                }
            }

            return selectedIdx;
        }

        /// <summary>
        /// The returned GameObject has no parent yet; callers parent it and add the drag and zoom
        /// components. Waypoint markers are only built when the floorplan has hotspotsV2.
        /// </summary>
        public GameObject getFloorplanGO(Slide floorplanslide, Floorplan floorplan) {
            FileX floorplanFile = floorplan.getFloorplanToShow(zenterio.project.getProjectFolder(true));
            GameObject go = new GameObject("fpImg");
            Image img = go.AddComponent<Image>();
            img.sprite = IO.loadAsset<Sprite>(floorplanFile);
            // With preserveAspect the image is not stretched, and setupWaypointGameObjects later
            // resizes the rect to the texture's aspect ratio so the marker positions line up with
            // the drawn picture.
            img.preserveAspect = true; //Corrects the UI stretching...
            //This implies the tradeoff that blocks and floorplanSprite must have same AR.
            go.AddComponent<OnDestroyListener>().onDestroy = () => {
                // The texture is destroyed together with the GameObject, so the sprite loaded from
                // file is not kept after the image is replaced.
                var tWithImgToDestroy = img.sprite.texture;
                if (tWithImgToDestroy != null) {
                    tWithImgToDestroy.destroy();
                }
            };

            if (floorplan.hotspotsV2 != null) {
                setupWaypointGameObjects(floorplanslide, floorplan, go);
            }

            return go;
        }

        /// <summary>
        /// Name of the overlay child that marks the active waypoint; updateWaypointSpritesV2 clears
        /// or adds such children.
        /// </summary>
        private static string WAYPOINT_SELECTED_NAME = "selected";

        /// <summary>
        /// Clears old markers, then waits one frame for a valid layout. It then sets the rect to
        /// the texture aspect ratio and places one marker per hotspot whose slide reports a
        /// position on this floorplan. Hotspots without a position are skipped.
        /// </summary>
        private void setupWaypointGameObjects(Slide floorplanslide, Floorplan floorplan, GameObject planGo) {
            planGo.aEx_destroyAllChildren();


            LayoutRebuilder.ForceRebuildLayoutImmediate(planGo.aEx_GetOrAddComponent<RectTransform>());
            planGo.execOnNextFrame(() => {
                var rectTransf = planGo.GetComponent<RectTransform>();
                var sprite = planGo.GetComponent<Image>().sprite;
                float floorAR = 1f * sprite.texture.width / sprite.texture.height;

                // Example: a rect of 400x300 and a texture of 1000x500 give an aspect ratio of 2.
                // The rect is wider than it is tall, so its width becomes 300 * 2 = 600.
                if (rectTransf.rect.width > rectTransf.rect.height) {
                    rectTransf.SetWidth(rectTransf.rect.height * floorAR);
                }
                else {
                    rectTransf.SetHeight(rectTransf.rect.width / floorAR);
                }

                LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransf);

                foreach (FloorplanItem spot in floorplan.hotspotsV2) {
                    Float4 positionOnFp = zenterio.slideContainer.getSlideForId(spot.sId).getPositionOnFp(floorplanslide);

                    if (positionOnFp != null) {
                        // The stored position is normalized, and toAbsolute turns it into local
                        // units using the resized rect.
                        addHotspotGOV3(spot, planGo).transform.localPosition = (Vector3)toAbsolute(positionOnFp.toVector3(), rectTransf.rect.height, rectTransf.rect.width);
                    }
                }
            }, 1, 1);
        }

        /// <summary>
        /// Maps normalized coordinates, with 0 to 1 across the rect, to local coordinates with the
        /// origin in the middle. Example: x 0.25 with width 600 gives 150 - 300 = -150.
        /// </summary>
        private Vector2 toAbsolute(Vector2 pos, float height, float width) {

            Vector2 absolutePos = pos;
            absolutePos.x = absolutePos.x * width - width / 2;
            absolutePos.y = absolutePos.y * height - height / 2;

            return absolutePos;
        }

        private GameObject addHotspotGOV3(FloorplanItem spot, GameObject planGo) {
            // Each marker is named with its slide id; focusOnCurrentWaypoint and
            // updateWaypointSpritesV2 find markers by this name.
            GameObject child = planGo.aEx_addChild(new GameObject(spot.sId.ToString()));
            Image image = child.AddComponent<Image>();
            image.sprite = zenterioManager.hotspotSprite;
            // The marker of the active slide gets the "selected" overlay as its only child.
            if (spot.sId.Equals(zenterio.activeSlide.sId)) {
                addBlockSelectedGameObject(child);
            }

            image.color = ColorUtil.HexToColor("F4E83E");

            // Clicking a marker switches to its slide and then refreshes which marker carries the
            // overlay.
            child.AddComponent<OnClickCommand>().onClick = (a) => {
                Slide slide = zenterio.slideContainer.getSlideForId(spot.sId);
                zenterioManager.switchToSlideWithSimilarTimestampToCurrentSlide(slide, false, true);
                updateWaypointSpritesV2(planGo, zenterio.activeSlide);
            };

            normalizeWPSizeV2(child, planGo);

            return child;
        }

        [Obsolete("Use addHotspotGOV3 instead")]
        private GameObject addHotspotGOV2(FloorplanItem spot, GameObject planGo) {
            GameObject child = planGo.aEx_addChild(new GameObject(spot.sId.ToString()));
            Image image = child.AddComponent<Image>();
            if (spot.sId.Equals(zenterio.activeSlide.sId)) {
                image.sprite = zenterioManager.hotspotSpriteActive;
            }
            else {
                image.sprite = zenterioManager.hotspotSprite;
            }


            child.AddComponent<OnClickCommand>().onClick = (a) => {
                Slide slide = zenterio.slideContainer.getSlideForId(spot.sId);
                zenterioManager.switchToSlideWithSimilarTimestampToCurrentSlide(slide, false, true);

                updateWaypointSpritesV2(planGo, zenterio.activeSlide);
            };

            normalizeWPSizeV2(child, planGo);
            return child;
        }

        /// <summary>
        /// Markers on a floorplan scaled at 3 or below get scale 0.15, larger scales get 0.05. The
        /// screen-size lock may enlarge them at most tenfold.
        /// </summary>
        private void normalizeWPSizeV2(GameObject go, GameObject fpGo) {

            if (fpGo.transform.localScale.x <= 3) {
                go.transform.localScale = new Vector3(.15f, .15f, .15f);
            }
            else {
                go.transform.localScale = new Vector3(.05f, .05f, .05f);
            }

            go.aEx_GetOrAddComponent<LockToScreenSizeV2>().maxScaleFactor = 10f;
        }

        //could be just an update method where all sprites are set to default, followed by alteration of the active :)
        private void updateWaypointSpritesV2(GameObject floorplanSpriteGO, Slide activeSlide) {
            if (floorplanSpriteGO.transform.childCount == 0) {
                return;
            }
            long activeSlideId = activeSlide.sId;

            if (activeSlide.isTimetravelChild()) {
				activeSlideId = activeSlide.getParentSlide().sId;
			}
            floorplanSpriteGO.transform.ForEachChild(child => {
                if (child.name != activeSlideId.ToString()) {
                    //Destroy frame instead, 
                    child.aEx_destroyAllChildren();
                }
                else {
                    //6 UI children Should only be added once, else keep track of selected hotspotObject.
                    if (child.transform.childCount == 0) {
                        addBlockSelectedGameObject(child);
                    }
                }
            });
        }

        [Obsolete("Use updateWaypointSpritesV2 instead")]//Controller update has little to do with controlling the miniMap. 
        private void updateWaypointSprites(GameObject floorplanSpriteGO, Slide activeSlide) {
            if (floorplanSpriteGO.transform.childCount == 0) {
                return;
            }
            long activeSlideId = activeSlide.sId;

            if (activeSlide.isTimetravelChild()) {
                activeSlideId = activeSlide.getParentSlide().sId;
            }
            floorplanSpriteGO.transform.ForEachChild(child => {
                if (child.name != activeSlideId.ToString()) {
                    child.GetComponent<Image>().sprite = zenterioManager.hotspotSprite;
                }
                else {
                    child.GetComponent<Image>().sprite = zenterioManager.hotspotSpriteActive;
                }
            });
        }

        /// <summary>
        /// The overlay uses the active hotspot sprite tinted with the selected-block color and is
        /// parented under the given marker.
        /// </summary>
        private void addBlockSelectedGameObject(GameObject key) {
            var go = new GameObject(WAYPOINT_SELECTED_NAME);
            go.aEx_GetOrAddComponent<Image>().sprite = zenterioManager.hotspotSpriteActive;
            go.aEx_GetOrAddComponent<Image>().color = Constants.colorWaypointBlockSelected;

            key.aEx_addChild(go);
        }
    }
}
