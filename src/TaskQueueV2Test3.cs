/*
 * Builds one TaskQueueV2 with parallelTasks workers and a fixed mix of plain tasks and
 * addTaskWhenAllTasksDone tasks, then adds additionalTaskCount more plain tasks. The first
 * OnFinishedLastTask handler throws. It is replaced only after the fixed tasks are queued, so an
 * early event shows up as an exception. The replacement counts calls in lastTaskCounter.
 */
using System;
using System.Threading;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using static CoreMainThreadExtensions;
using Debug = UnityEngine.Debug;

[Obsolete("Use TaskQueueV3 instead!", true)]
public class TaskQueueV2Test3 : MonoBehaviour {
	public int parallelTasks = 1;

	private void OnEnable() {
		MainThread.getInstance();

		TaskQueueV2<bool> q = new TaskQueueV2<bool>();

		q.OnFinishedLastTask = () => {
			throw new Exception("Should never be called");
		};
		q.start(parallelTasks);
		
		q.addTask(() => { return true; });
		q.addTask(() => {
			Thread.Sleep(200);
			return true;
		});
		
		q.addTaskWhenAllTasksDone(() => { return true; });
		
		q.addTask(() => { return true; });
		q.addTask(() => { return true; });
		q.addTask(() => { return true; });
		
		q.addTaskWhenAllTasksDone(() => { return true; });
		
		q.addTask(() => { return true; });
		
		q.addTaskWhenAllTasksDone(() => { return true; });
		q.addTaskWhenAllTasksDone(() => { return true; });
		q.addTaskWhenAllTasksDone(() => { return true; });
		q.addTaskWhenAllTasksDone(() => { return true; });
		
		q.OnFinishedLastTask = () => {
			lastTaskCounter++;
		};
		
		// These run after the handler swap. With the default of 0, nothing is added.
		for (int i = 0; i < additionalTaskCount; i++) {
			q.addTask(() => { return true; });
		}
	}

	public int lastTaskCounter = 0;
	public int additionalTaskCount = 0;
}
