/*
 * Callback interface through which the photo sphere model reports back to its view: added nodes,
 * saved 2D photos, a newly shown slide, slide deletion, coded errors, camera reconnects,
 * successful 360 captures and sphere setup.
 */
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UcJobWalk.Osc.OscModel;

namespace UcJobWalk
{
    /// <summary>
    /// View callbacks raised by the photo sphere model after each operation.
    /// </summary>
    public interface IPhotoSphereModelDelegate
    {
        void ModelDidAddNodeToSlide(Node addedNode);
        void ModelDidCapture2DPhoto(FileX savedTo);
        void ModelDidSetNewCurrentShownSlide(Slide currentShownSlide);
        void ModelDidDeleteSlide();
        void ModelDidFinishWithError(ErrorWithCode error);
        void ModelDidReconnectToCamera();
        void ModelDidSuccessfullyCapture360Photo();
        void ModelDidSetupSphereView(GameObject gameObjectToSphere, PhotoSphereMode.Modes mode);
    }
}
