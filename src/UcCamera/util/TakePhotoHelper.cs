/*
 * Converts textures to Texture2D and rotates captured photos to undo the live webcam's
 * videoRotationAngle. fixPhotoRotation reads that angle from the ARBackground's current texture.
 * getRotatedPixels then reorders the flat pixel array for 90, 180 or 270 degrees. Quarter turns
 * swap width and height into a new texture sized from ARBackground's frame dimensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UcCamera.util
{
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    public class TakePhotoHelper
    {
        public static Texture2D fixPhotoRotation(Texture2D photo, bool applyDeviceRotationToPhoto)
        {
            var background = ARBackground.instance(true).getBackgroundTexture();
            // only in case of an active webcam texture we have to correct the images orientation
            if (applyDeviceRotationToPhoto && background is WebCamTexture)
            {
                var angle = (background as WebCamTexture).videoRotationAngle;
                switch (angle)
                {
                    case 0:
                        break;
                    case 90:
                        var rotated90 = getRotatedPixels(photo, Rotation.Deg90);
                        // The new size comes from ARBackground's frame size with height and width
                        // swapped, not from the photo's own size.
                        photo = new Texture2D((int)ARBackground.frameHeight, (int)ARBackground.frameWidth);
                        photo.SetPixels32(rotated90);
                        photo.Apply();
                        break;
                    case 180:
                        // A half turn keeps the dimensions, so the pixels are written back into
                        // the same texture.
                        photo.SetPixels32(getRotatedPixels(photo, Rotation.Deg180));
                        photo.Apply();
                        break;
                    case 270:
                        var rotated270 = getRotatedPixels(photo, Rotation.Deg270);
                        photo = new Texture2D((int)ARBackground.frameHeight, (int)ARBackground.frameWidth);
                        photo.SetPixels32(rotated270);
                        photo.Apply();
                        break;
                    default:
                        // Any other angle leaves the photo unchanged.
                        Debug.LogError("Unexpected video rotation angle! Can't rotate texture");
                        break;
                }
            }

            return photo;
        }

        /// <summary>
        /// Returns a Texture2D as it is, converts a WebCamTexture, and returns null for null or any
        /// other texture type.
        /// </summary>
        public static Texture2D toTexture2d(Texture p)
        {
            if (p == null) return null;

            if (p is Texture2D)
                return p as Texture2D;

            if (p as WebCamTexture != null)
                return (p as WebCamTexture).toTexture2D();

            Debug.LogError("toTexture2d failed to convert " + p.GetType());
            return null;
        }

        private enum Rotation
        {
            Deg90,
            Deg180,
            Deg270
        }

        private static Color32[] getRotatedPixels(Texture2D texture, Rotation rotation)
        {
            var originalPixels = texture.GetPixels32();

            IEnumerable<Color32> rotatedPixels;
            // A 180-degree turn is a plain reversal of the flat row-major array.
            if (rotation == Rotation.Deg180)
                rotatedPixels = originalPixels.AsEnumerable().Reverse();
            else
            {
                // Row start offsets from the last row to the first; for a texture 3 wide and 2
                // high this gives [3, 0].
                var reversedRowStarts = Enumerable.Range(0, texture.height)
                    .Select(index => index * texture.width)
                    .Reverse().ToArray();

                // For each source column the row starts are walked, so each output row is one
                // source column read in reversed row order; for 3x2 pixels p0..p5 this gives
                // p3,p0,p4,p1,p5,p2, now 2 wide and 3 high.
                rotatedPixels = Enumerable.Repeat(reversedRowStarts, texture.width)
                    .SelectMany((frpi, rowIndex) => frpi.Select(i => originalPixels[i + rowIndex]));

                // Reversing the whole sequence gives the opposite quarter turn, p2,p5,p1,p4,p0,p3
                // in the 3x2 example.
                if (rotation == Rotation.Deg90)
                    rotatedPixels = rotatedPixels.Reverse();
            }

            return rotatedPixels.ToArray();
        }
    }
}
