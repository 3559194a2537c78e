using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Dispatcher onto Unity's main thread: actions queued from any thread run in Update. An
    /// action that throws is logged and the next one still runs.
    public class MainThread : MonoBehaviour
    {
        private static MainThread instance;
        private static int mainThreadId = -1;
        private static readonly object lockObj = new object();
        private static readonly Queue<Action> queue = new Queue<Action>();

        /// True once the dispatcher object exists and knows the main thread.
        public static bool isReady { get { return instance != null && mainThreadId != -1; } }

        public static bool isMainThread { get { return mainThreadId == Thread.CurrentThread.ManagedThreadId; } }

        public static MainThread getInstance()
        {
            if (instance == null) {
                if (mainThreadId == -1) mainThreadId = Thread.CurrentThread.ManagedThreadId;
                var go = new GameObject("MainThread");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<MainThread>();
            }
            return instance;
        }

        /// The dispatcher is part of every scene the player loads.
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        private static void createOnSceneLoad()
        {
            getInstance();
        }

        private void Awake()
        {
            instance = this;
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            EventBus.Broadcast("onMainThreadReady", this);
        }

        /// Queues the action for the next Update; on the main thread it runs at once unless
        /// runDirectlyIfOnMainThread is false.
        public static void InvokeAsync(Action action, bool runDirectlyIfOnMainThread = true)
        {
            if (action == null) return;
            if (runDirectlyIfOnMainThread && isMainThread) {
                run(action);
                return;
            }
            lock (lockObj) {
                queue.Enqueue(action);
            }
        }

        /// Runs the action on the main thread and waits until it has run.
        public static void Invoke(Action action)
        {
            if (action == null) return;
            if (isMainThread || !isReady) {
                action();
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim(false)) {
                InvokeAsync(() => {
                    try { action(); } catch (Exception e) { error = e; }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null) throw error;
        }

        /// Starts the coroutine on the main thread, where the engine runs coroutines; from another
        /// thread it waits until the main thread has started it.
        public static Coroutine startCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = null;
            Invoke(() => coroutine = getInstance().StartCoroutine(routine));
            return coroutine;
        }

        private static void run(Action action)
        {
            try {
                action();
            } catch (Exception e) {
                Log.e(e);
            }
        }

        private void Update()
        {
            // Update runs on the main thread, which may not be the thread that made the dispatcher.
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            while (true) {
                Action next;
                lock (lockObj) {
                    if (queue.Count == 0) return;
                    next = queue.Dequeue();
                }
                run(next);
            }
        }
    }
}
