/*
 * Converts image files to and from a jagged byte array with one array per row, and does simple
 * pixel operations on it. Loading and saving go through System.Drawing bitmaps locked as 24-bit
 * pixels. Those store each row blue first and pad it to Stride, so every row is copied and its
 * channels swapped. The async variants run the synchronous methods on the thread pool;
 * size-bounded copies go through Images.ImageUtils.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using UnityEngine.Events;

namespace RenraVo.SimpleUi.Util
{
    /// JPEG images as pixel rows: img[y] is row y from the top, 3 bytes (r, g, b) per pixel.
    public static class JpgHelper
    {
        public static void loadImageFile(FileX jpgFile, Action<byte[][]> onLoaded)
        {
            byte[][] img;
            using (var bmp = new Bitmap(jpgFile.path)) {
                // Locking as Format24bppRgb makes GDI+ deliver any source format as 3 bytes per
                // pixel, stored blue, green, red.
                var data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                img = new byte[bmp.Height][];
                // Stride is a row's length in memory, padded to a multiple of 4. A 10-pixel row
                // takes 30 bytes but has a Stride of 32; only the first Width*3 bytes are kept.
                var row = new byte[data.Stride];
                for (int y = 0; y < bmp.Height; y++) {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, data.Stride);
                    img[y] = new byte[bmp.Width * 3];
                    for (int x = 0; x < bmp.Width; x++) {
                        // Swapping bytes 0 and 2 turns the stored blue-green-red order into
                        // red-green-blue.
                        img[y][x * 3] = row[x * 3 + 2];
                        img[y][x * 3 + 1] = row[x * 3 + 1];
                        img[y][x * 3 + 2] = row[x * 3];
                    }
                }
                bmp.UnlockBits(data);
            }
            // onLoaded runs synchronously on the calling thread, after the bitmap has been
            // disposed.
            onLoaded(img);
        }

        /// Each target pixel takes the nearest source pixel.
        public static byte[][] resizeImage(byte[][] img, int width, int height)
        {
            // The source width is taken from row 0, so all rows are assumed equally long and img
            // must have at least one row.
            int srcHeight = img.Length, srcWidth = img[0].Length / 3;
            var result = new byte[height][];
            for (int y = 0; y < height; y++) {
                // Rows are sampled at pixel centres: shrinking 4 rows to 2 maps target row 0 to
                // source row (0.5*4/2)=1 and row 1 to (1.5*4/2)=3. Math.Min keeps the rounding
                // from going past the last row.
                var src = img[Math.Min(srcHeight - 1, (int)((y + 0.5f) * srcHeight / height))];
                result[y] = new byte[width * 3];
                for (int x = 0; x < width; x++) {
                    int sx = Math.Min(srcWidth - 1, (int)((x + 0.5f) * srcWidth / width));
                    Buffer.BlockCopy(src, sx * 3, result[y], x * 3, 3);
                }
            }
            return result;
        }

        public static void saveImageFile(FileX targetFile, byte[][] img)
        {
            int height = img.Length, width = img[0].Length / 3;
            using (var bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb)) {
                var data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                var row = new byte[data.Stride];
                for (int y = 0; y < height; y++) {
                    for (int x = 0; x < width; x++) {
                        // The reverse swap writes blue-green-red, as the bitmap stores it.
                        row[x * 3] = img[y][x * 3 + 2];
                        row[x * 3 + 1] = img[y][x * 3 + 1];
                        row[x * 3 + 2] = img[y][x * 3];
                    }
                    // The whole Stride is copied, so the padding bytes are written too; they stay
                    // zero because row never sets them.
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
                }
                bmp.UnlockBits(data);
                // The parent directory is created first because Save needs it to exist.
                targetFile.parentDir.createDir();
                bmp.Save(targetFile.path, ImageFormat.Jpeg);
            }
        }
    

        public static Task<byte[][]> loadImageFileV2(FileX jpgFile)
        {
            return Task.Run(() => {
                byte[][] img = null;
                // loadImageFile calls back synchronously, so img is already set when the task
                // returns it.
                loadImageFile(jpgFile, loaded => img = loaded);
                return img;
            });
        }

        /// Saves on a worker thread; onSaved (may be null) gets the file on the main thread.
        public static void saveImageFileAsync(FileX targetFile, byte[][] img, UnityAction<FileX> onSaved)
        {
            // A failed save is logged and onSaved is then not called; otherwise onSaved is queued
            // to MainThread.
            Task.Run(() => saveImageFile(targetFile, img)).ContinueWith(t => {
                if (t.IsFaulted) Log.e(t.Exception);
                else if (onSaved != null) MainThread.InvokeAsync(() => onSaved(targetFile), false);
            });
        }

        public static async Task<FileX> saveImageFileAsyncV2(FileX targetFile, byte[][] img)
        {
            await Task.Run(() => saveImageFile(targetFile, img));
            return targetFile;
        }

        /// The width x height pixels from (x, y) on.
        public static byte[][] getImageArea(byte[][] img, int x, int y, int width, int height)
        {
            var area = new byte[height][];
            for (int row = 0; row < height; row++) {
                area[row] = new byte[width * 3];
                Buffer.BlockCopy(img[y + row], x * 3, area[row], 0, width * 3);
            }
            return area;
        }
    

        /// A copy no larger than 4096 pixels on either side (the sheet bound); onDone gets the target on
        /// the main thread, which does not exist when the image could not be read.
        public static void getResizedImageTextureGPU(FileX source, FileX target, Action<FileX> onDone)
        {
            Task.Run(() => {
                var size = Images.ImageUtils.getImageSize(source);
                // The width is chosen so that the longer side is at most 4096. For example,
                // 8000x6000 gives min(8000, 4096*8000/8000) = 4096, 3000x6000 gives min(3000,
                // 2048) = 2048, and a 1000x800 image keeps 1000.
                if (size != null) Images.ImageUtils.resizeImage(source, target, (int)Math.Min(size.width, 4096 * size.width / Math.Max(size.width, size.height)));
            }).ContinueWith(t => {
                if (t.IsFaulted) Log.e(t.Exception);
                // onDone is queued whether or not the task faulted.
                MainThread.InvokeAsync(() => onDone(target), false);
            });
        }

        /// The texture turned a quarter clockwise.
        public static UnityEngine.Texture2D RotateTexture(UnityEngine.Texture2D texture)
        {
            int width = texture.width, height = texture.height;
            var source = texture.GetPixels32();
            var turned = new UnityEngine.Color32[source.Length];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    turned[(width - 1 - x) * height + y] = source[y * width + x];
            // Width and height swap places in the result.
            var result = new UnityEngine.Texture2D(height, width);
            result.SetPixels32(turned);
            result.Apply();
            return result;
        }
    }
}
