/*
 * Saves an image file into the device's Pictures folder. Every platform branch ends in the same
 * Reign StreamManager call, which reports success to onFinished.
 */
using Reign;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcCamera.TakePhoto
{
    public static class SaveImageToGallery
    {
        public static void saveImageToGallery(FileX pathToImg, System.Action<bool> onFinished)
        {
            if (SystemHelper.isAndroid())
                saveImageToGalleryAndroidNative(pathToImg, onFinished);
            else if (SystemHelper.isIos())
                saveImageToGalleryIosNative(pathToImg, onFinished);
            else
            {
                // Platforms other than Android and iOS log an error but still attempt the same
                // save.
                Log.e("Only tested on Android and iOS");
                saveViaReignLibrary(pathToImg, onFinished);
            }
        }

        private static void saveImageToGalleryIosNative(FileX pathToImg, System.Action<bool> onFinished)
        {
            saveViaReignLibrary(pathToImg,
                onFinished);
        }

        private static void saveImageToGalleryAndroidNative(FileX pathToImg, System.Action<bool> onFinished)
        {
            saveViaReignLibrary(pathToImg,
                onFinished);
        }

        private static void saveViaReignLibrary(FileX pathToImg, System.Action<bool> onFinished)
        {
            // The file's name and an open stream from FileX go to StreamManager, and its success
            // flag is forwarded unchanged to the caller.
            StreamManager.SaveFile(pathToImg.getFileName(), pathToImg.getFileStream(), FolderLocations.Pictures,
                success => onFinished(success));
        }
    }
}
