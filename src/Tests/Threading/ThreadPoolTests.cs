/*
 * Two thread-pool tests. ThreadPoolTest1 hands nrOfTodos random sleeps of 20 to 399 ms to
 * SimpleThreadPool.runTasks, with a cap of maxParallelTasks and a completion callback.
 * ThreadPoolTest2 fills a ThreadQueue with two numbered batches and assigns OnFinishedLastTask
 * three times, after every task is already queued.
 */
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks.Schedulers;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace Tests.Threading
{
    public class ThreadPoolTest1 : MonoBehaviour
    {
        public int minMs = 20;
        public int maxMs = 400;
        public int nrOfTodos = 100;
        public int maxParallelTasks = 5;

        public void OnEnable()
        {
            var todos = new List<Action>();

            System.Random random = new System.Random();

            for (int i = 0; i < nrOfTodos; i++)
            {
                todos.Add(() =>
                {
                    Thread.Sleep(random.Next(minMs, maxMs));
                });
            }

            SimpleThreadPool.runTasks(todos, maxParallelTasks, () => {
                Debug.LogError("All tasks done");
            });
        }
    }

    public class ThreadPoolTest2 : MonoBehaviour
    {
        public int nrOfParallelTasks = 5;
        public int nrOfTasks = 100;

        public int minMs = 200;
        public int maxMs = 2500;

        [ReadOnly]
        public int finishedTasksCounter;

        private void OnEnable()
        {
            MainThread.getInstance();
            finishedTasksCounter = 0;

            var queue = new ThreadQueue(nrOfParallelTasks);
            queue.newTaskStarted = () =>
            {
            };

            for (int i = 0; i < nrOfTasks; i++)
            {
                int nr = i + 1;
                queue.addTask(() =>
                {
                    executeTask(nr);
                }, null);
            }

            // With nrOfTasks = 100, this batch carries numbers 101 to 200, continuing after the
            // first batch's 1 to 100.
            for (int i = nrOfTasks; i < 2 * nrOfTasks; i++)
            {
                int nr = i + 1;
                queue.addTask(() =>
                {
                    executeTask(nr);
                }, null);
            }

            queue.OnFinishedLastTask = () =>
            {
                Debug.LogError("This should never be called");
            };

            queue.OnFinishedLastTask = () =>
            {
                Debug.LogError("This should never be called");
            };

            // Shows the counter in a Toast and then increments it, so the value shown does not
            // include this call.
            queue.OnFinishedLastTask = () =>
            {
                Toast.show("OnFinishedLastTask with finishedTasksCounter=" + finishedTasksCounter, 16, 1.5f, false);
                finishedTasksCounter++;
            };
        }

        /// <summary>
        /// Runs on a queue worker. The main thread starts a Future whose task sleeps 200 to 2499 ms
        /// and sets isFinished, while the worker polls every 10 ms. The counter is bumped only
        /// after the flag is seen, and the queued lambda drops the bool result.
        /// </summary>
        private bool executeTask(int nr)
        {
            bool isFinished = false;
            MainThread.InvokeAsync(() =>
            {
                new Future<bool>().setTask(() =>
                {
                    Thread.Sleep(new System.Random((int)System.DateTime.Now.Ticks).Next(minMs, maxMs));
                    isFinished = true;
                    return true;
                }).startTask(-1, true);
            }, false);
            while (!isFinished)
            {
                Thread.Sleep(10);
            }
            Interlocked.Increment(ref finishedTasksCounter);
            return true;
        }
    }
}
