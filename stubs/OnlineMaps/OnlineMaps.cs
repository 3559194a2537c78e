// Stand-in for the "Online Maps" asset (not served): the map component (centre, zoom, size in
// pixels) and the spherical Mercator projection between tile positions and coordinates. Only
// the members the project's callers use.
using System;
using UnityEngine;

public class OnlineMaps : MonoBehaviour
{
    /// <summary>Centre of the map.</summary>
    public double longitude;
    public double latitude;
    public int zoom = 15;
    /// <summary>Size of the map texture in pixels.</summary>
    public int width = 1024;
    public int height = 1024;
    /// <summary>Tile provider and map type, e.g. "google.satellite".</summary>
    public string mapType = "google.satellite";
    /// <summary>While set, dragging and zooming leave the map where it is.</summary>
    public bool blockAllInteractions;

    public readonly OnlineMapsProjection projection = new OnlineMapsProjection();

    /// <summary>Scale of the drawn map against the texture; 1 at a whole zoom level.</summary>
    public float zoomCoof
    {
        get { return 1f; }
    }

    /// <summary>Tile position of the map's centre at the current zoom.</summary>
    public void GetTilePosition(out double tx, out double ty)
    {
        projection.CoordinatesToTile(longitude, latitude, zoom, out tx, out ty);
    }
}

/// <summary>Spherical Mercator, 256-pixel tiles, 2^zoom tiles a side.</summary>
public class OnlineMapsProjection
{
    public void CoordinatesToTile(double lng, double lat, int zoom, out double tx, out double ty)
    {
        double tiles = 1 << zoom;
        double sinLat = Math.Sin(lat * Math.PI / 180);
        tx = (lng + 180) / 360 * tiles;
        ty = (0.5 - Math.Log((1 + sinLat) / (1 - sinLat)) / (4 * Math.PI)) * tiles;
    }

    public void TileToCoordinates(double tx, double ty, int zoom, out double lng, out double lat)
    {
        double tiles = 1 << zoom;
        lng = tx / tiles * 360 - 180;
        double y = 0.5 - ty / tiles;
        lat = 90 - 360 * Math.Atan(Math.Exp(-y * 2 * Math.PI)) / Math.PI;
    }
}
