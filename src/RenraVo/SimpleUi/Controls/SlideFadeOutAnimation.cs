/*
 * A MonoBehaviour that, once enabled, collects the materials of child MeshRenderers that have a
 * _Color property, switches them to transparent rendering and records each one's starting alpha.
 * Each frame Update moves the object along the main camera's forward direction when no HMD is in
 * use and scales every alpha by the countdown value. When the countdown returns 0 the component
 * disables itself and invokes onFadeOutComplete once, then clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.Controls
{
    class SlideFadeOutAnimation : MonoBehaviour
    {
        public float duration = 3;
        public float speed = 10;
        public float alphaDelay = 1;
        internal Action<GameObject> onFadeOutComplete;
        private Func<float> countdown;
        public bool isVrMode;
        private Material[] materialsWithColors;

        private float[] startAlphas;

        public void OnEnable()
        {
            // The countdown and material list are rebuilt on every enable, so re-enabling restarts
            // the fade from the current alphas.
            countdown = TimerCountdown.newTimeCounter2(duration);
            isVrMode = VRHelper.IsHmd();
            getAllChildrenMaterialsWhichHaveColors(gameObject, out List<Material> l, out List<float> startAlphas);
            materialsWithColors = l.ToArray();
            this.startAlphas = startAlphas.ToArray();
        }

        private static void getAllChildrenMaterialsWhichHaveColors(GameObject go, out List<Material> l, out List<float> startAlphas)
        {
            MeshRenderer[] mrs = go.GetComponentsInChildren<MeshRenderer>();
            l = new List<Material>();
            startAlphas = new List<float>();
            foreach (var m in mrs)
            {
                if (m.material.HasProperty("_Color"))
                {
                    m.material.setRenderingMode(RenderingMode.Transparent);
                    l.Add(m.material);
                    startAlphas.Add(m.material.color.a);
                }
                else
                {
                    // Renderers without a color are logged and left out, so they never fade.
                    Debug.LogError("'" + m.gameObject + "' does not have a color");
                }
            }
        }

        void Update()
        {
            if (!isVrMode)
            {
                transform.position -= Camera.main.transform.forward * Time.deltaTime * speed;
            }

            var c = countdown();
            for (var i = 0; i < materialsWithColors.Count(); i++)
            {
                var m = materialsWithColors[i];
                var col = m.color;
                // The alpha is alphaDelay times the countdown value times the starting alpha,
                // capped at 1: with alphaDelay 2, countdown 0.5 and start 0.8 it is 0.8.
                col.a = Mathf.Min(1, alphaDelay * c * startAlphas[i]);
                m.color = col;
            }

            // Clearing the callback after use means it fires only once even if the component is
            // enabled again.
            if (c == 0)
            {
                enabled = false;
                if (onFadeOutComplete != null)
                {
                    onFadeOutComplete(gameObject);
                    onFadeOutComplete = null;
                }
            }
        }
    }
}
