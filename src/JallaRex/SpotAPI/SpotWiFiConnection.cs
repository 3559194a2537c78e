/*
 * Implements the callback-based IBotApi. Its one method that does work is a private helper:
 * asyncWaitFor starts a coroutine on the MainThread instance, the coroutine waits the given number
 * of seconds, and then it hands control to the completion callback. Because Unity steps coroutines
 * on its main thread, that callback runs there rather than on the caller's thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elraria.Api;
using Elraria.Api.GraphNav;
using UnityEngine;
using RenraVo.SimpleUi.Util;
using UnityEngine.UI;

namespace JallaRex.SpotAPI
{
	public class SpotWiFiConnection : IBotApi
	{
		public SpotWiFiConnection()
		{
		}
		
		public void setup(string appToken, string certificates)
		{
		}

		public void discover(Action<string, BotError> completion)
		{
		}
		
		public void connect(string ip, string user, string password, Action<BotError> completion)
		{
		}

		public void disconnect(Action<BotError> completion)
		{
		}
		
		public void getInternalMap(Action<string, BotError> completion)
		{
		}

		public void setInternalMap(List<string> waypointsID, List<string> edgesID, Action<BotError> completion)
		{
		}
		
		public void saveLocation(Action<string, BotError> completion)
		{
		}

		public void moveToLocation(string locationID, Action<string, BotError> completion)
		{
		}

		public void waitAtLocation(double seconds, Action<string, BotError> completion)
		{
		}

		public void missionStatus(int missionID, Action<string> completion)
		{
		}

		public void playMission(int missionID, Action<string, BotError> completion)
		{
		}

		public void pullStatus(Action<string, BotError> completion)
		{
		}

		public void stop(Action<BotError> completion)
		{
		}

		/// <summary>
		/// The delay is in whole seconds, so a call with 2 waits two seconds of scaled time and
		/// then runs the completion, while a fractional delay cannot be expressed.
		/// </summary>
		private void asyncWaitFor(int seconds, Action completion)
		{
			// StartCoroutine needs a MonoBehaviour, so the wait runs on the MainThread instance
			// and ends early if that object is destroyed or deactivated.
			MainThread.getInstance().StartCoroutine(asyncWaitForCoroutine(seconds, completion));
		}

		private IEnumerator asyncWaitForCoroutine(int sec, Action completion)
		{
			// WaitForSeconds counts scaled time, so the completion never runs while Time.timeScale
			// is 0.
			yield return new WaitForSeconds(sec);
			completion.InvokeIfNotNull();
		}
	}
}
