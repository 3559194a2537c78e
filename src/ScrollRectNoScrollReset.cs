using UnityEngine.UI;
using System;

/*
whenever onEnable called, this component calls: scrollrect.verticalNormalizedPosition = 1f; to reset back to top scroll position

this component solves this behaviour
*/
[Obsolete("It is not working yet", true)]
public class ScrollRectNoScrollReset : ScrollRect
{
	/// <summary>
	/// Marked obsolete as an error, so any reference to this class fails to compile.
	/// </summary>
	public float forceScrollValue;

	public override void SetLayoutVertical()
	{
		base.verticalNormalizedPosition = forceScrollValue;
		base.SetLayoutVertical();
	}
}
