/*
 * Builds a flat top and bottom toolbar over the holo view. The top bar holds exit, slide
 * navigation with a dropdown, branding or share, and a model-group button. The bottom bar holds
 * optional animation speed controls and network host/client switching. The type is marked obsolete
 * with the error flag, so any code that references it fails to compile. Slide changes arrive as
 * "enteredNewSlide" events, which resync the dropdown and the group button, and the network state
 * lives in static fields shared by all instances.
 */
using System;
using System.Collections.Generic;
using UcGoogleAnalytics;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using static RenraVo.SimpleUi.UI.DropdownExt;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Application = UnityEngine.Application;

namespace UcHoloplayer.UI
{
    [Obsolete("use PlayerMode2dHUD instead", true)]
    public class Holo2dHUD : UiScreen
    {
        internal Zenterio zenterio;

        public bool showModelGroupUiIcon = true;
        /// <summary>
        /// Static, so it applies to every instance.
        /// </summary>
        public static bool showExitButton = true;

        /// <summary>
        /// Records whether this device was switched into host mode through the network switch;
        /// shared by all instances.
        /// </summary>
        private static bool isHost = false;


        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {

            ui.lastScreenCanBeClosed = false;
            var project = zenterio.getHoloProject();
            // Dropdown entries come from slideNodesV2 of the first project slide, not from the
            // project's slide list.
            var slides = project.slides[0].slideNodesV2;
            var premium = project.premium;
            // top bar
            var topBar = target.aEx_addChild(f.newHorizontalPanel());
            // Tracking is sent before the screen closes and the holo is closed.
            if (showExitButton)
                topBar.aEx_addChild(f.newDefaultBackButton(a =>
                {
                    AnalyticsHelper.TrackScreenEvent("Holo2dHUD", "close holo");
                    ui.cancelAndCloseScreen();
                    zenterio.closeHolo();
                }));
            topBar.aEx_addChild(f.newPlaceholder(0.3f));



            // Created even when no dropdown is built, so the slide-change listener below always
            // has a controller to call.
            RemoteContr dropdownContr = new  RemoteContr();

            // Navigation is added only for two or more entries; ind stays 0 when none of them is
            // the active slide.
            if (!slides.isNullOrEmpty() && slides.Count > 1)
            {
                //dropdown
                List<Pair<Dropdown.OptionData, Action>> items = new List<Pair<Dropdown.OptionData, Action>>();
                var ind = 0;
                for (var x = 0; x < slides.Count; x++)
                {
                    var slide = slides[x];
                    items.Add(newDropdownItemForSlide(slide));
                    if (slide == zenterio.activeSlide)
                    {
                        ind = x;
                    }

                }
                topBar.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/back", 0.10f, a =>
                    {
                        zenterio.switchToPreviousSlide();

                    })
                );
                topBar.aEx_addChild(f.newDropdown(items, ind, dropdownContr));

                topBar.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/next", 0.10f, a =>
                    {
                        zenterio.switchToNextSlide();

                    })
                );

            }

            // bottom bar
            var bottomBar = target.aEx_addChild(f.newHorizontalPanel());
            f.initTransformStretchBottom(bottomBar);



            // Animation controls need both the settings flag and a project that has animations.
            if (HoloSettings.getShowPauseButtons() && project.hasAnimations())
            {
                addAnimationControllingUi(f, bottomBar);
            }

            bottomBar.aEx_addChild(f.newPlaceholder(0.5f));

            if (HoloSettings.getShowNetwork()) {
                addNetworkLogic(f, bottomBar);
            }



            // Branded projects show their logo, which opens brandingWebsiteUrl when one is set;
            // other projects get a share icon instead.
            if (premium != null && premium.branding != null && premium.branding.isBranded)
            {
                topBar.aEx_addChild(f.newPlaceholder(0.2f));
                //branding
                Zenterio.instance.loadBrandingLogo(premium.branding, (int) project.slides[0].sId, branding =>
                {
                    topBar.aEx_addChild(f.newImage(branding.path, 0.5f, a =>
                    {
                        if (!string.IsNullOrEmpty(premium.branding.brandingWebsiteUrl))
                            Application.OpenURL(premium.branding.brandingWebsiteUrl);

                    }));
                });
            }
            else
            {
                topBar.aEx_addChild(f.newPlaceholder(0.3f));

                topBar.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/toolbar/social24", 0.10f, a =>
                        ShareHelper.shareUrl(LoadProjectExtension.getShareUrlForHolo(zenterio.project), "ZenteRio.com - " + zenterio.project.name, "Share..")
                    )
                );
            }


            // model-groups-ui
            GameObject modelGroupUiButton =
                f.newImage("RenraVo/SimpleUi/Icons/white/menu33", 0.10f, a => { showModelGroupUi(ui); });

            if (showModelGroupUiIcon)
            {
                topBar.aEx_addChild(modelGroupUiButton);
            }

            // Applied once now for the current slide, and again on each slide change.
            setVisibilityOfModelGroupUiButtonBasedOnSlide(modelGroupUiButton, zenterio.activeSlide);

            // adapt ui for currently selected slide
            this.aEx_AddEventListener<Slide>( "enteredNewSlide",  newSlide =>
            {

                // Null slides are logged and ignored, leaving the dropdown and the button
                // unchanged.
                if (newSlide == null)
                {
                    Log.e("Passed slide was null");
                    return;
                }

                if (dropdownContr != null)
                {
                    dropdownContr.selectEntry(LoadProjectExtension.getSlideIndexFor(zenterio.slideContainer, newSlide));
                }
                else
                {
                    Debug.LogError("dropdownContr was null!");
                }
                setVisibilityOfModelGroupUiButtonBasedOnSlide(modelGroupUiButton, newSlide);

            });

        }

        /// <summary>
        /// Each tap either changes the animation time scale by 0.1 in one direction or toggles
        /// playback.
        /// </summary>
        private static void addAnimationControllingUi(SimpleUiFactory f, GameObject parentUi)
        {

            parentUi.aEx_addChild(f.newImage("UcHoloplayer/Icons/slower", 0.10f,
                a => { HoloAnimation.changeAnimationTimeScaleBy(-0.1f); }));

            parentUi.aEx_addChild(f.newImage("UcHoloplayer/Icons/pause", 0.10f, a =>
            {
                HoloAnimation.setAnimationOnOff();

            }));

            parentUi.aEx_addChild(f.newImage("UcHoloplayer/Icons/faster", 0.10f,
                a => { HoloAnimation.changeAnimationTimeScaleBy(0.1f); }));
        }

        /// <summary>
        /// Static, so a later addNetworkLogic call replaces the button that the connection
        /// listeners act on.
        /// </summary>
        private static GameObject buttonSwitchToHostMode;

        private void addNetworkLogic(SimpleUiFactory f, GameObject parentUi)
        {
            buttonSwitchToHostMode = f.newImageSwitch("UcHoloplayer/Icons/network", true, Color.white, Color.green, 0.10f,
                f.defaultElementHeight, state =>
                {
                    // Turning the switch off stops discovery and the client, recreates the network
                    // instance as host, and returns false. Turning it on rebuilds a client only
                    // when isHost was set, and then returns true. Otherwise nothing changes and it
                    // returns false.
                    if (!state)
                    { //switch from host to client
                        ZenterioNetworkFactory.stopDiscovery();
                        ZenterioNetworkFactory.stopClient();
                        ZenterioNetworkFactory.deleteInstance();
                        ZenterioNetworkFactory.isHost = true;
                        ZenterioNetworkFactory.instance(true);
                        isHost = true;
                        return false;
                    } else {
                        if(isHost) {//if the device is running in host-mode, switch to client
                            isHost = false;
                            ZenterioNetworkFactory.stopDiscovery();
                            ZenterioNetworkFactory.stopServer();
                            ZenterioNetworkFactory.deleteInstance();
                            ZenterioNetworkFactory.isHost = false;
                            ZenterioNetworkFactory.instance(true);
                            return true;
                        }
                        else
                        { //else its in client mode and dont switch
                          return false;
                        }

                        
                    }

                }, (imageSwitchRemote) =>
                {
                });

            // Without an existing network instance, the host switch stays hidden behind a connect
            // icon. That icon creates the instance, hides itself and reveals the switch.
            if (ZenterioNetworkFactory.instance(false) == null)
            {
                buttonSwitchToHostMode.SetActive(false);

                parentUi.aEx_addChild(f.newImage("UcHoloplayer/Icons/connection", 0.10f, buttonStartNetworkMode =>
                {
                    ZenterioNetworkFactory.instance(true);
                    buttonStartNetworkMode.SetActive(false);
                    buttonSwitchToHostMode.SetActive(true);
                }));
            }

            buttonSwitchToHostMode.name = "networkingUiButtonHost";
            parentUi.aEx_addChild(buttonSwitchToHostMode);

            // The switch is hidden while a connection is established and shown again when the
            // connection is lost.
            this.aEx_AddEventListener("onConnectionEstablished", () => { buttonSwitchToHostMode.SetActive(false); });
            this.aEx_AddEventListener("onConnectionLost", () => { buttonSwitchToHostMode.SetActive(true); });
        }

        private Pair<Dropdown.OptionData, Action> newDropdownItemForSlide(Slide slide)
        {
            return new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(slide.slideName),
                () => { zenterio.switchToSlideX(slide); });
        }

        /// <summary>
        /// Opens a Layers dialog with one checkbox per outer group of the active slide.
        /// allowOnlyOneActiveLayer is cleared first, and the Apply button passes no action.
        /// </summary>
        private void showModelGroupUi(SimpleUiScreen ui1)
        {
            ui1.show("ModelGroupUi", (ui, f, target) =>
            {
                GameObject dialog = f.newDefaultDialogBox(target);
                dialog.aEx_addChild(f.newActionbar(ui,"Layers", TextAnchor.MiddleLeft));

                var slide = zenterio.activeSlide;
                zenterio.activeSlide.allowOnlyOneActiveLayer = false;
                foreach (var node in slide.getOuterGroupNodes())
                {
                    dialog.aEx_addChild(newCheckboxUiForModelGroup(f, node, slide));
                }

                // apply button
                dialog.aEx_addChild(f.newCloseButton(ui, "Apply", null));

            }, false);
        }

        private static GameObject newCheckboxUiForModelGroup(SimpleUiFactory f, Node targetGroup, Slide activeSlide)
        {
            // Each toggle is forwarded to switchActiveGroupTo and is always accepted by returning
            // true.
            return f.newCheckbox(targetGroup.displayName, targetGroup.getGroupVisibility(),
                newValue =>
                {
                    activeSlide.switchActiveGroupTo(targetGroup, newValue);
                    return true;
                }, null);

        }

        private void setVisibilityOfModelGroupUiButtonBasedOnSlide(GameObject groupUiButton, Slide s)
        {
            // The button is active exactly when the slide has at least one outer group node.
            var hideGroupUiButton = s.getOuterGroupNodes().Count > 0;
            groupUiButton.SetActive(hideGroupUiButton);
        }


    }
}
