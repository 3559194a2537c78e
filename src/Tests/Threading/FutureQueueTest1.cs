/*
 * Runs nrOfTasks tasks through a FutureQueue limited to nrOfParallelTasks. Each task posts work to
 * the main thread, and that work starts a background task that sleeps a random time between minMs
 * and maxMs. The queued task then busy-waits in 10 ms steps until that work sets isFinished.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using static CoreMainThreadExtensions;

namespace Tests.Threading {
	[Obsolete("FutureQueue is obsolete")]
	public class FutureQueueTest1 : MonoBehaviour {
		public int nrOfParallelTasks = 5;
		public int nrOfTasks = 10;
		public int minMs = 200, maxMs = 2500;

		[ReadOnly]
		public int finishedTasksCounter = 0;

		private void OnEnable() {
			FutureQueue<bool> q = new FutureQueue<bool>(nrOfParallelTasks);
			// The counter rises once per finished task and once per OnFinishedLastTask call: 10
			// tasks and one event give 11.
			finishedTasksCounter = 0;
			q.OnFinishedLastTask = () => {
				finishedTasksCounter++;
			};
			for (int i = 0; i < nrOfTasks; i++) {
				// nr is copied per iteration so each lambda captures its own value rather than the
				// shared loop variable.
				int nr = i + 1;
                q.addTask(() => executeTask(nr));
			}
		}

		private bool executeTask(int nr) {
			bool isFinished = false;
			MainThread.InvokeAsync(() => {
				Task.Factory.StartNew(() => {
					Thread.Sleep(new System.Random((int)DateTime.Now.Ticks).Next(minMs, maxMs));
					Interlocked.Increment(ref finishedTasksCounter);
					isFinished = true;
				});
			});

			while (!isFinished) {
				Thread.Sleep(10);
			}

			return true;
		}
	}
}
