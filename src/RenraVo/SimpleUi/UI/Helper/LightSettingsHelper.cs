using UnityEngine;

namespace RenraVo.SimpleUi.UI.Helper {
    /// <summary>
    /// The light the viewer adds under its camera.
    /// </summary>
    public static class LightSettingsHelper {
        public static GameObject getLightRenderSettings() {
            var lightGo = new GameObject("Directional Light");
            var light = lightGo.AddComponent<Light>();
            light.type = LightType.Directional;
            return lightGo;
        }
    }
}
