using System;
using UnityEngine;

/// Size helpers for RectTransforms (size set through sizeDelta, read from the rect).
public static class RectTransformExtensions
{
    public static Vector2 GetSize(this RectTransform self) { return self.rect.size; }

    public static float GetWidth(this RectTransform self) { return self.rect.width; }

    public static float GetHeight(this RectTransform self) { return self.rect.height; }

    public static RectTransform SetSize(this RectTransform self, Vector2 size)
    {
        self.SetWidth(size.x);
        self.SetHeight(size.y);
        return self;
    }

    public static RectTransform SetWidth(this RectTransform self, float width)
    {
        self.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
        return self;
    }

    public static RectTransform SetHeight(this RectTransform self, float height)
    {
        self.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
        return self;
    }

    /// Where a slide-in starts: one own height below the element's place.
    public static Vector3 calcFadeDirection(this RectTransform self)
    {
        return self.localPosition - new Vector3(0, self.rect.height, 0);
    }

    /// Calls onChange whenever the size of the RectTransform changes.
    public static void setOnRectTransformDimensionsChangeListener(RectTransform target, Action onChange)
    {
        target.gameObject.aEx_GetOrAddComponent<DimensionsChangeListener>().onChange = onChange;
    }

    public class DimensionsChangeListener : MonoBehaviour
    {
        public Action onChange;

        private void OnRectTransformDimensionsChange()
        {
            if (onChange != null) onChange();
        }
    }

    /// Distance of the left edge from the left of the anchors.
    public static void SetLeft(this RectTransform self, float left)
    {
        self.offsetMin = new Vector2(left, self.offsetMin.y);
    }

    /// Distance of the right edge from the right of the anchors (inwards positive).
    public static void SetRight(this RectTransform self, float right)
    {
        self.offsetMax = new Vector2(-right, self.offsetMax.y);
    }

    /// Distance of the top edge from the top of the anchors (inwards positive).
    public static void SetTop(this RectTransform self, float top)
    {
        self.offsetMax = new Vector2(self.offsetMax.x, -top);
    }
}
