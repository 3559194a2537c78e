using UnityEngine;
using Xunit;

namespace Tests.OnlineMapsPart
{
    [Collection("Engine")]
    public class OnlineMapsTextureControlTests
    {
        static OnlineMapsTextureControl newMap()
        {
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
            Assert.False(control.GetCoords(new Vector2(5, 5), out lng, out lat));
            Assert.Equal(0, lng);
            Assert.Equal(0, lat);
        }
    }
}
