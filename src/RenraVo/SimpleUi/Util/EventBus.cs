/*
 * Keeps one locked list of listeners, each holding a target, an event name and a delegate with
 * zero to three parameters. Broadcast first drops listeners whose target is a destroyed Unity
 * object. It then copies the matching listeners under the lock and calls them outside it, but only
 * those whose Invoke signature fits the arguments' count and runtime types. Removal goes by target
 * identity, by target and name, or by name alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenraVo.SimpleUi.Util
{
    /// Named events with typed listeners. A listener is kept per (target, event name); a target
    /// that is a destroyed UnityEngine.Object no longer receives events.
    public static class EventBus
    {
        private class Listener
        {
            public object target;
            public string eventName;
            public Delegate action;
        }

        private static readonly object lockObj = new object();
        private static readonly List<Listener> listeners = new List<Listener>();

        private static void add(object target, string eventName, Delegate action)
        {
            if (action == null) return;
            lock (lockObj) {
                // An earlier listener with the same target and name is not replaced: both stay,
                // and both are called on each broadcast.
                listeners.Add(new Listener { target = target, eventName = eventName, action = action });
            }
        }

        public static void AddEventListener(object target, string eventName, Action action) { add(target, eventName, action); }
        public static void AddEventListener<T>(object target, string eventName, Action<T> action) { add(target, eventName, action); }
        public static void AddEventListener<T1, T2>(object target, string eventName, Action<T1, T2> action) { add(target, eventName, action); }
        public static void AddEventListener<T1, T2, T3>(object target, string eventName, Action<T1, T2, T3> action) { add(target, eventName, action); }

        public static void RemoveEventListener(object target, string eventName)
        {
            lock (lockObj) {
                listeners.RemoveAll(l => ReferenceEquals(l.target, target) && l.eventName == eventName);
            }
        }

        public static void RemoveAllEventListeners(object target)
        {
            lock (lockObj) {
                listeners.RemoveAll(l => ReferenceEquals(l.target, target));
            }
        }

        public static void RemoveAllEventListenersForEvent(string eventName)
        {
            lock (lockObj) {
                listeners.RemoveAll(l => l.eventName == eventName);
            }
        }

        private static bool isDestroyed(object target)
        {
            var unityObj = target as UnityEngine.Object;
            // A destroyed Unity object compares equal to null through Unity's overloaded ==, while
            // ReferenceEquals still sees the managed reference. The first check keeps plain
            // objects and a null target from counting as destroyed.
            return !ReferenceEquals(unityObj, null) && unityObj == null;
        }

        /// Calls every listener of eventName whose parameter types fit the arguments; returns
        /// true if at least one listener was called.
        public static bool Broadcast(string eventName, params object[] args)
        {
            // A null params array, as from Broadcast(name, null), is treated as one null argument,
            // so it reaches one-parameter listeners.
            if (args == null) args = new object[] { null };
            List<Listener> toCall;
            lock (lockObj) {
                listeners.RemoveAll(l => isDestroyed(l.target));
                // Working on a copy lets listeners add or remove listeners while being called
                // without changing this pass.
                toCall = listeners.Where(l => l.eventName == eventName).ToList();
            }
            var called = false;
            foreach (var l in toCall) {
                var pTypes = l.action.GetType().GetMethod("Invoke").GetParameters();
                if (pTypes.Length != args.Length) continue;
                var fits = true;
                for (var i = 0; i < args.Length; i++) {
                    var pt = pTypes[i].ParameterType;
                    // A null argument fits any reference or Nullable parameter but no plain value
                    // type. A non-null argument must be an instance of the parameter type, so
                    // Broadcast("e", 5) reaches an Action<int> or Action<object> listener but not
                    // an Action<long>.
                    if (args[i] == null ? (pt.IsValueType && Nullable.GetUnderlyingType(pt) == null) : !pt.IsInstanceOfType(args[i])) {
                        fits = false;
                        break;
                    }
                }
                if (!fits) continue;
                // called becomes true once a listener fits, even if that listener then throws.
                called = true;
                try {
                    l.action.DynamicInvoke(args);
                } catch (System.Reflection.TargetInvocationException e) {
                    Log.e("Error in listener of event " + eventName, e.InnerException);
                }
            }
            return called;
        }

        /// Broadcast with the argument types named, as listeners added with those types expect.
        public static bool Broadcast<T1, T2>(string eventName, T1 arg1, T2 arg2)
        {
            return Broadcast(eventName, new object[] { arg1, arg2 });
        }

        /// Broadcasts one typed argument to the listeners of the event (same as
        /// Broadcast(eventName, arg)).
        public static bool Broadcast<T>(string eventName, T arg)
        {
            // Wrapping arg explicitly keeps an array argument from being spread out as the params
            // array, so it arrives as one value.
            return Broadcast(eventName, new object[] { arg });
        }
    }
}
