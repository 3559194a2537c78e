// Own code of the program, written from its caller (TakePhotoHelper): copies the current frame of
// a web-cam texture into a new Texture2D.
using UnityEngine;

namespace UcCamera.util
{
    public static class WebCamTextureExtensions
    {
        public static Texture2D toTexture2D(this WebCamTexture webCamTexture)
        {
            var texture = new Texture2D(webCamTexture.width, webCamTexture.height);
            texture.SetPixels32(webCamTexture.GetPixels32());
            texture.Apply();
            return texture;
        }
    }
}
