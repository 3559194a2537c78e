/*
 * Stress-runs TaskQueueV3 on one shared scheduler limited to maxParallelThreads. OnEnable starts
 * queuesRunningInParallel chains. Each chain runs nrOfSequentialQueues queues one after another,
 * starting the next from the previous queue's OnFinishedLastTask. Every queue gets
 * taskCountToAddPerQueue tasks that each sleep taskDurationInMs. The adder sometimes waits for the
 * tasks added so far before adding more. lastTaskCounter counts finished queues, so the defaults
 * of 4 chains with 1 queue each end at 4.
 */
using System;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.android;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.CollectionView;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TaskQueueV3Test5 : MonoBehaviour
{
    [ReadOnly] 
    public int lastTaskCounter;
    public int maxParallelThreads = 5, taskCountToAddPerQueue = 6, queuesRunningInParallel = 4, nrOfSequentialQueues = 1, taskDurationInMs= 10;
    private TaskScheduler taskScheduler;

    private void OnEnable()
    {
        MainThread.getInstance();

        // All queues share this scheduler, so the thread limit applies across every chain
        // together.
        taskScheduler = TaskQueueV3<bool>.newDefaultScheduler(maxParallelThreads);
        for (int i = 0; i < queuesRunningInParallel; i++)
        {
            startMultipleQueuesRecursively(nrOfSequentialQueues, () => { });
        }
    }

    private void startMultipleQueuesRecursively(int nrOfQueuesToStart, Action allchainedQueuesFinished)
    {
        fillAndRunQueue(() =>
        {
            // The count goes down by one per finished queue. Starting from 3 runs queues at 3, 2
            // and 1, then calls the final callback.
            if (nrOfQueuesToStart > 1)
            {
                startMultipleQueuesRecursively(nrOfQueuesToStart - 1, allchainedQueuesFinished);
            }
            else
            {
                allchainedQueuesFinished();
            }
        });
    }

    private void fillAndRunQueue(Action onFinished)
    {
        var q = new TaskQueueV3<bool>(taskScheduler);
        q.OnFinishedLastTask = () =>
        {
            // Interlocked keeps the increment atomic if finish callbacks from several queues
            // overlap.
            Interlocked.Increment(ref lastTaskCounter);
            onFinished();
        };
        // The returned task is not awaited, so this method returns while tasks are still being
        // added.
        fillQueueWithSomeTasks(q, taskCountToAddPerQueue);
    }

    private async Task fillQueueWithSomeTasks(TaskQueueV3<bool> q, int count)
    {
        var rnd = new System.Random();

        var collectedTasks = new List<Task<bool>>();

        for (int i = 0; i < count; i++)
        {
            var task = q.addTask(() =>
            {
                System.Threading.Thread.Sleep(taskDurationInMs);
                return true;
            });

            collectedTasks.Add(task);

            // At a random point the adder waits for the current batch and pauses. This splits a
            // queue's tasks into batches with gaps between them.
            if (rnd.NextBool())
            {
                await Task.WhenAll(collectedTasks);
                System.Threading.Thread.Sleep(taskDurationInMs);
                collectedTasks.Clear();
            }
        }
    }
}
