using UnityEngine;

/// <summary>
/// Keeps a marker at its on-screen size while its parent (a zoomable plan) is scaled: the marker
/// is scaled by the inverse of the parent's scale, at most by maxScaleFactor. The scale it has
/// when enabled is its base; disable, set a new scale and enable again to change it.
/// </summary>
public class LockToScreenSizeV2 : MonoBehaviour
{
    public float maxScaleFactor = float.MaxValue;

    private Vector3 baseScale;

    private void OnEnable()
    {
        baseScale = transform.localScale;
    }

    private void LateUpdate()
    {
        var parent = transform.parent;
        if (parent == null || parent.localScale.x <= 0)
        {
            return;
        }
        transform.localScale = baseScale * Mathf.Min(1f / parent.localScale.x, maxScaleFactor);
    }
}
