/*
 * Uses the same worker pattern as the other TaskQueueV3 tests, but builds the queue through
 * TaskQueueV3.newDefaultScheduler and awaits it. OnEnable starts RunQueueTest without awaiting it,
 * GetListOfTasks collects the Task<bool> returned by each addTask, and Task.WhenAll resumes once
 * all of them have completed. Counter updates go through a static lock shared by every instance of
 * the component.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace Tests.Threading
{
    public class TaskQueueV3Test3 : MonoBehaviour
    {
        public int nrOfParallelTasks = 5;
        public int nrOfTasks = 10;

        public int minMs = 200;
        public int maxMs = 2500;

        [ReadOnly]
        public int finishedTasksCounter;

        static object lockObj = new object();

        private void OnEnable()
        {
            // The returned Task is not observed, so an exception inside RunQueueTest stays on that
            // Task instead of reaching OnEnable.
            RunQueueTest();
        }
        async Task RunQueueTest()
        {
            MainThread.getInstance();

            var q1 = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(nrOfParallelTasks));
            q1.OnFinishedLastTask = () =>
            {
            };

            var listOfAllTasks = GetListOfTasks(q1);

            await Task.WhenAll(listOfAllTasks);

            foreach (var task in listOfAllTasks)
            {
            }
            //when this line is reached, the task queue reached it's end: all tasks are finished - or aborted.
        }

        private List<Task<bool>> GetListOfTasks(TaskQueueV3<bool> q)
        {
            List<Task<bool>> tasks = new List<Task<bool>>();

            q.newTaskStarted = () =>
            {
            };

            for (int i = 0; i < nrOfTasks; i++)
            {
                // A fresh copy per iteration gives each lambda its own number, from 1 to
                // nrOfTasks.
                int nr = i + 1;
                tasks.Add(q.addTask(() =>
                {
                    return ExecuteTask(nr);
                }, null)
                );
            }

            return tasks;
        }

        private bool ExecuteTask(int nr)
        {
            bool isFinished = false;
            MainThread.InvokeAsync(() =>
            {
                Task.Factory.StartNew(() =>
                {
                    var duration = calcRndDuration();
                    // Waits up to one second for the lock. If the lock is not taken, the increment
                    // is skipped and the task number goes to Log.e, but the sleep and the
                    // completion flag still run.
                    if (System.Threading.Monitor.TryEnter(lockObj, 1000))
                    {
                        try
                        {
                            finishedTasksCounter++;
                        }
                        finally
                        {
                            // Reached only after TryEnter succeeded, so Exit always pairs with a
                            // held lock.
                            System.Threading.Monitor.Exit(lockObj);
                        }
                    }
                    else
                    {
                        Log.e("ignoring task: " + nr + ", it's still locked");
                    };
                    Thread.Sleep(duration);
                    isFinished = true;
                });
            });
            while (!isFinished)
            {
                Thread.Sleep(10);
            }
            return true;

        }

        int calcRndDuration()
        {
            return new System.Random((int)System.DateTime.Now.Ticks).Next(minMs, maxMs);
        }
    }
}
