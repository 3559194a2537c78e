/*
 * Start runs FutureQueue scenarios, each enabled by an inspector flag. The scenarios are ten short
 * tasks added before start, and a chain of queues in which each OnFinishedLastTask builds the next
 * queue. A third queues tasks that fail alternately in the work or in the second delegate. The
 * last starts a queue before adding tasks and logs each OnFinishedLastTask call.
 */
using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Random = System.Random;

namespace Tests.Threading {
	[Obsolete("Uses the old FutureQueue which is not used anymore")]
	public class FutureQueueTest2 : MonoBehaviour {
		public bool run_testInsertTaskMethod = true;
		public bool run_testChainedFutureQueues = true;
		public int iterations_run_testChainedFutureQueues = 100;
		public bool run_testOnFinishedLastTaskEvent = true;
		public int queueCount_testOnFinishedLastTaskEvent = 13;
		public int parallelCount_testOnFinishedLastTaskEvent = 4;
		public bool run_testOnFinishedLastTaskEvent2 = false;
		public bool run_testExceptionFailLogic = true;
		public int taskCount_testExceptionFailLogic = 40;

		// Use this for initialization
		void Start() {
			if (run_testInsertTaskMethod) {
				testInsertTaskMethod();
			}

			if (run_testChainedFutureQueues) {
				testChainedFutureQueues(iterations_run_testChainedFutureQueues, () => { });
			}

			if (run_testExceptionFailLogic) {
				testExceptionFailLogic(taskCount_testExceptionFailLogic);
			}

			if (run_testOnFinishedLastTaskEvent2) {
				testOnFinishedLastTaskEvent2();
			}
		}

		private void testInsertTaskMethod() {
			FutureQueue<bool> fq = new FutureQueue<bool>(1, false);
			for (int i = 0; i < 10; i++) {
				fq.addTask(() => {
						System.Threading.Thread.Sleep(10);
						return true;
					}, null, null, -1, 0);
			}

			fq.start();
		}

		/// <summary>
		/// The counters travel as parameters. Each queue's handler increments
		/// counterOnFinishedLastTask, and below nrOfIterations it builds the next queue with it.
		/// Example: nrOfIterations 3 builds queues with counters 0, 1 and 2. The third raises its
		/// counter to 3 and calls fullyComplete.
		/// </summary>
		private void testChainedFutureQueues(int nrOfIterations, Action fullyComplete, int counterOnFinishedLastTask = 0,
			int counterTestChainedFutureQueuesCalled = 0) {
			counterTestChainedFutureQueuesCalled++;
			Random random = new Random((int)System.DateTime.Now.Ticks);
			// The second constructor argument is chosen at random for each queue.
			FutureQueue<bool> fq = new FutureQueue<bool>(4, random.NextBool());
			fq.OnFinishedLastTask = () => {
				counterOnFinishedLastTask++;
				if (counterOnFinishedLastTask < nrOfIterations) {
					testChainedFutureQueues(nrOfIterations, fullyComplete, counterOnFinishedLastTask,
						counterTestChainedFutureQueuesCalled);
				}
				else {
					fullyComplete();
				}
			};
			// random.Next(10) yields 0 to 9 tasks, so some queues get no tasks at all.
			for (int i = 0, nrOfTasks = random.Next(10); i < nrOfTasks; i++) {
				fq.addTask(() => {
					System.Threading.Thread.Sleep(10);
					return true;
				});
			}

			fq.start();
		}

		private static void testOnFinishedLastTaskEvent2() {
			// A local captured by the handler, so the count is per call of this method.
			int OnFinishedLastTaskCounter = 0;
			FutureQueue<bool> fq = new FutureQueue<bool>();
			fq.OnFinishedLastTask = () => {
				OnFinishedLastTaskCounter++;
				Debug.LogError("OnFinishedLastTask OnFinishedLastTaskCounter=" + OnFinishedLastTaskCounter);
			};
			// start is called before any task is added, so tasks arrive at a running queue.
			fq.start();
			fq.addTask(() => true);
			fq.addTask(() => true);
			fq.addTask(() => true);
		}

		private void testExceptionFailLogic(int taskCount) {
			FutureQueue<bool> fq = new FutureQueue<bool>();
			// i steps by 2 and each pass adds two tasks, so 40 gives T0 to T39. An odd count adds
			// one task more than asked.
			for (int i = 0; i < taskCount; i += 2) {
				addTaskThatFailsInBgThread(fq, "T" + i);
				addTaskThatFailsInMainThread(fq, "T" + (i + 1));
			}
		}

		/// <summary>
		/// The work returns true, so the exception comes from the second delegate. The third
		/// delegate takes the exception and does nothing.
		/// </summary>
		private static void addTaskThatFailsInMainThread(FutureQueue<bool> q, string n) {
			Exception exception = new Exception(n);
			q.addTask(() => {
				System.Threading.Thread.Sleep(50);
				return true;
			}, (a) => { throw exception; }, (e) => { });
		}

		/// <summary>
		/// The work throws. If the second delegate runs anyway, it logs an error naming the task.
		/// </summary>
		private void addTaskThatFailsInBgThread(FutureQueue<bool> q, string n) {
			Exception exception = new Exception(n);
			q.addTask(() => {
				System.Threading.Thread.Sleep(50);
				throw exception;
			}, (a) => { fail(n + " done successfully"); }, (e) => { });
		}

		private void fail(string errorText) {
			Debug.LogError(errorText);
		}
	}
}
