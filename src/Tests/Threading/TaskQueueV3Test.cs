/*
 * Exercises TaskQueueV3 on a QueuedTaskScheduler capped at nrOfParallelTasks. simpleTest queues
 * nrOfTasks random sleeps and starts complexTest from its OnFinishedLastTask handler. complexTest
 * queues one batch, assigns OnFinishedLastTask three times, then queues a second batch of the same
 * size. finishedTasksCounter is shared by both tests and reset at the start of each.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace Tests.Threading
{
    public class TaskQueueV3Test : MonoBehaviour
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
            MainThread.getInstance();
            simpleTest(() => {
                complexTest();
            });
        }

        void simpleTest(System.Action onDone)
        {
            var q1 = new TaskQueueV3<bool>(new QueuedTaskScheduler(nrOfParallelTasks));


            // Set before any task is added, so the handler is already in place when the last task
            // completes.
            q1.OnFinishedLastTask = () =>
            {
                onDone();
            };

            finishedTasksCounter = 0;
            for (int i = 0; i < nrOfTasks; i++)
            {
                q1.addTask(() =>
                {
                    Thread.Sleep(calcRndDuration());
                    Interlocked.Increment(ref finishedTasksCounter);
                    return true;
                }, null);
            }
        }

        void complexTest()
        {
            var q1 = new TaskQueueV3<bool>(new QueuedTaskScheduler(nrOfParallelTasks));

            q1.newTaskStarted = () =>
            { 
            };

            finishedTasksCounter = 0;
            for (int i = 0; i < nrOfTasks; i++)
            {
                // Copies the index on each iteration because a for-loop variable is shared across
                // iterations, and the lambda would otherwise read its later value.
                int nr = i + 1;
                q1.addTask(() =>
                {
                    return executeTask(nr);
                }, null);
            }

            q1.OnFinishedLastTask = () =>
            {
                Debug.LogError("This should never be called");
            };

            q1.OnFinishedLastTask = () =>
            {
                Debug.LogError("This should never be called");
            };

            // Only this last handler counts; the two before it log an error if called.
            q1.OnFinishedLastTask = () =>
            {
                Interlocked.Increment(ref finishedTasksCounter);
            };

            for (int i = 0; i < nrOfTasks; i++)
            {
                int nr = i + 1;
                q1.addTask(() =>
                {
                    return executeTask(nr);
                }, null);
            }
        }

        /// <summary>
        /// Runs on a queue worker. It posts to the main thread, which starts a thread-pool task
        /// that counts and sleeps, while the worker polls isFinished every 10 ms. This keeps the
        /// queue slot occupied until the inner task ends.
        /// </summary>
        private bool executeTask(int nr)
        {
            bool isFinished = false;
            MainThread.InvokeAsync(() =>
            {
                Task.Factory.StartNew(() =>
                {
                    var duration = calcRndDuration();
                    Interlocked.Increment(ref finishedTasksCounter);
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

        /// <summary>
        /// Next excludes its upper bound, so the defaults give 200 to 2499 ms; the seed is the
        /// current tick count truncated to int.
        /// </summary>
        int calcRndDuration()
        {
            return new System.Random((int)System.DateTime.Now.Ticks).Next(minMs, maxMs);
        }
    }
}
