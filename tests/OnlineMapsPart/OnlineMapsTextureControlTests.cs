/*
 * Checks that the texture control draws the map texture onto its object's renderer and turns
 * screen points into map coordinates. The newMap helper builds a main camera and a map object
 * centred on 13.405, 52.520 that has a box collider, a Standard material and the control. The last
 * test builds its own scene with a known quad in front of the camera, so that screen positions map
 * to known texture coordinates.
 */
using UnityEngine;
using Xunit;

namespace Tests.OnlineMapsPart
{
    [Collection("Engine")]
    public class OnlineMapsTextureControlTests
    {
        /// <summary>
        /// The control is added last, on the same object as the map and the renderer, so the tests
        /// can reach the renderer with GetComponent.
        /// </summary>
        static OnlineMapsTextureControl newMap()
        {
            // The camera is never read here; it only has to exist with the MainCamera tag.
            var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var mapObject = new GameObject("map");
            var map = mapObject.AddComponent<OnlineMaps>();
            map.longitude = 13.405;
            map.latitude = 52.520;
            mapObject.AddComponent<BoxCollider>();
            mapObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
            return mapObject.AddComponent<OnlineMapsTextureControl>();
        }

        [Fact]
        public void theControlShowsTheMapTextureOnItsMesh()
        {
            var control = newMap();
            var tile = new Texture2D(256, 256);
            control.SetTexture(tile);
            Assert.Same(tile, control.GetComponent<Renderer>().sharedMaterial.mainTexture);
            Assert.Same(control, OnlineMapsTextureControl.instance);
        }

        [Fact]
        public void aPointOffTheMapGivesFalseAndZeroCoordinates()
        {
            var control = newMap();
            control.SetTexture(new Texture2D(256, 256));
            double lng, lat;
            // A point near the bottom-left corner of the screen is expected to miss the map; the
            // outputs are still set, both to zero.
            Assert.False(control.GetCoords(new Vector2(5, 5), out lng, out lat));
            Assert.Equal(0, lng);
            Assert.Equal(0, lat);
        }

        [Fact]
        public void aScreenPointOnTheMapMeshGivesItsCoordinates()
        {
            // This test builds its own scene instead of calling newMap, so the engine state is
            // reset first.
            EngineLoop.reset();
            var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var mapObject = new GameObject("map");
            var map = mapObject.AddComponent<OnlineMaps>();
            map.longitude = 13.405;
            map.latitude = 52.520;
            // The quad is 10 units square at z = 10, with UVs from 0 to 1, so the centre of the
            // screen hits UV (0.5, 0.5).
            var quad = new Mesh {
                vertices = new[] { new Vector3(-5, -5, 10), new Vector3(5, -5, 10), new Vector3(5, 5, 10), new Vector3(-5, 5, 10) },
                uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) },
                triangles = new[] { 0, 1, 2, 0, 2, 3 }
            };
            mapObject.AddComponent<MeshFilter>().sharedMesh = quad;
            // Added after the MeshFilter, so the collider takes the quad as its mesh and screen
            // rays can hit it.
            mapObject.AddComponent<MeshCollider>();
            mapObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
            var control = mapObject.AddComponent<OnlineMapsTextureControl>();
            control.SetTexture(new Texture2D(256, 256));

            double lng, lat, eastLng, eastLat;
            // The centre of the screen hits the middle of the texture, which is expected to give
            // the map centre to three decimals.
            Assert.True(control.GetCoords(new Vector2(camera.pixelWidth / 2f, camera.pixelHeight / 2f), out lng, out lat));
            Assert.Equal(13.405, lng, 3);
            Assert.Equal(52.520, lat, 3);
            // At 60% of the width the point lies right of centre on the same row, so only the
            // longitude may grow.
            Assert.True(control.GetCoords(new Vector2(camera.pixelWidth * 0.6f, camera.pixelHeight / 2f), out eastLng, out eastLat));
            Assert.True(eastLng > lng);
            Assert.Equal(lat, eastLat, 3);
        }
    }
}
