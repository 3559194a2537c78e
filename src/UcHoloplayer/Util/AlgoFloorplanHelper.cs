/*
 * Helpers for placing UI items on a floorplan image. They convert positions to 0–1 relative
 * coordinates and check that range, create icon items, and size, centre and pan the floorplan
 * RectTransform inside its parent or canvas. initFloorplanImgRectTransform relies on
 * setFloorplanPosition for both the centring and the scale factor.
 */
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.Util
{
    public static class AlgoFloorplanHelper
    {
        public static Float4 toRelativeV2(Vector3 absPos, float width, float height)
        {
            // Divides by the floorplan size: (50, 30) on 200×100 gives (0.25, 0.3). z and w stay
            // 0, and absPos.z is dropped. A zero width or height gives infinity or NaN.
            return new Float4(absPos.x / width, absPos.y / height, 0, 0);
        }


        /**
         * @brief check if Vector is actually placed on floorplan(rel value between 0 and 1)
         */
        public static bool IsRelativePosOnFloorplan(Float4 relPos)
        {
            // Both bounds are inclusive, so 0 and 1 count as on the floorplan; z and w are not
            // checked.
            return !(relPos.x < 0 || relPos.x > 1 || relPos.y > 1 || relPos.y < 0);
        }


        /**
         * @brief creates a empty gameObject with an Icon image on current rectTransform
         */
        public static GameObject newItemOnCurrentSheet(string goName, Sprite icon, int iconSize = 240)
        {
            var newItem = new GameObject(goName);

            var newRt = newItem.aEx_GetOrAddComponent<RectTransform>();
            newRt.SetSize(Vector2.one);
            // The 1×1 rect is enlarged through scale rather than size: the default iconSize 240
            // gives 168.
            newRt.localScale = Vector3.zero.setTo(iconSize * 0.7f);

            newRt.anchorMin = Vector2.zero;
            newRt.anchorMax = Vector2.zero;

            if (icon != null)
            {
                var image = newItem.aEx_GetOrAddComponent<Image>();
                image.sprite = icon;
                newItem.aEx_GetOrAddComponent<LockToScreenSizeV2>();
            }

            return newItem;
        }

        public static RectTransform initFloorplanImgRectTransform(Image floorplanImage)
        {
            var imgBgSize = floorplanImage.sprite.rect.size;
            var floorplanRt = floorplanImage.gameObject.aEx_GetOrAddComponent<RectTransform>();
            floorplanRt.SetSize(imgBgSize);
            // The bottom-left pivot is what the offset in setFloorplanPosition assumes.
            floorplanRt.pivot = Vector2.zero;

            var factor = setFloorplanPosition(floorplanRt);
            floorplanRt.localScale = Vector3.zero.setTo(factor);

            return floorplanRt;
        }

        /**
         * @brief set the floorplanimage on the middle of the share-canvas-view to begin with
         */
        public static float setFloorplanPosition(RectTransform rt)
        {
            try
            {
                var parentRect = rt.transform.parent.gameObject.GetComponent<RectTransform>().rect.size;
                var rtSize = rt.rect.size;
                var widthHeightRatio = parentRect / rtSize;
                var minRatio = Mathf.Min(widthHeightRatio.x, widthHeightRatio.y);


                // Because the pivot is bottom-left, shifting by half the scaled size puts the
                // image centre on the parent's origin. A parent of 800×600 and an image of 400×400
                // give ratios 2 and 1.5, so the scale is 1.5 and the position (-300, -300).
                rt.localPosition = new Vector3(-(rtSize.x * minRatio) / 2, -(rtSize.y * minRatio) / 2);

                return minRatio;
            }
            catch (System.Exception e)
            {
                Log.e($"setFloorplanPosition: {e}");
            }

            // Reached only after an exception, such as a missing parent RectTransform; the
            // position is left unchanged and the caller scales by 1.
            return 1;
        }

        public static void focusFloorplanOnTarget(RectTransform rt, Transform target)
        {
            var parent = rt.gameObject.aEx_getComponentInParents<Canvas>().GetComponent<RectTransform>();
            var newPosition = rt.transform.position - target.position;

            // Moves rt by half the canvas size in world units minus the target's world position. A
            // target that moves with rt therefore lands at that world point, which is the canvas
            // centre when the canvas starts at the world origin.
            rt.transform.position = newPosition + new Vector3(parent.GetWidth() / 2 * parent.transform.lossyScale.x, parent.GetHeight() / 2 * parent.transform.lossyScale.y, 0);
        }
    }
}
