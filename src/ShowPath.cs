using UnityEngine;

/// <summary>
/// Shows path of camera as green line in unity UI
/// </summary>
public class ShowPath : MonoBehaviour
{
    private Vector3 lastPos;

    // Start is called before the first frame update
    void Start()
    {
        lastPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        var thisPos = transform.position;
        // Line lasts 500 seconds with depthTest off, so the trail stays visible through geometry;
        // lastPos is then advanced to chain segments.
        Debug.DrawLine(lastPos, thisPos, Color.green, 500, false);
        lastPos = thisPos;
    }
}
