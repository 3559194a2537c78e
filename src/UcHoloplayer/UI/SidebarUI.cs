/*
 * Builds a collapsible sidebar listing the slides of the scene controller's slide container and
 * keeps the active slide's entry highlighted. getSideBarOverlay puts a toggle icon into the given
 * vertical bar and builds a hidden scrollable list. In that list, floorplan slides become collapse
 * panels with one entry per child slide, and other slides become single entries. Building fills
 * slidePanelEntryMap with the slides whose entries can be highlighted, and a "leftOldSlide"
 * listener on EventBus moves the highlight. Clicks broadcast "SlideClicked" or "floorplanChanged",
 * or switch the scene controller to a matching child slide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UcHoloplayer.DataModel;
using UcHoloplayer.Controller;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine.EventSystems;
using UcHttp;

namespace UcHoloplayer.UI
{
    public class SidebarUI
    {
        /// <summary>
        /// Maps each slide that can be highlighted to its entry GameObject. Keys are floorplan
        /// child slides, or a floorplan itself when it has no children; the map may arrive as null.
        /// </summary>
        private Dictionary<Slide, GameObject> slidePanelEntryMap;

        private SceneController zenterio;

        public SidebarUI(SceneController zenterio, Dictionary<Slide, GameObject> slidePanelEntryMap)
        {
            this.zenterio = zenterio;
            this.slidePanelEntryMap = slidePanelEntryMap;
        }

        public GameObject getSideBarOverlay(SimpleUiFactory f, GameObject verticalBar)
        {
            /* Container -> Horizontal Panel */
            GameObject horizontalPanel = PlayerMode2dHUD.getHorizontalPanelWithDefaultBg(f);

            horizontalPanel.GetComponent<RectTransform>().aEx_init(0f, 1f, 0f, 0f, 1f, 1f);
            horizontalPanel.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            HorizontalLayoutGroup hl = horizontalPanel.GetComponent<HorizontalLayoutGroup>();
            if (hl != null)
            {
                hl.childAlignment = TextAnchor.UpperLeft;
            }

            /* Side bar container */
            GameObject sideBarGO = newSideBarVerticalContainer(f);
            // The list starts hidden, and the toggle button below shows and hides it.
            sideBarGO.aEx_SetActive(false);

            /* Add the "Content-Tree"-Button (button to show the sidebar) */
            GameObject contentButton = f.newIcon("RenraVo/SimpleUi/Icons/white/toolbar/ic_list_white"
                                                , (GameObject o) =>
                                                {
                                                    // Each click flips the list between active and
                                                    // inactive.
                                                    if (!sideBarGO.activeInHierarchy) { sideBarGO.aEx_SetActive(true); }
                                                    else { sideBarGO.aEx_SetActive(false); }
                                                }, false);

            f.addYellowLineToIcon(contentButton);

            LayoutElement le = contentButton.AddComponent<LayoutElement>();
            le.preferredHeight = 32f;
            le.preferredWidth = 32f;

            horizontalPanel.aEx_addChild(contentButton);


            verticalBar.aEx_addChild(horizontalPanel);

            // On a slide change, the new entry is highlighted first and only then is the old
            // entry's background removed, unless both map to the same entry.
            EventBus.AddEventListener<Slide, Slide>(this, "leftOldSlide", (Slide oldActiveSlide, Slide newActiveSlide) =>
            {
                // Returns early when nothing is mapped or there is no previous slide, so in that
                // case this listener highlights nothing.
                if (slidePanelEntryMap.isNullOrEmpty() || oldActiveSlide == null)
                {
                    return;
                }

                this.markSlideEntryInSlidePanelAsSelected(newActiveSlide);

                // Example: leaving child A of floorplan F for child B of F highlights B's entry,
                // and A's entry then loses its Image because A and B map to different entries.
                var oldSidebarSlide = getSlideOfSidebar(oldActiveSlide);
                if (oldSidebarSlide == null)
                {
                    return;
                }

                var fpEntry = this.slidePanelEntryMap.getValue(oldSidebarSlide, null);
                if (fpEntry != null && oldSidebarSlide != getSlideOfSidebar(newActiveSlide))
                {
                    // Removing the Image drops the background color that
                    // markSlideEntryInSlidePanelAsSelected set.
                    fpEntry.aEx_RemoveComponent<Image>(false);
                }
            });

            // Runs after the list is built and the map is filled; if it ran earlier, the map would
            // still be empty and no entry would be marked.
            this.markSlideEntryInSlidePanelAsSelected(zenterio.activeSlide);

            return sideBarGO;
        }

        /// <summary>
        /// Highlights a slide by adding or reusing an Image on its sidebar slide's entry and
        /// coloring it. Slides with no mapped entry are ignored.
        /// </summary>
        private void markSlideEntryInSlidePanelAsSelected(Slide slide)
        {
            if (this.slidePanelEntryMap.isNullOrEmpty())
            {
                return;
            }

            var sidebarSlide = getSlideOfSidebar(slide);
            if (sidebarSlide == null)
            {
                return;
            }

            var fpEntry = this.slidePanelEntryMap.getValue(sidebarSlide, null);
            if (fpEntry != null)
            {
                fpEntry.aEx_GetOrAddComponent<Image>().color = ColorUtil.HexToColor("242424");
            }
        }

        /// <summary>
        /// Maps a slide to the sidebar entry slide it belongs to; a direct child of a floorplan maps to itself
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        private static Slide getSlideOfSidebar(Slide slide)
        {
            var tmp = slide.getParentSlide();
            // A slide whose parent is not a floorplan maps to its parent, so a child of slide S
            // maps to S. A slide with no parent maps to null, and so it gets no highlight.
            if (tmp == null || !tmp.isFloorplanSlide())
            {
                return tmp;
            }

            return slide;
        }

        private GameObject newSideBarVerticalContainer(SimpleUiFactory f)
        {
            if (slidePanelEntryMap == null)
            {
                // Created here when the constructor received null, so the later Add calls and
                // lookups have a map.
                slidePanelEntryMap = new Dictionary<Slide, GameObject>();
            }

            // The vertical panel holds the entries. The scroll wrapper around it is what this
            // method returns and what the toggle shows and hides.
            GameObject sideBarGO = f.newVerticalPanel(-1f, 0);

            GameObject scrollWrapper = f.newScrollWrapper(sideBarGO, true);
            scrollWrapper.aEx_GetOrAddComponent<RectTransform>()
                .aEx_init(0.5f, 1f, 0f, 0f, 0f, 1f);

            scrollWrapper.aEx_GetOrAddComponent<Image>().color = f.usedColors.colorBg;
            LayoutElement le = scrollWrapper.aEx_GetOrAddComponent<LayoutElement>();
            // Flexible height and width let the scroll area take up free space in its parent
            // layout.
            le.flexibleHeight = 1;
            le.flexibleWidth = 1;

            scrollWrapper.aEx_GetOrAddComponent<ContentSizeFitter>();

            /* Background of side bar */
            sideBarGO.aEx_GetOrAddComponent<Image>().aEx_setColor(f.usedColors.colorBg);

            // add <floorplans/collapsepanels>
            foreach (Slide s in zenterio.slideContainer.slides)
            {
                // Entries follow the order of slideContainer.slides. Top-level non-floorplan
                // entries are not put in the map, so they are never highlighted.
                if (s.isFloorplanSlide())
                {
                    /* add floorplan containing its children... */
                    sideBarGO.aEx_addChild(newSlidePanelEntryForFloorplan(f, s));
                }
                else
                {
                    /* add single slide...into sidebar */
                    sideBarGO.aEx_addChild(newSlidePanelEntryForSlide(f, s));
                }
            }

            return scrollWrapper;
        }

        private GameObject newSlidePanelEntryForFloorplan(SimpleUiFactory f, Slide slide)
        {
            // A floorplan with slide nodes gets the arrow icon, and one without gets the plain
            // sheet icon.
            var iconPath = slide.slideNodesCount(false) > 0
                        ? "UcHoloplayer/Icons/white/ic_tree_ui_sheet_arrow"
                        : "UcHoloplayer/Icons/white/ic_tree_ui_sheet";

            GameObject sGO = f.newVerticalCollapsePanel(slide.slideName, -1f, 8, 0.12f, iconPath, false, () =>
                                                        {
                                                            // The panel's callback broadcasts "floorplanChanged"
                                                            // with the slide's parent floorplan.
                                                            EventBus.Broadcast("floorplanChanged", slide.getParentFloorplan());
                                                        });

            // The panel's first child's first child is its icon image, which is tinted and sized
            // to 32.
            GameObject imgObj = sGO.aEx_GetChild(0).aEx_GetChild(0);
            imgObj.GetComponent<Image>().color = f.usedColors.colorWeakContrastToBackground;
            setImgPreferredWidthHeight(imgObj, 32);

            setupPaddingAndSpacing(sGO);

            if (slide.hasSlideNodes())
            {
                for (var spaceIter = 0; spaceIter < slide.slideNodesV2.Count; spaceIter++)
                {
                    var space = slide.slideNodesV2[spaceIter];
                    GameObject designSpaceSlideGO = newSlidePanelEntryForFloorplanChild(f, slide, space);
                    sGO.aEx_addChild(designSpaceSlideGO);
                    // Dictionary.Add throws ArgumentException on a key already present, so each
                    // child slide may be added only once, and the list may be built only once per
                    // map.
                    slidePanelEntryMap.Add(space, designSpaceSlideGO);
                }
            } else
            {
                // A floorplan without children is mapped to its own panel.
                slidePanelEntryMap.Add(slide, sGO);
            }

            return sGO;
        }

        private static void setupPaddingAndSpacing(GameObject collapsePanel)
        {
            var vlg = collapsePanel.aEx_GetOrAddComponent<VerticalLayoutGroup>();
            // A spacing of -16 pulls consecutive children 16 units into each other, while padding
            // of 16 on the left and right and 8 on the top and bottom frames the panel.
            vlg.spacing = -16;
            vlg.padding.left = 16;
            vlg.padding.right = 16;
            vlg.padding.top = 8;
            vlg.padding.bottom = 8;
        }

        private GameObject newSlidePanelEntryForFloorplanChild(SimpleUiFactory f, Slide parentFloorplan, Slide fpChild)
        {
            var wrapper = f.newHorizontalPanel(TextAnchor.MiddleCenter);

            // A placeholder sized with 1/20 = 0.05 indents the child entry under its floorplan.
            float OneTwentyeth = 1f / 20;
            wrapper.aEx_addChild(f.newPlaceholder(OneTwentyeth));

            // The icon shows whether the child slide has slide nodes.
            var iconPath = fpChild.slideNodesCount(false) > 0
                        ? "UcHoloplayer/Icons/white/ic_tree_ui_time"
                        : "UcHoloplayer/Icons/white/ic_tree_ui_scene";
            GameObject wholeDesignSpaceGO = f.newTextWithImage(iconPath, fpChild.slideName, 0.12f, TextAnchor.MiddleLeft, 8, 16);
            wholeDesignSpaceGO.GetComponentInChildren<Image>().color = f.usedColors.colorWeakContrastToBackground;
            setImgPreferredWidthHeight(wholeDesignSpaceGO.aEx_GetChild(0), 32);

            wrapper.aEx_addChild(wholeDesignSpaceGO);
            #region "Switch Timestamp when the sidebar UI Element of an element is clicked"

            f.setOnClick(wrapper, (GameObject o) =>
            {
                /* only switch floorplan, if new parent floorplan is not the parent of the current active slide */
                if (parentFloorplan != zenterio.activeSlide.getParentSlide())
                {
                    EventBus.Broadcast("floorplanChanged", parentFloorplan);
                }

                // Reads activeSlide before the switch changes it and asks LoadProjectExtension for
                // a slide matching fpChild with a timestamp similar to the active slide's. The
                // scene controller then switches to that slide, after any floorplan broadcast
                // above.
                var fpChildWithSimilarTimestamp = LoadProjectExtension.getSlideWithSimilarTimestamp(fpChild, zenterio.activeSlide);
                zenterio.switchToSlideWithSimilarTimestampToCurrentSlide(fpChildWithSimilarTimestamp, ZenterioV2.getMainScreenGameObjParent());
            }, false);
            #endregion

            return wrapper;
        }

        private static void setImgPreferredWidthHeight(GameObject imgGO, float size)
        {
            // Removes any existing LayoutElement, then adds one whose preferred width and height
            // both equal size, so 32 gives a 32 by 32 icon.
            imgGO.aEx_RemoveComponent<LayoutElement>(false);
            LayoutElement le = imgGO.aEx_GetOrAddComponent<LayoutElement>();
            le.preferredHeight = le.preferredWidth = size;
        }

        private GameObject newSlidePanelEntryForSlide(SimpleUiFactory f, Slide slide)
        {
            var iconPath = slide.slideNodesCount(false) > 0
                        ? "UcHoloplayer/Icons/white/ic_tree_ui_time"
                        : "UcHoloplayer/Icons/white/ic_tree_ui_scene";

            GameObject sGO = f.newTextWithImage(iconPath, slide.slideName, 0.12f, TextAnchor.MiddleLeft, 8, 16);

            sGO.GetComponentInChildren<Image>().color = f.usedColors.colorWeakContrastToBackground;
            setImgPreferredWidthHeight(sGO.aEx_GetChild(0), 32);

            f.setOnClick(sGO, (GameObject o) =>
            {
                // Top-level slide entries only broadcast "SlideClicked", and the listeners of that
                // event handle the switch.
                EventBus.Broadcast("SlideClicked", slide);
            }, false);

            var hlg = sGO.aEx_GetOrAddComponent<HorizontalLayoutGroup>();
            // Padding of 24 on the left and right, and 8 on the top and bottom, frames each single
            // slide entry.
            hlg.padding.left = 24;
            hlg.padding.right = 24;
            hlg.padding.top = 8;
            hlg.padding.bottom = 8;

            return sGO;
        }
    }
}
