// Part of the Unity engine stand-in: the frame loop the Player and tests drive (runFrame, runFramesFor, runUntil).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<Action> mainThreadQueue = new List<Action>();
        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        static Thread mainThread;
        static bool inFrame;

        /// <summary>Frames per second runFramesFor and runUntil aim at.</summary>
        public static int framesPerSecond = 30;

        /// <summary>Set by Application.Quit; the Player stops when it turns true.</summary>
        public static bool quitRequested { get; internal set; }

        /// <summary>The thread that runs frames; async completions are handed to it.</summary>
        public static bool isMainThread { get { return mainThread == null || mainThread == Thread.CurrentThread; } }

        /// <summary>Runs an action at the start of the next frame, on the frame loop's thread.</summary>
        public static void post(Action action) { lock (mainThreadQueue) mainThreadQueue.Add(action); }

        internal static void scheduleDestroy(Object obj, float t)
        {
            if (obj.m_destroyPending) return;
            obj.m_destroyPending = true;
            lock (pendingDestroy) pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
        }

        internal static void destroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            if (obj is GameObject go)
            {
                // As in Unity, a parent's OnDestroy runs before its children's.
                foreach (var mb in go.componentList().OfType<MonoBehaviour>()) Lifecycle.destroyed(mb);
                foreach (var child in go.transform.childList()) destroyNow(child.gameObject);
                foreach (var c in go.componentList()) c.m_destroyed = true;
                var p = go.transform.parent;
                if (p != null) lock (GameObject.sync) p.m_children.Remove(go.transform);
                go.transform.m_parent = null;
                go.onDestroyNow();
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Lifecycle.destroyed(mb);
                if (c.gameObject != null) lock (GameObject.sync) c.gameObject.m_components.Remove(c);
                c.onDestroyNow();
            }
            else obj.onDestroyNow();
        }

        /// <summary>Runs one frame: queued completions, Start, Update, coroutines, LateUpdate, end-of-frame coroutines, destroys.</summary>
        public static void runFrame()
        {
            if (inFrame) return;
            inFrame = true;
            try
            {
                if (mainThread == null) mainThread = Thread.CurrentThread;
                if (mainThread == Thread.CurrentThread && SynchronizationContext.Current == null) SynchronizationContext.SetSynchronizationContext(new UnitySynchronizationContext());
                Time.beginFrame();
                List<Action> queued;
                lock (mainThreadQueue) { queued = mainThreadQueue.ToList(); mainThreadQueue.Clear(); }
                foreach (var a in queued)
                {
                    try { a(); } catch (Exception e) { Debug.LogException(e); }
                }
                Lifecycle.startPending();
                Lifecycle.broadcast("FixedUpdate");
                Lifecycle.broadcast("Update");
                CoroutineRunner.tick(false);
                Lifecycle.broadcast("LateUpdate");
                CoroutineRunner.tick(true);
                processDestroys();
            }
            finally { inFrame = false; }
        }

        static void processDestroys()
        {
            List<Object> due;
            lock (pendingDestroy)
            {
                due = pendingDestroy.Where(p => p.Value <= Time.time).Select(p => p.Key).ToList();
                pendingDestroy.RemoveAll(p => p.Value <= Time.time);
            }
            foreach (var o in due) destroyNow(o);
        }

        /// <summary>Runs frames for the given real time, about framesPerSecond a second.</summary>
        public static void runFramesFor(float seconds)
        {
            var end = clock.Elapsed.TotalSeconds + seconds;
            do { runPacedFrame(); } while (clock.Elapsed.TotalSeconds < end && !quitRequested);
        }

        /// <summary>Runs frames until the condition holds or the timeout (real seconds) passes; returns the condition.</summary>
        public static bool runUntil(Func<bool> condition, float timeoutSeconds = 10f)
        {
            var end = clock.Elapsed.TotalSeconds + timeoutSeconds;
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds >= end || quitRequested) return condition();
                runPacedFrame();
            }
            return true;
        }

        /// <summary>Runs a frame, then sleeps what is left of the frame's time slot.</summary>
        public static void runPacedFrame()
        {
            var start = clock.Elapsed.TotalSeconds;
            runFrame();
            var left = 1.0 / Math.Max(1, framesPerSecond) - (clock.Elapsed.TotalSeconds - start);
            if (left > 0) Thread.Sleep(TimeSpan.FromSeconds(left));
        }

        /// <summary>Runs frames until Application.Quit.</summary>
        public static void runUntilQuit() { while (!quitRequested) runPacedFrame(); }

        /// <summary>Destroys every object of the scene, drops queued completions and the main thread, clears the quit flag and loads a fresh scene, so a test can start afresh.</summary>
        public static void reset()
        {
            var sceneLoad = sceneLoadMethodsOfProgram.Value;
            // what an OnDisable/OnDestroy makes while the old scene goes (a list rebuilding its rows) goes with it
            for (List<GameObject> roots; (roots = GameObject.sceneObjects().Where(g => g.transform.parent == null).ToList()).Count > 0;)
                foreach (var go in roots) destroyNow(go);
            lock (pendingDestroy) pendingDestroy.Clear();
            lock (mainThreadQueue) mainThreadQueue.Clear();
            mainThread = null; // the next frame's thread is the main thread
            quitRequested = false;
            // the fresh scene gets what the program's [RuntimeInitializeOnLoadMethod(BeforeSceneLoad)] methods make, on this
            // thread and right away, before an earlier test's background work makes it on its own thread
            foreach (var m in sceneLoad) m.Invoke(null, null);
        }

        // the program's scene-load methods, found once (Assembly-CSharp is missing only when the stand-in runs alone)
        static readonly Lazy<List<System.Reflection.MethodInfo>> sceneLoadMethodsOfProgram = new Lazy<List<System.Reflection.MethodInfo>>(() =>
        {
            try { return onLoadMethods(System.Reflection.Assembly.Load("Assembly-CSharp"), RuntimeInitializeLoadType.BeforeSceneLoad); }
            catch (System.IO.FileNotFoundException) { return new List<System.Reflection.MethodInfo>(); }
        });

        /// <summary>Runs the program's static methods marked [RuntimeInitializeOnLoadMethod] for this load step.</summary>
        public static void runOnLoadMethods(System.Reflection.Assembly asm, RuntimeInitializeLoadType loadType)
        {
            foreach (var m in onLoadMethods(asm, loadType)) m.Invoke(null, null);
        }

        static List<System.Reflection.MethodInfo> onLoadMethods(System.Reflection.Assembly asm, RuntimeInitializeLoadType loadType)
        {
            Type[] types;
            try { types = asm.GetTypes(); }
            catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            return types.SelectMany(t => t.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                .Where(m => Attribute.GetCustomAttribute(m, typeof(RuntimeInitializeOnLoadMethodAttribute)) is RuntimeInitializeOnLoadMethodAttribute a && a.loadType == loadType).ToList();
        }
    }
}
