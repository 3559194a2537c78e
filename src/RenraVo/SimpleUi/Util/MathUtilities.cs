using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    public static class MathUtilities
    {
        /// The size scaled down, keeping its aspect ratio, to fit in the view; a size that
        /// already fits stays as it is.
        public static Vector2 FitInViewIfLarger(float width, float height, float viewWidth, float viewHeight)
        {
            float scale = Mathf.Min(1f, Mathf.Min(viewWidth / width, viewHeight / height));
            return new Vector2(width * scale, height * scale);
        }
    }
}
