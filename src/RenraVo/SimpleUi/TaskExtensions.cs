/*
 * Extension methods on Task that run a continuation on Unity's main thread and log faulted tasks.
 * If the caller is already on the main thread, ContinueWithV2 schedules the continuation through
 * the current synchronization context. Otherwise it chains a continuation that passes the callback
 * to MainThread.InvokeAsync, then awaits a TaskCompletionSource that the callback completes or
 * faults. LogTaskErrors attaches a continuation that sends a faulted task's exception to Log.e.
 */
using System;
using System.Threading.Tasks;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi
{
	public static class TaskExtensions
	{
		public static async Task ContinueWithV2(this Task self,
		                                        Action<Task> continuationAction)
		{
			// FromCurrentSynchronizationContext needs a current synchronization context, and this
			// branch takes it from the main thread, so the continuation runs there.
			if (MainThread.isMainThread)
				await self.ContinueWith(continuationAction, TaskScheduler.FromCurrentSynchronizationContext());
			else
			{
				// s is completed inside the main-thread callback, so awaiting s.Task makes this
				// method finish only after continuationAction has run there, and it surfaces that
				// callback's exception to the caller.
				TaskCompletionSource<bool> s = new TaskCompletionSource<bool>();
				await self.ContinueWith(t => MainThread.InvokeAsync(() =>
				                                                    {
					                                                    try
					                                                    {
						                                                    continuationAction(t);
						                                                    s.SetResult(true);
					                                                    }
					                                                    catch (Exception e)
					                                                    {
						                                                    s.SetException(e);
						                                                    // The exception is recorded in s for the awaiting
						                                                    // caller and is also rethrown inside the main-thread
						                                                    // callback.
						                                                    throw;
					                                                    }
				                                                    }));
				await s.Task;
			}
		}

		/// <summary>
		/// Same flow as the non-generic overload; the continuation receives the typed
		/// Task&lt;T&gt;, so it can read the result.
		/// </summary>
		public static async Task ContinueWithV2<T>(this Task<T> self,
		                                           Action<Task<T>> continuationAction)
		{
			if (MainThread.isMainThread)
				await self.ContinueWith(continuationAction, TaskScheduler.FromCurrentSynchronizationContext());
			else
			{
				TaskCompletionSource<bool> s = new TaskCompletionSource<bool>();
				await self.ContinueWith(t => MainThread.InvokeAsync(() =>
				                                                    {
					                                                    try
					                                                    {
						                                                    continuationAction(t);
						                                                    s.SetResult(true);
					                                                    }
					                                                    catch (Exception e)
					                                                    {
						                                                    s.SetException(e);
						                                                    throw;
					                                                    }
				                                                    }));
				await s.Task;
			}
		}


		/// <summary>
		/// Fire-and-forget: the continuation runs on the default scheduler and logs only faulted
		/// tasks, so canceled or successful tasks pass silently; the void return means callers
		/// cannot await it.
		/// </summary>
		public static void LogTaskErrors(this Task self)
		{
			self.ContinueWith(task => {
				                  if (task.IsFaulted)
					                  Log.e(task.Exception);
			                  }
			                 );
		}
	}
}
