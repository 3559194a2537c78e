// Part of the Unity engine stand-in: steps coroutines each frame according to what they yielded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class CoroutineRunner
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            // A null routine starts nothing here and returns null, whereas Unity's StartCoroutine
            // throws a NullReferenceException for a null routine.
            if (routine == null) return null;
            if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine, methodName);
            lock (running) running.Add(co);
            lock (owner.m_coroutines) owner.m_coroutines.Add(co);
            step(co);
            return co;
        }

        static void finish(Coroutine co)
        {
            co.done = true;
            lock (running) running.Remove(co);
            lock (co.owner.m_coroutines) co.owner.m_coroutines.Remove(co);
        }

        internal static void stop(MonoBehaviour owner, Coroutine co) { if (co != null && co.owner == owner) finish(co); }
        internal static void stop(MonoBehaviour owner, IEnumerator routine) { foreach (var co in of(owner).Where(c => c.root == routine)) finish(co); }
        internal static void stop(MonoBehaviour owner, string name) { foreach (var co in of(owner).Where(c => c.methodName == name)) finish(co); }
        internal static void stopPrefix(MonoBehaviour owner, string prefix) { foreach (var co in of(owner).Where(c => c.methodName != null && c.methodName.StartsWith(prefix))) finish(co); }
        internal static void stopAll(MonoBehaviour owner) { foreach (var co in of(owner)) finish(co); }
        internal static bool isRunning(MonoBehaviour owner, string name) { return of(owner).Any(c => c.methodName == name); }
        internal static bool isRunningPrefix(MonoBehaviour owner, string prefix) { return of(owner).Any(c => c.methodName != null && c.methodName.StartsWith(prefix)); }
        static List<Coroutine> of(MonoBehaviour owner) { lock (owner.m_coroutines) return owner.m_coroutines.ToList(); }

        /// <summary>Runs the coroutine until it yields something to wait for.</summary>
        static void step(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e, co.owner);
                    finish(co);
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { finish(co); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co.stack.Push(nested); continue; }
                co.waitingFor = y;
                co.yieldFrame = Time.frameCount;
                co.yieldedAtEndOfFrame = inEndOfFrame;
                if (y is WaitForSeconds ws) co.waitUntil = Time.time + ws.m_Seconds;
                else if (y is WaitForSecondsRealtime wr) co.waitUntil = Time.realtimeSinceStartup + wr.waitTime;
                return;
            }
        }

        static bool inEndOfFrame;

        /// <summary>Whether the wait is over: a yield resumes in a later frame at the earliest, WaitForEndOfFrame at the end of this one.</summary>
        static bool ready(Coroutine co, bool endOfFrame)
        {
            var y = co.waitingFor;
            if (y is WaitForEndOfFrame) return endOfFrame && (co.yieldFrame < Time.frameCount || !co.yieldedAtEndOfFrame);
            if (endOfFrame || co.yieldFrame >= Time.frameCount) return false;
            if (y == null) return true;
            if (y is WaitForSeconds) return Time.time >= co.waitUntil;
            if (y is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= co.waitUntil;
            if (y is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (y is Coroutine other) return other.done;
            if (y is AsyncOperation op) return op.isDone;
            return true;
        }

        /// <summary>Resumes every coroutine whose wait is over (endOfFrame: those waiting for the frame's end).</summary>
        internal static void tick(bool endOfFrame)
        {
            List<Coroutine> snapshot;
            lock (running) snapshot = running.ToList();
            inEndOfFrame = endOfFrame;
            foreach (var co in snapshot)
            {
                if (co.done) continue;
                if (co.owner.m_destroyed || co.owner.gameObject == null) { finish(co); continue; }
                bool go;
                try { go = ready(co, endOfFrame); }
                catch (Exception e) { Debug.LogException(e, co.owner); finish(co); continue; }
                if (go) step(co);
            }
            inEndOfFrame = false;
        }
    }
}
