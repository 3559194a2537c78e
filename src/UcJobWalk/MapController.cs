using System;
using System.Collections;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcJobWalk
{
    /// <summary>
    /// The Google map the floor-plan picker shows (on the Online Maps component): scroll or select
    /// mode, the map type, and the confirmed selection: the GPS coordinates of its top-left and
    /// bottom-right corners (x longitude, y latitude) and the screen area it covers, handed to
    /// captureSelection as a texture.
    /// </summary>
    public class MapController : MonoBehaviour
    {
        public static Action<Texture2D> captureSelection;

        public Vector2[] mapCornerGPSCoords;
        public bool isSelectMode;
        public string mapType = "google.satellite";
        public OnlineMaps onlineMaps;

        public static MapController instance(bool createIfNull)
        {
            return Singleton.instance<MapController>(createIfNull);
        }

        void Awake()
        {
            onlineMaps = gameObject.aEx_GetOrAddComponent<OnlineMaps>();
        }

        /// In select mode the map holds still under the selection box; in scroll mode it moves.
        public void scrollMode() { onlineMaps.blockAllInteractions = isSelectMode = false; }
        public void selectMode() { onlineMaps.blockAllInteractions = isSelectMode = true; }
        public void setMapTypeToGoogleMapsSatellite() { onlineMaps.mapType = mapType = "google.satellite"; }
        public void setMapTypeToGoogleMapsTerrain() { onlineMaps.mapType = mapType = "google.terrain"; }
        public void setMapTypeToGoogleMapsRelief() { onlineMaps.mapType = mapType = "google.relief"; }

        /// <summary>
        /// start and end are the selection's corner handles in screen pixels.
        /// </summary>
        public void confirm(Vector2 start, Vector2 end)
        {
            var topLeft = new Vector2(Mathf.Min(start.x, end.x), Mathf.Max(start.y, end.y));
            var bottomRight = new Vector2(Mathf.Max(start.x, end.x), Mathf.Min(start.y, end.y));
            mapCornerGPSCoords = new[] { toGps(topLeft), toGps(bottomRight) };
            StartCoroutine(capture(topLeft, bottomRight));
        }

        /// The selection is read off the screen once the frame is drawn; the caller sets captureSelection after confirm.
        private IEnumerator capture(Vector2 topLeft, Vector2 bottomRight)
        {
            yield return new WaitForEndOfFrame();
            int w = Mathf.Max(1, (int)(bottomRight.x - topLeft.x)), h = Mathf.Max(1, (int)(topLeft.y - bottomRight.y));
            var tex = new Texture2D(w, h, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(topLeft.x, bottomRight.y, w, h), 0, 0);
            tex.Apply();
            captureSelection?.Invoke(tex);
        }

        /// Screen pixel to (longitude, latitude): the screen centre is the map centre, 256 pixels a tile.
        private Vector2 toGps(Vector2 screenPos)
        {
            onlineMaps.GetTilePosition(out double cx, out double cy);
            double tx = cx + (screenPos.x - Screen.width / 2f) / 256.0;
            double ty = cy - (screenPos.y - Screen.height / 2f) / 256.0;
            onlineMaps.projection.TileToCoordinates(tx, ty, onlineMaps.zoom, out double lng, out double lat);
            return new Vector2((float)lng, (float)lat);
        }
    }
}
