/*
 * A pausable countdown that ticks ten times a second through a MainThread coroutine. On each tick
 * it reports elapsed and total seconds to onUpdate, and it calls onComplete on the last tick.
 * Pausing stops the coroutine but keeps the counts, so resume continues from where it stopped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.Util;

public class Timer
{

	private Coroutine coroutine;

	private int totalSeconds;
	private float currentSeconds;

	private int totalCounts;
	private int currentCounts;

	private Action<float,int> onUpdate;
	private Action onComplete;

	public static Timer createTimer(int seconds, Action<float, int> onUpdate, Action onComplete)
	{
		var timer = new Timer(seconds, onUpdate, onComplete);
		timer.resume();
		return timer;
	}

	/// <summary>
	/// Field initializers run before the constructor body, so totalCounts is always computed with
	/// 10.
	/// </summary>
	private int repPerSecond = 10;
	public Timer(int seconds, Action<float, int> onUpdate, Action onComplete)
	{
		currentSeconds = 0;
		currentCounts = 0;

		totalSeconds = seconds;
		// For example, 3 seconds gives 30 ticks.
		totalCounts = seconds * repPerSecond;

		this.onUpdate = onUpdate;
		this.onComplete = onComplete;
	}

	public void pause()
	{
		if (coroutine != null)
		{
			MainThread.getInstance().StopCoroutine(coroutine);
			coroutine = null;
		}
	}

	public void resume()
	{
		if (coroutine != null)
			return;

		// A finished or zero-second timer calls onComplete at once on resume, and does so again on
		// every further resume.
		if (totalCounts - currentCounts == 0)
		{
			onComplete?.Invoke();
			pause();
			return;
		}

		// Passes the remaining tick count and the tick rate, so a resumed timer schedules only the
		// ticks still left.
		coroutine = MainThread.getInstance().execOnNextFrame(() =>
		{
			currentSeconds += 1.0f / repPerSecond;
			currentCounts++;

			// On the last tick, onUpdate gets the final time before onComplete runs, and then the
			// coroutine is cleared.
			if (totalCounts == currentCounts)
			{
				onUpdate?.Invoke(currentSeconds, totalSeconds);
				onComplete?.Invoke();
				pause();
				return;
			}

			onUpdate?.Invoke(currentSeconds, totalSeconds);

		}, totalCounts - currentCounts, repPerSecond, 0);
	}

	public void destroy() => pause();
}
