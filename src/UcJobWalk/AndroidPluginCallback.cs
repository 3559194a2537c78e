/*
 * Lets Java code report success or failure into C#, forwarding each callback to a handler delegate
 * registered beforehand through setOnSucc or setOnErr.
 */
using System;
using UnityEngine;

namespace UcJobWalk
{
	public class AndroidPluginCallback : AndroidJavaProxy
	{
		Action onSucc;
		Action<string> onErr;

		/// <summary>
		/// Java calls reach onSuccess and onError by method name, so those names must match the
		/// interface named here.
		/// </summary>
		public AndroidPluginCallback() : base("com.torvanor.unity.callback.PluginCallback")
		{
		}

		public void setOnSucc(Action onSuccess)
		{
			onSucc = onSuccess;
		}

		public void setOnErr(Action<string> onError)
		{
			onErr = onError;
		}

		public void onSuccess (string success)
		{
			onSucc.InvokeIfNotNull();
		}

		public void onError (string errorMessage)
		{
			onErr.InvokeIfNotNull (errorMessage);
		}
	}
}
