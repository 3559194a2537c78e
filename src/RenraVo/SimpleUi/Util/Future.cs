/*
 * Runs a function on a thread-pool task and reports its outcome once through callbacks attached in
 * chained calls. setTask must come before startTask. The task's end, an optional timeout and
 * AbortTask all race into finish, where an atomic flag lets only the first one set result and
 * error. Callback fields are read when the callbacks actually run, so a callback added after that
 * point is never called.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RenraVo.SimpleUi.Util
{
    public delegate void FutureCallback<T>(IFuture<T> future);

    public interface IFuture<T>
    {
        T result { get; }
        Exception error { get; }
        bool isDone { get; }
    }

    /// A function run on a background task; success, error and completion callbacks run on the
    /// main thread (directly when no MainThread exists).
    public class Future<T> : IFuture<T>
    {
        private Func<T> task;
        private Action<T> onSuccess;
        private FutureCallback<T> onSuccessFuture;
        private FutureCallback<T> onError;
        private FutureCallback<T> onComplete;
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private int finished;

        public T result { get; private set; }
        public Exception error { get; private set; }
        public bool isDone { get { return finished != 0; } }

        public Future<T> setTask(Func<T> task)
        {
            this.task = task;
            return this;
        }

        public Future<T> OnSuccess(Action<T> callback)
        {
            onSuccess += callback;
            return this;
        }

        public Future<T> OnSuccess(FutureCallback<T> callback)
        {
            onSuccessFuture += callback;
            return this;
        }

        public Future<T> OnError(FutureCallback<T> callback)
        {
            onError += callback;
            return this;
        }

        public Future<T> OnComplete(FutureCallback<T> callback)
        {
            onComplete += callback;
            return this;
        }

        /// Starts the task; timeoutInMs > 0 ends it with a TimeoutException if it runs longer.
        public Future<T> startTask(int timeoutInMs = -1, bool isLongRunning = false)
        {
            if (task == null) throw Log.e("Future.startTask() without a task");
            Task.Factory.StartNew(() => {
                try {
                    var r = task();
                    finish(r, null);
                } catch (Exception e) {
                    finish(default(T), e);
                }
            }, cancel.Token, isLongRunning ? TaskCreationOptions.LongRunning : TaskCreationOptions.None, TaskScheduler.Default);
            if (timeoutInMs > 0) {
                // The delay continuation always calls finish; if the task ended first, the flag
                // makes this a no-op. With a 500 ms timeout and a 2 s task, error becomes a
                // TimeoutException after 500 ms and the value returned at 2 s is dropped.
                Task.Delay(timeoutInMs).ContinueWith(_ => finish(default(T), new TimeoutException("Future timed out after " + timeoutInMs + " ms")));
            }
            return this;
        }

        public void AbortTask()
        {
            cancel.Cancel();
            // Cancelling the token only prevents a task that has not started yet. A running
            // function keeps going, but its later result is ignored because finish already ran.
            finish(default(T), new OperationCanceledException("Future aborted"));
        }

        private void finish(T value, Exception e)
        {
            // Interlocked.Exchange sets the flag and returns the old value in one atomic step, so
            // concurrent callers cannot both get past this line.
            if (Interlocked.Exchange(ref finished, 1) != 0) return;
            result = value;
            error = e;
            Action callbacks = () => {
                // On success, both success callback forms run before onComplete. On error, only
                // onError runs before onComplete.
                if (e == null) {
                    onSuccess?.Invoke(value);
                    onSuccessFuture?.Invoke(this);
                } else {
                    onError?.Invoke(this);
                }
                onComplete?.Invoke(this);
            };
            if (MainThread.isReady) {
                MainThread.InvokeAsync(callbacks, false);
            } else {
                // Without MainThread, the callbacks run on whichever thread finished, and an
                // exception from them is logged instead of escaping.
                try { callbacks(); } catch (Exception ex) { Log.e(ex); }
            }
        }
    }
}
