using System;
using UnityEngine;
using UnityEngine.UI;

using RenraVo.SimpleUi.Util;

/// <summary>
/// we should use an 8-Point Grid, see that reddit thread:
///  	https://old.reddit.com/r/Unity3D/comments/cmcatp/technically_the_unity_ui_has_a_performance_hub
/// see:
///  	spin.atomicobject.com/2013/11/12/visual-design-mobile/
///  </summary>
[ExecuteInEditMode]
public class SpacingPaddingMarginEnforcer : MonoBehaviour
{
	/// <summary>
	/// onSelf targets this object's layout group. onChildren targets each direct child's.
	/// </summary>
	public enum EnforceTargets
	{
		disabled,
		onSelf,
		onChildren,
	}

	[HideInInspector]
	[SerializeField]
	EnforceTargets _target = EnforceTargets.disabled;

	/// <summary>
	/// You want to use the 8-Point Grid <see href="https://spin.atomicobject.com/2013/11/12/visual-design-mobile/">(link)</see> for HorizontalOrVerticalLayoutGroups.
	///  	Alignment Padding Spacing are not allowed to be odd numbers, as they are not on the grid <see href="https://youtu.be/u1XhS-aD9rU?t=1693">(video)</see>.
	///  	If one of the above values would be odd numbers, this method would take the next close number an round up from it to an even number<br/><br/>
	/// it, those values are devise, never manipulate a devise value in code, but you have to set it through the inspector.<br/>
	/// This method could not do so, because it wouldnt hit the device value, it would return the value in pixel.
	///  	It is inspired by the article
	///     	<see href="https://blog.prototypr.io/the-8px-grid-naked-math-the-simplest-conceptual-grid-in-unity-ui-design-ebe8e0dc55fd">"The 8px grid: Naked Math: The simplest, conceptual grid in Unity UI design".</see>
	/// </summary>
	[ShowInInspector]
	public EnforceTargets targetToEnforceOn
	{
		get
		{
			return _target;
		}
		set
		{
			// Reapplies at once, so changing the target in the inspector updates the layout.
			_target = value;
			enforce();
		}
	}

    /// <summary>
    /// Applied as given, without rounding to the grid.
    /// </summary>
    public float spacing = 8;
	public int padding = 8;

    private void OnEnable()
    {
        // Picks a target automatically, but only in the editor. Otherwise it logs an error and
        // enforce changes nothing.
        if (targetToEnforceOn == EnforceTargets.disabled)
        {
            if (!setTargetToEnforceOnIfPossible())
            {
                Log.e($"{this} does not have set a targetToEnforceOn", gameObject);
            }
        }
        enforce();
    }

    bool setTargetToEnforceOnIfPossible()
    {
        if (!SystemHelper.isRunningInUnityEditor())
        {
            return false;
        }

        var allChildrenHaveTheNeededComps = true;
        // With no children the flag stays true, so onChildren is chosen.
        gameObject.ForEachChild(c => allChildrenHaveTheNeededComps &= hasNeededComps(c));
        if (allChildrenHaveTheNeededComps)
        {
            targetToEnforceOn = EnforceTargets.onChildren;
            return true;
        }
        if (hasNeededComps(gameObject))
        {
            targetToEnforceOn = EnforceTargets.onSelf;
            return true;
        }
        return false;
    }

    static bool hasNeededComps(GameObject c)
    {
        // A GridLayoutGroup alone doesn't qualify, since it isn't a
        // HorizontalOrVerticalLayoutGroup.
        return c.GetComponent<LayoutGroup>() != null && c.GetComponent<HorizontalOrVerticalLayoutGroup>();
    }

    void enforce()
	{
		switch (targetToEnforceOn)
		{
			case EnforceTargets.onSelf:
				enforceSpacing(gameObject);
				enforcePadding(gameObject);
				break;
			case EnforceTargets.onChildren:
				gameObject.ForEachChild(c =>
				{
					enforcePadding(c); enforceSpacing(c);
				});
				break;
			case EnforceTargets.disabled:
			default:
				break;
		}
		// Rebuilds right away so the new values show this frame, even when disabled.
		LayoutRebuilder.ForceRebuildLayoutImmediate(transform as RectTransform);
	}

	void enforcePadding(GameObject t)
	{
		// Padding applies to any LayoutGroup, while spacing applies only to horizontal or vertical
		// ones.
		var lg = t.GetComponent<LayoutGroup>();
		if (lg == null) return;
		lg.setPadding(padding);
	}

	void enforceSpacing(GameObject t)
	{
		var lg = t.GetComponent<HorizontalOrVerticalLayoutGroup>();
		if (lg == null) return;
		lg.spacing = spacing;
	}

}
