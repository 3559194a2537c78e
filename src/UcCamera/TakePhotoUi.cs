/*
 * Photo capture screen that shows a WebCamTexture directly instead of the AR background. createUi
 * starts the texture, then adds a backdrop, an aspect-fitted preview and a header with a back
 * button and a camera icon. Tapping the icon turns the current frame a quarter turn, writes it as
 * a JPG to the file and passes the file to onPhotoTaken. Enable and disable start and stop the
 * texture and swap the application frame rate. Marked obsolete as an error, so referencing it
 * fails to compile.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;

//obsolete -> TakePhotoHud, 19/03/29
namespace UcCamera {
    [Obsolete("Use TakePhotoHud instead", true)]
    public class TakePhotoUI : UiScreen {
        private FileX                            file;
        private Action<FileX>                    onPhotoTaken;
        private WebCamTexture                    camTexture;
        private bool                             disableCameraAfterPhotoAgain = true;
        private GameObject                       thisTargetGO;
        private SimpleUiScreen                   uiScreen;
        private int                              targetFrameRate;
        private int                              requestedFrameHeight         = 720;
        private int                              requestedFrameWidth          = 1280;

        public TakePhotoUI(FileX file, Action<FileX> onPhotoTaken){
            this.file         = file;
            this.onPhotoTaken = onPhotoTaken;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            // The camera must play before the UI is built because AddCamTextureUi shows its
            // texture.
            if (camTexture == null) PlayCamTexture();

            AddImageArtefact(target);
            AddCamTextureUi(f, target);
            AddHeaderAndCamIcon(ui, f, target);

            //lifecycleListener
            target.aEx_GetOrAddComponent<LifecycleListener>().setup(OnEnable, OnDisable, null);
            thisTargetGO = target;
            uiScreen = ui;
        }

        private void AddImageArtefact(GameObject target)
        {
            target.AddComponent<Image>().color = ColorUtil.HexToColor("211616FF");
        }

        private void AddHeaderAndCamIcon(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var row = target.aEx_addChild(f.newHorizontalPanel());
            row.aEx_addChild(f.newDefaultBackButton(b => {StopCamTexture();}));
            row.aEx_addChild(f.newPlaceholder());

            GameObject bottomBar = target.aEx_addChild(f.newHorizontalPanel());
            f.initTransformStretchMiddle(bottomBar);
            bottomBar.aEx_addChild(f.newPlaceholder());
            // onPhotoTaken receives null when there is no camera texture.
            bottomBar.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/camera", 0.1f, b => {onPhotoTaken(takePhoto());}));
        }

        private void AddCamTextureUi(SimpleUiFactory f, GameObject target)
        {
            // Taken from the requested size, as the texture reports a placeholder size until its
            // first frame. Aspect is always at least 1, e.g. 1280x720 gives about 1.78, whatever
            // the orientation.
            var aspect = requestedFrameWidth > requestedFrameHeight
                ? ((float) requestedFrameWidth / (float) requestedFrameHeight)
                : ((float) requestedFrameHeight / (float) requestedFrameWidth);
            target.aEx_addChild(f.newRawImagePanel(aspect)).aEx_addChild(
                f.newRawImage(camTexture));
        }

        void OnEnable() {
            targetFrameRate = Application.targetFrameRate;
            // The previous rate is saved here and put back by StopCamTexture.
            Application.targetFrameRate = -1;
            if (camTexture == null) PlayCamTexture();
        }

        private void PlayCamTexture()
        {
            camTexture = new WebCamTexture(requestedFrameWidth, requestedFrameHeight);
            camTexture.Play();

            // After createUi has stored the target, a fresh texture needs new UI elements added to
            // that same target to be shown; before that, createUi builds them itself.
            if (thisTargetGO != null) {
                var f = new SimpleUiFactory();
                AddImageArtefact(thisTargetGO);
                AddCamTextureUi(f, thisTargetGO);
                AddHeaderAndCamIcon(uiScreen, f, thisTargetGO);
            }
        }

        void OnDisable() {
            StopCamTexture();
        }

        private void StopCamTexture() {
            Application.targetFrameRate = targetFrameRate;
            if (camTexture != null) {
                camTexture.Stop();
                // After DestroyImmediate the field compares equal to null under Unity's object
                // equality, which is what lets OnEnable and createUi start a new texture later.
                GameObject.DestroyImmediate(camTexture);
            }
        }

        FileX takePhoto() {
            if (camTexture == null) {
                Debug.LogError("Camera texture was null");
                return null;
            }

            // Width and height are swapped because the pixels are turned a quarter turn below.
            var tex    = new Texture2D(camTexture.height, camTexture.width);
            var pixels = camTexture.GetPixels32();

            pixels = rotateTextureGrid(pixels, camTexture.width, camTexture.height);
            tex.SetPixels32(pixels);
            tex.Apply();

            File.WriteAllBytes(file.getFullPath(), tex.EncodeToJPG());
            UnityEngine.Object.Destroy(tex);

            // With the default true, the camera stops after a single photo.
            if (disableCameraAfterPhotoAgain) {
                StopCamTexture();
            }

            return file;
        }

        //See https://answers.unity.com/questions/682394/unity-webcam-capture-image-is-backway.html
        private Color32[] rotateTextureGrid (Color32[] pixels, int width, int height) {
            var newPixels = new Color32[width * height];
            // Source row i, column j moves to destination row width-1-j, column i of a grid that
            // is height pixels wide. For a 2x1 source [a, b], a goes to index 1 and b to index 0,
            // giving [b, a] as a one-pixel-wide column.
            for (int i = 0; i < height; ++i) for (int j = 0; j < width; ++j) newPixels[i + (width - 1 - j) * height] = pixels[j + i * width];

            return newPixels;
        }
    }
}
