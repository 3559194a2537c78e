/*
 * Watches the screen for changes in size or fullscreen state and calls OnScreenChanged once per
 * detected change. Switching into fullscreen sets the largest available resolution. Switching back
 * restores the last windowed size, which is recorded only while the app is windowed.
 */
using System;
using System.Linq;
using UnityEngine;

namespace RenraVo.SimpleUi.Controls {
    [Obsolete("Listen to the DisplayMetricsUtil.EVENT_WINDOW_RESIZE instead")]
    public class WindowsResizeScreenListener : MonoBehaviour {
        private int windowHeight;
        private int windowWidth;
        private int lastHeight;
        private int lastWidth;
        public Action OnScreenChanged;
        private bool isFullScreen;

        private void OnEnable() {
            // The starting size and fullscreen state are read one frame after enabling, before
            // checking begins.
            this.execOnNextFrame(() => {
                windowHeight = lastHeight = Screen.height;
                windowWidth = lastWidth = Screen.width;
                isFullScreen = Screen.fullScreen;
                this.execOnNextFrame(checkIfSizeChanged, -1);
            });
        }

        private void checkIfSizeChanged() {
            // Any of the three differences counts as one change, and OnScreenChanged fires once
            // for it.
            if (lastHeight != Screen.height || lastWidth != Screen.width || isFullScreen != Screen.fullScreen) {
                //Handle Fullscreen:
                if (isFullScreen != Screen.fullScreen) {
                    onFullscreenStateChanged();
                } else if (!Screen.fullScreen) {
                    windowHeight = Screen.height;
                    windowWidth = Screen.width;
                }
                lastHeight = Screen.height;
                lastWidth = Screen.width;

                // InvokeIfNotNull means a component with no listener does nothing here.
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
            // Uses the size recorded at enable or at the last windowed resize.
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
