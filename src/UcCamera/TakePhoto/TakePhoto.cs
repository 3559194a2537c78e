/*
 * Drives photo capture after a webcam permission check that runs as a coroutine. On iOS it opens
 * the Reign camera picker and copies the picked image into the target file. On platforms other
 * than Android and iOS it shows a TakePhotoHud screen. Results reach the caller through onResult
 * as the screen plus the file, or null when permission is refused. The Task-based methods wrap the
 * callback and the permission check with TaskCompletionSource.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading.Tasks;
using Reign;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcCamera.TakePhoto
{
    public static class TakePhoto
    {
        private const int ANDROID_IMG_SIZE_LARGE = 4096;
        private const int ANDROID_IMG_SIZE_MEDIUM = 2048;

        /// <summary>
        /// maxHeight and maxWidth are passed only to the iOS picker, and highQuality picks High or
        /// Medium camera quality there.
        /// </summary>
        public static void startCapturePhotoProcess
        (SimpleUiScreen ui, FileX pathToImg, Action<SimpleUiScreen, FileX> onResult, bool highQuality = true,
            int maxHeight=0, int maxWidth=0, bool withLeveler = false)
        {
            if (SystemHelper.isAndroid())
            {
            }
            else if (SystemHelper.isIos())
                MainThread.startCoroutine(hasCameraPermission(allowed =>
                {
                    if (allowed)
                        startNativeIosCapture(ui, pathToImg, highQuality, onResult,  maxHeight,  maxWidth);
                    else
                    {
                        Toast.show("Please enable the camera permission", 16, 1.5f);
                        onResult(ui, null);
                    }
                }));
            else
                MainThread.startCoroutine(hasCameraPermission(allowed =>
                {
                    if (allowed)
                        startFallbackCaptureImageUi(ui, pathToImg, highQuality, onResult);
                    else
                    {
                        Toast.show("Please enable the camera permission", 16, 1.5f);
                        onResult(ui, null);
                    }
                }));
        }

        /// <summary>
        /// Must run as a coroutine: the yield waits for Unity's webcam authorization request to
        /// finish before the granted state is read and reported.
        /// </summary>
        private static IEnumerator hasCameraPermission(Action<bool> onPermissionChecked)
        {
            yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
            onPermissionChecked.InvokeIfNotNull(Application.HasUserAuthorization(UserAuthorization.WebCam));
        }

        private static void startNativeAndroidCapture(SimpleUiScreen ui, FileX pathToImg, bool highQuality,
            Action<SimpleUiScreen, FileX> onResult)
        {
        }

        private static void startNativeIosCapture(SimpleUiScreen ui, FileX photoPath, bool highQuality,
            Action<SimpleUiScreen, FileX> onResult,
            int maxHeight=0, int maxWidth=0)
        {
            StreamManager.LoadCameraPicker(
                highQuality ? CameraQuality.High : CameraQuality.Medium,
                maxHeight,
                maxWidth,
                (stream, succeeded) =>
                {
                    // onResult receives photoPath whether or not the picker succeeded; the picked
                    // stream is copied into that file only on success.
                    if (succeeded)
                    {
                        // FileMode.Create overwrites any existing file at the path.
                        var pickedImageStream = new FileStream(photoPath.getFullPath(), FileMode.Create, FileAccess.Write);
                        stream.aEx_CopyTo(pickedImageStream);
                        // Both streams are closed only after the copy has finished, so the file is
                        // complete before onResult runs.
                        pickedImageStream.Close();
                        stream.Close();
                    }

                    onResult(ui, photoPath);
                });
        }

        private static void startFallbackCaptureImageUi(SimpleUiScreen ui, FileX file, bool highQuality,
            Action<SimpleUiScreen, FileX> onResult, bool stackOnUiScreenStack = true)
        {
            // The HUD callback closes the screen, forwards the taken file and returns the inverse
            // of stackOnUiScreenStack, which is false for the default true.
            ui.show(new TakePhotoHud(file, takenPhoto =>
            {
                ui.saveAndCloseScreen();
                onResult(ui, takenPhoto);
                return !stackOnUiScreenStack;
            }, null), false);
        }
    

        /// The capture as a task: the taken file, or null when the permission was refused.
        public static Task<FileX> startCapturePhotoProcessV2(SimpleUiScreen ui, FileX pathToImg, bool highQuality = true,
            int maxHeight = 0, int maxWidth = 0)
        {
            // If onResult is never invoked, the returned task never completes; TrySetResult
            // ignores a repeated callback instead of throwing.
            var result = new TaskCompletionSource<FileX>();
            startCapturePhotoProcess(ui, pathToImg, (_, file) => result.TrySetResult(file), highQuality, maxHeight, maxWidth);
            return result.Task;
        }

        public static Task<bool> hasCameraPermissionAsync()
        {
            var result = new TaskCompletionSource<bool>();
            // The task completes once the coroutine's authorization request has finished.
            MainThread.startCoroutine(hasCameraPermission(allowed => result.TrySetResult(allowed)));
            return result.Task;
        }
    }
}
