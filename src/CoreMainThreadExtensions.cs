using System;
using System.Collections;
using RenraVo.SimpleUi.Util;
using UnityEngine;

/// Timing helpers for MonoBehaviours: run an action on the next frame(s), after some seconds or
/// on the next Update.
public static class CoreMainThreadExtensions
{
    /// Runs the action after one frame; repetitions -1 repeats it until the coroutine is stopped,
    /// fps > 0 spaces the runs by 1/fps seconds instead of one frame; delayInSec waits before.
    public static Coroutine execOnNextFrame(this MonoBehaviour self, Action action, int repetitions = 1, float fps = -1, float delayInSec = 0)
    {
        return self.StartCoroutine(nextFrames(action, repetitions, fps, delayInSec));
    }

    private static IEnumerator nextFrames(Action action, int repetitions, float fps, float delayInSec)
    {
        if (delayInSec > 0) {
            yield return new WaitForSeconds(delayInSec);
        }
        var count = 0;
        while (repetitions < 0 || count < repetitions) {
            if (fps > 0) {
                yield return new WaitForSeconds(1f / fps);
            } else {
                yield return null;
            }
            count++;
            action();
        }
    }

    public static Coroutine execAfterXSec(this MonoBehaviour self, float seconds, Action action)
    {
        return self.StartCoroutine(afterSeconds(seconds, action));
    }

    private static IEnumerator afterSeconds(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    public static void execOnNextUpdate(this MonoBehaviour self, Action action, int skipUpdates = 0, int times = 1, float delayInSec = 0)
    {
        MonoCommandFactory.execOnNextUpdate(self.gameObject, action, skipUpdates, times, delayInSec);
    }

    public static void execOnNextUpdate(this GameObject self, Action action, int skipUpdates = 0, int times = 1)
    {
        MonoCommandFactory.execOnNextUpdate(self, action, skipUpdates, times);
    }

    public static Coroutine execOnNextFrame(this GameObject self, Action action, int repetitions = 1, float fps = -1)
    {
        return self.aEx_GetOrAddComponent<MonoCommandFactory.NextUpdateCommands>().execOnNextFrame(action, repetitions, fps);
    }

    public static Coroutine execOnNextFrame(this GameObject self, Action action, int repetitions, float fps, float delayInSec)
    {
        return execOnNextFrame(self.aEx_GetOrAddComponent<MonoCommandFactory.NextUpdateCommands>(), action, repetitions, fps, delayInSec);
    }

    /// Queues the action on the object: queued actions run perFrame a frame, the highest priority
    /// first, each no sooner than wait seconds after it was queued.
    public static void execOnNextFrame(this GameObject self, Action action, int priority, float wait, int perFrame = 1)
    {
        var queue = self.aEx_GetOrAddComponent<PrioritizedFrameQueue>();
        queue.perFrame = perFrame;
        queue.add(action, priority, Time.time + wait);
    }

    public class PrioritizedFrameQueue : MonoBehaviour
    {
        public int perFrame = 1;
        private readonly System.Collections.Generic.List<Tuple<Action, int, float>> queue = new System.Collections.Generic.List<Tuple<Action, int, float>>();

        public void add(Action action, int priority, float notBefore)
        {
            queue.Add(Tuple.Create(action, priority, notBefore));
        }

        private void Update()
        {
            for (int n = 0; n < perFrame; n++) {
                Tuple<Action, int, float> next = null;
                foreach (var item in queue) {
                    if (item.Item3 <= Time.time && (next == null || item.Item2 > next.Item2)) next = item;
                }
                if (next == null) return;
                queue.Remove(next);
                next.Item1();
            }
        }
    }
}
