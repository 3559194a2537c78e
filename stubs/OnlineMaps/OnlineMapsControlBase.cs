// Stand-in for the "Online Maps" asset (not served): the base of the map controls, which finds
// the map, the camera, the collider and the renderer of its GameObject. Only the members the
// project's callers use.
using UnityEngine;

public abstract class OnlineMapsControlBase : MonoBehaviour
{
    protected static OnlineMapsControlBase _instance;

    public OnlineMaps map;

    protected virtual void Awake()
    {
        _instance = this;
        map = GetComponent<OnlineMaps>();
    }

    /// <summary>Geographic coordinates of a screen position; false when it is off the map.</summary>
    public virtual bool GetCoords(Vector2 position, out double lng, out double lat)
    {
        lng = lat = 0;
        return false;
    }

    /// <summary>Called with each new map texture; the control shows it.</summary>
    public virtual void SetTexture(Texture2D texture)
    {
    }
}

/// <summary>A control that shows the map on a 3D object.</summary>
public abstract class OnlineMapsControlBase3D : OnlineMapsControlBase
{
    /// <summary>The camera that looks at the map; the main camera when not set.</summary>
    public Camera cameraToUse;

    public Camera activeCamera
    {
        get { return cameraToUse != null ? cameraToUse : Camera.main; }
    }

    public Collider cl
    {
        get { return GetComponent<Collider>(); }
    }

    public Renderer rendererInstance
    {
        get { return GetComponent<Renderer>(); }
    }
}
