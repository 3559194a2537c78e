/*
 * Builds the start screen that lists the projects stored on this device, each paired with a toggle
 * flag, and opens a synced project in the viewer or resumes its asset download when clicked.
 * createUi loads the list once from ProjectStatusManager and wires a header with proxy settings,
 * user settings and an inline search that turns the title text into an input field. It also adds
 * footer buttons that depend on the platform. A single stored project is opened or resumed without
 * showing the list, while an empty list or a web start shows a placeholder and asks for a
 * download. Paths arriving on the intent event bus open as zipped projects, and the user settings
 * screen handles login, logout, UI scale and system info.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EltaZo;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace EltaZo {
    /// <summary>
    /// The screen is hosted by a SimpleUiScreen on the same GameObject.
    /// </summary>
    [RequireComponent(typeof(SimpleUiScreen))]
    public class ALProjectsCRUDList
        : MonoBehaviour, UiScreen, CrudListEvents<Pair<Project, bool>> {
        /// <summary>
        /// Shared by createUi, the search filter, the lifecycle listener and the "Add via Link"
        /// screen; it stays null until initProjectListIfNeeded or createUi fills it, so the project
        /// source is read only once per component.
        /// </summary>
        FilterableList<Pair<Project, bool>> projectList;
        /// <summary>
        /// Set through isFromWeb before createUi runs; when true the placeholder is shown and a
        /// download requested even if local projects exist.
        /// </summary>
        bool fromWeb;

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            ui.lastScreenCanBeClosed = false;
            initProjectListIfNeeded();

            var title = "My Offline Projects";
            var config = new CrudListFactory.CrudListConfig(
                false, false, false);
            // Each list item's UI goes through registerEvents when updated, which writes the
            // last-modified date of synced projects.
            config.onUiForItemUpdated = registerEvents;
            var header = IO.loadPrefab("ALProjectMainList-header");
            config.header = header;
            var uiMap = header.createUiInjectionLinkMap();
            uiMap.setupText("title", title);
            uiMap.setupButton("button-settings", (_) => {
                ui.show(new SetupProxySettingsUI());
            });
            uiMap.setupButton("button-user-settings", (_) => {
                ui.show("UserSettingsUI", showUserSettingsUI);
            });
            uiMap.setupButton("button-search", (searchButton) => {
                const string searchIcon = "RenraVo/SimpleUi/Icons/white/toolbar/ic_search_white_48dp";

                // The first Text under target serves as both title and search field; if it already
                // carries an InputField, search mode is active and this press ends it.
                var tmp = target.GetComponentInChildren<Text>();
                var searchMode = tmp.gameObject.GetComponent<InputField>() != null;
                var input = tmp.gameObject.aEx_GetOrAddComponent<InputField>();
                // Runs on every keystroke and with null when search ends; an empty string removes
                // the input field, restores the search icon and resets the title on the next
                // update, then the filter is reapplied with null so every non-null item shows
                // again.
                UnityAction<string> searchRequest = (searchString) => {
                    if (searchString.isNullOrEmpty()) {
                        input.aEx_setEnabled(false);
                        input.aEx_RemoveFromParent(true);
                        searchButton.GetComponent<Image>().aEx_setImageSprite(searchIcon);
                        target.execOnNextUpdate(() => { tmp.text = title; });
                        searchString = null;
                    }
                    else {
                        // Lowercased here and again in onSearchFilterRequest, so matching ignores
                        // case: "lab" keeps a project named "Old LAB Tour".
                        searchString = searchString.ToLower();
                    }

                    // Null entries are always filtered out, whatever the search string.
                    projectList.setFilter((e) => e != null ? onSearchFilterRequest(e, searchString) : false);
                };
                // A second press of the button while searching acts like clearing the text.
                if (searchMode) {
                    searchRequest(null);
                    return;
                }

                // Entering search mode: the input reuses the title text, starts empty with focus,
                // and the icon switches to the clear symbol.
                input.textComponent = tmp;
                input.text = "";
                input.Select();
                input.ActivateInputField();
                searchButton.GetComponent<Image>().aEx_setImageSprite("RenraVo/SimpleUi/Icons/white/toolbar/ic_clear_white_48dp");
                input.onValueChanged.AddListener(searchRequest);
            });

            // Built before the list is created because the list factory reads
            // config.nonSelectFooter.
            var footer = f.newHorizontalPanel(TextAnchor.MiddleCenter);
            setupFooter(ui, f, target, config, footer);
            config.nonSelectFooter = footer;

            // Only reached when getTours returned null, so the list factory always receives a
            // list.
            if (projectList == null) {
                projectList = new FilterableList<Pair<Project, bool>>(new List<Pair<Project, bool>>());
            }

            var crudList = CrudListFactory.newCrudList<Project>(f, ui, this, projectList, title, config);
            target.aEx_addChild(crudList);

            // A web start or an empty list gets the placeholder text and a download attempt
            // instead of auto-opening.
            if (fromWeb || projectList.isNullOrEmpty()) {
                var noProjectsFoundText = target.aEx_addChild(f.newText("No projects found on this machine")).gameObject;
                f.initTransformStretchMiddle(noProjectsFoundText);
                ui.downloadProjectIfLoggedIn();
            }
            else {
                // With exactly one project the list is skipped: no slide container means assets
                // must be downloaded; otherwise the datamodel is upgraded, then a synced project
                // opens and a partly downloaded one resumes, while any other status stays on the
                // list.
                if (projectList != null && projectList.Count == 1) {
                    TourManager.getSlideContainerAsync(projectList.First().first, sc => {
                        if (sc == null) {
                            ui.downloadProjectAssets(projectList.First().first.id);
                            return;
                        }

                        sc.updateSCToLatestDatamodel();

                        if (projectList.First().first.isStatusSynced()) {
                            ui.openZenteRioViewer(projectList.First().first);
                        }
                        else if (projectList.First().first.isStatusNeedToDownload()) {
                            ui.continueDownloadAssets(projectList.First().first);
                        }
                    });
                }
            }

            // A .holo handed over, by the footer's "Open Project" or by the OS, opens in the viewer
            // from its archive, as a zipped project of the list does. Anything else is no zip.
            IntentFilter.instance();
            // The listener is tied to target; if the path does not yield a ZipFileX the cast gives
            // null and the event is ignored.
            EventBus.AddEventListener<string>(target, IntentFilter.EVENT_ON_INTENT_FILTER, path => {
                var holo = ZipFileX.getAsZipFileIfPossible(new FileX(path)) as ZipFileX;
                if (holo != null) {
                    // The project description is read from the default project file inside the
                    // archive.
                    var proj = HoloLoader.loadProjDescFromFile(holo.getChild(Project.DEFAULT_FILE_NAME));
                    // The viewer is opened only once the slide container has loaded.
                    TourManager.getSlideContainerAsync(proj, sc => ui.openZenteRioViewer(proj));
                }
            });

            // On lifecycle callbacks the list is reloaded only if it is still null, so an existing
            // filtered list is kept.
            target.aEx_GetOrAddComponent<LifecycleListener>().setup(
                    () => {
                        initProjectListIfNeeded();
                    }
                );

            // While fullscreen, cancel only leaves fullscreen and returns false; otherwise it
            // returns true and the cancel goes ahead.
            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => {
                if (Screen.fullScreen) {
                    Screen.fullScreen = false;
                    return false;
                }

                return true;
            };

            // A further download check runs one update later, after the screen has been built.
            target.execOnNextUpdate(() => {
                AfterLifeHelper.downloadProjectIfLoggedIn(ui);
            });
        }

        /// <summary>
        /// Loads the projects only when no list exists yet.
        /// </summary>
        void initProjectListIfNeeded() {
            if (projectList == null) {
                projectList = ProjectStatusManager.getTours();
            }
        }

        /// <summary>
        /// Builds the user settings screen from its prefab: back, login, logout, UI scale, app
        /// version and screen metrics.
        /// </summary>
        void showUserSettingsUI(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            var settingsUI = target.aEx_addChild(IO.loadPrefab("ALUserSettings"));
            var uiMap = settingsUI.createUiInjectionLinkMap();

            uiMap.setupButton("button-back", (a) => {
                ui.cancelAndCloseScreen();
            });

            // Logout is attempted only when isInternetAvailable reports a connection; the screen
            // is then saved and closed whether or not the logout worked.
            var logoutButton = uiMap.setupButton("button-logout", (a) => {
                InternetConnectionHelper.isInternetAvailable(false, (inetViaWifi) => {
                    if (inetViaWifi) {
                        UserManager.Instance.logoutV2((bool logoutWorked) => {
                            ui.saveAndCloseScreen();
                        });
                    }
                    else {
                        Toast.show("Can't logout. Check the internet connection!", 16, 1.5f);
                    }
                });
            });

            // Declared before assignment so the click handler can hide its own button.
            Button loginButton = null;
            loginButton = uiMap.setupButton("button-login", (a) => {
                // This check only shows a toast; the login request below runs regardless of the
                // result.
                InternetConnectionHelper.hasInternet((hasInet) => {
                    if (!hasInet) {
                        Toast.show("no internet connection!", 16, 1.5f);
                    }
                });

                // After a successful login the buttons swap, the logout label shows the mail
                // address, the settings screen closes and a project download is requested.
                UserManager.Instance.getLoggedInUser(ui, (user) => {
                    if (user != null) {
                        logoutButton.gameObject.SetActive(true);
                        uiMap.setupText("text-logout", "Logout from ZenteRio \n(" +
                                                        UserManager.Instance.loggedInUser.mailAddress + ")");
                        loginButton.gameObject.SetActive(false);

                        ui.cancelAndCloseScreen();
                        ui.downloadProjectIfLoggedIn();
                    }
                });
            });

            if (UserManager.Instance.loggedInUser == null) {
                uiMap.setupText("text-logout", "");
            }
            else {
                uiMap.setupText("text-logout", "Logout from ZenteRio \n(" +
                                                UserManager.Instance.loggedInUser.mailAddress + ")");
            }

            // Exactly one of the login and logout buttons is visible, depending on whether a user
            // is logged in.
            logoutButton.gameObject.SetActive(UserManager.Instance.loggedInUser != null);
            loginButton.gameObject.SetActive(UserManager.Instance.loggedInUser == null);

            uiMap.setupText("text-appVersion", "HoloViewer version installed: " + Application.version);

            // The slider works in percent: a scale factor of 0.8 shows as 80, and moving it to 120
            // rescales the UI to 1.2.
            var uiScaleSlider = uiMap.getTargetComp<Slider>("uiScale");
            uiScaleSlider.value = SimpleUiFactory.uiScaleFactor * 100;
            uiScaleSlider.onValueChanged.AddListener((a) => {
                var newRatio = uiScaleSlider.value / 100.0f;
                // A ratio of zero or below is ignored, so the UI is never rescaled to nothing.
                if (newRatio > 0) {
                    SimpleUiFactory.rescaleUI(newRatio);
                }
            });

            // Any exception while reading screen metrics is logged and the system info text is
            // left as it is.
            try {
                var screenInfo = "DPIv2=" + ScreenV2.dpi + " (" + ScreenV2.width + "x" + ScreenV2.height + ")";
                screenInfo += "\nDPI=" + Screen.dpi + " (" + Screen.width + "x" + Screen.height + ")";
                screenInfo += ", currentResolution=" + Screen.currentResolution;
                uiMap.setupText("text-sysInfo", "System Info: " + screenInfo);
            }
            catch (Exception e) {
                Log.e(e);
            }
        }

        /// <summary>
        /// Must be called before createUi to take effect.
        /// </summary>
        internal void isFromWeb(bool fromWeb) {
            this.fromWeb = fromWeb;
        }

        /// <summary>
        /// Adds footer buttons: "Open Project" on desktop, plus "Show Projects Folder" and "Add via
        /// Link" only inside the Unity editor.
        /// </summary>
        void setupFooter(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, CrudListFactory.CrudListConfig config,
            GameObject footer) {
            if (SystemHelper.isDesktop()) {
                footer.aEx_addChild(
                    config.newIconButtonWithText(f, "RenraVo/SimpleUi/Icons/white/ic_folder3", "Open Project", (a) => {
                        var extensions = new[] {
                            new SFB.ExtensionFilter("ZenteRio Project", "holo"),
                        };
                        // The dialog accepts one .holo file; its result is handled on the next
                        // update of target.
                        SFB.StandaloneFileBrowser.OpenFilePanelAsync("Open Project", "", extensions, false, (string[] paths) => {
                            target.execOnNextUpdate(() => {
                                if (paths != null && paths.Count() > 0) {

                                    var path = Uri.UnescapeDataString(paths.First());
                                    if (path.StartsWith("file:")) {
                                        // on Mac path is file://<Path>. But we want plain <Path> there
                                        path = path.Substring("file://".Length);
                                    }

                                    if (!path.isNullOrEmpty()) {
                                        // The path is broadcast as an "OnIntentFilter" event
                                        // instead of being opened here.
                                        EventBus.Broadcast("OnIntentFilter", path);
                                    }
                                }
                            });
                        });
                    }));
                // Assigns the same footer that createUi assigns again after this call.
                config.nonSelectFooter = footer;
            }

            if (SystemHelper.isRunningInUnityEditor()) {
                footer.aEx_addChild(
                    config.newIconButtonWithText(f, "RenraVo/SimpleUi/Icons/white/toolbar/ic_search_white_48dp", "Show Projects Folder", (a) => {
                        var folder = LoadProjectExtension.getHoloProjectsFolder();
                        folder.openInExternalApp();
                    }));
            }

            if (SystemHelper.isRunningInUnityEditor()) {
                footer.aEx_addChild(
                    config.newIconButtonWithText(f, "RenraVo/SimpleUi/Icons/white/toolbar/ic_add_white_48dp", "Add via Link",
                        (a) => {
                            // The add screen receives the shared list, so projects it adds land in
                            // the list shown here.
                            ui.show(new OfflineViewerMainScreenUI.AddOfflineProjectUI(projectList));
                        }));
            }
        }

        /// <summary>
        /// Turns a Unix timestamp into local time formatted as "yyyy/MM/dd HH:mm".
        /// </summary>
        static string getLastModified(long timestamp) {
            DateTime epoch = new DateTime();
            epoch = DateTimeExtention.NewDateTimeFromUnixTimestamp(epoch, timestamp);
            epoch = epoch.ToLocalTime();
            return epoch.ToString("yyyy/MM/dd HH:mm");
        }

        /// <summary>
        /// Only synced projects get a last-modified description; other items keep their existing
        /// text.
        /// </summary>
        void registerEvents(CrudListItem project, Text name, Text descr, Image icon) {
            var pro = project as Project;
            if (pro.isStatusSynced())
                descr.text = "Last modified: " + getLastModified(pro.modifiedAt);
        }

        /// <summary>
        /// The add, selection and remove requests do nothing and return false.
        /// </summary>
        public bool onAddRequest(SimpleUiScreen ui, FilterableList<Pair<Project, bool>> l) {
            return false;
        }

        public bool onItemsSelected(SimpleUiScreen ui, IEnumerable<Pair<Project, bool>> selectedItems) {
            return false;
        }

        public bool onRemoveRequest(SimpleUiScreen ui, FilterableList<Pair<Project, bool>> l,
            IEnumerable<Pair<Project, bool>> itemsToRemove) {
            return false;
        }

        /// <summary>
        /// An empty search matches every item; otherwise the project name must contain the search
        /// text, ignoring case.
        /// </summary>
        public bool onSearchFilterRequest(Pair<Project, bool> elem, string searchString) {
            if (searchString.isNullOrEmpty()) {
                return true;
            }

            return elem.first.name.ToLower().Contains(searchString.ToLower());
        }

        /// <summary>
        /// Synced projects open in the viewer, and a folder-based one is first zipped read-only
        /// into its default .holo file with progress at 0, 50 and 100. The viewer then opens only
        /// if the project path could be switched to the zip. Projects still needing assets resume
        /// their download when a user is logged in, or show a server message otherwise. Always
        /// returns true.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> onSingleItemClicked(SimpleUiScreen ui, Pair<Project, bool> clickedItem) {
            if (clickedItem.first.isStatusSynced()) {
                // getProjectFolder returning a ZipFileX means the project is already stored as a
                // zip and can open directly.
                if (!(clickedItem.first.getProjectFolder(true) is ZipFileX)) {
                    var progressId_zippingHolo = "'zipping old folder-based-holo' task";
                    var downloadedBranding = await clickedItem.first.fixBrandingIfNeeded(
                        TourManager.getSlideContainer(clickedItem.first));
                        {
                            ProgressScreen.showProgress(progressId_zippingHolo, 0);
                            clickedItem.first.zipProjectFolder(clickedItem.first.getDefaultHoloZipProjectFile(),
                                a => {
                                    // On failure the progress is set to 100 so the progress
                                    // display does not stay open.
                                    Log.e("Failed zipping project folder");
                                    ProgressScreen.showProgress(progressId_zippingHolo, 100);
                                },
                                targetZipFileX => {
                                    ProgressScreen.showProgress(progressId_zippingHolo, 50);
                                    TourManager.getSlideContainerAsync(clickedItem.first, sc => {
                                        if (clickedItem.first.updateProjectPathV2(targetZipFileX)) {
                                            ui.openZenteRioViewer(clickedItem.first);
                                        }

                                        ProgressScreen.showProgress(progressId_zippingHolo, 100);
                                    });
                                }, FileAttributes.ReadOnly);
                        }
                }
                else {
                    TourManager.getSlideContainerAsync(clickedItem.first, sc => {
                        ui.openZenteRioViewer(clickedItem.first);
                    });
                }
            }
            else if (clickedItem.first.isStatusNeedToDownload()) {
                UserManager.Instance.getLoggedInUser(ui, (user) => {
                    if (user != null) {
                        ui.continueDownloadAssets(clickedItem.first);
                    }
                    else {
                        TransparentOverlay.showOverlay((tui, tf, ttarget) => {
                            tf.initTransformStretchMiddle(ttarget.aEx_addChild(tf.newText(
                                "Can't connect to the server. Please try again later...")));
                        });
                    }
                });
            }

            return true;
        }

        /// <summary>
        /// Toggles are accepted without any further action.
        /// </summary>
        public bool onItemToggleRequest(SimpleUiScreen ui, Pair<Project, bool> toggeledItem, bool newToggleState) {
            return true;
        }
    }
}
