/*
 * Holds three independent pieces: a project download path, a login screen, and a cleanup of
 * invalid 360 slides. The download path derives the project folder from the cached folder and the
 * project id, downloads and unzips the slide container, and saves the project JSON. It then loads
 * and migrates slides.json, loads each slide so its assets download, fetches floorplans, and
 * reports the outcome through onProjectLoaded. LoginUi builds a screen that logs in by scanning a
 * QR code on a headset, or by opening the browser login page and watching the clipboard elsewhere.
 * FixEmtpySlides collects invalid 360 slides and removes them from the holo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;
using UcCamera;
using UcHoloplayer;
using UcHoloplayer.Controller.FixLogic;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.UI;
using ZXing;
using Object = UnityEngine.Object;
using CaldaDor.DataModel;

namespace Obsolete {

    [Obsolete("use SyncExtensionsV2.downloadSelectedAssetsProject instead",true)]
    static class OldSyncExtensions {

        [Obsolete("use project.downloadSelectedAssetsProject instead", true)]
        public static bool downloadAllHoloAssetsFromWeb(this Project p, FileX cachedHolosFolder, HoloConfig config, Action<bool> onProjectLoaded = null) {

            FileX targetProjectFolder = getFolderForProject(p, cachedHolosFolder);
            // Returns whatever downloadZippedSlideContainerFile returns, before the unzip and
            // slide loading have finished; the final outcome arrives only through onProjectLoaded.
            return p.downloadAllHoloAssetsToProjectFolder(targetProjectFolder, config, onProjectLoaded);
        }

        private static FileX getFolderForProject(Project p, FileX cachedHolosFolder) {
            // A subfolder of cachedHolosFolder named after the project id.
            return new FileX(cachedHolosFolder, (p.id ?? "") + "");
        }

        private static bool downloadAllHoloAssetsToProjectFolder(this Project p, FileX targetProjectFolder, HoloConfig config, Action<bool> onProjectLoaded = null) {

            // The zip is downloaded into the parent of the target folder and unzipped into the
            // target folder itself.
            return p.downloadZippedSlideContainerFile(targetProjectFolder.parentDir, holoZipFile => {
                p.downloadHoloProjContent(onProjectLoaded, holoZipFile, targetProjectFolder, config);
            });
        }

        private static void downloadHoloProjContent(this Project holo, Action<bool> onProjectLoaded, FileX holoFilePath, FileX targetProjectFolder, HoloConfig config) {

            ZipHelper.unzipAsync(holoFilePath, targetProjectFolder, a => {
                // If either the folder or slides.json is missing after unzipping, the load is
                // reported as failed and nothing is saved.
                FileX slidesJsonFile = new FileX(targetProjectFolder, "/slides.json", true);

                if (!targetProjectFolder.exists || !slidesJsonFile.exists) {
                    Debug.LogError("Holo Folder or slides.json not found!");

                    if (onProjectLoaded != null)
                        onProjectLoaded(false);

                    return;
                }
                holo.saveProjectToJson(targetProjectFolder);


                // Migration runs before the slides are attached to the project, so the slide
                // downloads work on the updated data model.
                SlideContainer holoSlides = slidesJsonFile.loadJsonFile<SlideContainer>();

                //migration
                holoSlides?.updateToLatestDatamodel(holo);

                if (holoSlides != null) {
                    downloadAllSLides(holo, onProjectLoaded, targetProjectFolder, config, holoSlides); 

                } else if (onProjectLoaded != null)
                    onProjectLoaded(false);
            });
        }

        private static void downloadAllSLides(Project holo, Action<bool> onProjectLoaded, FileX targetProjectFolder, HoloConfig config, SlideContainer holoSlides) {
            // The container is attached to the project before any slide is loaded.
            holo.setSlideContainer(holoSlides);

            string taskName = "downloadHoloPlusAssetsFromWebFor" + holo.name;
            ProgressScreen.showProgress(taskName, 0, true);

            for (int slideIndex = 0; slideIndex < holoSlides.slides.Count; slideIndex++) {
                // Progress is the share of slides started, using integer division: with 4 slides
                // it shows 0, 25, 50 and 75, then 100 after the loop.
                ProgressScreen.showProgress(taskName, slideIndex * 100 / holoSlides.slides.Count, true);
                holoSlides.slides[slideIndex].downloadAllSlideAssets(targetProjectFolder, config);
            }
            ProgressScreen.showProgress(taskName, 100, true);

            var floorplanSlides = holoSlides.getFloorplanSlides();

            // Each floorplan download saves the project JSON again and reports success by itself,
            // so onProjectLoaded runs once per floorplan slide; without floorplan slides it runs
            // once here.
            if (!floorplanSlides.isNullOrEmpty()) {
                foreach (Slide floorplanSlide in floorplanSlides) {
                    floorplanSlide.floorplanDetails.downloadFloorplan(targetProjectFolder, downloadedFloorplan => {
                        holo.saveProjectToJson(targetProjectFolder);
                        if (onProjectLoaded != null)
                            onProjectLoaded(true);
                    });
                }
            } else {
                if (onProjectLoaded != null)
                    onProjectLoaded(true);
            }
        }

        [Obsolete("use SyncExtensionsV2")]
        private static bool downloadAllSlideAssets(this Slide slide, FileX targetProjectFolder, HoloConfig config) {
            config.show = false;//avoid local photos stuck in progressscreen active-->better sync thread with ui thread

             if (slide == null) {
                Debug.LogError("Passed slide was null, cant show slide");
                return false;
            }

            slide.loadSlide(config, targetProjectFolder); //loading the slide downlads the assets automatically

            return true;
        }


    }

}

namespace UcHoloplayer.UI {
    [Obsolete("Use JWALogin instead!")]
    class LoginUi : UiScreen {
        string email;
        string password;
        Action<bool, HoloUser> onLoginSuccess;

        private LoginViaClipboardWatcher _watcher;

        /// <summary>
        /// Created on first use. When the watcher yields a user, the scanner is turned off and
        /// onLoginSuccess receives true and that user.
        /// </summary>
        private LoginViaClipboardWatcher watcher {
            get {
                if (_watcher == null) {
                    _watcher = new LoginViaClipboardWatcher(u => {
                        setQrScannerEnabled(false);
                        onLoginSuccess(true, u);
                    });
                }
                return _watcher;
            }

        }

        public LoginUi(Action<bool, HoloUser> onLoginSuccess) {
            this.onLoginSuccess = onLoginSuccess;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            GameObject lay = f.newDefaultVerticalContainer(target);

            lay.aEx_addChild(f.newActionbar(ui, "Login", TextAnchor.MiddleLeft));

            setQrScannerEnabled(true);

            EventBus.AddEventListener<Result, QrCodeScanner>(target, nameof(QrCodeScanner.qrMarkerFound), (scanResult, scanner) => {
                // A scanned code counts only if it splits on "/l/" into exactly two parts, and the
                // part after the marker is the login token; for example, "x/l/abc" gives abc.
                string[] split = scanResult.Text.Split("/l/");
                if (split != null && split.Length == 2) {
                    string loginToken = split[1];
                    watcher.checkLoginCode(target, loginToken);
                }
            });

            // Headsets get written instructions and the camera QR flow over the AR background.
            // Other devices open the browser login at once, watch the system clipboard and offer a
            // button to open the browser again.
            if (VRHelper.IsHmd()) {

                ARBackground.instance(true).aEx_setEnabled(true);

                GameObject container2 = f.newVerticalCard(lay);
                container2.aEx_addChild(f.newTextCaption("1. On your PC open a browser and go to:", 25, TextAnchor.MiddleLeft));
                GameObject container3 = f.newVerticalCard(container2);

                string holowebLink = "https://app.vendor.example/login";
                container3.aEx_addChild(f.newTextCaption(holowebLink, 25, TextAnchor.MiddleCenter));

                container2.aEx_addChild(f.newTextCaption("2. Scan the Login QR code with your GearVR", 25, TextAnchor.MiddleLeft));

                setBgTransparency(lay, 0.3f);
                setBgTransparency(container2, 0.3f);
                setBgTransparency(container3, 0.3f);

            } else {
                watcher.monitorSystemClipboard(target);
                triggerLoginViaBrowser();

                GameObject outerContainer = f.newDefaultVerticalContainer(target, f.defaultSpacing, f.defaultPadding);
                outerContainer.aEx_addChild(f.newPlaceholder());

                f.initTransformStretchMiddle(outerContainer.aEx_addChild(f.newImage("UcHoloplayer/Icons/ic_newHB", picSizePx: 200)));

                outerContainer.aEx_addChild(f.newPlaceholder());
                f.initTransformStretchMiddle(outerContainer.aEx_addChild(f.newButton("Login", delegate {
                      triggerLoginViaBrowser();
                  }
                )));

            }

            //after login
            target.AddComponent<LifecycleListener>().setup(
                delegate {
                    setQrScannerEnabled(true);
                },
                delegate {
                    // The AR background and the scanner are switched off when the screen is left.
                    ARBackground.instance(false).aEx_setEnabled(false);
                    setQrScannerEnabled(false);
                },
                null
            );

        }

        private static void triggerLoginViaBrowser() {
            //display toast
            Toast.show("Opening login in your browser..");
            // Builds the login page URL from UserManager with its redirect scheme and passes it to
            // Application.OpenURL.
            Application.OpenURL(UserManager.getLoginPageUrl(UserManager.Instance.redirectUrlSchemeAfterLogin));
        }

        private static void setQrScannerEnabled(bool enableQrScanner) {
            // Switches the webcam source and the QR scanner together, with the same flag.
            WebCamSource.instance(enableQrScanner).aEx_setEnabled(enableQrScanner);
            QrCodeScanner.instance(enableQrScanner).aEx_setEnabled(enableQrScanner);
        }

        private static bool setBgTransparency(GameObject jo, float transparency) {

            // Logs and returns false when the object is null or has no Image.
            if (jo == null || jo.GetComponent<Image>() == null) {
                Log.e("setCardTransparency: passed GO or image was null!");
                return false;
            }

            // Color is a struct, so alpha is changed on a copy that is then written back;
            // assigning c.a through the color property directly would not compile.
            Color c = jo.GetComponent<Image>().color;
            c.a = transparency;
            jo.GetComponent<Image>().color = c;
            return true;
        }

    }
}

namespace UcHoloplayer.Controller.FixLogic {

    public static class FixEmtpySlides {

        public static bool fixEmptySlides(this SlideContainer self) {
            // Gathers all loaded slides recursively and returns true when at least one invalid
            // slide was removed.
            if (self.collectAllLoadedSlidesRecursively().fixEmptySlides())
                return true;

            return false;
        }

        public static bool fixEmptySlides(this IEnumerable<Slide> self) {
            if (self.isNullOrEmpty())
                return false;

            // Removal happens after the loop, so the sequence is not changed while it is being
            // enumerated.
            List<Slide> emptySlides = new List<Slide>();
            foreach (Slide slide in self) {
                if (isInvalidAndShouldBeDeletedFromContainer(slide))
                    emptySlides.Add(slide);
            }

            emptySlides.ForEach(slide => HoloModelExtensions.removeSlideFromHolo(slide));

            return !emptySlides.isNullOrEmpty();
        }

        private static bool isInvalidAndShouldBeDeletedFromContainer(Slide self) {
            // Only 360 slides can be invalid: one with no markerV3, or one with neither slices nor
            // local 360 photos waiting for upload. Null slides and other kinds of slide are kept.
            if (self != null && self.is360Slide())
            {
                if (self.markerV3 == null)
                    return true;
                
                if (self.markerV3.slices.isNullOrEmpty() && self.markerV3.local360PhotosToUpload.isNullOrEmpty())
                    return true;
            }

            return false;
        }


    }
}
