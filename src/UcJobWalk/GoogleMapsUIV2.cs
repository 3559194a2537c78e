using System;
using System.Collections.Generic;
using UcGoogleAnalytics;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.android;
using UnityEngine;
using UnityEngine.UI;





#if INPUT
using ucUnityInput = UnityEngine.Input;
#else 
using ucUnityInput = UnityEngine.Input;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
#endif

namespace UcJobWalk
{
    public class GoogleMapsUIV2 : UiScreen
    {

        #region 'Fields'
        private Project project;
        private bool allowMultiSelect;
        private MapController map;
        private GameObject mapScroll;
        private GameObject cancelConfirmBottomBar;
        private string pickedFloorplanName;
        private GameObject mapType;
        private UiInjectionLinkMap uiMap;
        private Button openwifiButton;
        private bool screenClosed;
        #endregion


        public GoogleMapsUIV2(Project project, bool allowMultiSelect)
        {
            this.project = project;
            this.allowMultiSelect = allowMultiSelect;
            CheckLocationServiece();
            if (SystemHelper.isAndroid() && AndroidUtils.isLocationPermissionBlocked(true)) {
                Toast.show(Tex.t("Please enable the gps permission"),16,1.5f);
            }
         }

        private void CheckLocationServiece() {
            if (!ucUnityInput.location.isUserAllowedService()) {
                RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2.showInfo(Tex.t("Warning"), Tex.t("Allow location service to see the current position on the map."), Tex.t("Ok"), () => {});            
            }
        }
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {

            var googleMapPrefab = IO.loadPrefab(nameof(GoogleMapsUIV2));
            var cns = target.aEx_addChild(googleMapPrefab);
            uiMap = cns.createUiInjectionLinkMap();
            
            var textNoAcces = uiMap.getTargetComp<GameObject>("comp-gain-access-text");
            textNoAcces.aEx_SetActive(false);
            uiMap.getTargetComp<GameObject>("scroll-wapper-parent").GetComponent<Image>().aEx_setEnabled(false);

            var cropboxGO = uiMap.getTargetComp<GameObject>("2dCropboxui");
            var cropbox = cropboxGO.GetComponent<Cropbox2d>();

            JobWalkSettings.getUiScaleFactor();

            var parent = target.transform as RectTransform;

            cropbox.setSizeOffset(new Vector2(parent.rect.width * 0.7f, parent.rect.height * 0.5f), Vector3.zero);

            cropboxGO.aEx_SetActive(false);

            uiMap.setupButton("button-back", (a) => {
                ui.cancelAndCloseScreen();
                
            });

            GameObject mapSelect = uiMap.setupButton("button-crop-yellow", (a) => {

                uiMap.getTargetComp<Button>("button-crop-yellow").gameObject.aEx_SetActive(false);
                mapScroll.aEx_SetActive(true);
                cancelConfirmBottomBar.aEx_SetActive(false);
                map.scrollMode();

                cropboxGO.SetActive(false);

            }).gameObject;




            mapScroll = uiMap.setupButton("button-crop-white", (a) => {
                mapScroll.aEx_SetActive(false);
                mapSelect.aEx_SetActive(true);
                map.selectMode();

                cropboxGO.aEx_SetActive(true);

                cancelConfirmBottomBar.aEx_SetActive(true);

            }).gameObject;

            mapType = uiMap.getTargetComp<GameObject>("dropdown");

            var options = new List<Pair<Dropdown.OptionData, Action>>();
            options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("Satellite"), () => {
                map.setMapTypeToGoogleMapsSatellite();
            }));
            options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("Terrain"), () => {
                map.setMapTypeToGoogleMapsTerrain();
            }));
            options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("Relief"), () => {
                map.setMapTypeToGoogleMapsRelief();
            }));



            f.setDropdownFromUiInjection(mapType, options);

            InputField inputFieldGO = uiMap.setupInputField("input-floorplan-name", "Google Maps", null);

            inputFieldGO.onEndEdit.AddListener((newText) => {
                pickedFloorplanName = newText;
            });

            uiMap.setupButton("button-edit", (a) => {
                if (inputFieldGO != null) {
                    inputFieldGO.Select();
                    inputFieldGO.ActivateInputField();
                }
            });

            cancelConfirmBottomBar = uiMap.getTargetComp<GameObject>("button-cancel-confirm-parent");

            uiMap.setupButton("button-footer-cancel", (a) => {
                map.scrollMode();
                mapSelect.aEx_SetActive(false);
                mapScroll.aEx_SetActive(true);
                cancelConfirmBottomBar.aEx_SetActive(false);
                cropboxGO.aEx_SetActive(false);
            });

            uiMap.setupButton("button-footer-confirm", (a) => {
                var start = cropbox.getHandle1Position();
                var end = cropbox.getHandle2Position();

                target.aEx_GetParent().aEx_SetActive(false);
                map.confirm(start, end);

                MapController.captureSelection = (tex) => {
                    mapToFloorplan(ui, tex);
                };

                cancelConfirmBottomBar.aEx_SetActive(false);
                cropboxGO.aEx_SetActive(false);
            });


            target.aEx_GetParent().aEx_GetOrAddComponent<LifecycleListener>().setup(() => {

            }, null, () => {
                screenClosed = true;
                if (map != null)
                {
                    map.aEx_destroyGameObject();
                }
            } );

            if (!PlayerPrefs.HasKey("SHOW_MAPS_TUTORIAL")) {
                PlayerPrefs.SetInt("SHOW_MAPS_TUTORIAL", 1);
                var tooltipGameObject = uiMap.getTargetComp<GameObject>("tooltip-container");
                tooltipGameObject.SetActive(true);
                uiMap.setupButton("tooltip-click-listener", (a) => {
                   tooltipGameObject.SetActive(false);
                });
            }


            mapScroll.aEx_SetActive(false); 
            mapType.aEx_SetActive(false);
            mapSelect.aEx_SetActive(false);
            cancelConfirmBottomBar.aEx_SetActive(false);

            openwifiButton = uiMap.setupButton("button-open-wifi", (a) => {
                AnalyticsHelper.TrackScreenEvent("Google Maps","openWifiSettings","",-1);
                ShareHelper.openWifiSettings();
            });

            openwifiButton.gameObject.aEx_SetActive(false);

            InternetConnectionHelper.hasInternet((hasInternet) => {

                if (!hasInternet)
                {
                    textNoAcces.aEx_SetActive(true);
                    openwifiButton.gameObject.aEx_SetActive(ShareHelper.isOpenWifiSettingsSupported());

                    waitForInetToOpenMaps(ui, f, textNoAcces, openwifiButton, target);
                }
                else
                {
                    googleMapsUI(ui, f, target);
                }
            }, 1.5f);
        }

        private void waitForInetToOpenMaps(SimpleUiScreen ui, SimpleUiFactory f, GameObject textNoAcces, Button openwifiButton, GameObject target)
        {
            MainThread.getInstance().execAfterXSec(0.5f, () => {
                 InternetConnectionHelper.hasInternet((hasInternet) => {
                    if (screenClosed) return;
                    if (hasInternet)
                    {
                        textNoAcces.aEx_SetActive(false);
                        openwifiButton.gameObject.aEx_SetActive(false);
                        googleMapsUI(ui, f, target);
                    }
                    else
                    {
                        waitForInetToOpenMaps(ui, f, textNoAcces, openwifiButton, target);
                    }
                }, 1.5f);
            });
        }

        private void googleMapsUI(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {

            map = MapController.instance(true);
            mapScroll.aEx_SetActive(true);
            mapType.aEx_SetActive(true);
            if (openwifiButton != null) openwifiButton.gameObject.aEx_SetActive(false);
        }



        private FileX saveSelectionToFile(Texture2D selection)
        {

            var targetFile = new FileX(LoadProjectExtension.getHoloProjectsFolder(), DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg", false);
            IO.saveTextureAsJpg(selection, targetFile);


            UnityEngine.Object.Destroy(selection);

            if (map != null)
            {
                map.aEx_destroyGameObject();
            }

            return targetFile;
        }

        private void addNewSheetOrProject(FileX floorplanImage) {
            if(project is null || TourManager.getSlideContainer(project) is null) { 
                TourManager.newProject(floorplanImage, out project, pickedFloorplanName, map.mapCornerGPSCoords);
            }else {
                TourManager.addAdditionalSheet(floorplanImage, project, pickedFloorplanName, map.mapCornerGPSCoords);
            }
        }

        private void mapToFloorplan(SimpleUiScreen ui, Texture2D tex)
        {

            addNewSheetOrProject(saveSelectionToFile(tex));

            SheetPreviewUIV2.showNextScreenAction(ui, project);

            if (map != null) {
                map.aEx_destroyGameObject();
            }
        }
    }
}
