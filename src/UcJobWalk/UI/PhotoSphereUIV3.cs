using System.Threading.Tasks;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UnityEngine;
using UnityEngine.UI;

namespace UcJobWalk.UI
{
    /// <summary>
    /// The 360 screen opened from a sheet: shows the spot's latest photo, or captures one when it
    /// has none yet, in the photo sphere screen. The photo taken before it at the same place is
    /// shown beside it for comparison, and a preview of the sheet, at the sheet's scale, is
    /// centred on the spot.
    /// </summary>
    public class PhotoSphereUIV3 : UiScreen
    {
        private readonly Slide slideToPreview;
        private readonly Slide previousPhotoSlide;
        private readonly Project project;
        private readonly bool showTooltipText;
        private readonly Vector3 floorplanLocalScale;
        private readonly Vector2 floorplanPosition;
        private readonly Texture2D floorplanTexture;

        public PhotoSphereUIV3(Slide slideToPreview, Slide previousPhotoSlide, SlideContainer slideContainer, Project project, bool showTooltipText, Vector3 floorplanLocalScale, Vector2 floorplanPosition, Texture2D floorplanTexture)
        {
            this.slideToPreview = slideToPreview;
            this.previousPhotoSlide = previousPhotoSlide;
            this.project = project;
            this.showTooltipText = showTooltipText;
            this.floorplanLocalScale = floorplanLocalScale;
            this.floorplanPosition = floorplanPosition;
            this.floorplanTexture = floorplanTexture;
        }

        public static GameObject getSphereObjSingleton()
        {
            return Singleton.aEx_GetOrAddGOSingleton("PhotoSphereGO");
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var mode = slideToPreview.hasOneOrMorePhotos() ? PhotoSphereMode.Modes.VIEW_MODE : PhotoSphereMode.Modes.CAPTURE_MODE;
            var model = new PhotoSphereModel(project, slideToPreview, mode);
            var sphereUi = new PhotoSphereUI(model);
            model.modelDelegate = sphereUi;
            sphereUi.createUi(ui, f, target);
            var mainCamera = target.GetComponentInChildren<Camera>();

            var map = target.aEx_addChild(IO.loadPrefab("PhotoSphereUIV3")).createUiInjectionLinkMap();
            // The sheet's bottom-left corner is moved by floorplanPosition, which puts the spot at
            // the preview's centre, where its marker is.
            var sheetImage = map.getTargetComp<Image>("SheetImage");
            sheetImage.sprite = floorplanTexture.toSprite();
            sheetImage.rectTransform.sizeDelta = new Vector2(floorplanTexture.width, floorplanTexture.height);
            sheetImage.transform.localScale = floorplanLocalScale;
            sheetImage.rectTransform.anchoredPosition = floorplanPosition;
            map.getGameObject("TooltipText").SetActive(showTooltipText);
            map.getGameObject("PreviousPhoto").SetActive(previousPhotoSlide != null);
            if (previousPhotoSlide != null)
            {
                map.setupText("PreviousPhotoDate", previousPhotoSlide.getReadableTimeStampString());
                // Side by side: the latest photo on the left half, the previous one on the right,
                // seen by a camera that turns with the main camera.
                var previousPhotoCamera = mainCamera.gameObject.aEx_addChild(new GameObject("previousPhotoCamera")).AddComponent<Camera>();
                mainCamera.rect = new Rect(0f, 0f, 0.5f, 1f);
                previousPhotoCamera.rect = new Rect(0.5f, 0f, 0.5f, 1f);
                showPreviousPhoto(previousPhotoCamera, new PhotoSphereModel(project, previousPhotoSlide, PhotoSphereMode.Modes.VIEW_MODE) { modelDelegate = sphereUi }).LogTaskErrors();
            }
        }

        private async Task showPreviousPhoto(Camera previousPhotoCamera, PhotoSphereModel previousPhotoModel)
        {
            await previousPhotoModel.DownloadSphereContentAndSaveInGameObject(previousPhotoCamera, getSphereObjSingleton(), null);
            // A failed download was reported by the model and left the slide without a sphere.
            if (previousPhotoSlide.createdSlideObject != null)
            {
                var rightCamLayerId = LayerMask.NameToLayer(Constants.RIGHT_CAMERA_LAYER_NAME);
                previousPhotoSlide.createdSlideObject.aEx_setLayerInChildren(rightCamLayerId);
                previousPhotoCamera.clearAllCullingLayers();
                previousPhotoCamera.setCullingLayerIsRendered(rightCamLayerId, true);
            }
        }
    }
}
