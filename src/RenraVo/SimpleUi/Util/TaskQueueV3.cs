using System;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;

namespace RenraVo.SimpleUi.Util
{
    /// Runs added functions on a scheduler with limited parallelism. Each add returns its task;
    /// OnFinishedLastTask (the handler set last) runs on the main thread whenever the queue runs
    /// empty. AbortAndCancelAllTasks cancels what has not started yet; the finish handler then
    /// no longer runs.
    public class TaskQueueV3<T>
    {
        private readonly TaskScheduler taskScheduler;
        private readonly CancellationTokenSource cancelToken = new CancellationTokenSource();
        private readonly Guid id = Guid.NewGuid();
        private int totalTaskCount;
        private int notCompletedTaskCount;

        public Action newTaskStarted { get; set; }

        public Action OnFinishedLastTask { get; set; }

        public static TaskScheduler newDefaultScheduler(int maxParallelTasks = 1)
        {
            return new QueuedTaskScheduler(TaskScheduler.Default, maxParallelTasks);
        }

        public TaskQueueV3(TaskScheduler taskScheduler)
        {
            this.taskScheduler = taskScheduler ?? newDefaultScheduler();
        }

        public TaskQueueV3(int maxParallelTasks) : this(newDefaultScheduler(maxParallelTasks)) { }

        /// Runs task on the queue; if it throws, onError gets the exception on the main thread
        /// (else it is logged) and the returned task is faulted.
        public Task<T> addTask(Func<T> task, Action<Exception> onError = null)
        {
            if (task == null) throw Log.e("addTask(null) not allowed");
            return add(() => Task.FromResult(task()), onError);
        }

        /// Like addTask for async work: the queue slot stays taken until the returned task ends.
        /// The work starts on the default scheduler, so its awaits do not wait for a slot of this
        /// queue's scheduler that it holds itself.
        public Task<T> addBackgroundTask(Func<Task<T>> task, Action<Exception> onError = null)
        {
            if (task == null) throw Log.e("addBackgroundTask(null) not allowed");
            return add(() => Task.Run(task), onError);
        }

        private Task<T> add(Func<Task<T>> task, Action<Exception> onError)
        {
            Interlocked.Increment(ref totalTaskCount);
            Interlocked.Increment(ref notCompletedTaskCount);
            var started = Task.Factory.StartNew(() => {
                newTaskStarted.InvokeIfNotNull();
                try {
                    // Run off this scheduler, so the task's awaits do not wait for the slot it holds.
                    return Task.Run(task).GetAwaiter().GetResult();
                } catch (Exception e) {
                    MainThread.InvokeAsync(() => {
                        if (!onError.InvokeIfNotNull(e)) Log.e(e);
                    }, false);
                    throw;
                }
            }, cancelToken.Token, TaskCreationOptions.None, taskScheduler);
            started.ContinueWith(t => onTaskDone(), TaskContinuationOptions.ExecuteSynchronously);
            return started;
        }

        private void onTaskDone()
        {
            if (Interlocked.Decrement(ref notCompletedTaskCount) == 0 && !cancelToken.IsCancellationRequested) {
                MainThread.InvokeAsync(() => {
                    if (notCompletedTaskCount == 0 && !cancelToken.IsCancellationRequested) {
                        OnFinishedLastTask.InvokeIfNotNull();
                    }
                }, false);
            }
        }

        public int getNotCompletedTasksCount()
        {
            return notCompletedTaskCount;
        }

        public int getAllTasksCount()
        {
            return totalTaskCount;
        }

        public double getPercentageOfTaskDone()
        {
            double all = totalTaskCount;
            return all == 0 ? 100.0 : 100.0 * (1.0 - notCompletedTaskCount / all);
        }

        /// Cancels all tasks that have not started; running ones end on their own.
        public void AbortAndCancelAllTasks(Action onQueueNowCanceled = null)
        {
            if (cancelToken.IsCancellationRequested) return;
            cancelToken.Cancel();
            if (onQueueNowCanceled != null) {
                MainThread.InvokeAsync(onQueueNowCanceled, false);
            }
        }

        public override string ToString()
        {
            return "TaskQueueV3 " + id.ToString().Substring(0, 8) + "... [open tasks:" + notCompletedTaskCount + "]";
        }

        /// True when every task added so far has finished.
        public bool allTasksCompleted()
        {
            return getNotCompletedTasksCount() == 0;
        }

        /// Tracks an already started task in the queue (its counts and OnFinishedLastTask); the
        /// task itself is not throttled by the queue's scheduler.
        public Task<T> addTask(Task<T> task, Action<Exception> onError = null)
        {
            return addBackgroundTask(() => task, onError);
        }
    }
}
