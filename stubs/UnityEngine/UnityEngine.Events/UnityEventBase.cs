// Part of the Unity engine stand-in: the listener list behind every UnityEvent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> listeners = new List<Delegate>();

        protected void addListener(Delegate d) { if (d != null) lock (listeners) listeners.Add(d); }
        protected void removeListener(Delegate d) { lock (listeners) { var i = listeners.LastIndexOf(d); if (i >= 0) listeners.RemoveAt(i); } }
        public void RemoveAllListeners() { lock (listeners) listeners.Clear(); }
        public int GetPersistentEventCount() { return 0; }
        public string GetPersistentMethodName(int index) { return ""; }
        public Object GetPersistentTarget(int index) { return null; }
        public void SetPersistentListenerState(int index, UnityEventCallState state) { }

        /// <summary>Number of listeners added at run time.</summary>
        public int listenerCount { get { lock (listeners) return listeners.Count; } }

        /// <summary>Calls each listener in order (an exception goes to the caller, as in Unity).</summary>
        protected void invokeAll(Action<Delegate> call)
        {
            List<Delegate> snapshot;
            lock (listeners) snapshot = listeners.ToList();
            foreach (var d in snapshot) call(d);
        }

        internal UnityEventBase cloneWithoutRuntimeListeners() { return (UnityEventBase)Activator.CreateInstance(GetType(), true); }
    }
}
