using UnityEngine;

namespace RenraVo.SimpleUi.Util {
    /// <summary>
    /// Which layers a camera renders, one bit of its culling mask per layer.
    /// </summary>
    public static class CameraCullingExtensions {
        public static void clearAllCullingLayers(this Camera cam) {
            cam.cullingMask = 0;
        }

        public static void setCullingLayerIsRendered(this Camera cam, int layerId, bool isRendered) {
            if (isRendered) {
                cam.cullingMask |= 1 << layerId;
            } else {
                cam.cullingMask &= ~(1 << layerId);
            }
        }

        public static void setCullingLayerIsRendered(this Camera cam, string layerName, bool isRendered) {
            cam.setCullingLayerIsRendered(LayerMask.NameToLayer(layerName), isRendered);
        }
    }
}
