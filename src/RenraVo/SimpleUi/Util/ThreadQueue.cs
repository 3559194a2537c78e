/*
 * Runs actions that return nothing on a TaskQueueV3<bool> by wrapping each one in a function that
 * returns true. Both callbacks are stored on the inner queue, so reading or setting them here
 * reads or sets the queue's own.
 */
using System;

namespace RenraVo.SimpleUi.Util
{
    /// A TaskQueueV3 for actions without a result.
    public class ThreadQueue
    {
        private readonly TaskQueueV3<bool> queue;

        public ThreadQueue(int maxParallelTasks)
        {
            queue = new TaskQueueV3<bool>(maxParallelTasks);
        }

        public Action newTaskStarted { get { return queue.newTaskStarted; } set { queue.newTaskStarted = value; } }

        public Action OnFinishedLastTask { get { return queue.OnFinishedLastTask; } set { queue.OnFinishedLastTask = value; } }

        public void addTask(Action task, Action<Exception> onError = null)
        {
            queue.addTask(() => { task(); return true; }, onError);
        }
    }
}
