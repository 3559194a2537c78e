using System;
using System.Collections.Generic;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Object = System.Object;

namespace RenraVo.SimpleUi.Util
{
  /// <summary>
  ///   Maximum parallel execute futures. if a futures execution is done, the next in list will be automatically executed.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  [Obsolete("Use TaskQueue instead", true)]
  public class FutureQueue<T>
  {
    /// <summary>
    /// One lock object shared by every FutureQueue instance of the same T, so queues of the same
    /// type serialize against each other.
    /// </summary>
    private static readonly object _lockObject = new object();

    private readonly List<Future<T>> tasks = new List<Future<T>>();
    private readonly int maxParallelTasks;
    private readonly int timeOutInMs;
    private readonly bool killAfterTimeout;
    private readonly bool autostart;

    private string id; //in case of multiple queues, to identify them


    private int activeTasks;
    private List<Future<T>> currentFutures;

    private  bool isRunning;
    public System.Action onStartingNextTask;
    private System.Action _OnFinishedLastTask;
    private bool triggerOnlyOnceOnFinishedLastTask = true;

    public System.Action OnFinishedLastTask
    {
      get { return _OnFinishedLastTask; }
      set
      {
        // Only logs when a different non-null callback replaces an existing one; clearing it with
        // null stays silent.
        if (_OnFinishedLastTask != null && value != null && value != _OnFinishedLastTask) {
          Log.e("Overriding FutureQueue.OnFinishedLastTask");
        }

        _OnFinishedLastTask = value;
      }
    }

    public FutureQueue(int maxParallelTasks = 1,
      bool autostart = true,
      int timeOutInMs = -1,
      bool killAfterTimeout = true,
      bool triggerOnlyOnceOnFinishedLastTask = true)
    {
      // Seeded from the clock ticks truncated to int; the id is only used in ToString to tell
      // queues apart.
      id = new System.Random((int) DateTime.Now.Ticks).NextId(8);
      this.maxParallelTasks = maxParallelTasks;
      this.timeOutInMs = timeOutInMs;
      this.killAfterTimeout = killAfterTimeout;
      this.autostart = autostart;
      this.triggerOnlyOnceOnFinishedLastTask = triggerOnlyOnceOnFinishedLastTask;


      // With autostart, tasks added before MainThread is ready stay pending; this listener starts
      // them on the next update once it is.
      if (autostart)
        EventBus.AddEventListener<MainThread>(this, "onMainThreadReady",
          OnThreadingSystemReadyFirstTime);
    }

    public override string ToString()
    {
      var sumFutures = currentFutures.isNullOrEmpty() ? 0 : currentFutures.Count;
      return "FutureQueue " + id + " with activeTasks=" + activeTasks
             + ", maxParallelTasks=" + maxParallelTasks
             + ", isRunning=" + isRunning
             + ", currentFutures.count=" + sumFutures;
    }

    public void OnThreadingSystemReadyFirstTime(MainThread t)
    {
      MonoCommandFactory.execOnNextUpdate(t, () => {
        // Re-checks isRunning so a queue already started by addTask is not started twice.
        if (autostart && !isRunning && tasks.Count > 0)
          start();
      });
    }


    /// <summary>
    ///   Will add the task at this position in queue and automatically execute them after mill seconds given in constructor.
    /// </summary>
    /// <param name="task">Will execute this on thread.</param>
    /// <param name="onSuccess">Will execute this on main thread.</param>
    /// <param name="onError">Will execute this on main thread.</param>
    /// <param name="timeOutInMs">Overrides the defaultTimeout.</param>
    /// <param name="insertPosition">If less than zero we will append at the end.</param>
    /// <returns></returns>
    public FutureQueue<T> addTask(Func<T> task,
      Action<T> onSuccess = null,
      Action<Exception> onError = null,
      int timeOutInMs = -1,
      int insertPosition = -1)
    {
      lock (_lockObject) {
        if (task == null) return this;
        Future<T> f = new Future<T>();
        // Completion callbacks release the slot and pull the next task, so at most
        // maxParallelTasks run and the queue refills itself.
        f.setTask(task).OnSuccess(t => {
          try {
            if (onSuccess != null)
              onSuccess(t);
          }
          catch (Exception e) {
            // An exception thrown by onSuccess is routed to onError as if the task itself had
            // failed, and the queue still advances.
            if (onError != null)
              onError(e);
            else
              Log.e(e);
          }
          handleAfterTask(f);
          // Passes this task's own timeout on, so the next dequeued task inherits it instead of
          // the constructor default unless it is negative.
          startNextTask(timeOutInMs);
        }).OnError(a => {
          if (onError != null)
            onError(f.error);
          else
            Log.e(f.error);
          handleAfterTask(f);
          startNextTask(timeOutInMs);
        });

        // insertPosition must not exceed tasks.Count or List.Insert throws inside the lock.
        if (insertPosition >= 0)
          tasks.Insert(insertPosition, f); //add in custom order
        else
          tasks.Add(f); //append

        if (autostart)
          start(timeOutInMs);
        return this;
      }
    }

    public int getSumCurrentThread()
    {
      // Throws if no task was ever started, because currentFutures is created lazily in
      // startNextTask.
      return currentFutures.Count;
    }

    private void handleAfterTask(Future<T> f)
    {
      // Runs outside _lockObject, so the counter and list are changed from whichever context fires
      // the future callbacks.
      activeTasks--;
      currentFutures.Remove(f);
      // Marks the queue idle once nothing is pending or running, so a later start() is needed to
      // resume.
      if (tasks.Count <= 0 && activeTasks <= 0)
        isRunning = false;
    }

    /// <summary>
    ///   Will immediate remove all running and pending tasks from this queue list.
    /// </summary>
    public void AbortAndCancelAllTasks()
    {
      lock (_lockObject) {
        try {
          tasks.Clear();
          isRunning = false;
          // With one-shot callbacks, aborting also drops the pending finish callback so it does
          // not fire for the cancelled batch.
          if (triggerOnlyOnceOnFinishedLastTask)
            OnFinishedLastTask = null;
          if (currentFutures != null) {
            currentFutures.ForEach(f => { f.AbortTask(); });
            currentFutures.Clear();
          }

          activeTasks = 0;
        }
        catch (Exception e) {
          Log.e(e);
        }
      }
    }

    private bool startNextTask(int timeOutInMs)
    {
      lock (_lockObject) {
        // Starts at most one task per call; start() loops until this returns false to fill all
        // free slots.
        if (isRunning && tasks.Count > 0 && activeTasks < maxParallelTasks) {
          //begin new Task
          activeTasks++;
          if (timeOutInMs < 0)
            timeOutInMs = this.timeOutInMs;
          Future<T> t = tasks.Dequeue();
          if (currentFutures == null) currentFutures = new List<Future<T>>();
          currentFutures.Add(t);
          if (onStartingNextTask != null) onStartingNextTask();
          t.startTask(timeOutInMs, killAfterTimeout);
          return true;
        }

        // Reached only when nothing could be started; fires when both pending and active counts
        // are zero, including a queue started with no tasks.
        if (OnFinishedLastTask != null && tasks.Count <= 0 && activeTasks <= 0) {
          OnFinishedLastTask();

          // Clearing after invoking makes the callback fire once per batch; set it again for the
          // next batch.
          if (triggerOnlyOnceOnFinishedLastTask)
            OnFinishedLastTask = null;
        }

        return false;
      }
    }


    ///<summary>
    ///  Shouldn't be manually called, use constructor autostart-parameter.
    ///</summary>
    public bool start(int timeOutInMs = -1)
    {
      // Returns false without touching state before MainThread is ready; the constructor listener
      // retries later.
      if (!MainThread.isReady) return false;
      if (tasks.Count > 0)
        isRunning = true;
      while (startNextTask(timeOutInMs)) { }

      return true;
    }


    /// <summary>
    ///   Stops the queue from continue executing pending functions. Not effecting the current running tasks.
    /// </summary>
    public void stop()
    {
      lock (_lockObject) {
        // Running futures still complete and call startNextTask, but the isRunning check stops
        // further dequeues.
        isRunning = false;
      }
    }

    public int getTasksCount()
    {
      return tasks.Count;
    }

    public bool hasPendingTasks()
    {
      return tasks.Count > 0 || activeTasks > 0;
    }
  }
}
