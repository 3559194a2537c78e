using UnityEngine;

/// <summary>
/// Keeps an icon at the size it had when first seen while its parent (a zoomed floor plan) scales:
/// the local scale follows initialGlobalScale / parent scale, at most maxScaleFactor times
/// initialLocalScale. initialLocalScale 0 means not yet recorded.
/// </summary>
public class LockToScreenSizeV2 : MonoBehaviour
{
    public float maxScaleFactor = float.MaxValue;
    public float initialLocalScale;
    public float initialGlobalScale;

    private void LateUpdate()
    {
        if (initialLocalScale == 0) {
            initialLocalScale = transform.localScale.x;
            initialGlobalScale = transform.lossyScale.x;
        }
        var parentScale = transform.parent == null ? 1 : transform.parent.lossyScale.x;
        if (parentScale == 0 || initialLocalScale == 0) return;
        var scale = Mathf.Min(initialGlobalScale / parentScale, initialLocalScale * maxScaleFactor);
        transform.localScale = new Vector3(scale, scale, scale);
    }
}
