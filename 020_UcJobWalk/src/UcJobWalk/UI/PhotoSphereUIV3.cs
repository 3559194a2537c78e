using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UnityEngine;

namespace UcJobWalk.UI
{
    /// <summary>
    /// The 360 screen opened from a sheet: shows the spot's latest photo, or captures one when it
    /// has none yet, in the photo sphere screen. The comparison photo and the sheet preview
    /// (floor plan texture, scale, position) have no place in that screen and are not shown.
    /// </summary>
    public class PhotoSphereUIV3 : UiScreen
    {
        private readonly Slide slideToPreview;
        private readonly Project project;

        public PhotoSphereUIV3(Slide slideToPreview, Slide previousPhotoSlide, SlideContainer slideContainer, Project project, bool showTooltipText, Vector3 floorplanLocalScale, Vector2 floorplanPosition, Texture2D floorplanTexture)
        {
            this.slideToPreview = slideToPreview;
            this.project = project;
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
        }
    }
}
