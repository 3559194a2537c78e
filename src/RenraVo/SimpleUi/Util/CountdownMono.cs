/*
 * Subtracts elapsed frame time in milliseconds each Update, and once the count reaches zero or
 * below it invokes the callback and calls aEx_RemoveFromParent; stopCountdown removes without
 * calling back.
 */
using System;
using UnityEngine;


namespace RenraVo.SimpleUi.Util
{
	public class CountdownMono : MonoBehaviour
	{
		[ReadOnly]
		public float countdownMs = -1;

		private Action callback;

		public void startCountdown(int countdownInMilliseconds, Action callback)
		{
			this.callback = callback;
			countdownMs = countdownInMilliseconds;
		}

		public void stopCountdown()
		{
			this.aEx_RemoveFromParent();
		}

		public void Update()
		{
			countdownMs -= Time.deltaTime * 1000f;
			if (countdownMs <= 0)
			{
				callback?.Invoke();
				this.aEx_RemoveFromParent();
			}
		}
	}
}
