/*
 * Shows a file to the user, choosing the path by sniffing the file's content rather than trusting
 * its extension. Image files open in an on-screen dialog built from the "AttachedFileDialog"
 * prefab on a shared singleton GameObject. Every other file is handed to an external application.
 */
using RenraVo.SimpleUi;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;

namespace UcHoloplayer {
    static class HoloCommandShowFileHelper {

        /// <summary>
        /// Returns whatever the chosen path reports. The image path returns true as soon as the
        /// screen is requested, because the dialog content is only built later inside the screen
        /// callback.
        /// </summary>
        public static bool showFile(FileX fileToShow, GameObject goToAttachTo) {
            if(isImageFile(fileToShow)) {
                return showImageDialogOnScreen(fileToShow);

            } else {
                // displaying in a pop-up doesn't work, since HoloplayerUI is NOT a UiOverlay!!!
                return fileToShow.openInExternalApp();
            }
        }

        static bool showImageDialogOnScreen(FileX fileToShow) {
            var singleton = getSingleton();
            var simpleUiScreen = singleton.aEx_GetOrAddComponent<SimpleUiScreen>();
            simpleUiScreen.aEx_setEnabled(true);
            // The callback fills the screen's target: the prefab is added as a child and its named
            // parts are wired through the injection link map.
            simpleUiScreen.show("showImageDialogOnScreen", (ui, f, target) => {

                var lnkMap = target.aEx_addChild(IO.loadPrefab("AttachedFileDialog")).createUiInjectionLinkMap();

                lnkMap.setupText("title", fileToShow.getFileName());
                lnkMap.setupButton("button-close", (a) => {

                    ui.saveAndCloseScreen();
                });

                var img = IO.loadAsset<Sprite>(fileToShow);

                var imgGo = lnkMap.getTargetComp<GameObject>("image");
                imgGo.GetComponent<Image>().sprite = img;


                // Both sizes are read from the dialog's RectTransform and bound how large the
                // image may grow.
                var height = lnkMap.getTargetComp<RectTransform>("AttachedFileDialog").GetHeight();
                var width = lnkMap.getTargetComp<RectTransform>("AttachedFileDialog").GetWidth();

                var layoutElement = imgGo.GetComponent<LayoutElement>();


                // The LayoutElement is only touched when the texture is taller than the dialog;
                // smaller images keep the prefab's layout. If the texture is also wider, the
                // height follows the dialog width times the aspect ratio. For a 800x600 dialog and
                // a 1600x1200 texture, factor = 1200/1600 = 0.75, so minHeight = 800 * 0.75 = 600.
                if(img.texture.height > height && img.texture.width <= width) {

                    layoutElement.minHeight = img.texture.height;
                } else if(img.texture.height > height && img.texture.width > width) {
                    var factor = (float)img.texture.height / (float)img.texture.width;
                    layoutElement.minHeight = width * factor;
                }

            }, false);

            return true;
        }

        public static GameObject getSingleton() {
            return Singleton.aEx_GetOrAddGOSingleton("AttachedFileDialog");
        }

        static bool showImageIn3dSpace(GameObject goToAttachTo, FileX fileToShow, int imgHeight = 300) {

            DialogBoxOverlay.showOverlay((ui, f, v) => {
                v.aEx_addChild(f.newImage(fileToShow, null, imgHeight));
            }, "Close", goToAttachTo: goToAttachTo);

            return true;
        }

        /// <summary>
        /// The stream is opened only to inspect the file's content, and the using block disposes it
        /// before the result is returned.
        /// </summary>
        static bool isImageFile(FileX fileToShow) {
            using(var stream = fileToShow.getFileStream()) {
                return MimeFileTypeHelper.IsImage(stream);
            }
        }
    }
}
