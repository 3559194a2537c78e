using System;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// `model.AddEventListener(...)`: EventBus listeners keyed on a plain object such as a
    /// Project, so the listener can be removed again through the same object.
    /// </summary>
    public static class ObjectEventBusExtensions
    {
        public static void AddEventListener<T>(this object self, string eventName, Action<T> action)
        {
            EventBus.AddEventListener<T>(self, eventName, action);
        }

        public static void AddEventListener<T1, T2>(this object self, string eventName, Action<T1, T2> action)
        {
            EventBus.AddEventListener<T1, T2>(self, eventName, action);
        }

        public static void RemoveEventListener(this object self, string eventName)
        {
            EventBus.RemoveEventListener(self, eventName);
        }
    }
}
