/*
 * Static helpers that lay out one ring of a sphere-shaped UI. calcWidthFromHeight turns a ring's
 * height into its radius, and newRingLine walks that circle in equal angular steps, optionally
 * drawing it with a LineRenderer and calling back to place objects at spaced points.
 * wrapWithAnimation gives each drawn line a delayed grow-and-settle tween.
 */
using System;
using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    public class SpherePlacingLogic
    {
        /// <summary>
        /// Parents target under a new wrapper that starts at local height startPosY with zero
        /// scale, then tweens to the origin and to finalScale over duration seconds after a random
        /// 0 to 1 second delay, so separate wrappers start at different times.
        /// </summary>
        public static GameObject wrapWithAnimation(GameObject target, float finalScale = 1f, float startPosY = 1f,
            bool faceObjectToCamera = true, float duration = 4f)
        {
            var easeType = LeanTweenType.easeInOutSine;
            var result = new GameObject("AnimWrapper");
            if (faceObjectToCamera)
            {
                result.AddComponent<LookAtCam>();
            }
            result.aEx_addChild(target);
            result.transform.localPosition = new Vector3(0, startPosY, 0);
            result.transform.localScale = new Vector3();

            var delay = UnityEngine.Random.value;
            LeanTween.moveLocal(result, new Vector3(), duration).setEase(easeType).setDelay(delay);
            LeanTween.scale(result, new Vector3(finalScale, finalScale, finalScale), duration).setEase(easeType)
                .setDelay(delay);

            return result;
        }

        /// <summary>
        /// Treats height over sphere height as a cosine and returns the sine scaled by the sphere
        /// width. For height 4.5 on a 10 by 10 sphere, acos(0.45) is about 1.10 rad and its sine
        /// about 0.89, giving about 8.9; height 0 gives the full 10. A ratio outside -1..1 gives
        /// NaN.
        /// </summary>
        internal static float calcWidthFromHeight(float cySphereHeight, float cxSphereWidth, float currentSphereRingHeight)
        {
            var a = Mathf.Acos(currentSphereRingHeight / cySphereHeight); //height to angle
            var widthOfRing = Mathf.Sin(a);
            var result = widthOfRing * cxSphereWidth;
            return result;
        }

        internal static void newRingLine(GameObject target, float radius, float oiMax, int ringSegments, float yValue,
            Action<GameObject, Vector3, int> insertObject, bool renderLines = true)
        {
            var xRadius = radius;
            var yRadius = radius;
            var horRing = target.aEx_addChild(new GameObject("HorRing_h_" + yValue));
            LineRenderer lineRenderer = null;
            if (renderLines)
            {
                //Add linerrenderer to object
                var lineRenderObj = new GameObject("Line");
                var scaleFactor = 1.1f;
                lineRenderObj.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
                horRing.aEx_addChild(wrapWithAnimation(lineRenderObj, 1f, -1, false));
                lineRenderer = newRingLine(lineRenderObj, ringSegments);
            }

            //Iterate
            var angle = 0f;
            var oi = oiMax; //start in oiMax to make first field immediatly get inserted
            var oiAngleFaktor = 360f / ringSegments; //calc already considers that last object won't be displayed!
            var oiNr = 0;
            // Runs ringSegments + 1 times so the angles go from 0 to 360 and the drawn line
            // closes; the vertex count set in the helper below must match this count.
            for (var i = 0; i < ringSegments + 1; i++)
            {
                //draw circle part
                var x = Mathf.Sin(Mathf.Deg2Rad * angle) * xRadius;
                var z = Mathf.Cos(Mathf.Deg2Rad * angle) * yRadius;
                var pos3d = new Vector3(x, yValue, z);
                if (lineRenderer != null)
                {
                    lineRenderer.SetPosition(i, pos3d);
                }

                // oi counts degrees since the last placement. With oiMax 60 and 60 segments each
                // step adds 6, so objects go to points 0, 10, 20 up to 60, numbered 0 to 6, and
                // the last one at 360 degrees lands on the first.
                if (oi >= oiMax)
                {
                    insertObject(horRing, pos3d, oiNr++);
                    oi = 0;
                }
                angle = angle + oiAngleFaktor;
                oi = oi + oiAngleFaktor;
            }
        }

        /// <summary>
        /// Sets up a line in local space, 0.1 wide, fading from half-transparent white to fully
        /// transparent, with one vertex per loop step of the caller.
        /// </summary>
        static LineRenderer newRingLine(GameObject target, int ringSegments)
        {
            //Fade Material
            var fadeColor = new Color(1, 1, 1, 0.5f);
            var transparentColor = new Color(1, 1, 1, 0);
            var startWidth = 0.1f;
            var endWidth = 0.1f;
            var result = target.aEx_GetOrAddComponent<LineRenderer>();
            result.useWorldSpace = false;
            Shader shader = Shader.Find("Unlit/Texture");
            result.material = new Material(shader);
            result.SetColors(fadeColor, transparentColor);
            result.SetWidth(startWidth, endWidth);
            result.SetVertexCount(ringSegments + 1);
            return result;
        }
    }
}
