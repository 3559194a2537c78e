// Own code of the program, written from its callers (UIHelperClass, JwaFloorplanHudV3, QuickAccessItemJwa):
// loads an image file into a UI Image and hands the sprite on; click positions on a UI element.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.Util
{
    public static class ImageLoadExtensions
    {
        /// Loads the file at full size; useProgressive (a preview first) changes nothing here, as the
        /// whole image is read at once.
        public static void loadImageFullProgressive(this Image self, FileX imageFile, Action<Sprite> onLoaded, bool useProgressive = false, Action<Exception> onError = null)
        {
            var sprite = IO.loadTextureFromFile(imageFile, false).toSprite();
            if (sprite == null)
            {
                onError?.Invoke(new Exception("Image could not be loaded: " + imageFile));
                return;
            }
            self.sprite = sprite;
            onLoaded?.Invoke(sprite);
        }

        /// Shows the thumbnail of the full image (made first when missing), through the ImageLoader.
        public static void loadImageThumbnail(this Image self, FileX fullImage, Action<Sprite> onLoaded = null)
        {
            IoC.injectComp<ImageLoader>(self, true).loadImageThumbnail(self, fullImage, onLoaded);
        }

        /// The click position in the local space of the clicked element's RectTransform.
        public static Vector2 getLocalPositionOnClickedRectTransform(this PointerEventData self)
        {
            var clicked = self.pointerPress != null ? self.pointerPress : self.pointerCurrentRaycast.gameObject;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(clicked.GetComponent<RectTransform>(), self.position, self.pressEventCamera, out var local);
            return local;
        }
    }
}
