/*
 * Triggers device vibration through Unity's Handheld.Vibrate, either once or twice in a row.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Helper {
    /// <summary>
    /// Haptic feedback on the device.
    /// </summary>
    public static class CommandDeviceVibrate {
        public static void vibrateOnce() {
            Handheld.Vibrate();
        }

        /// <summary>
        /// Calls Handheld.Vibrate twice back to back, with no pause between the two calls.
        /// </summary>
        public static void vibrateTwice() {
            Handheld.Vibrate();
            Handheld.Vibrate();
        }
    }
}
