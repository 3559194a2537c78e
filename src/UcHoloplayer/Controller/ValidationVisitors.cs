/*
 * Checks local file references in a slide container, but only when running in the Unity editor.
 * validateLocalFiles walks the container with the validator from newLocalFilesValidator.
 */
using System;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;

namespace UcHoloplayer.Controller
{
    public static class ValidationVisitors
    {
        public static void validateLocalFiles(this SlideContainer self)
        {
            bool isRunningInUnityEditor = SystemHelper.isRunningInUnityEditor();
            if (isRunningInUnityEditor)
            {
                VisitorSlideContainerWalker.visit(self, newLocalFilesValidator());
            }
        }

       /// <summary>
       /// For Floorplan elements, and for MarkerV3 elements with photos to upload, the validator
       /// reads their local file properties. If reading throws, the exception is logged and the
       /// validator returns false. Otherwise it returns true.
       /// </summary>
       public static Func<object, bool> newLocalFilesValidator()
        {
            return elem =>
            {
                try
                {
                    Floorplan floorplan = elem as Floorplan;
                    if ( floorplan != null )
                    {
                        var localFile = floorplan.localPathToFloorplanImg;
                    }

                    MarkerV3 markerV3 = elem as MarkerV3;
                    if (markerV3 != null && !markerV3.local360PhotosToUpload.isNullOrEmpty())
                    {
                        foreach (var markerPhoto in markerV3.local360PhotosToUpload)
                        {
                            var localFile = markerPhoto.localPhotoFile;
                        }
                    }
                
                    return true;
                }
                catch (Exception e)
                {
                    Log.e(e);
                }
                return false;
            };
        }
    }

}
