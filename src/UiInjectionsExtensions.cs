/*
 * Builds a map from id to UiInjectionLink for a prefab's hierarchy. It also offers helpers that
 * look up linked components by key and wire them up. For an unknown key, the lookup logs and
 * returns null, so getGameObject and the input field, text and button helpers return null instead
 * of throwing. Button clicks and successful toggle saves are also broadcast on the EventBus with
 * the screen name and key.
 */
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public static class UiInjectionsExtensions
{
	public static UiInjectionLinkMap createUiInjectionLinkMap(this GameObject self)
	{
		// Passing true includes inactive children, so links on disabled objects are mapped too.
		var uiInjectionLinks = self.GetComponentsInChildren<UiInjectionLink>(true);
		if (uiInjectionLinks.isNullOrEmpty())
		{
			Log.e($"No UiInjectionLinks found in loadedPrefab={self}", self);
		}
		var uiInjections = new UiInjectionLinkMap();
		foreach (var uiInjectionLink in uiInjectionLinks)
		{
			// A duplicate id aborts the build by throwing what Log.e returns, even though an empty
			// result only logs.
			if (uiInjections.ContainsKey(uiInjectionLink.id))
			{
				throw Log.e($"more then one prefab with id={uiInjectionLink.id}, ui injection links cant have identical ids", uiInjectionLink.gameObject);
			}
			uiInjections.Add(uiInjectionLink.id, uiInjectionLink);
		}
		// Deferred to the next frame, so listeners get the map after this method has returned it.
		self.execOnNextFrame(() => EventBus.Broadcast("newUiLinkMapInjected", self, uiInjections));
		// Ties the map's lifetime to the GameObject: it is disposed when the object is destroyed.
		self.aEx_GetOrAddComponent<OnDestroyListener>().onDestroy = () =>
		{
			uiInjections.Dispose();
		};
		return uiInjections;
	}

	public static InputField setupInputField(this UiInjectionLinkMap links, string key, string currentValue, Func<string, bool> onSaveCallback = null, UnityAction<string> onValueChanged = null)
	{
		var inputField = links.getTargetComp<InputField>(key);
		if (inputField == null)
		{
			return null;
		}
		// A null currentValue keeps whatever text the prefab already has.
		if (currentValue != null)
			inputField.text = currentValue;
		SimpleUiFactory.setupSaveListenerForInputField(inputField, currentValue, onSaveCallback);
		if (onValueChanged != null)
			inputField.onValueChanged.AddListener(onValueChanged);
		return inputField;
	}

	public static Text setupText(this UiInjectionLinkMap links, string key, string textToSet = null)
	{
		var text = links.getTargetComp<Text>(key);
		if (text == null)
		{
			return null;
		}
		text.text = textToSet;
		return text;
	}

	public static Text setupTextLocalized(this UiInjectionLinkMap links, string key, string textToSet, params object[] args)
	{
		return links.setupText(key, Tex.t(textToSet, args));
	}

	public static Toggle setupToggleCheckbox(this UiInjectionLinkMap links, string key, bool currentValue, Func<bool, bool> onSaveCallback, Func<bool, bool> onValueChanged = null)
	{
		var toggle = links.getTargetComp<Toggle>(key);
		// Wraps onSaveCallback so a successful save is also broadcast; when onSaveCallback is
		// null, null is passed instead and no broadcast happens.
		var uiInjectionCallback = new Func<bool, bool>(newToggleState => {
			var success = onSaveCallback(newToggleState);
			if (success)
			{
				EventBus.Broadcast("UiInject.ToggleChange", toggle.gameObject.getScreenNameIfPossible(), key, newToggleState);
			}
			return success;
		});
		SimpleUiFactory.setupToggle(toggle, currentValue, onSaveCallback != null ? uiInjectionCallback : null, onValueChanged);
		return toggle;
	}

	public static Button setupButton(this UiInjectionLinkMap links, string key, UnityAction<GameObject> command)
	{
		var button = links.getTargetComp<Button>(key);
		if (button == null)
		{
			return null;
		}
		button.setOnClickAction(a => {
			var go = button.gameObject;
			EventBus.Broadcast("UiInject.BtnClick", go.getScreenNameIfPossible(), key);
			// The broadcast goes out before command runs, and a null command only broadcasts.
			command?.Invoke(go);
		});
		return button;
	}
	public static GameObject getGameObject(this UiInjectionLinkMap links, string key)
	{
		return links.getTargetComp<GameObject>(key);
	}

	static string getScreenNameIfPossible(this GameObject go)
	{
		try
		{
			// Any exception in this lookup chain is swallowed, and the name becomes null so the
			// event still fires.
			return go.aEx_getComponentInParents<SimpleUiScreen>().getCurrentUiModifier().getScreenName();
		}
		catch (Exception)
		{

		}
		return null;
	}

	public static T getTargetComp<T>(this UiInjectionLinkMap links, string key) where T : class
	{
		// An unknown key logs the requested type and returns null, since T is a class.
		if (!links.ContainsKey(key))
		{
			Log.e($"key={key} not defined in UI! Req. type={typeof(T)}");
			return default;
		}

		return links[key].getTargetComp<T>();
	}
}
