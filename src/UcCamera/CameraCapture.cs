/*
 * Renders a copy of the main camera into an off-screen texture the size of the AR background's
 * texture and reads each rendered frame back into a CPU-side Texture2D. Setup is deferred to the
 * next update through MonoCommandFactory; until then OnPostRender does nothing and the getters
 * return whatever RenderResult holds.
 */
using System;
using UcCamera;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcCamera {
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    public class CameraCapture : MonoBehaviour {
        public Texture2D RenderResult;

        private RenderTexture target;

        private void Start() {
            MonoCommandFactory.execOnNextUpdate(gameObject, () => {
                prepareCamAndTex();
            });
        }

        /// <summary>
        /// The texture is allocated once and refilled on every rendered frame; ReadPixels reads from the active
        /// RenderTexture set in prepareCamAndTex.
        /// </summary>
        void OnPostRender() {
            // Nothing to read until prepareCamAndTex has created the render target.
            if (target == null)
                return;

            // Recreates the readback texture only when missing or when its size no longer matches
            // the target, destroying the old one first.
            if (RenderResult == null || RenderResult.width != target.width || RenderResult.height != target.height) {
                if (RenderResult != null)
                    Destroy(RenderResult);
                RenderResult = new Texture2D(target.width, target.height, TextureFormat.ARGB32, true);
            }
            var sourceRect = new Rect(0, 0, target.width, target.height);
            RenderResult.ReadPixels(sourceRect, 0, 0, true);
        }

        /// <summary>
        /// Needs a Camera on this GameObject and a main texture on the AR background renderer; the
        /// target gets a 24-bit depth buffer.
        /// </summary>
        private void prepareCamAndTex() {
            GetComponent<Camera>().CopyFrom(Camera.main);

            var arBg = ARBackground.instance(true);
            var width = arBg.GetComponent<Renderer>().material.mainTexture.width;
            var height = arBg.GetComponent<Renderer>().material.mainTexture.height;
            this.target = new RenderTexture(width, height, 24);

            GetComponent<Camera>().targetTexture = this.target;
            GetComponent<Camera>().Render();
            RenderTexture.active = this.target;
        }

        public Texture2D getBackgroundTexture() {
            return RenderResult;
        }

        public Color32[] getBackgroundTexturePixels32() {
            return RenderResult.GetPixels32();
        }

        public byte[] getBackgroundTextureBytes() {
            return RenderResult.GetRawTextureData();
        }
    }
}
