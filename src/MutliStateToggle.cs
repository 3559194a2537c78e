/*
 * Makes a Button cycle through its children, showing one at a time. OnEnable picks the starting
 * child: the first child if several are active, otherwise the active one. Each click moves to the
 * next sibling and wraps around at the end. Parent, size or child changes resync
 * currentActiveChild to the active child. The currentActiveChild setter deactivates the old child
 * before activating the new one.
 */
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[RequireComponent(typeof(Button))]
public class MutliStateToggle : MonoBehaviour
{
    GameObject _currentActiveChild;
    [SerializeField]
	[ShowInInspector]
	public GameObject currentActiveChild
	{
		get
		{
			return _currentActiveChild;
		}
		set
		{
			if (_currentActiveChild == value)
			{
				return;
			}
			_currentActiveChild.aEx_SetActive(false);
			_currentActiveChild = value;
			_currentActiveChild.aEx_SetActive(true);
		}
	}

	void OnTransformParentChanged()
	{
		switchToNewActiveChild();
	}

	void OnRectTransformDimensionsChange()
	{
		switchToNewActiveChild();
	}

	void OnTransformChildrenChanged()
	{
		switchToNewActiveChild();
	}

	void switchToNewActiveChild()
	{
		// If several children are active, the last one visited wins, because each assignment
		// deactivates the previous pick.
		gameObject.ForEachChild(c =>
		{
			if (c.activeSelf)
			{
				if (c != currentActiveChild)
				{
					currentActiveChild = c;
				}
			}
		});
	}

	void OnEnable()
	{
		if (areMultipleChildrenActive(gameObject))
		{
			gameObject.ForEachChild(c => c.SetActive(false));
			currentActiveChild = gameObject.aEx_GetChild(0);
			currentActiveChild.aEx_SetActive(true);
		}
		else
		{
			switchToNewActiveChild();
		}
		GetComponent<Button>().onClick.AddListener(onToggleClicked);
	}

	void OnDisable()
	{
		GetComponent<Button>().onClick.RemoveListener(onToggleClicked);
	}

	void onToggleClicked()
	{
		// Example: with three children and the child at index 2 active, the new index 3 equals
		// childCount and wraps to 0.
		int newChildIndex = currentActiveChild.transform.GetSiblingIndex() + 1;
		if (transform.childCount <= newChildIndex)
		{
			newChildIndex = 0;
		}
		currentActiveChild = transform.GetChild(newChildIndex).gameObject;
	}

    static bool areMultipleChildrenActive(GameObject self)
    {
        bool oneChildActive = false;
        bool multipleChildrenActive = false;
        self.ForEachChild(c =>
        {
            // Becomes true only once a second active child is seen, because oneChildActive is
            // updated after this line.
            multipleChildrenActive |= oneChildActive && c.activeSelf;
            oneChildActive |= c.activeSelf;
        });
        return multipleChildrenActive;
    }
}
