/*
 * Builds the 2D player-mode screen on a ZenterioV2 that owns a main scene controller and an
 * optional split-screen controller. The screen has a top bar with a back button and a footer with
 * lock-view controls plus desktop-only view controls. A right-hand column holds a slide-tree
 * toggle, an optional minimap and time-travel dropdowns for the main and split views. createUi
 * registers the EventBus listeners, and their handlers rebuild the dropdowns through
 * setupTimeTravelDropdown using the link maps createUi fills. A time-travel dropdown lists one
 * slide with its child slides sorted by timestamp, and picking an entry asks ZenterioV2 to switch
 * the main or split view. The back button and the cancel handler both remove the three listeners
 * before destroying the ZenterioV2 object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using SlideTreeUi;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.UI;
using UcInput;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.EventSystems;
using RenraVo.SimpleUi.UI;
using static RenraVo.SimpleUi.UI.DropdownExt;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Object = UnityEngine.Object;

namespace UcHoloplayer.UI
{
    /// <summary>
    /// The constructor only wires the controllers and creates the minimap and sidebar helpers;
    /// every GameObject is built later in createUi.
    /// </summary>
    public class PlayerMode2dHUD : UiScreen
    {
        /// <summary>
        /// Main view's scene controller, taken from ZenterioV2.mainZenterio at construction; its
        /// activeSlide seeds the slide tree and the main time-travel dropdown.
        /// </summary>
        private SceneController mainSceneController;
        /// <summary>
        /// Owns both views; splitScreenZenterio is null whenever no split view exists, and that
        /// null check decides which time-travel buttons are visible.
        /// </summary>
        private ZenterioV2 zenterio;

        /// <summary>
        /// Time-travel prefab instance for the main view, placed in parentVerticalPanel; its
        /// controls are reached through uiMapTT.
        /// </summary>
        private GameObject TThorizontalBar;
        /// <summary>
        /// The same time-travel prefab is instanced twice, once for the main view and once for the
        /// split view.
        /// </summary>
        private string PREFAB_TIMETRAVEL_DROPDOWN = "TimeTravelDropDown";
        private string PREFAB_LOCK_VIEWS_BUTTON = "LockViewButton";
        /// <summary>
        /// Link map of the main time-travel prefab; its DropDownParent child is emptied and
        /// refilled whenever the main view's slide changes in a way needToCreateTTDropdown accepts.
        /// </summary>
        private UiInjectionLinkMap uiMapTT;
        private GameObject nextButton;
        private GameObject prevButton;
        private GameObject topBar;
        private Dictionary<Slide, GameObject> slidePanelEntryMap;
        private GameObject floorplanHorizontalDropDown;
        private GameObject floorplanParentLayout;
        private MiniMapUI minimapUI;
        private SidebarUI sidebarUI;

        private GameObject floorplanIcon;

        private string PREFAB_FP_ICONS = "SheetButton";
        /// <summary>
        /// Second time-travel prefab, for the split view; it is visible only while a split view is
        /// active.
        /// </summary>
        private GameObject TTRightScreenPrefabGO;
        private UiInjectionLinkMap uiMapTTRightScreen;

        private string PREFAB_SIDEBAR_MENU_ICON = "SidebarMenuIcon";
        /// <summary>
        /// Kept as a field because the split-screen event handler toggles its lock button, unlock
        /// button and LockViewButton container.
        /// </summary>
        private UiInjectionLinkMap lockViewsMap;

        public PlayerMode2dHUD(ZenterioV2 splitScreenManager)
        {
            mainSceneController = splitScreenManager.mainZenterio;
            zenterio = splitScreenManager;
            minimapUI = new MiniMapUI(splitScreenManager);
            sidebarUI = new SidebarUI(mainSceneController, slidePanelEntryMap);
        }
        /// <summary>
        /// Builds the HUD under target in this order: top bar, footer stretched to the bottom, then
        /// a full-screen bar that receives the slide tree and the right icon column. The handlers
        /// registered by addEventActiveSlideChangedListener read uiMapTT and uiMapTTRightScreen
        /// only when an event fires, so both fields must be set by then.
        /// </summary>
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            topBar = target.aEx_addChild(f.newHorizontalPanel(), false);
            setupTopbarChildren(ui, f);

            //bottom bar
            f.initTransformStretchBottom(target.aEx_addChild(setupFooter(ui, f), false));

            // The size fitter is disabled so the stretch anchors, not the content, decide this
            // bar's size; children align to the upper left.
            var fullScreenBottomBar = f.newHorizontalPanel(0, 0, TextAnchor.MiddleCenter);
            fullScreenBottomBar.aEx_GetOrAddComponent<ContentSizeFitter>().enabled = false;
            fullScreenBottomBar.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.UpperLeft;

            f.initTransformStretchStretch(fullScreenBottomBar);
            target.aEx_addChild(fullScreenBottomBar, false);
            //create tt dropdown
            TTRightScreenPrefabGO = target.aEx_addChild(IO.loadPrefab(PREFAB_TIMETRAVEL_DROPDOWN), false);
            uiMapTTRightScreen = TTRightScreenPrefabGO.createUiInjectionLinkMap();
            // The split-view picker hides both split toggle buttons and starts with an empty
            // caption, leaving only its dropdown area, which the split-screen event handlers fill
            // later.
            uiMapTTRightScreen.getTargetComp<Button>("button").gameObject.aEx_SetActive(false);
            uiMapTTRightScreen.getTargetComp<Button>("button-colored").gameObject.aEx_SetActive(false);
            uiMapTTRightScreen.getTargetComp<GameObject>("DropDownParent");
            uiMapTTRightScreen.setupText("TT-Caption", "");
            // Shown at start only if a split view already exists; afterwards the UI event for
            // split screen toggles it.
            TTRightScreenPrefabGO.aEx_SetActive(zenterio.splitScreenZenterio != null);



            //top right corner

            addPremiumIcon(f, target);

            //add stuff to right
            var iconsVerticalPanel = f.newVerticalPanel(16, 0);
            // Icons column with no forced width expansion, 16 units of top padding and a
            // preferred-width size fitter, so it is only as wide as its widest child.
            var tmpVlg = iconsVerticalPanel.aEx_GetOrAddComponent<VerticalLayoutGroup>();
            tmpVlg.childForceExpandWidth = false;
            tmpVlg.padding.top = 16;
            var iconsVerticalPanelRect = iconsVerticalPanel.GetComponent<RectTransform>();
            iconsVerticalPanelRect.aEx_init(0, 1, 0, 0, 1, 1);
            var iconsHorizontalPanelCsf = iconsVerticalPanel.GetComponent<ContentSizeFitter>();
            iconsHorizontalPanelCsf.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;


            //add placeholder for dynamic sheets
            var floorplanHorizontalDropDown_ = iconsVerticalPanel.aEx_addChild(f.newPlaceholder(), false);

            // Selecting a slide in the tree only broadcasts SlideClicked on the EventBus; the
            // switch itself is done by whoever listens for that event.
            var slideController = new SlideTreeUiController();
            slideController.onSlideSelected = delegate(Slide enteredSlide)
            {
                EventBus.Broadcast("SlideClicked", enteredSlide);
            };

            var treeUiPrefab = slideController.loadAndSetupTreeUiPrefab(zenterio.getSlideContainer());
            fullScreenBottomBar.aEx_addChild(treeUiPrefab, false);
            // Selection is set to the active slide now and again each time the tree is opened,
            // because nothing in this class updates it when the active slide changes.
            slideController.setSelectedItem(mainSceneController.activeSlide);
            var slideIcon = getHorizontalPanelWithDefaultBg(f);

            var slideIconRect = slideIcon.GetComponent<RectTransform>();
            iconsVerticalPanelRect.aEx_init(0, 1, 0, 0, 1, 1);
            var slideIcon_vlg = slideIcon.GetComponent<ContentSizeFitter>();
            iconsHorizontalPanelCsf.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            var slideIcon_hlg = slideIcon.GetComponent<HorizontalLayoutGroup>();
            if (slideIcon_hlg != null)
            {
                slideIcon_hlg.childAlignment = TextAnchor.UpperLeft;
            }

            // The tree starts hidden; the sidebar menu button below toggles it.
            treeUiPrefab.aEx_SetActive(false);

            var prefabInstance = IO.loadPrefab(PREFAB_SIDEBAR_MENU_ICON);
            prefabInstance.createUiInjectionLinkMap()
                .setupButton("button-menu", delegate(GameObject a)
                {
                    // Opening re-syncs the selection before showing the tree; a second click hides
                    // it again.
                    if (!treeUiPrefab.activeInHierarchy)
                    {
                        slideController.setSelectedItem(mainSceneController.activeSlide);
                        treeUiPrefab.aEx_SetActive(true);
                    }
                    else
                    {
                        treeUiPrefab.aEx_SetActive(false);
                    }
                });


            slideIcon.aEx_addChild(prefabInstance, false);

            iconsVerticalPanel.aEx_addChild(slideIcon, false);

            // Registers the listeners that rebuild the time-travel dropdowns and toggle the
            // split-screen controls.
            addEventActiveSlideChangedListener(f);

            //add floorplanIcon
            var minimapRowGaleriesParent = iconsVerticalPanel.aEx_addChild(f.newHorizontalPanel(0, 0, TextAnchor.UpperLeft),
                false);

            GameObject parentVerticalPanel = minimapRowGaleriesParent.aEx_addChild(f.newVerticalPanel(-1, 0), false);
            //the parent vertical panel holds two other vertical panels, one of which will be scrollable in the y axis. this is the top panel
            var topmostVerticalPanel = parentVerticalPanel.aEx_addChild(f.newVerticalPanel(0, 0), false);
            //add ScrollStartEndBroadcaster in order for floorplan not to overlap with the other stuff because of scale value
            parentVerticalPanel.aEx_GetOrAddComponent<ScrollStartEndBroadcaster>();

            // The minimap and the expand/collapse icons are added only when the slide container
            // has floorplan slides; without them parentVerticalPanel still hosts the main
            // time-travel prefab.
            var floorplanSlides = zenterio.getSlideContainer().getFloorplanSlides();
            if (!floorplanSlides.isNullOrEmpty())
            {
                minimapUI.setMiniMap(f, target, parentVerticalPanel, topmostVerticalPanel, delegate(bool expanded)
                {
                    // Expanding the minimap hides the whole icons column, and collapsing it shows
                    // the column again.
                    iconsVerticalPanel.aEx_SetActive(!expanded);
                });

                ////////////////////////// icons to show map in 2d play mode

                #region Preview2d sheet icons

                var prefab = IO.loadPrefab(PREFAB_FP_ICONS);
                var mapsFPIcons = prefab.createUiInjectionLinkMap();
                // Expand and collapse are two buttons, one visible at a time; each shows or hides
                // parentVerticalPanel, which also holds the main time-travel prefab, and swaps
                // itself for the other button.
                mapsFPIcons.setupButton("ExpandButton", delegate(GameObject a)
                {
                    parentVerticalPanel.SetActive(true);
                    mapsFPIcons.getTargetComp<Button>("ExpandButton").gameObject.aEx_SetActive(false);
                    mapsFPIcons.getTargetComp<Button>("CollapseButton").gameObject.aEx_SetActive(true);
                });
                mapsFPIcons.setupButton("CollapseButton", delegate(GameObject a)
                {
                    parentVerticalPanel.SetActive(false);
                    mapsFPIcons.getTargetComp<Button>("ExpandButton").gameObject.aEx_SetActive(true);
                    mapsFPIcons.getTargetComp<Button>("CollapseButton").gameObject.aEx_SetActive(false);
                });

                minimapRowGaleriesParent.aEx_addChild(prefab, false);

                #endregion
            }

            #region Timeline icon

            //time travel svg
            TThorizontalBar = parentVerticalPanel.aEx_addChild(IO.loadPrefab(PREFAB_TIMETRAVEL_DROPDOWN), false);
            // The main dropdown is built here once from the main view's active slide; later slide
            // changes rebuild it through the EVENT_UI_CHANGED handler.
            uiMapTT = TThorizontalBar.createUiInjectionLinkMap();

            uiMapTT.getTargetComp<GameObject>("DropDownParent")
                .aEx_addChild(setupTimeTravelDropdown(f, uiMapTT, zenterio, false), false);
            // The plain and colored buttons act as one toggle. Both call splitScreenIconClicked,
            // then show the colored button if splitScreenZenterio exists afterwards and the plain
            // one if it does not. The state after the click decides the display, not which button
            // was pressed.
            uiMapTT.setupButton("button", delegate(GameObject a)
            {
                zenterio.splitScreenIconClicked();
                uiMapTT.getTargetComp<Button>("button-colored").gameObject
                    .aEx_SetActive(zenterio.splitScreenZenterio != null);
                uiMapTT.getTargetComp<Button>("button").gameObject
                    .aEx_SetActive(zenterio.splitScreenZenterio == null);
            });
            uiMapTT.setupButton("button-colored", delegate(GameObject a)
            {
                zenterio.splitScreenIconClicked();
                uiMapTT.getTargetComp<Button>("button-colored").gameObject
                    .aEx_SetActive(zenterio.splitScreenZenterio != null);
                uiMapTT.getTargetComp<Button>("button").gameObject
                    .aEx_SetActive(zenterio.splitScreenZenterio == null);
            });
            #endregion

            // Added after the slide tree, so the icons column follows the tree in the full-screen
            // bar's horizontal layout.
            fullScreenBottomBar.aEx_addChild(iconsVerticalPanel, false);

            // When the lifecycle listener invokes this, it enables a resize observer that rescales
            // the parent canvas on each screen change. It then shows the offline handover overlay
            // for a freshly downloaded project.
            target.aEx_GetOrAddComponent<LifecycleListener>().setup(delegate()
            {
                var observer = target.aEx_GetOrAddComponent<WindowsResizeScreenListener>();
                observer.enabled = true;
                observer.OnScreenChanged = delegate
                {
                    SimpleUiFactory.setCanvasScale(target.aEx_GetParent());
                };


                if (mainSceneController.isFreshDownloaded)
                {
                    showHandoverInfoOverlay(f);

                    //at this point the user is informed
                    //but has the option to use the preview one more time
                    //for that,we do not want to show the "project is now offline" overlay again
                    //we can set isFreshDownloaded to false
                    mainSceneController.isFreshDownloaded = false;
                }
            });

            // In full screen, cancel only leaves full screen and returns false. Outside full
            // screen it removes the listeners, destroys the file helper singleton and the
            // ZenterioV2 object, and returns true. Listeners are removed first so no handler runs
            // against the destroyed ZenterioV2 or its dropdowns.
            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = delegate
            {
                if (Screen.fullScreen)
                {
                    Screen.fullScreen = false;
                    return false;
                }

                EventBus.RemoveEventListener(this, ZenterioV2.EVENT_UI_CHANGED);
                EventBus.RemoveEventListener(this, "Split screen slide changed");
                EventBus.RemoveEventListener(this, "UI event for split screen");
                HoloCommandShowFileHelper.getSingleton().aEx_destroy();

                zenterio.aEx_destroyGameObject();
                zenterio.destroyZenterio();

                return true;
            };

        }

        /// <summary>
        /// Returns a vertical panel holding a lock-views row and an icon bar; opColorButtons is the
        /// same value passed to every footer button factory call.
        /// </summary>
        private GameObject setupFooter(SimpleUiScreen ui, SimpleUiFactory f)
        {
            var opColorButtons = .1f;

            var footer = f.newVerticalPanel(-1, 0);

            var vButtons = f.newHorizontalPanel(TextAnchor.MiddleCenter);
            var lockViewsButtonPrefab = IO.loadPrefab(PREFAB_LOCK_VIEWS_BUTTON);
            footer.aEx_addChild(vButtons, false);
            vButtons.aEx_addChild(lockViewsButtonPrefab, false);

            lockViewsMap = lockViewsButtonPrefab.createUiInjectionLinkMap();
            // Lock and unlock are a pair with one visible at a time: locking calls lockViewClicked
            // and shows unlock, and unlocking calls unlockViewClicked and shows lock.
            lockViewsMap.setupButton("lock-button", delegate (GameObject a)
            {
                zenterio.lockViewClicked();
                lockViewsMap.getTargetComp<Button>("lock-button").gameObject.aEx_SetActive(false);
                lockViewsMap.getTargetComp<Button>("unlock-button").gameObject.aEx_SetActive(true);
            });
            
            lockViewsMap.setupButton("unlock-button", delegate (GameObject a)
            {
                zenterio.unlockViewClicked();
                lockViewsMap.getTargetComp<Button>("lock-button").gameObject.aEx_SetActive(true);
                lockViewsMap.getTargetComp<Button>("unlock-button").gameObject.aEx_SetActive(false);
            });

            // The whole lock control starts hidden; the UI event for split screen shows it only
            // while a split view is active.
            lockViewsMap.getTargetComp<GameObject>("LockViewButton").aEx_SetActive(false);

            //add icons bar
            var iconBar = f.newHorizontalPanel(0, 0, TextAnchor.MiddleCenter);
            // The icon bar gets 256 units of padding on each side and an Image in the transparent
            // colour.
            footer.aEx_addChild(iconBar, false);
            iconBar.GetComponent<HorizontalLayoutGroup>().padding.left = 256;
            iconBar.GetComponent<HorizontalLayoutGroup>().padding.right = 256;

            iconBar.AddComponent<Image>().color = f.usedColors.colorTransparent;

            // Full-screen, zoom and help buttons are added only on desktop or in the Unity editor;
            // elsewhere the icon bar stays empty.
            if (SystemHelper.isDesktop() || SystemHelper.isRunningInUnityEditor())
            {
                var toggleFullscreenButton = ZenterioV2Helper.newFullscreenButton(f, opColorButtons);

                iconBar.aEx_addChild(toggleFullscreenButton, false);

                // ZoomableV2.instance(true) is fetched at click time, not when the button is
                // built.
                var zoomInButton = f.newImage("RenraVo/SimpleUi/Icons/white/toolbar/ic_zoom_in_white_48dp",
                        opColorButtons,
                        delegate { ZoomableV2.instance(true).zoomIn(); })
                    ;

                iconBar.aEx_addChild(zoomInButton, false);


                var zoomOutButton = f.newImage("RenraVo/SimpleUi/Icons/white/toolbar/ic_zoom_out_white_48dp",
                        opColorButtons,
                        delegate { ZoomableV2.instance(true).zoomOut(); })
                    ;

                iconBar.aEx_addChild(zoomOutButton, false);

                var helpModePanel = ZenterioV2Helper.newHelpTutorialPanelButton(ui, f, mainSceneController,
                    opColorButtons);
                iconBar.aEx_addChild(helpModePanel, false);
            }

            return footer;
        }

        /// <summary>
        /// Leaves the camera rendering only cullingLayerId and enables the zoom component. It then
        /// moves the camera to the screen point of pos, which WorldToScreenPoint computes from the
        /// camera's transform before the move.
        /// </summary>
        private static void setupCam(Camera cam, Vector3 pos, int cullingLayerId, ZoomableV2 zoom)
        {
            cam.clearAllCullingLayers();
            cam.setCullingLayerIsRendered(cullingLayerId, true);
            zoom.aEx_setEnabled(true);
            Vector3 screenPos = cam.WorldToScreenPoint(pos);
            cam.transform.position = screenPos;
        }

        /// <summary>
        /// Shows a transparent overlay with 60 units of padding and 32 of spacing: a caption line,
        /// then a row with a download icon and the handover instructions.
        /// </summary>
        private static void showHandoverInfoOverlay(SimpleUiFactory f)
        {
            TransparentOverlay.showOverlay(delegate(SimpleUiScreen sui, SimpleUiFactory sf, GameObject starget)
            {
                var vlg = starget.GetComponent<VerticalLayoutGroup>();
                vlg.setPadding(60);
                vlg.spacing = 32;
                starget.aEx_addChild(f.newTextCaption("Your project is now available offline.", Color.white, 28,
                    TextAnchor.MiddleLeft), false);
                var hPanel = starget.aEx_addChild(f.newHorizontalPanel(TextAnchor.MiddleCenter), false);
                hPanel.aEx_addChild(f.newImage("UcHoloplayer/Icons/white/ic_usb_download", .12f, null, 90), false);
                var captionContent =
                    "To handover your project to a stakeholder simply open the project and choose handover option.";
                hPanel.aEx_addChild(f.newTextCaption(captionContent, Color.white, 28,
                    TextAnchor.MiddleLeft), false);
            });
        }

        /// <summary>
        /// The back button runs the same teardown as the cancel handler in createUi, listeners
        /// first, then closes through saveAndCloseScreen instead of returning a flag.
        /// </summary>
        private void setupTopbarChildren(SimpleUiScreen ui, SimpleUiFactory f)
        {
            var opBackButton = f.newDefaultBackButton(delegate
            {
                EventBus.RemoveEventListener(this, ZenterioV2.EVENT_UI_CHANGED);
                EventBus.RemoveEventListener(this, "Split screen slide changed");
                EventBus.RemoveEventListener(this, "UI event for split screen");
                HoloCommandShowFileHelper.getSingleton().aEx_destroy();

                zenterio.aEx_destroyGameObject();
                zenterio.destroyZenterio();

                ui.saveAndCloseScreen();
            });


            // The factory's LayoutElement is replaced by a fresh one so the button gets a fixed 32
            // by 32 preferred size.
            opBackButton.aEx_RemoveComponent<LayoutElement>();
            var layout = opBackButton.aEx_GetOrAddComponent<LayoutElement>();
            layout.preferredWidth = 32f;
            layout.preferredHeight = 32f;
            topBar.aEx_addChild(opBackButton, false);
            topBar.aEx_addChild(f.newPlaceholder(), false);

        }
        /// <summary>
        /// Destroys the scene controller's instance, clears the field and closes through
        /// cancelAndCloseScreen; after this, any read of mainSceneController in this class meets
        /// null.
        /// </summary>
        private void closeHolo(SimpleUiScreen ui)
        {
            mainSceneController.getOrAddInstance().aEx_destroy();
            mainSceneController = null;
            ui.cancelAndCloseScreen();
        }

        /// <summary>
        /// Adds a stretched panel over target with a vertical column at least 120 units wide for
        /// branding images; without premium branding data the column stays empty.
        /// </summary>
        private void addPremiumIcon(SimpleUiFactory f, GameObject target)
        {
            var rightCorner = f.newHorizontalPanel(0, 0, TextAnchor.MiddleCenter);
            rightCorner.aEx_GetOrAddComponent<ContentSizeFitter>().enabled = false;
            rightCorner.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.UpperCenter;
            f.initTransformStretchStretch(rightCorner);
            LayoutRebuilder.ForceRebuildLayoutImmediate(rightCorner.aEx_GetOrAddComponent<RectTransform>());
            target.aEx_addChild(rightCorner, false);

            var ver = rightCorner.aEx_addChild(f.newVerticalPanel(32,16), false);
            ver.aEx_GetOrAddComponent<RectTransform>().aEx_init(1, 1, 0, 0, 0, 1);
            ver.aEx_GetOrAddComponent<LayoutElement>().minWidth = 120;
            ver.aEx_GetOrAddComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.MinSize;

            var premium = mainSceneController.slideContainer.premium;
            if (premium != null && premium.branding != null)
            {
                // The logo is added only when the branding allows it.
                if (premium.branding.isZenterioAllowedToBeShown())
                {
                    ver.aEx_addChild(
                        f.newImage("UcHoloplayer/Icons/ic_logo-horizontal-transparent-white",
                            .24f,
                            delegate { Application.OpenURL("www.zenterio.example"); },32), false);
                }


                // The branding file is looked up by the first slide's sId and the project folder.
                // An image is added only if the file exists and loads as a Sprite, and clicking it
                // opens brandingWebsiteUrl only when that URL is not empty.
                var file = premium.branding.getBrandingFile((int) mainSceneController.slideContainer.slides[0].sId,
                    mainSceneController.project.getProjectFolder(true));
                if (file.isNotNullAndExists())
                {
                    var sprite = IO.loadAsset<Sprite>(file);
                    if (sprite != null)
                    {
                        ver.aEx_addChild(
                            f.newImage(sprite,
                                .1f, delegate
                                {
                                    if (!premium.branding.brandingWebsiteUrl.isNullOrEmpty())
                                    {
                                        Application.OpenURL(premium.branding.brandingWebsiteUrl);
                                    }
                                },32), false);
                    }
                }
            }
        }

        /// <summary>
        /// All three listeners are registered with this instance as the key, and the
        /// RemoveEventListener calls in both teardown paths rely on that key.
        /// </summary>
        private void addEventActiveSlideChangedListener(SimpleUiFactory f)
        {
            EventBus.AddEventListener(this, ZenterioV2.EVENT_UI_CHANGED,
                delegate(Slide oldActiveSlide, Slide newActiveSlide)
                {
                    // Rebuilds only when needToCreateTTDropdown says the entries change and the
                    // new slide is not a direct child of the old one; stepping from a slide into
                    // one of its own children keeps the current dropdown.
                    if (needToCreateTTDropdown(oldActiveSlide, newActiveSlide))
                    {
                        if (newActiveSlide.getParentSlide() != oldActiveSlide)
                        {
                            // DropDownParent is cleared before a freshly generated dropdown is
                            // added, so the picker never holds two dropdowns.
                            if (uiMapTT.getTargetComp<GameObject>("DropDownParent") != null)
                            {
                                uiMapTT.getTargetComp<GameObject>("DropDownParent").aEx_destroyAllChildren();
                                uiMapTT.getTargetComp<GameObject>("DropDownParent")
                                    .aEx_addChild(
                                        setupTimeTravelDropdown(f, uiMapTT, zenterio, false), false);
                            }
                        }
                    }
                });

            EventBus.AddEventListener(this, "Split screen slide changed",
                delegate(Slide oldActiveSlide, Slide newActiveSlide)
                {
                    if (needToCreateTTDropdown(oldActiveSlide, newActiveSlide))
                    {
                        if (newActiveSlide.getParentSlide() != oldActiveSlide)
                        {
                            // Unlike the main-view handler there is no null check on
                            // DropDownParent here; the new dropdown is built for the split
                            // view and placed in the right picker.
                            uiMapTTRightScreen.getTargetComp<GameObject>("DropDownParent")
                                .aEx_destroyAllChildren();
                            uiMapTTRightScreen.getTargetComp<GameObject>("DropDownParent")
                                .aEx_addChild(setupTimeTravelDropdown(f, uiMapTTRightScreen, zenterio, true), false);
                        }
                    }
                });

            // When isActive is true and a split view exists, this refreshes the split dropdown,
            // hides the unlock button and shows the colored split toggle. The lock container, lock
            // button and split picker are then set to isActive in every case, so false hides all
            // three.
            EventBus.AddEventListener(this, "UI event for split screen", delegate(Boolean isActive)
            {
                if (zenterio.splitScreenZenterio != null & isActive)
                {
                    uiMapTTRightScreen.getTargetComp<GameObject>("DropDownParent")
                        .aEx_destroyAllChildren();
                    uiMapTTRightScreen.getTargetComp<GameObject>("DropDownParent")
                        .aEx_addChild(setupTimeTravelDropdown(f, uiMapTTRightScreen, zenterio, true), false);

                    lockViewsMap.getTargetComp<Button>("unlock-button").gameObject.aEx_SetActive(false);


                    uiMapTT.getTargetComp<Button>("button-colored").gameObject.aEx_SetActive(isActive);
                    uiMapTT.getTargetComp<Button>("button").gameObject.aEx_SetActive(!isActive);
                }

                lockViewsMap.getTargetComp<GameObject>("LockViewButton").aEx_SetActive(isActive);
                lockViewsMap.getTargetComp<Button>("lock-button").gameObject.aEx_SetActive(isActive);
                TTRightScreenPrefabGO.aEx_SetActive(isActive);
            });
        }

        /// <summary>
        /// Returns false only when both slides have the same parent floorplan and the same parent
        /// slide, and that parent is a non-floorplan slide; every other case returns true. Example:
        /// captures C1 and C2 under spot S give false, while moving from C1 to a slide under a
        /// different parent gives true.
        /// </summary>
        private bool needToCreateTTDropdown(Slide oldActiveSlide, Slide newActiveSlide)
        {
            if (oldActiveSlide.getParentFloorplan() != newActiveSlide.getParentFloorplan())
            {
                return true;
            }

            var parentSlide = newActiveSlide.getParentSlide();
            var isSameParentSlide = hasTheSameParentSlide(oldActiveSlide, newActiveSlide);

            // With the same parent, the entries only change when that parent is a floorplan or
            // absent, as siblings under a floorplan or at top level are separate spots rather
            // than captures of one spot.
            if (isSameParentSlide)
            {
                return parentSlide == null || parentSlide.isFloorplanSlide();
            }

            // Reached only when the parents differ, so this always returns true.
            return !isSameParentSlide;
        }

        /// <summary>
        /// Two slides with no parent both give null here and count as having the same parent.
        /// </summary>
        private bool hasTheSameParentSlide(Slide oldActiveSlide, Slide newActiveSlide)
        {
            return oldActiveSlide.getParentSlide() == newActiveSlide.getParentSlide();
        }


        /// <summary>
        /// The root slide comes from the split controller when isSplitScreen is set, otherwise from
        /// the main one. A time-travel child is replaced by its parent, so all captures under one
        /// parent share one list.
        /// </summary>
        public static GameObject setupTimeTravelDropdown(RenraVo.SimpleUi.SimpleUiFactory f,
            UiInjectionLinkMap uiMapTT, ZenterioV2 manager, bool isSplitScreen)
        {
            Slide parentSlide = null;
            SceneController activeSceneController;
            {
                if (isSplitScreen)
                {
                    activeSceneController = manager.splitScreenZenterio;
                }
                else
                {
                    activeSceneController = manager.mainZenterio;
                }

                if (activeSceneController.activeSlide.isTimetravelChild())
                {
                    parentSlide = activeSceneController.activeSlide.getParentSlide();
                }
                else
                {
                    parentSlide = activeSceneController.activeSlide;
                }
            }

            return generateTimeTravelDropdown(f, parentSlide, uiMapTT, manager, isSplitScreen);
        }

        /// <summary>
        /// Relative caption text, from the slide's UTC timestamp through timeAgoDualString.
        /// </summary>
        private static string getTimeAgoFromSlide(Slide TTSlide)
        {
            return TTSlide.getTimeStampUtc().timeAgoDualString();
        }

        /// <summary>
        /// Lists the children in slideNodesV2 plus parentSlide itself, sorted by timestamp. A null
        /// slideNodesV2 is set to an empty list on the slide, so a slide without children yields a
        /// single entry.
        /// </summary>
        private static GameObject generateTimeTravelDropdown(SimpleUiFactory f, Slide parentSlide,
            UiInjectionLinkMap uiMap, ZenterioV2 manager, bool isSplitScreen)
        {
            if (parentSlide.slideNodesV2 == null)
            {
                parentSlide.slideNodesV2 = new List<Slide>();
            }

            var slidesToSwitch = parentSlide.slideNodesV2.Copy();
            slidesToSwitch.Add(parentSlide);
            slidesToSwitch.sortByTimestamp();

            var menuEntries = new List<Pair<Dropdown.OptionData, Action>>();
            var dropdownContr = new RemoteContr();
            // Stays -1 when the active slide is not in the list; otherwise it becomes the slide's
            // index in the sorted list. For example, with sorted order P, C1, C2 and C2 active, it
            // is 2.
            var initValue = -1;
            var activeSceneController = isSplitScreen
                ? manager.splitScreenZenterio
                : manager.mainZenterio;


            for (var i = 0; i < slidesToSwitch.Count; i++)
            {
                var TTSlide = slidesToSwitch[i];


                // Entry text is the local timestamp; the extra action sets the caption to that
                // slide's relative time after the switch attempt.
                menuEntries.Add(newDropdownItem(TTSlide, getTimestampFromSlide(TTSlide), manager, isSplitScreen,
                    delegate { uiMap.setupText("TT-Caption", getTimeAgoFromSlide(TTSlide)); }));

                if (TTSlide == activeSceneController.activeSlide)
                {
                    initValue = i;
                    uiMap.setupText("TT-Caption", getTimeAgoFromSlide(TTSlide));
                }
            }

            // The caption is set again from the active slide after the loop, so it matches the
            // active slide even when that slide is not in the list.
            uiMap.setupText("TT-Caption", getTimeAgoFromSlide(activeSceneController.activeSlide));
            var t = f.newDropdown(menuEntries, initValue, Color.white, f.usedColors.colorContrastToBackground, dropdownContr,
                .4f);
            // Styles the Selected section with 3 units of padding and spacing, gives the label a
            // flexible height of 1, and adds a 32 by 32 time-travel icon to it.
            var selectedSection = t.aEx_GetOrAddChild("Selected");
            var hl = selectedSection.GetComponent<HorizontalLayoutGroup>();
            hl.padding.right = 3;
            hl.padding.left = 3;
            hl.padding.top = 3;
            hl.padding.bottom = 3;
            hl.spacing = 3;

            var dropdownLabel = selectedSection.aEx_GetChild("Label");
            var le = dropdownLabel.GetComponent<LayoutElement>();
            le.flexibleHeight = 1;

            var icon = f.newIcon("UcHoloplayer/Icons/white/ic_timetravel_white");
            // The icon's factory LayoutElement is removed and a new one gives it a fixed preferred
            // size of 32.
            icon.GetComponent<LayoutElement>().aEx_RemoveFromParent();
            var le_icon = icon.AddComponent<LayoutElement>();
            le_icon.preferredHeight = 32;
            le_icon.preferredWidth = 32;
            selectedSection.aEx_addChild(icon, false, true);

            return t;
        }

        /// <summary>
        /// Converts the UTC timestamp to local time and formats it as year/month/day, then the hour
        /// and minute in 24-hour form.
        /// </summary>
        private static string getTimestampFromSlide(Slide TTSlide)
        {
            var utcTimestamp = TTSlide.getTimeStampUtc();
            utcTimestamp = utcTimestamp.ToLocalTime();
            var timestamp = utcTimestamp.ToString($"yyyy/MM/dd HH:mm");
            return timestamp;
        }


        /// <summary>
        /// Returns the ALFloorplanViewer on the Floorplan child of Zenterio.instance, adding the
        /// child and the component when either is missing.
        /// </summary>
        private static ALFloorplanViewer getOrAddFloorplanViewer()
        {
            return getFloorplanWrapper().aEx_GetOrAddComponent<ALFloorplanViewer>();
        }

        private static GameObject getFloorplanWrapper()
        {
            return Zenterio.instance.gameObject.aEx_GetOrAddChild("Floorplan");
        }

        /// <summary>
        /// Removes the current viewer's GameObject, fetches a viewer again, shows floorplanSlide on
        /// it and makes the footer icon's Button interactable.
        /// </summary>
        private static void activateFloorplanView(Slide floorplanSlide, GameObject footerIcon)
        {
            getOrAddFloorplanViewer().aEx_destroyGameObject();
            getOrAddFloorplanViewer().showFloorplan(floorplanSlide);
            footerIcon.GetComponent<Button>().interactable = true;
        }

        /// <summary>
        /// Horizontal panel with default spacing and the non-filled default button background
        /// tinted transparent; fillCenter is then set to true so the image's centre is drawn as
        /// well.
        /// </summary>
        public static GameObject getHorizontalPanelWithDefaultBg(SimpleUiFactory f)
        {
            var results = f.newHorizontalPanel(0, f.defaultSpacing, TextAnchor.MiddleCenter);

            f.setBackgroundToNonFilledDefaultButtonBg(results, f.usedColors.colorTransparent);
            results.GetComponent<Image>().fillCenter = true;
            return results;
        }

        /// <summary>
        /// Slides offered for switching: the parent's slideNodesV2 list when mainSlide has a
        /// parent, otherwise every non-floorplan slide in mainSlide.parent.slides. The first branch
        /// returns the parent's list object, which can be null.
        /// </summary>
        private List<Slide> getSLideListForSlideDropdown(Slide mainSlide)
        {
            //if the mainSlide has children, then the list for dropdown will be setup on parentSlides regardless if the parentSlides are timetravel slides or normal slides
            var parentSlide = mainSlide.getParentSlide();
            List<Slide> slidesToSwitchAmong;
            if (parentSlide != null)
            {
                slidesToSwitchAmong = parentSlide.slideNodesV2;
            }
            else
            {
                slidesToSwitchAmong = mainSlide.parent.slides.Filter(x => x.isFloorplanSlide() == false).ToList();
            }

            return slidesToSwitchAmong;
        }


        /// <summary>
        /// Builds one dropdown entry whose action switches the chosen view to slideToSwitchTo
        /// through switchToSlideWithSimilarTimestampToCurrentSlide, unless that slide is a
        /// floorplan slide. additionalAction runs in both cases when it is set.
        /// </summary>
        private static Pair<Dropdown.OptionData, Action> newDropdownItem(Slide slideToSwitchTo, string itemText,
            ZenterioV2 manager,
            bool splitScreenTT, Action additionalAction = null)
        {
            return new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(itemText), delegate
            {
                //if switch wasnt possible --> dont change the current tt dropdown option
                //keep the current option
                if (!slideToSwitchTo.isFloorplanSlide())
                {
                    manager.switchToSlideWithSimilarTimestampToCurrentSlide(slideToSwitchTo, splitScreenTT);
                }

                additionalAction.InvokeIfNotNull();
            });
        }
    }
}
