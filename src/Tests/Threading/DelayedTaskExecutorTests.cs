/*
 * Drives DelayedTaskExecutor from a coroutine under a single key. After a two-second wait it
 * submits one long action, then half a second later ten submissions from thread-pool tasks, and
 * after another half second one more from the coroutine. Elapsed times are logged around the
 * second action. AssertCorrectOrder holds two counters that its methods increment.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace Tests.Threading
{
    public class AssertCorrectOrder
    {
        int counter = 0;
        int currentStep = 0;

        public void assertStep(int step)
        {
            Interlocked.Increment(ref currentStep);
        }
        public void assertStep(int step, string message)
        {
            currentStep++;
        }

        public void count()
        {
            Interlocked.Increment(ref counter);
        }
        public int getCurrentCount()
        {
            return counter;
        }
    }
    public class DelayedTaskExecutorTests : MonoBehaviour
    {
        string key = "DelayedTaskExecutorTests";

        private void OnEnable()
        {
            // Called here on the main thread, before any thread-pool task is started.
            MainThread.getInstance();
            StartCoroutine(runTest());
        }

        IEnumerator runTest()
        {
            var timer = new StopwatchV2("Timer");

            yield return new WaitForSeconds(2);

            // The delay is 100 here and 1000 below, and each action sleeps two seconds, so later
            // submissions for the same key arrive while earlier ones may still be running.
            DelayedTaskExecutor.instance(true).addDelayedTask(key, 100, () => {
                Thread.Sleep(2000);
            });
            yield return new WaitForSeconds(0.5f);
            for (int i=0; i<10; i++)
            {
                Task.Factory.StartNew(() => {
                    DelayedTaskExecutor.instance(true).addDelayedTask(key, 1000, () => {
                        Log.e("starting second action at " + timer.ElapsedMillisecondsString);
                        Thread.Sleep(2000);
                        Log.e("Executed second action at " + timer.ElapsedMillisecondsString);
                    });
                });
            }

            yield return new WaitForSeconds(0.5f);
            DelayedTaskExecutor.instance(true).addDelayedTask(key, 1000, () => {
                Thread.Sleep(2000);
            });

            yield return null;
        }
    }
}
