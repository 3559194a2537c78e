using System;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi {
    /// <summary>
    /// Event listeners held by a screen object (not a component) on the EventBus.
    /// </summary>
    public static class UiScreenEventExtensions {
        public static void aEx_AddEventListener(this UiScreen self, string eventName, Action action) {
            EventBus.AddEventListener(self, eventName, action);
        }

        public static void aEx_AddEventListener<T>(this UiScreen self, string eventName, Action<T> action) {
            EventBus.AddEventListener(self, eventName, action);
        }
    }
}
