/*
 * Converts a screen point to longitude and latitude by raycasting against the map's collider,
 * turning the hit's texture UV into a tile offset from the map's current tile position and
 * projecting that tile back to coordinates; SetTexture also assigns the new texture to the
 * renderer's shared material.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[AddComponentMenu("SylaRa/Online Maps/Controls/Texture")]
[Serializable]
/// <summary>
/// Online Maps control for texture
/// </summary>
public class OnlineMapsTextureControl : OnlineMapsControlBase3D
{
    public static OnlineMapsTextureControl instance
    {
        get { return _instance as OnlineMapsTextureControl; }
    }

    /// <summary>
    /// Returns geographical coordinates of the screen position
    /// </summary>
    /// <param name="position">Position</param>
    /// <param name="lng">Longitude</param>
    /// <param name="lat">Latitude</param>
    /// <returns>true - Point touches the map, false - otherwise</returns>
    public override bool GetCoords(Vector2 position, out double lng, out double lat)
    {
        // Outputs start at zero, so an early false return leaves both at 0.
        lng = lat = 0;

        Ray ray = activeCamera.ScreenPointToRay(position);
        RaycastHit hit;

        if (!cl.Raycast(ray, out hit, 100000)) return false;
        if (rendererInstance == null || rendererInstance.sharedMaterial == null || rendererInstance.sharedMaterial.mainTexture == null) return false;

        Vector2 coords = hit.textureCoord;

        float zoomCoef = map.zoomCoof;
        // Centring the UV makes the map centre 0; with a coefficient of 1, u = 0.75 gives 0.25.
        coords.x = (coords.x - 0.5f) * zoomCoef;
        coords.y = (coords.y - 0.5f) * zoomCoef;

        // Integer division counts whole 256-pixel tiles, so a width of 1000 gives 3.
        int w = map.width / 256;
        int h = map.height / 256;

        double tx, ty;
        map.GetTilePosition(out tx, out ty);

        tx += w * coords.x;
        // Y is subtracted because texture v grows upward while tile y grows downward.
        ty -= h * coords.y;

        map.projection.TileToCoordinates(tx, ty, map.zoom, out lng, out lat);

        return true;
    }

    public override void SetTexture(Texture2D texture)
    {
        base.SetTexture(texture);
        GetComponent<Renderer>().sharedMaterial.mainTexture = texture;
    }
}
