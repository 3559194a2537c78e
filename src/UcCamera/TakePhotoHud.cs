/*
 * Full-screen photo capture screen built on the AR background and the webcam source. On enable it
 * forces portrait, enables both at a 3840x2160 request and unlocks the frame rate, and disabling
 * puts orientation and frame rate back. The camera icon copies the current background texture,
 * freezes the webcam and swaps to a bar for discarding or confirming the photo. Confirming writes
 * a JPG to the given file and passes it to onPhotoTaken, whose result decides whether the screen
 * closes. The two bottom bars are swapped so that only one is active at a time.
 */
using System;
using UcCamera.util;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UcCamera {
    [Obsolete("Use TakePhoto.startCapturePhotoProcess(..) instead")]
    public class TakePhotoHud : UiScreen
    {
        private FileX                             file;
        private Func<FileX, bool>                 onPhotoTaken;
        private int                               currentTargetFrameRate;
        private GameObject                        cancelConfirmBottomBar;
        private GameObject                        takePhotoBottomBar;
        private Texture2D                         takenPhoto;
        private Action                            onCancel;
        /// <summary>
        /// Cleared in OnEnable when the AR background was already on, so saving a photo then leaves
        /// it enabled.
        /// </summary>
        private bool                              disableCameraAfterPhotoAgain = true;
        private ScreenOrientation screenOrientation;
        private bool                              applyDeviceRotationToPhoto   = true;

        public TakePhotoHud(FileX file, Func<FileX, bool> onPhotoTaken, Action onCancel = null)
        {
            this.file                   = file;
            this.onPhotoTaken           = onPhotoTaken;
            this.onCancel = onCancel;
        }

        public void createUi (SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            var row = target.aEx_addChild(f.newHorizontalPanel());
            row.aEx_addChild(f.newDefaultBackButton(ui));
            row.aEx_addChild(f.newPlaceholder());

            //cancelConfirmBottomBar
            cancelConfirmBottomBar = target.aEx_addChild(f.newHorizontalPanel());
            cancelConfirmBottomBar.aEx_GetOrAddComponent<Image>().aEx_setColor(new Color(0f,0f,0f, 0.4f));
            f.initTransformStretchBottom(cancelConfirmBottomBar);
            cancelConfirmBottomBar.aEx_addChild(f.newPlaceholder(0.3f));
            cancelConfirmBottomBar.aEx_addChild(f.newIcon("RenraVo/SimpleUi/Icons/white/25364", b => {
                // Discards the shot by restarting the webcam feed and going back to the capture
                // bar; takenPhoto stays set until the next capture replaces it.
                WebCamSource.instance().aEx_setEnabled(true);
                reenableTakeNewPhotoUi();
            }));
            cancelConfirmBottomBar.aEx_addChild(f.newIcon("RenraVo/SimpleUi/Icons/white/25179", b => {
                var photoFile = savePhotoToFile(takenPhoto);
                // A true result closes the screen; false returns to the capture bar so another
                // photo can be taken. When no photo was captured, savePhotoToFile returns null and
                // the callback receives that null.
                if (onPhotoTaken(photoFile)){
                    ui.cancelAndCloseScreen();
                    return;
                } 
                    reenableTakeNewPhotoUi();
                
            }));

            cancelConfirmBottomBar.aEx_addChild(f.newPlaceholder(0.3f));
            cancelConfirmBottomBar.SetActive(false);

            //takePhotoBottomBar
            takePhotoBottomBar = target.aEx_addChild(f.newHorizontalPanel());
            takePhotoBottomBar.aEx_GetOrAddComponent<Image>().aEx_setColor(new Color(0f,0f,0f, 0.4f));
            f.initTransformStretchBottom(takePhotoBottomBar);
            takePhotoBottomBar.aEx_addChild(f.newPlaceholder(0.4f));
            takePhotoBottomBar.aEx_addChild(f.newIcon("RenraVo/SimpleUi/Icons/white/camera", b => {
                // If the feed is off, the tap only turns it back on instead of capturing.
                if (!WebCamSource.instance().aEx_isEnabled()) {
                    WebCamSource.instance().aEx_setEnabled(true);
                    return;
                }
                updateProgress(0);
                // The capture runs on the next update so the progress screen can appear before the
                // texture copy.
                MonoCommandFactory.execOnNextUpdate(target, () => {
                    updateProgress(50);
                    takenPhoto = TakePhotoHelper.toTexture2d(ARBackground.instance().getBackgroundTexture());
                    takenPhoto = TakePhotoHelper.fixPhotoRotation(takenPhoto, applyDeviceRotationToPhoto);
                    // Disabling the webcam keeps the frozen frame visible behind the confirm bar.
                    WebCamSource.instance().aEx_setEnabled(false);
                    takePhotoBottomBar.SetActive(false);
                    cancelConfirmBottomBar.SetActive(true);
                    updateProgress(100);
                });
            }));
            takePhotoBottomBar.aEx_addChild(f.newPlaceholder(0.4f));

            //lifecycleListener
            target.aEx_GetOrAddComponent<LifecycleListener>().setup(OnEnable, OnDisable, null);

            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => {                
                // onCancel is optional, and the listener returns true whether or not one was
                // given.
                onCancel.InvokeIfNotNull();
                return true;
            };
        }

        private void reenableTakeNewPhotoUi()
        {
            cancelConfirmBottomBar.aEx_SetActive(false);
            takePhotoBottomBar.aEx_SetActive(true);
        }

        private static void updateProgress(int percent) {
            ProgressScreen.showProgress("takeFloorplanPhoto", percent, true, "Taking photo");
        }

        private void OnEnable() {
            screenOrientation = Screen.orientation;
            Screen.orientation = ScreenOrientation.Portrait;

            //ArBackground is enabled if VR-entry point was used and need to be disabled again, which is done elsewhere (because there are more cases)
            if(ARBackground.instance(false).aEx_isEnabled()) disableCameraAfterPhotoAgain = false;

            ARBackground.instance().aEx_setEnabled(true);
            ARBackground.instance(false).fillBackgroundMode = ARBackground.Mode.SHOW_COMPLETE_TEXTURE;
            WebCamSource webCamSource = WebCamSource.instance();
            {
                // This size replaces whatever the webcam source was set to before, and OnDisable
                // does not restore it.
                webCamSource.setRequestedFrameSize(3840, 2160);
            }
            webCamSource.aEx_setEnabled(true);
            currentTargetFrameRate = Application.targetFrameRate;
            // -1 lets the platform use its default rate; the previous value is restored in
            // OnDisable.
            Application.targetFrameRate = -1;

        }

        private void OnDisable() {
            WebCamSource.instance(false).aEx_setEnabled(false);
            ARBackground.instance(false).aEx_setEnabled(false);
            Application.targetFrameRate = currentTargetFrameRate;
            Screen.orientation = screenOrientation;
        }

        private FileX savePhotoToFile(Texture2D photo) {
            if (photo == null) return null;
            // Overwrites the target file with the JPG and then destroys the texture, so after a
            // confirm takenPhoto refers to a destroyed texture.
            System.IO.File.WriteAllBytes(file.getFullPath(), photo.EncodeToJPG());
            Object.Destroy(photo);
            if (disableCameraAfterPhotoAgain) {
                ARBackground.instance(false).aEx_setEnabled(false);
            }
            return file;
        }
    }
}
