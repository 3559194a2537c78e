/*
 * Checks cancellation across two queues, each with a scheduler of nrOfParallelTasks (one by
 * default). q1 gets nrOfTasks short sleeps. q2's first task sleeps twice and then calls
 * q1.AbortAndCancelAllTasks, followed by nrOfTasks more sleeps. After q2's collected tasks finish,
 * awaiting q1's tasks is expected to throw, and that is logged as success.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace Tests.Threading
{
    public class TaskQueueV3Test6 : MonoBehaviour
    {
        public int nrOfParallelTasks = 1;
        public int nrOfTasks = 5;

        public int minMs = 20;
        public int maxMs = 100;

        private void OnEnable()
        {
            RunParallelTasksTest();
        }
        async Task RunParallelTasksTest()
        {
            var q1 = new TaskQueueV3<bool>(new QueuedTaskScheduler(nrOfParallelTasks));
            q1.OnFinishedLastTask = () =>
            {
                Log.e("Should never reach the OnFinishedLastTask of the first queue");
            };
            var tasks1 = new List<Task<bool>>();
            for (int i = 0; i < nrOfTasks; i++)
            {
                tasks1.Add(q1.addTask(() =>
                {
                    Thread.Sleep(calcRndDuration());
                    return true;
                }, null));
            }

            var q2 = new TaskQueueV3<bool>(new QueuedTaskScheduler(nrOfParallelTasks));
            q2.addTask(() =>
            {
                Thread.Sleep(calcRndDuration());
                Thread.Sleep(calcRndDuration());
                // With the defaults, q1 needs 5 × 20..99 = 100 to 495 ms in sequence, while this
                // abort fires after 40 to 198 ms, so q1 tasks can still be pending.
                q1.AbortAndCancelAllTasks();
                return true;
            }, null);
            q2.OnFinishedLastTask = () =>
            {
            };
            var tasks2 = new List<Task<bool>>();
            for (int i = 0; i < nrOfTasks; i++)
            {
                tasks2.Add(q2.addTask(() =>
                {
                    Thread.Sleep(calcRndDuration());
                    return true;
                }, null));
            }

            await Task.WhenAll(tasks2);

            try
            {
                // Task.WhenAll throws when any of its tasks faulted or was canceled, which sends
                // control to the catch below.
                await Task.WhenAll(tasks1);
            }
            catch (System.Exception ex)
            {
                Log.e("Task1 is not available anymore - Test ok");
            }
        }


        int calcRndDuration()
        {
            return new System.Random((int)System.DateTime.Now.Ticks).Next(minMs, maxMs);
        }
    }
}
