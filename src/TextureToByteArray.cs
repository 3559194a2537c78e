/*
 * Turns Unity textures and webcam frames into raw byte arrays: one luma byte per pixel weighted
 * 0.21/0.72/0.07, packed three-byte RGB or BGR, or JPEG. The older overloads reuse the static
 * buffers below, so they return the same array and the next call overwrites it. The newer
 * overloads write into caller-owned arrays, which must already fit the frame size.
 */
using UnityEngine;

public class TextureToByteArray: MonoBehaviour
{
    /// <summary>
    /// Static, so every caller and overload shares these buffers; results from the version-2 and
    /// BGR paths stay valid only until the next such call.
    /// </summary>
    static Color32[] oldImageBuffer;
    static byte[] oldBytes;
    static Texture2D oldImage;


    /// <summary>
    /// Creates or resizes the shared buffers to match the webcam frame. oldBytes gets three bytes
    /// per pixel so BGR output fits, and grayscale uses only the first third. For example, 640x480
    /// gives 307200 pixels and 921600 bytes.
    /// </summary>
    static void resetBuffers(WebCamTexture texture)
    {
        if (oldImage == null) { oldImage = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false); }
        if (oldImage.width != texture.width || oldImage.height != texture.height) { oldImage.Resize(texture.width, texture.height); }
        if (oldImageBuffer == null || oldImageBuffer.Length != oldImage.width * oldImage.height) { oldImageBuffer = new Color32[oldImage.width * oldImage.height]; }
        if (oldBytes == null || oldBytes.Length != oldImageBuffer.Length) { oldBytes = new byte[oldImageBuffer.Length * 3]; }
    }

    /// <summary>
    /// Sizes the shared buffers for a still image, with only one byte per pixel, since the only
    /// caller here produces grayscale.
    /// </summary>
    static void resetBuffersForImage(Texture2D image)
    {
        if (oldImageBuffer == null || oldImageBuffer.Length != image.width * image.height) { oldImageBuffer = new Color32[image.width * image.height]; }
        if (oldBytes == null || oldBytes.Length != oldImageBuffer.Length) { oldBytes = new byte[oldImageBuffer.Length]; }

    }



    [System.Obsolete("use getByteArrayGrayscale(WebCamTexture cameraTexture, Color32[] buffer) instead", true)]
    public static byte[] getByteArrayGrayscale(WebCamTexture cameraTexture, int version = 1)
    {
        if (version == 2)
        {
            resetBuffers(cameraTexture);
            cameraTexture.GetPixels32(oldImageBuffer);

            for (int i = 0; i < oldImageBuffer.Length; i++)
            {
                // The weights sum to 1.0, so white (255,255,255) maps to 255, and the cast
                // truncates rather than rounds.
                long tmp = (long)(0.21 * oldImageBuffer[i].r + 0.72 * oldImageBuffer[i].g + 0.07 * oldImageBuffer[i].b);
                oldBytes[i] = (byte)tmp;
            }
            return oldBytes;
        }
        else
        {
            Color[] pixels = cameraTexture.GetPixels();
            byte[] byteImageGrey = new byte[pixels.Length];

            for (long k = 0; k < pixels.Length; k++)
            {
                // Color channels run from 0 to 1, so the weighted sum is scaled by 255. Pure green
                // gives 0.72*255 = 183.6, which becomes 183.
                int tmp = (int)((0.21 * pixels[k].r + 0.72 * pixels[k].g + 0.07 * pixels[k].b) * 255);
                byteImageGrey[k] = (byte)tmp;
            }

            return byteImageGrey;
        }
    }


    [System.Obsolete("Use getByteArrayGrayscale(Texture2D texture, Color32[] colors, byte[] result) instead")]
    public static byte[] getByteArrayGrayscale(Texture2D texture, int version = 1)
    {
        if (version == 2)
        {
            resetBuffersForImage(texture);
            // resetBuffersForImage has just matched oldBytes to the pixel count, so the overload
            // below fills it in place instead of allocating.
            return getByteArrayGrayscale(texture, oldBytes);
        }
        else
        {
            Color[] pixels = texture.GetPixels();
            byte[] byteImageGrey = new byte[pixels.Length];

            for (long k = 0; k < pixels.Length; k++)
            {
                int tmp = (int)((0.21 * pixels[k].r + 0.72 * pixels[k].g + 0.07 * pixels[k].b) * 255);
                byteImageGrey[k] = (byte)tmp;
            }

            return byteImageGrey;
        }
    }

    public static byte[] getByteArrayGrayscale(Texture2D source, byte[] target)
    {
        Color32[] pixels = source.GetPixels32();

        // A missing or wrongly sized target is replaced with a new array, so callers must use the
        // returned reference, not the array they passed.
        if (target == null || target.Length != pixels.Length)
        {
            Debug.LogWarning("getByteArrayGrayscale: target.Length needs to be the same size as source.GetPixels32().Length (=" + pixels.Length + ")");
            target = new byte[pixels.Length];
        }

        for (long k = 0; k < pixels.Length; k++)
        {
            // Works on 0–255 bytes directly. For example, r=100, g=200, b=50 gives 21+144+3.5 =
            // 168.5, stored as 168.
            double tmp = 0.21 * pixels[k].r + 0.72 * pixels[k].g + 0.07 * pixels[k].b;
            target[k] = (byte)tmp;
        }

        return target;
    }


    public static byte[] getByteArrayJPEG(Texture2D texture)
    {
        return texture.EncodeToJPG();
    }


    [System.Obsolete("use getByteArrayRGB(WebCamTexture texture) instead", true)]
    public static byte[] getByteArrayJPEG(WebCamTexture texture)
    {
        resetBuffers(texture);

        texture.GetPixels32(oldImageBuffer);
        oldImage.SetPixels32(oldImageBuffer);

        return oldImage.EncodeToJPG();
    }


    /// <summary>
    /// buffer must hold exactly width*height pixels for GetPixels32, and target must be at least as
    /// long as buffer. Neither is checked here.
    /// </summary>
    public static void getByteArrayGrayscale(WebCamTexture cameraTexture, Color32[] buffer, byte[] target)
    {
        cameraTexture.GetPixels32(buffer);

        for (long i = 0; i < buffer.Length; i++)
        {
            long tmp = (long)(0.21 * buffer[i].r + 0.72 * buffer[i].g + 0.07 * buffer[i].b);
            target[i] = (byte)tmp;
        }
    }



    public static byte[] getByteArrayRGB(Texture2D source)
    {   

        Color32[] pixels = source.GetPixels32();
        // Three bytes per pixel with alpha dropped; pixel k occupies bytes 3k to 3k+2.
        byte[] target = new byte[pixels.Length * 3];
        for (long k = 0; k < pixels.Length; k++)
        {
            long i = 3 * k;
            target[i + 0] = pixels[k].r;
            target[i + 1] = pixels[k].g;
            target[i + 2] = pixels[k].b;

        }

        return target;
    }

    /// <summary>
    /// target must hold at least 3 * buffer.Length bytes; the result is written in place and not
    /// returned.
    /// </summary>
    public static void getByteArrayRGB(WebCamTexture cameraTexture, Color32[] buffer, byte[] target)
    {
        cameraTexture.GetPixels32(buffer);

        for (long i = 0; i < buffer.Length; i++)
        {
            long tmp = 3 * i;
            target[tmp + 0] = buffer[i].r;
            target[tmp + 1] = buffer[i].g;
            target[tmp + 2] = buffer[i].b;
        }
    }


    [System.Obsolete("Use getByteArrayRGB instead", true)]
    public static void getByteArrayBGR(WebCamTexture cameraTexture, Color32[] buffer, byte[] target)
    {
        cameraTexture.GetPixels32(buffer);

        for (long i = 0; i < buffer.Length; i++)
        {
            long tmp = 3 * i;
            // Same layout as getByteArrayRGB, but red and blue swap places in each triple.
            target[tmp + 0] = buffer[i].b;
            target[tmp + 1] = buffer[i].g;
            target[tmp + 2] = buffer[i].r;
        }
    }

    [System.Obsolete("Use getByteArrayRGB instead", true)]
    public static byte[] getByteArrayBGR(WebCamTexture texture)
    {
        // Relies on resetBuffers giving oldBytes three bytes per pixel; otherwise the writes below
        // would overrun.
        resetBuffers(texture);

        texture.GetPixels32(oldImageBuffer);

        for (long i = 0; i < oldImageBuffer.Length; i++)
        {
            long tmp = 3 * i;
            oldBytes[tmp + 0] = oldImageBuffer[i].b;
            oldBytes[tmp + 1] = oldImageBuffer[i].g;
            oldBytes[tmp + 2] = oldImageBuffer[i].r;
        }

        return oldBytes;
    }



}
