using UnityEngine;

/// <summary>
/// Keeps an object in the 3D scene at sizeOnScreen pixels on the main camera's screen, however
/// far away it is, but never larger than maxScaleFactor times its first scale.
/// </summary>
public class LockToScreenSize : MonoBehaviour
{
    public float sizeOnScreen = 50;
    public float maxScaleFactor = float.MaxValue;

    private float firstScale = -1;

    public void setFirstScale(float scale)
    {
        firstScale = scale;
    }

    private void Update()
    {
        resize();
    }

    public void resize()
    {
        var cam = Camera.main;
        if (cam == null)
        {
            return;
        }
        if (firstScale < 0)
        {
            firstScale = transform.localScale.x;
        }
        var distance = Vector3.Distance(cam.transform.position, transform.position);
        var worldPerPixel = 2 * distance * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad) / Screen.height;
        var parentScale = transform.parent != null ? transform.parent.lossyScale.x : 1;
        var scale = Mathf.Min(sizeOnScreen * worldPerPixel / parentScale, firstScale * maxScaleFactor);
        transform.localScale = new Vector3(scale, scale, scale);
    }
}
