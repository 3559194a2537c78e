/*
 * Runs functions as TPL tasks on a given scheduler, and all of them share one cancellation source.
 * Every added task stays in a list, and a counter is raised for each task and lowered when its
 * function ends. Setting OnFinishedLastTask creates a continuation over all tasks listed so far.
 * Each later add registers that continuation again with the same callback and cancels the old one,
 * so the callback waits for newly added tasks too. Exceptions from functions are handed to the
 * caller's handler on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;
using UnityEngine;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;

namespace RenraVo.SimpleUi.Util
{
  [Obsolete("Use TaskQueueV3 instead!", true)]
  public class TaskQueue<T>
  {
    /// <summary>
    /// The lock is static, so all TaskQueue instances with the same T share it.
    /// </summary>
    private static readonly object lockObj = new object();
    private TaskWhenTaskListIsDone taskWhenTaskListIsDone;
    private CancellationTokenSource cancellationTokenSource;

    private TaskScheduler taskScheduler;

    public System.Action newTaskStarted;


    private System.Collections.Generic.List<Task> tasks = new System.Collections.Generic.List<Task>();
    /// <summary>
    /// This counter is raised in addTask and lowered in runTask's finally block, and the completion
    /// continuation polls it.
    /// </summary>
    private int fallbackRemainingCounter;

    [Obsolete("Use the other constructor in combination with TaskQueue.newDefaultScheduler()")]
    public TaskQueue(int maxParallelTasks) : this(TaskQueue<T>.newDefaultScheduler(maxParallelTasks))
    {
    }

    public TaskQueue(TaskScheduler scheduler)
    {
      cancellationTokenSource = new CancellationTokenSource();
      taskScheduler = scheduler;
    }

    /// <summary>
    /// The QueuedTaskScheduler runs at most maxParallelTasks of its queued tasks at once on the
    /// default scheduler.
    /// </summary>
    public static QueuedTaskScheduler newDefaultScheduler(int maxParallelTasks)
    {
      return new QueuedTaskScheduler(TaskScheduler.Default, maxParallelTasks);
    }

    public System.Action OnFinishedLastTask
    {
      set { setCallbackWhenCurrentTasksAreDone(value); }
    }

    public CancellationTokenSource getCancellationTask()
    {
      return cancellationTokenSource;
    }

    private void setCallbackWhenCurrentTasksAreDone(System.Action callback)
    {
      var waitTask = new TaskWhenTaskListIsDone(callback);
      // With an empty list, no continuation is created and the callback only waits in
      // taskWhenTaskListIsDone until the next addTask registers it.
      if (!tasks.isNullOrEmpty())
        waitTask.task = Task.Factory.ContinueWhenAll(tasks.ToArray(),
          finishedTasks => {
            //wait for remaining tasks
            var start = DateTime.UtcNow;
            // The continuation polls every 100 ms until the counter reaches zero, and after 5000
            // ms it forces the counter to zero and goes on.
            while (fallbackRemainingCounter > 0) {
              Log.e("remaining tasks: " + fallbackRemainingCounter);
              Thread.Sleep(100);
              if (DateTime.UtcNow.Subtract(start).TotalMilliseconds > 5000) {
                //hard timeout
                Log.e("time out setCallbackWhenCurrentTasksAreDone!");
                fallbackRemainingCounter = 0;
              }
            }

            waitTask.execute();
          }, waitTask.cancellationTokenSource.Token);
      // The previous waiter's callback is cleared and its token cancelled, so only the newest
      // continuation can run the callback.
      if (taskWhenTaskListIsDone != null) {
        //cancel old one, we need only 1x cb
        taskWhenTaskListIsDone.callback = null;
        if (taskWhenTaskListIsDone.cancellationTokenSource != null)
          taskWhenTaskListIsDone.cancellationTokenSource.Cancel();
      }

      taskWhenTaskListIsDone = waitTask;
    }

    private class TaskWhenTaskListIsDone
    {
      public Task task;
      public System.Action callback;
      public CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

      public TaskWhenTaskListIsDone(System.Action callback)
      {
        this.callback = callback;
      }

      internal void execute()
      {
        // The callback runs on the main thread and is then cleared, so a waiter fires it at most
        // once.
        MainThread.Invoke(() => {
          callback.InvokeIfNotNull();
          callback = null;
        });
      }
    }

    public int getTasksCount()
    {
      lock (lockObj)
        return tasks.Filter(t => !t.IsCompleted).Count();
    }

    public int getAllTasksCount()
    {
      lock (lockObj)
        return tasks.Count();
    }

    public double getPercentageOfTaskDone()
    {
      // Running tasks count as done, so with 4 tasks, 1 completed and 1 running, this returns 50.
      var done =
        tasks.Filter(t => t.IsCompleted || t.Status.Equals(TaskStatus.Running)).Count();
      return tasks.Count == 0 ? 100.0 : 100.0 * done / tasks.Count;
    }

    public Task addTask(Func<T> task, Action<Exception> OnError = null)
    {
      lock (lockObj) {
        // The function runs through runTask so its exception is caught and the counter is always
        // lowered.
        var t = Task<T>.Factory.StartNew(() => runTask(task, OnError),
          cancellationTokenSource.Token, TaskCreationOptions.None, taskScheduler);
        return addTask(t);
      }
    }

    public Task addTaskWhenAllTasksDone(List<Task> allTasks, Func<T> task,
      Action<Exception> OnError = null)
    {
      // The continuation starts only after every task in allTasks ends, and it uses the same token
      // and scheduler.
      var t = Task<T>.Factory.ContinueWhenAll(allTasks.ToArray(), a => runTask(task, OnError),
        cancellationTokenSource.Token,
        TaskContinuationOptions.None, taskScheduler);
      return addTask(t);
    }

    private Task addTask(Task t)
    {
      // addTask raises the counter, lists the task and, if a finished callback is set, registers
      // it again over the longer list.
      fallbackRemainingCounter++;
      tasks.Add(t);
      if (taskWhenTaskListIsDone != null)
        setCallbackWhenCurrentTasksAreDone(taskWhenTaskListIsDone.callback);
      return t;
    }

    private T runTask(Func<T> task, Action<Exception> OnError)
    {
      newTaskStarted.InvokeIfNotNull();
      try {
        return task();
      }
      catch (Exception e) {
        // The exception goes to OnError, or to the log, asynchronously on the main thread, and the
        // task itself finishes with default(T).
        MainThread.InvokeAsync(() => {
          OnError.InvokeIfNotNull(e);
          if (OnError == null) Log.e(e);
        });
      }
      finally {
        lock (lockObj)
          fallbackRemainingCounter--;
      }

      return default(T);
    }


    /// <summary>
    ///   Will immediate cancel all running and pending tasks from this queue list.
    /// </summary>
    public void AbortAndCancelAllTasks()
    {
      // Cancels the shared token that every task and continuation of this queue was created with.
      cancellationTokenSource.Cancel();
    }
  }
}
