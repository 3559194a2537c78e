/*
 * Runs nrOfTasks async jobs through addBackgroundTask, then waits on all returned tasks. Each job
 * blocks its thread for a second, awaits a short random delay, and then awaits
 * UcRest.InternetConnectionHelper.hasInternetV2 with 1.5f, ignoring the outcome.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

namespace Tests.Threading
{
    public class TaskQueueV3Test7 : MonoBehaviour
    {
        public int nrOfParallelTasks = 1;
        public int nrOfTasks = 5;

        public int minMs = 20;
        public int maxMs = 100;

        private void OnEnable()
        {
            RunTasksIsInternetAvailableTest();
        }
        async Task RunTasksIsInternetAvailableTest()
        {
            var q1 = new TaskQueueV3<bool>(new QueuedTaskScheduler(nrOfParallelTasks));
            q1.OnFinishedLastTask = () => {
                Log.e("OnFinishedLastTask");
            };
            var tasks = new List<Task<bool>>();
            for (int i = 0; i < nrOfTasks; i++)
            {
                addTestTask(q1, tasks, i);
            }

            await Task.WhenAll(tasks);
            Log.e("Task.WhenAll finished");
        }

        /// <summary>
        /// Taking i as a parameter gives each lambda its own copy of the loop index.
        /// </summary>
        private void addTestTask(TaskQueueV3<bool> q1, List<Task<bool>> tasks, int i)
        {
            tasks.Add(q1.addBackgroundTask(async () =>
            {
                return await newTask(i + 10);
            }));
        }
        async Task<bool> newTask(int i)
        {
            // Wait blocks the running thread, unlike the awaited delay on the next line, which
            // yields it.
            Task.Delay(1000).Wait();
            await Task.Delay(calcRndDuration());
            await UcRest.InternetConnectionHelper.hasInternetV2(1.5f);
            return true;
        }

        int calcRndDuration()
        {
            return new System.Random((int)System.DateTime.Now.Ticks).Next(minMs, maxMs);
        }
    }
}
