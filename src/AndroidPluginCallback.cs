/*
 * Bridges a Java callback interface to C#. Java calls onSuccess or onError through this
 * AndroidJavaProxy, and each call runs the action registered earlier with setOnSucc or setOnErr.
 */
using System;
using UnityEngine;


public class AndroidPluginCallback : AndroidJavaProxy {

	Action onSucc;
	Action<string> onErr;

	public AndroidPluginCallback() : base("com.torvanor.unity.callback.PluginCallback") { }

	public void setOnSucc(Action onSuccess)
	{
		onSucc = onSuccess;
	}

	public void setOnErr(Action<string> onError)
	{
		onErr = onError;
	}

	/// <summary>
	/// The success string from Java is dropped; only the stored action runs.
	/// </summary>
	public void onSuccess(string success)
	{
		onSucc.InvokeIfNotNull();
	}

	public void onError(string errorMessage)
	{
		onErr.InvokeIfNotNull(errorMessage);
	}
}
