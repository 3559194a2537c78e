// Part of the Unity engine stand-in: UnityEvent with 0 to 3 arguments (AddListener, RemoveListener, Invoke).
using System;

namespace UnityEngine.Events
{
    /// <summary>
    /// Typed AddListener, RemoveListener and Invoke over UnityEventBase, with each stored listener
    /// cast back to its own delegate type when invoked.
    /// </summary>
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { addListener(call); }
        public void RemoveListener(UnityAction call) { removeListener(call); }
        public void Invoke() { invokeAll(d => ((UnityAction)d)()); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { addListener(call); }
        public void RemoveListener(UnityAction<T0> call) { removeListener(call); }
        public void Invoke(T0 arg0) { invokeAll(d => ((UnityAction<T0>)d)(arg0)); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { addListener(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { removeListener(call); }
        public void Invoke(T0 arg0, T1 arg1) { invokeAll(d => ((UnityAction<T0, T1>)d)(arg0, arg1)); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { addListener(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { removeListener(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { invokeAll(d => ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2)); }
    }
}
