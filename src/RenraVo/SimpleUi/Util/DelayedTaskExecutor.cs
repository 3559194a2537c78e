using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenraVo.SimpleUi.Util
{
    /// Runs a task on a background thread after a delay, once per key: while a task of a key is
    /// waiting for its delay, further tasks added under that key are merged into it (dropped).
    public class DelayedTaskExecutor
    {
        private static DelayedTaskExecutor executor;
        private readonly HashSet<string> waitingKeys = new HashSet<string>();

        public static DelayedTaskExecutor instance(bool keepRunning = false)
        {
            if (executor == null) executor = new DelayedTaskExecutor();
            return executor;
        }

        /// Returns false if a task of that key is already waiting (the new one is dropped).
        public bool addDelayedTask(string key, int delayInMs, Action task)
        {
            lock (waitingKeys) {
                if (!waitingKeys.Add(key)) return false;
            }
            Task.Delay(Math.Max(0, delayInMs)).ContinueWith(_ => {
                lock (waitingKeys) {
                    waitingKeys.Remove(key);
                }
                try {
                    task();
                } catch (Exception e) {
                    Log.e("Delayed task " + key + " failed", e);
                }
            });
            return true;
        }
    }
}
