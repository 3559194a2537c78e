using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcJobWalk
{
    /// Turns an image file (a PNG sheet) into a JPG next to it under the same name; the callback gets that file.
    public static class ImageConverter
    {
        public static void convertToJpg(FileX imageFile, Action<FileX> onConverted)
        {
            var jpgFile = new FileX(System.IO.Path.ChangeExtension(imageFile.getFullPath(), ".jpg"));
            var tex = new Texture2D(2, 2);
            tex.LoadImage(System.IO.File.ReadAllBytes(imageFile.getFullPath()));
            System.IO.File.WriteAllBytes(jpgFile.getFullPath(), tex.EncodeToJPG());
            UnityEngine.Object.Destroy(tex);
            // The result comes back on the main thread, where the callers show their screens with it.
            if (MainThread.isReady && !MainThread.isMainThread) MainThread.InvokeAsync(() => onConverted?.Invoke(jpgFile));
            else onConverted?.Invoke(jpgFile);
        }
    }
}
