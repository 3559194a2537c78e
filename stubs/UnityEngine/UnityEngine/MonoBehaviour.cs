// Part of the Unity engine stand-in: a script component with lifecycle messages, coroutines and Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [EngineState] internal bool m_awoken;
        [EngineState] internal bool m_started;
        [EngineState] internal bool m_enableCalled;
        [EngineState] internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();

        public bool useGUILayout { get; set; } = true;
        public bool runInEditMode { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine) { return CoroutineRunner.start(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var r = Lifecycle.invokeMessage(this, methodName, value) as IEnumerator;
            return r == null ? null : CoroutineRunner.start(this, r, methodName);
        }
        public void StopCoroutine(Coroutine routine) { CoroutineRunner.stop(this, routine); }
        public void StopCoroutine(IEnumerator routine) { CoroutineRunner.stop(this, routine); }
        public void StopCoroutine(string methodName) { CoroutineRunner.stop(this, methodName); }
        public void StopAllCoroutines() { CoroutineRunner.stopAll(this); }

        public void Invoke(string methodName, float time) { CoroutineRunner.start(this, invokeLater(methodName, time, -1f), "Invoke:" + methodName); }
        /// <summary>
        /// No check is made on repeatRate: a negative rate calls the method once and a zero rate
        /// keeps repeating. Unity throws a UnityException for rates at or below 0.00001.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { CoroutineRunner.start(this, invokeLater(methodName, time, repeatRate), "Invoke:" + methodName); }
        public void CancelInvoke() { CoroutineRunner.stopPrefix(this, "Invoke:"); }
        public void CancelInvoke(string methodName) { CoroutineRunner.stop(this, "Invoke:" + methodName); }
        public bool IsInvoking(string methodName) { return CoroutineRunner.isRunning(this, "Invoke:" + methodName); }
        public bool IsInvoking() { return CoroutineRunner.isRunningPrefix(this, "Invoke:"); }

        IEnumerator invokeLater(string methodName, float time, float repeatRate)
        {
            if (time > 0f) yield return new WaitForSeconds(time);
            else yield return null;
            while (true)
            {
                Lifecycle.invokeMessage(this, methodName, null);
                if (repeatRate < 0f) yield break;
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
