using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UcArFoundationExtensions
{
    /// <summary>
    /// Fades the images under this object with the AR camera's tilt: opaque when the camera looks
    /// straight down (at the sheet), transparent when it looks at the horizon; isReversed swaps the
    /// two. Images taken off the transparency list keep their colour.
    /// </summary>
    public class ArImagesAlphaAutoMode : MonoBehaviour
    {
        public Transform targetCameraTransform;
        public bool isReversed;

        private readonly HashSet<Image> keptOpaque = new HashSet<Image>();

        public void RemoveFromTransparencyList(Image image)
        {
            keptOpaque.Add(image);
        }

        void Update()
        {
            if (targetCameraTransform == null) return;
            float down = Mathf.Clamp01(Vector3.Dot(targetCameraTransform.forward, Vector3.down));
            float alpha = isReversed ? 1f - down : down;
            foreach (var image in GetComponentsInChildren<Image>(true))
            {
                if (keptOpaque.Contains(image)) continue;
                var c = image.color;
                image.color = new Color(c.r, c.g, c.b, alpha);
            }
        }
    }
}
