/*
 * Keeps exactly one child active and steps forward or backward through the children, wrapping
 * around at both ends. On enable, if the active count is not exactly one, the first child is made
 * the only active one.
 */
using System.Linq;
using UnityEngine;

public class GoToggleChildActiveXor : MonoBehaviour
{
    void OnEnable()
    {
        if (transform.WhereChild(c => c.activeSelf).Count() != 1)
        {
            toggle(0);
        }
    }

    public void toggleNext()
    {
        setNextChildActiveInDirection(transform, 1);
    }

    public void toggleLast()
    {
        setNextChildActiveInDirection(transform, -1);
    }

    static bool setNextChildActiveInDirection(Transform t, int direction)
    {
        var count = t.childCount;
        for (int i = 0; i < count; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf)
            {
                // Adding count keeps the operand non-negative. With 4 children, active 0 and
                // direction -1, (0+4-1)%4 = 3.
                return t.setChildActiveXor((i + count + direction) % count);
            }
        }

        // Reached when no child is active, including when there are no children.
        return false;
    }

    public void toggle(int newActiveChild)
    {
        transform.setChildActiveXor(newActiveChild);
    }
}
