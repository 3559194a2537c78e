using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RenraVo.SimpleUi.Util
{
    public static class SimpleThreadPool
    {
        /// Runs the actions, at most maxParallelTasks at once; onAllDone runs once on the main
        /// thread when all have ended.
        public static void runTasks(List<Action> tasks, int maxParallelTasks, Action onAllDone)
        {
            var queue = new TaskQueueV3<bool>(maxParallelTasks);
            var all = tasks.Select(t => queue.addTask(() => { t(); return true; })).ToArray();
            Task.WhenAll(all).ContinueWith(_ => MainThread.InvokeAsync(onAllDone, false));
        }
    }
}
