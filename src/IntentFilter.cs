/*
 * Broadcasts launch arguments on the EventBus under OnIntentFilter. When the app regains focus, it
 * reads the process command-line arguments and broadcasts each one not yet recorded. An argument
 * is recorded only when its broadcast reports success, so one that failed is tried again on the
 * next focus. The record is cleared on each enable. Native plugins can also push data through
 * OnIntentFilter, which broadcasts directly without touching the record.
 */
using System.Collections.Generic;
using UnityEngine;
using RenraVo.SimpleUi.Util;

public class IntentFilter : MonoBehaviour
{
	public const string EVENT_ON_INTENT_FILTER = "OnIntentFilter";
	const string GO_NAME = "IntentFilter";
	//https://stackoverflow.com/questions/5954599/uniquehashset-for-c-sharp

	public HashSet<string> alreadyBroadcastedArguments = new HashSet<string>();

	public static IntentFilter instance()
	{
		return Singleton.aEx_GetOrAddGOSingleton(GO_NAME).aEx_GetOrAddComponent<IntentFilter>();
	}

	/// <summary>
	/// Renames the object to GO_NAME, the same name instance() looks up.
	/// </summary>
	public void Awake()
	{
		name = GO_NAME;
	}

    [System.Obsolete("This method should only be called from native plugins, never from c# code manually!", true)]
	public void OnIntentFilter(string intentData)
	{
		EventBus.Broadcast(EVENT_ON_INTENT_FILTER, intentData);
	}

	void OnEnable()
	{
		alreadyBroadcastedArguments.Clear();
		AppFocusStateChangeBroadcaster.instance(true);
		// A true value skips the scan; only false runs broadcastAllNewCommandLineArgs.
		EventBus.AddEventListener<bool>(this, "onAppFocusStateChange", isAppPaused =>
		{
			if (isAppPaused)
				return;
			broadcastAllNewCommandLineArgs();
		});
	}
	
	bool broadcastAllNewCommandLineArgs()
	{
		var atLeastOneNewArgumentGotBroadcasted = false;
		try
		{
			var args = getCurrentIntents();
			if (!args.isNullOrEmpty())
			{
				foreach (var a in args)
				{
					// Using |= keeps every argument in the loop rather than stopping at the first
					// success.
					atLeastOneNewArgumentGotBroadcasted |= broadcastArgument(a);
				}
			}
		}
		catch (System.Exception e)
		{
			Log.e(e);
		}
		return atLeastOneNewArgumentGotBroadcasted;
	}

	bool broadcastArgument(string receivedArgument)
	{
		// Contains is checked first so a recorded argument is never rebroadcast; Add runs only
		// when Broadcast returns true.
		if (!alreadyBroadcastedArguments.Contains(receivedArgument) && EventBus.Broadcast(EVENT_ON_INTENT_FILTER, receivedArgument))
		{
			alreadyBroadcastedArguments.Add(receivedArgument);
			return true;
		}
		return false;
	}

	public string[] getCurrentIntents()
	{
		var args = System.Environment.GetCommandLineArgs();
		if (args == null)
		{
			return new string[0];
		}
		return args;
	}
	

}
