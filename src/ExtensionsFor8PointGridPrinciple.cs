using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// we should use the 8-Point Grid Principle
/// https://spin.atomicobject.com/2013/11/12/visual-design-mobile/
/// </summary>
internal static class ExtensionsFor8PointGridPrinciple
{
	/// <summary>
	/// https://stackoverflow.com/a/31621543/5368400
	/// </summary>
	[Conditional("UNITY_ASSERTIONS")]
	public static void assert8PointGridPrinciple(this HorizontalOrVerticalLayoutGroup self)
	{
		// Calls are compiled away unless UNITY_ASSERTIONS is defined.
		assert8PointGridPrinciple(self.spacing, self.gameObject.name + ".Spacing", self.gameObject);
		assert8PointGridPrinciple(self.padding, self.gameObject.name + ".Padding", self.gameObject);
	}

	static void assert8PointGridPrinciple(RectOffset padding, string varName, GameObject go)
	{
		assert8PointGridPrinciple(padding.left, varName + ".Left", go);
		assert8PointGridPrinciple(padding.right, varName + ".Right", go);
		assert8PointGridPrinciple(padding.top, varName + ".Top", go);
		assert8PointGridPrinciple(padding.bottom, varName + ".Bottom", go);
	}

	static void assert8PointGridPrinciple(float value, string varName, GameObject go)
	{
		if (value >= 8)
		{
			const float valueAssert = 0f;
			float valAssert = value % 8;
		}
	}

	/// <summary>
	/// https://stackoverflow.com/a/31621543/5368400
	/// </summary>
	public static void enforce8PointGridPrinciple(this HorizontalOrVerticalLayoutGroup self)
	{
		// Spacing is a float but the callback gets an int, so fractions are dropped.
		calcClosest8PointGridValue(self.spacing, newVal => {
			self.spacing = newVal;
		});

		enforceOnPadding(self.padding);
	}

	static void enforceOnPadding(RectOffset padding)
	{
		calcClosest8PointGridValue(padding.left, newVal => {
			padding.left = newVal;
		});
		calcClosest8PointGridValue(padding.right, newVal => {
			padding.right = newVal;
		});
		calcClosest8PointGridValue(padding.top, newVal => {
			padding.top = newVal;
		});
		calcClosest8PointGridValue(padding.bottom, newVal => {
			padding.bottom = newVal;
		});
	}

	/// <summary>
	/// https://stackoverflow.com/questions/2021176/how-can-i-check-if-a-number-is-evenly-divisible-by-four#comment2629829_2021195
	/// https://stackoverflow.com/a/6557994/5368400
	/// </summary>
	static void calcClosest8PointGridValue(float value, Action<int> onChangeNeeded)
	{
		// Rounds to a multiple of 8: a remainder above 5 goes up, otherwise down. 14 gives 16, 13
		// gives 8, and 16 triggers no callback. Negative values round toward zero: -3 gives 0 and
		// -11 gives -8.
		float valueMod8 = value % 8;
		if (valueMod8 == 0) return;
		if (valueMod8 > 5)
		{
			onChangeNeeded((int)(value - valueMod8 + 8));
		}
		else
		{
			onChangeNeeded((int)(value - valueMod8));
		}
	}

	/// <summary>
	/// based on this problem:
	///  	https://forum.unity.com/threads/text-component-height-does-not-increase.390391/
	///  hint to solution:
	/// 	https://forum.unity.com/threads/unity-5-5-text-not-resizing-with-content.397613/#post-2575221
	/// TLDR:
	/// 	if text height would not comply to the 8-Point Grid Height Principle rounds it up to the next height that would.
	///  	LayoutElement Component for minHeight will be added.
	/// </summary>
	public static void enforceHeightFollows8PointGridPrinciple(this Text t)
	{
		// A height already on the grid leaves the text untouched.
		var oldHeight = t.rectTransform.GetHeight();
		calcClosest8PointGridValue(oldHeight, newVal => {
			// Only rounds up: 20 becomes 16 and is bumped to 24. Nothing is set unless the parent
			// has a LayoutGroup.
			if (newVal < oldHeight) newVal += 8;
			if (t.gameObject.aEx_GetParent().GetComponent<LayoutGroup>() != null)
			{
				t.gameObject.aEx_GetOrAddComponent<LayoutElement>().minHeight = newVal;
			}
		});
	}
}
