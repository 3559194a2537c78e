/*
 * Queues actions on a NextUpdateCommands component that is added to the target GameObject on
 * demand; its Update runs them. Without a target, the action goes to MainThread instead, and skip,
 * times, delay and onDone are all dropped. Each command waits until its start time, then counts
 * down its skips, then runs once per update until its times are used up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Runs actions on a coming Update of a GameObject (so only while it is active): after
    /// skipUpdates further updates and delayInSec, then on `times` updates in a row; onDone after the last.
    public static class MonoCommandFactory
    {
        public static void execOnNextUpdate(GameObject target, Action action, int skipUpdates = 0, int times = 1, float delayInSec = 0, Action onDone = null)
        {
            if (action == null) return;
            if (target == null) {
                MainThread.InvokeAsync(action, false);
                return;
            }
            target.aEx_GetOrAddComponent<NextUpdateCommands>().add(action, skipUpdates, times, delayInSec, onDone);
        }

        public static void execOnNextUpdate(Component target, Action action, int skipUpdates = 0, int times = 1)
        {
            // This overload passes neither a delay nor onDone.
            execOnNextUpdate(target == null ? null : target.gameObject, action, skipUpdates, times);
        }

        public class NextUpdateCommands : MonoBehaviour
        {
            private class Command
            {
                public Action action;
                public int skip;
                public int times;
                public float notBefore;
                public Action onDone;
            }

            private readonly List<Command> commands = new List<Command>();

            public void add(Action action, int skipUpdates, int times, float delayInSec = 0, Action onDone = null)
            {
                // notBefore uses Time.time, which is scaled game time, so while timeScale is 0 a
                // delayed command does not start.
                commands.Add(new Command { action = action, skip = skipUpdates, times = times, notBefore = Time.time + delayInSec, onDone = onDone });
            }

            public Coroutine execOnNextFrame(Action action, int repetitions, float fps)
            {
                return CoreMainThreadExtensions.execOnNextFrame(this, action, repetitions, fps);
            }

            private void Update()
            {
                // Iterating over a copy lets actions add commands; the new ones run no earlier
                // than the next Update.
                foreach (var c in commands.ToArray()) {
                    if (Time.time < c.notBefore) continue;
                    if (c.skip > 0) {
                        c.skip--;
                        continue;
                    }
                    // times 0 or less still runs once, because the decrement already marks it as
                    // the last run. With skip 2 and times 3, updates 1 and 2 are skipped, the
                    // action runs on updates 3, 4 and 5, and onDone runs after the fifth.
                    bool last = --c.times <= 0;
                    // The command leaves the list before its action runs, so a throwing action is
                    // not retried, and a throw on the last run skips onDone.
                    if (last) commands.Remove(c);
                    try {
                        c.action();
                        if (last) c.onDone?.Invoke();
                    } catch (Exception e) {
                        Log.e(e);
                    }
                }
            }
        }
    }
}
