// Stand-in for System.Threading.Tasks.Schedulers.QueuedTaskScheduler (ParallelExtensionsExtras, not
// served as a package): a TaskScheduler that runs queued tasks first-in first-out on the thread
// pool, never more than maxConcurrencyLevel at once. Only the constructors the code calls.
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace System.Threading.Tasks.Schedulers
{
    public class QueuedTaskScheduler : TaskScheduler
    {
        private readonly LinkedList<Task> queue = new LinkedList<Task>();
        private readonly int maxConcurrency;
        private int running;

        public QueuedTaskScheduler(int maxConcurrencyLevel) : this(TaskScheduler.Default, maxConcurrencyLevel) { }

        public QueuedTaskScheduler(TaskScheduler targetScheduler, int maxConcurrencyLevel)
        {
            maxConcurrency = maxConcurrencyLevel > 0 ? maxConcurrencyLevel : Environment.ProcessorCount;
        }

        public override int MaximumConcurrencyLevel { get { return maxConcurrency; } }

        protected override void QueueTask(Task task)
        {
            lock (queue) {
                queue.AddLast(task);
            }
            startWaitingTasks();
        }

        private void startWaitingTasks()
        {
            lock (queue) {
                while (running < maxConcurrency && queue.Count > 0) {
                    var next = queue.First.Value;
                    queue.RemoveFirst();
                    running++;
                    ThreadPool.UnsafeQueueUserWorkItem(_ => {
                        try {
                            TryExecuteTask(next);
                        } finally {
                            lock (queue) {
                                running--;
                            }
                            startWaitingTasks();
                        }
                    }, null);
                }
            }
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }

        protected override bool TryDequeue(Task task)
        {
            lock (queue) {
                return queue.Remove(task);
            }
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (queue) {
                return queue.ToList();
            }
        }
    }
}
