/*
 * Drives TaskQueueV2 from a MonoBehaviour. OnEnable starts a one-worker queue and adds two tasks,
 * a task via addTaskWhenAllTasksDone, and then a four-second task. OnFinishedLastTask calls are
 * counted in lastTaskCounter. The addTaskWhenAllTasksDone task sets finishedFirstStep and calls
 * Update directly, and Update enqueues a second batch of plain and addTaskWhenAllTasksDone tasks.
 */
using System;
using System.Threading;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using static CoreMainThreadExtensions;

[Obsolete("Use TaskQueueV3 instead!", true)]
public class TaskQueueV2Test2 : MonoBehaviour {
	private TaskQueueV2<bool> q;

	public bool finishedFirstStep = false;

	private void OnEnable() {
		MainThread.getInstance();

		q = new TaskQueueV2<bool>();
		q.start(1);

		q.addTask(() => { return true; });
		q.addTask(() => {
			Thread.Sleep(200);
			return true;
		});
		
		q.addTaskWhenAllTasksDone(() => {
			finishedFirstStep = true;
			Update();
			return true;
		});
		
		q.addTask(() => {
			Thread.Sleep(4000);
			return true;
		});

		q.OnFinishedLastTask = () => {
			lastTaskCounter++;
		};
	}

	private void Update() {
		if (!finishedFirstStep) {
			return;
		}
		// Clearing the flag first means the second batch is added once each time the flag is set,
		// whether Update runs from the task or from Unity's frame loop.
		this.finishedFirstStep = false;

		q.addTask(() => { return true; });
		q.addTask(() => { return true; });
		
		q.addTaskWhenAllTasksDone(() => { return true; });
		
		q.addTask(() => { return true; });
		
		q.addTaskWhenAllTasksDone(() => { return true; });
		q.addTaskWhenAllTasksDone(() => { return true; });
		q.addTaskWhenAllTasksDone(() => { return true; });
		q.addTaskWhenAllTasksDone(() => { return true; });
	}

	public int lastTaskCounter = 0;
}
