using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// Loads photos of a project from disk and makes their thumbnails: a thumbnail sits next to
    /// its image with the same base name and the extension ".thm" (the naming
    /// IElementManager.getIElementFileX uses), scaled so its longer side is at most the given
    /// size, JPEG-encoded.
    /// </summary>
    public class ImageLoader : MonoBehaviour
    {
        /// <summary>
        /// The thumbnail file of an image: same folder and base name, extension ".thm".
        /// </summary>
        public static FileX getThumbnailPathForFile(FileX imageFile)
        {
            if (imageFile == null)
            {
                return null;
            }
            return new FileX(Path.ChangeExtension(imageFile.path, ".thm"));
        }

        /// <summary>
        /// Reads the image file into a texture on a worker thread; null when the file is missing
        /// or unreadable.
        /// </summary>
        public static async Task<Texture2D> loadImage(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            byte[] bytes = await Task.Run(() => File.ReadAllBytes(path));
            var tex = new Texture2D(2, 2);
            return tex.LoadImage(bytes) ? tex : null;
        }

        /// <summary>
        /// Writes the thumbnail of imageFile (longer side at most maxSize px) and then calls
        /// onDone, also when the image could not be read (the error is logged).
        /// </summary>
        public void createThumbnailFor(FileX imageFile, Action onDone, int maxSize = 320)
        {
            try
            {
                Texture2D full = IO.loadTextureFromFile(imageFile, false);
                if (full != null)
                {
                    Texture2D thumb = scaleDown(full, maxSize);
                    FileX target = getThumbnailPathForFile(imageFile);
                    IO.saveToFile(target, thumb.EncodeToJPG(85));
                }
                else
                {
                    Log.e("createThumbnailFor: can't read " + imageFile);
                }
            }
            catch (Exception e)
            {
                Log.e(e);
            }
            onDone?.Invoke();
        }

        /// <summary>
        /// Shows the thumbnail of fullImage in the UI image, making the thumbnail first when it
        /// does not exist yet; onLoaded gets the sprite.
        /// </summary>
        public void loadImageThumbnail(Image uiImage, FileX fullImage, Action<Sprite> onLoaded)
        {
            FileX thumbFile = getThumbnailPathForFile(fullImage);
            if (!thumbFile.isNotNullAndExists())
            {
                createThumbnailFor(fullImage, null, 320);
            }
            Texture2D tex = thumbFile.isNotNullAndExists() ? IO.loadTextureFromFile(thumbFile, false) : null;
            if (tex == null)
            {
                return;
            }
            Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            if (uiImage != null)
            {
                uiImage.sprite = sprite;
            }
            onLoaded?.Invoke(sprite);
        }

        /// <summary>
        /// A copy of the texture whose longer side is at most maxSize (nearest-neighbour
        /// sampling); the texture itself when it is already small enough.
        /// </summary>
        public static Texture2D scaleDown(Texture2D source, int maxSize)
        {
            int longer = Math.Max(source.width, source.height);
            if (maxSize <= 0 || longer <= maxSize)
            {
                return source;
            }
            float factor = (float)maxSize / longer;
            int w = Math.Max(1, (int)(source.width * factor));
            int h = Math.Max(1, (int)(source.height * factor));
            Color32[] src = source.GetPixels32();
            var dst = new Color32[w * h];
            for (int y = 0; y < h; y++)
            {
                int sy = Math.Min(source.height - 1, (int)(y / factor));
                for (int x = 0; x < w; x++)
                {
                    int sx = Math.Min(source.width - 1, (int)(x / factor));
                    dst[y * w + x] = src[sy * source.width + sx];
                }
            }
            var result = new Texture2D(w, h);
            result.SetPixels32(dst);
            result.Apply();
            return result;
        }
    }
}
