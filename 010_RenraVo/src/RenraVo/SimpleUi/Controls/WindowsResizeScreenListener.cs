using System;
using System.Linq;
using UnityEngine;

namespace RenraVo.SimpleUi.Controls {
    [Obsolete("Listen to the DisplayMetricsUtil.EVENT_WINDOW_RESIZE instead")]
    public class WindowsResizeScreenListener : MonoBehaviour {
        private int windowHeight;
        private int windowWidth;
        public Action OnScreenChanged;
        private bool isFullScreen;

        private void OnEnable() {
            // The starting size and fullscreen state are read one frame after enabling, before
            // checking begins.
            this.execOnNextFrame(() => {
                windowHeight = Screen.height;
                windowWidth = Screen.width;
                isFullScreen = Screen.fullScreen;
                this.execOnNextFrame(checkIfSizeChanged, -1);
            });
        }

        private void checkIfSizeChanged() {
            if (windowHeight != Screen.height || windowWidth != Screen.width || isFullScreen != Screen.fullScreen) {
                //Handle Fullscreen:
                if (isFullScreen != Screen.fullScreen) {
                    onFullscreenStateChanged();
                } else if (!Screen.fullScreen) {
                    windowHeight = Screen.height;
                    windowWidth = Screen.width;
                }

                OnScreenChanged.InvokeIfNotNull();
            }
        }

        private void onFullscreenStateChanged() {
            isFullScreen = Screen.fullScreen;
            if (isFullScreen) {
                setScreenResolutionToMax();
            } else {
                restoreLastStoredWindowedResolution();
            }
        }

        private void restoreLastStoredWindowedResolution() {
            Screen.SetResolution(windowWidth, windowHeight, false);
        }

        private static void setScreenResolutionToMax() {
            // Screen.resolutions is sorted lowest first, so Last() is the largest. Last() throws
            // on an empty list.
            var res = Screen.resolutions.Last();
            Screen.SetResolution(res.width, res.height, true);
        }

    }
}
