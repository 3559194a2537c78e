/*
 * A producer and consumer queue. addTask and addTasks put functions into a BlockingCollection, and
 * start launches up to maxParallelTasks consumer tasks. Each consumer runs functions until the
 * collection is empty and returns their results as a list. Once no consumer is unfinished, the
 * queue is marked ended and OnFinishedLastTask runs on the main thread; after that, adding or
 * starting throws. One cancellation source stops the consumers between functions. Functions should
 * be added before start is called.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;
using Debug = UnityEngine.Debug;

namespace RenraVo.SimpleUi.Util
{
  [Obsolete("Use TaskQueueV3 instead!")]
  public class TaskQueueV2<T>
  {
    /// <summary>
    /// The lock is static, so it is shared by all TaskQueueV2 instances with the same T.
    /// </summary>
    private static readonly object lockObj = new object();

    /// <summary>
    /// Consumers are never removed from this queue; the counts filter them by IsCompleted.
    /// </summary>
    private readonly ConcurrentQueue<Task> consumingTasks = new ConcurrentQueue<Task>();
    private readonly BlockingCollection<Func<T>> bc = new BlockingCollection<Func<T>>();
    private readonly CancellationTokenSource cancelToken = new CancellationTokenSource();
    private Guid id = Guid.NewGuid();
    private bool queueHasEnded;
    /// <summary>
    /// This count only grows, so it holds every function ever added, not the ones still waiting.
    /// </summary>
    private int totalTaskCount;

    private readonly TaskScheduler taskScheduler;

    public System.Action newTaskStarted { get; set; }

    public System.Action OnFinishedLastTask { get; set; }

    public static TaskScheduler newDefaultScheduler(int maxParallelTasks)
    {
      return new QueuedTaskScheduler(TaskScheduler.Default, maxParallelTasks);
    }

    /// <summary>
    /// A null scheduler means tasks are started through Task.Factory without an explicit scheduler.
    /// </summary>
    public TaskQueueV2(TaskScheduler taskScheduler = null)
    {
      this.taskScheduler = taskScheduler;
    }

    /// <summary>
    ///   Do not manually add more tasks to the queue after calling start().
    /// </summary>
    /// <param name="task">Catched before exceptions will be thrown in main thread.</param>
    public bool addTask(Func<T> task, Action<Exception> OnError = null)
    {
      return addTasks(newErrorCatchWrapper(task, OnError));
    }

    public bool addTasks(params Func<T>[] tasks)
    {
      // Adding is refused once the consumers have finished, the collection is drained after
      // CompleteAdding, or adding is closed; each case throws the logged exception.
      if (queueHasEnded) {
        throw Log.e("Can't add new tasks, because this queue has ended");
      }

      if (bc.IsCompleted) {
        throw Log.e("processing the queues tasks is already completed, a new queue has to be created");
      }

      if (bc.IsAddingCompleted) {
        throw Log.e("adding more tasks not allowed anymore");
      }

      var allAdded = true;
      foreach (var task in tasks) {
        // A null entry or a failed TryAdd marks the call as not fully added, but the other entries
        // are still queued.
        if (task != null && bc.TryAdd(task)) {
          Interlocked.Increment(ref totalTaskCount);
        } else {
          allAdded = false;
        }
      }

      if (!allAdded)
        Log.e("Could not add all " + tasks.Length + " tasks to queue=" + this);

      return allAdded;
    }

    public void disableAddingMoreTasks()
    {
      // After CompleteAdding, every later addTasks call throws.
      bc.CompleteAdding();
    }

    private Func<T> newErrorCatchWrapper(Func<T> task, Action<Exception> onError)
    {
      if (task == null) throw Log.e("addTask(null) not allowed");
      return () => {
        try {
          return task();
        }
        catch (Exception e) {
          // When onError is null, InvokeIfNotNull returns false and the exception is logged
          // instead; the function itself yields default(T).
          MainThread.InvokeAsync(() => {
            if (!onError.InvokeIfNotNull(e))
              Log.e(e);
          });
          return default(T);
        }
      };
    }

    public List<Task<List<T>>> start(int maxParallelTasks)
    {
      var consumingCount = getUnfinishedConsumerTaskCount();
      var startedTasks = new System.Collections.Generic.List<Task<List<T>>>();
      for (var i = 0; i < maxParallelTasks; i++) {
        // Consumers still running count toward the limit, so with 1 unfinished consumer, start(3)
        // launches only 2 new ones.
        if (getUnfinishedConsumerTaskCount() >= maxParallelTasks) return startedTasks;
        startedTasks.Add(startOneConsumerTask());
      }

      // Registering this completion check is what makes the queue end and fire OnFinishedLastTask.
      execWhenAllConsumingTasksDone(cancelToken.Token,
        () => { checkIfAllConsumerTasksAreDone(); });
      return startedTasks;
    }

    private void checkIfAllConsumerTasksAreDone()
    {
      // Functions left over after all consumers stopped are logged unless a cancellation caused
      // it.
      if (bc.Count > 0 && !cancelToken.IsCancellationRequested)
        Log.e("No remaining consumer tasks but still functions in the queue to process! bc.Count=" + bc.Count);
      queueHasEnded = true;
      OnFinishedLastTask.InvokeIfNotNull();
      OnFinishedLastTask = null;
    }

    private Task<List<T>> startOneConsumerTask()
    {
      if (queueHasEnded) {
        throw Log.e("Can't startOneConsumerTask, because this queue has ended");
      }

      // The consumer is enqueued so the completion check and the unfinished count include it.
      var t = startNewTask(dequeueAndConsumeTasks);
      consumingTasks.Enqueue(t);
      return t;
    }

    private Task<List<T>> startNewTask(Func<List<T>> task)
    {
      if (taskScheduler == null) {
        return Task<List<T>>.Factory.StartNew(task, cancelToken.Token);
      }

      return Task<List<T>>.Factory.StartNew(task, cancelToken.Token, TaskCreationOptions.None, taskScheduler);
    }

    private List<T> dequeueAndConsumeTasks()
    {
      var visitedTasks = new List<T>();
      do {
        if (cancelToken.IsCancellationRequested) break;
        Func<T> t;
        // Take is only used while nothing was ever added, and it blocks until the first function
        // arrives.
        if (!bc.TryTake(out t))
          if (totalTaskCount == 0)
            t = bc.Take();
        if (t != null) {
          newTaskStarted.InvokeIfNotNull();
          // Each function runs on the consumer's own thread, and its result is kept in this
          // consumer's list.
          visitedTasks.Add(t()); //thread safe
        }
      } while (bc.Count > 0);

      return visitedTasks;
    }

    public int getTasksCount()
    {
      return bc.Count;
    }

    public int getAllTasksCount()
    {
      return totalTaskCount;
    }

    public int getUnfinishedConsumerTaskCount()
    {
      return consumingTasks.Count(t => !t.IsCompleted);
    }

    public double getPercentageOfTaskDone()
    {
      double t = getAllTasksCount();

      // Functions taken by a consumer count as done, so 10 added with 4 still waiting gives 60.
      return t == 0 ? 100f : 100f * (1.0 - getTasksCount() / t);
    }


    /// <summary>
    ///   Will immediate cancel all running and pending tasks from this queue list.
    /// </summary>
    /// <param name="onQueueNowCanceled"></param>
    public void AbortAndCancelAllTasks(System.Action onQueueNowCanceled = null)
    {
      lock (lockObj) {
        // A second abort returns at once, so onQueueNowCanceled is not registered again.
        if (cancelToken.IsCancellationRequested) return; //nothing to do
        cancelToken.Cancel();
        // A fresh token is used because the queue's own token was just cancelled and would cancel
        // this continuation.
        if (onQueueNowCanceled != null)
          execWhenAllConsumingTasksDone(new CancellationTokenSource().Token,
            () => { onQueueNowCanceled(); });
      }
    }

    /// <summary>
    ///   Do not manually add more tasks to the queue after calling start(), create a new one instead!.
    ///   Be careful, if you won't run out of this queue, your app will termin before adding these tasks.
    /// </summary>
    public void addTaskWhenAllTasksDone(Func<T> task, Action<Exception> OnError = null)
    {
      if (queueHasEnded) {
        throw Log.e("Can't addTaskWhenAllTasksDone, because this queue has ended");
      }

      lock (lockObj) {
        // The continuation waits for the current consumers, then queues the function and drains
        // the collection itself; it is enqueued as a consumer so the completion check waits for
        // it.
        var t = ContinueWhenAll(consumingTasks.ToArray(), cancelToken.Token, a => {
          addTask(task, OnError);
          dequeueAndConsumeTasks();
        });
        consumingTasks.Enqueue(t);
      }
    }

    private void execWhenAllConsumingTasksDone(CancellationToken cancellationToken, System.Action onAllConsumingTasksDone)
    {
      ContinueWhenAll(consumingTasks.ToArray(), cancellationToken,
        a => {
          // Consumers added after the snapshot are caught here, and the wait repeats until every
          // consumer is complete.
          if (consumingTasks.Count(x => !x.IsCompleted) > 0)
            execWhenAllConsumingTasksDone(cancellationToken, onAllConsumingTasksDone);
          else
            MainThread.InvokeAsync(onAllConsumingTasksDone);
        });
    }

    /// <summary>
    /// This keeps continuations on the same scheduler choice as the consumers.
    /// </summary>
    private Task ContinueWhenAll(Task[] tasksToWaitFor, CancellationToken cancellationToken,
      Action<Task[]> continueTask)
    {
      if (taskScheduler == null)
        return Task.Factory.ContinueWhenAll(tasksToWaitFor, continueTask, cancellationToken);
      return Task.Factory.ContinueWhenAll(tasksToWaitFor, continueTask, cancellationToken, TaskContinuationOptions.None,
        taskScheduler);
    }

    public override string ToString()
    {
      return "TaskQueueV2 " + id.ToString().firstXChars(8, "...") + " [tasks:" + bc.Count +
             ", consumers:" + getUnfinishedConsumerTaskCount() + "]";
    }
  }
}
