/*
 * Keeps a table of running tasks by id and one full-screen overlay canvas that reflects it. Every
 * call is posted to the main thread, where it updates the table and then refreshes the overlay.
 * Expired tasks are dropped, the overlay is destroyed when none remain, and otherwise it is
 * created if missing and shows the last entry's text. Expiry is only checked during such a call,
 * so an elapsed timeout takes effect at the next report.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.Util
{
    /// A progress overlay shared by all running tasks: each task reports its percentage under its
    /// id; the overlay shows while any task is below 100 (or until its timeout ran out) and names
    /// the newest task's message.
    public static class ProgressScreen
    {
        private const string OVERLAY_NAME = "ProgressScreen";

        private class TaskProgress
        {
            public int percentage;
            public string message;
            public bool blockUi;
            public float endTime;
        }

        private static readonly Dictionary<string, TaskProgress> tasks = new Dictionary<string, TaskProgress>();
        private static GameObject overlay;

        public static void showProgress(string taskId, int progressPercentage = 0, bool blockUi = true, string message = null,
            int timeout = -1, bool deviceStartup = false, string label = null, object context = null, bool forceShow = false,
            bool progressBarEnabled = false, int minShowTimeMillis = -1)
        {
            MainThread.InvokeAsync(() => {
                if (progressPercentage >= 100) {
                    // A value of 100 or more removes the task instead of showing it at 100.
                    tasks.Remove(taskId);
                } else {
                    // timeout wins over minShowTimeMillis. With timeout 5000, the task expires 5 s
                    // after this report even without a 100 report; with neither value set, it
                    // stays until 100. The message falls back to label, then to taskId.
                    var ms = timeout > 0 ? timeout : minShowTimeMillis;
                    tasks[taskId] = new TaskProgress {
                        percentage = progressPercentage,
                        message = message ?? label ?? taskId,
                        blockUi = blockUi,
                        endTime = ms > 0 ? Time.realtimeSinceStartup + ms / 1000f : float.MaxValue
                    };
                }
                updateOverlay();
            });
        }

        private static void updateOverlay()
        {
            var now = Time.realtimeSinceStartup;
            // The keys are collected with ToList first, because removing entries while enumerating
            // the dictionary would throw.
            foreach (var expired in tasks.Where(t => t.Value.endTime < now).Select(t => t.Key).ToList()) {
                tasks.Remove(expired);
            }
            if (tasks.Count == 0) {
                if (overlay != null) {
                    overlay.aEx_destroy();
                    overlay = null;
                }
                return;
            }
            if (overlay == null) {
                overlay = new GameObject(OVERLAY_NAME);
                var canvas = overlay.AddComponent<Canvas>();
                canvas.renderMode = RenderMode.ScreenSpaceOverlay;
                // short.MaxValue puts the overlay above any canvas with a lower sorting order.
                canvas.sortingOrder = short.MaxValue;
                SimpleUiFactory.setCanvasScale(canvas);
                overlay.AddComponent<GraphicRaycaster>();
                overlay.aEx_addChild(new GameObject("Blocker")).AddComponent<Image>().color = new Color(0, 0, 0, 0.4f);
                overlay.aEx_addChild(new GameObject("Message")).AddComponent<Text>();
            }
            var newest = tasks.Last().Value;
            // The blocker catches clicks only while some task asked for blockUi; otherwise it is
            // just a tint.
            overlay.aEx_GetChild("Blocker").GetComponent<Image>().raycastTarget = tasks.Values.Any(t => t.blockUi);
            overlay.aEx_GetChild("Message").GetComponent<Text>().text = newest.message + " (" + newest.percentage + "%)";
        }
    }
}
