/*
 * Stress-runs many TaskQueueV2 instances on one scheduler created with parallelThreads. OnEnable
 * starts queuesRunningInParallel chains. In each chain, nrOfSequentialQueues queues run one after
 * another, because each queue's OnFinishedLastTask starts the next. Every queue gets
 * taskCountToAddPerQueue sleeping tasks and adds one to lastTaskCounter when it finishes. With the
 * defaults, that is 4 chains of 1 queue.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using static CoreMainThreadExtensions;

[Obsolete("Use TaskQueueV3 instead!", true)]
public class TaskQueueV2Test4 : MonoBehaviour {
	public int parallelThreads = 5;
	public int taskCountToAddPerQueue = 6;
	public int queuesRunningInParallel = 4;
	public int nrOfSequentialQueues = 1;
	public int taskDurationInMs = 10;

	private TaskScheduler taskScheduler;

	private void OnEnable() {
		MainThread.getInstance();

		taskScheduler = TaskQueueV2<bool>.newDefaultScheduler(parallelThreads);

		for (int i = 0; i < queuesRunningInParallel; i++) {
			startMultipleQueuesRecursively(nrOfSequentialQueues, () => { });
		}
	}

	/// <summary>
	/// Example: a count of 3 runs queues with counts 3, 2 and 1. The last one calls
	/// allchainedQueuesFinished.
	/// </summary>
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
		
		fillQueueWithSomeTasks(q, taskCountToAddPerQueue);
		
		q.start(parallelThreads);
		
		// The handler is attached after the tasks are queued and start is called.
		q.OnFinishedLastTask = () => {
			// Interlocked is used because queues sharing the scheduler can finish concurrently.
			Interlocked.Increment(ref lastTaskCounter);
			onFinished();
		};

	}

	private void fillQueueWithSomeTasks(TaskQueueV2<bool> q, int count) {
		for (int i = 0; i < count; i++) {
			q.addTask(() => {
				Thread.Sleep(taskDurationInMs);
				return true;
			});
		}
	}

	[ReadOnly]
	public int lastTaskCounter = 0;
}
