/*
 * Same chained-queue stress test on one shared scheduler, with randomized ordering. Each queue
 * gets its OnFinishedLastTask handler before any start call. On a coin flip, start is called
 * before any tasks exist, and it is always called again after filling. That second call sometimes
 * lands on an already started queue. While filling, addTaskWhenAllTasksDone tasks are randomly
 * mixed in among the sleeping tasks. lastTaskCounter counts finished queues across all chains.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using static CoreMainThreadExtensions;

[Obsolete("Use TaskQueueV3 instead!", true)]
public class TaskQueueV2Test5 : MonoBehaviour {
	public int maxParallelThreads = 5;
	public int taskCountToAddPerQueue = 6;
	public int queuesRunningInParallel = 4;
	public int nrOfSequentialQueues = 1;
	public int taskDurationInMs = 10;

	private TaskScheduler taskScheduler;

	private void OnEnable() {
		MainThread.getInstance();

		taskScheduler = TaskQueueV2<bool>.newDefaultScheduler(maxParallelThreads);

		for (int i = 0; i < queuesRunningInParallel; i++) {
			startMultipleQueuesRecursively(nrOfSequentialQueues, () => { });
		}
	}

	private void startMultipleQueuesRecursively(int nrOfQueuesToStart, Action allchainedQueuesFinished) {
		fillAndRunQueue(() => {
			if (nrOfQueuesToStart > 1) {
				startMultipleQueuesRecursively(nrOfQueuesToStart - 1, allchainedQueuesFinished);
			}
			else {
				allchainedQueuesFinished();
			}
		});
	}

	private void fillAndRunQueue(Action onFinished) {
		var q = new TaskQueueV2<bool>(taskScheduler);
		q.OnFinishedLastTask = () => {
			Interlocked.Increment(ref lastTaskCounter);
			onFinished();
		};
		
		System.Random randomGenerator = new System.Random();
		// On a coin flip, the queue starts empty so that tasks are added while it is running.
		if (randomGenerator.NextBool()) { 
			q.start(maxParallelThreads);
		}
		
		fillQueueWithSomeTasks(q, taskCountToAddPerQueue);

		// Runs whether or not the queue was already started above.
		q.start(maxParallelThreads);
	}

	private void fillQueueWithSomeTasks(TaskQueueV2<bool> q, int count) {
		System.Random randomGenerator = new System.Random();
		for (int i = 0; i < count; i++) {
			q.addTask(() => {
				Thread.Sleep(taskDurationInMs);
				return true;
			});

			// The addTaskWhenAllTasksDone task is skipped on a coin flip, or when
			// getUnfinishedConsumerTaskCount reports zero or fewer.
			if (!randomGenerator.NextBool() || q.getUnfinishedConsumerTaskCount() <= 0) {
				continue;
			}
			q.addTaskWhenAllTasksDone(() => {
				Thread.Sleep(taskDurationInMs);
				return true;
			});
		}
	}

	[ReadOnly]
	public int lastTaskCounter = 0;
}
