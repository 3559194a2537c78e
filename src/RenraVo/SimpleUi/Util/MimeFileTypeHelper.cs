using System.IO;

namespace RenraVo.SimpleUi.Util
{
    /// Tells an image file's type from its first bytes, not from its name.
    public static class MimeFileTypeHelper
    {
        public static bool IsImage(Stream stream)
        {
            string imageType;
            return IsImage(stream, out imageType);
        }

        /// imageType is "jpg", "png", "gif" or "bmp", else null. The stream is left open.
        public static bool IsImage(Stream stream, out string imageType)
        {
            var head = new byte[4];
            int read = stream.Read(head, 0, head.Length);
            imageType = null;
            if (read >= 3 && head[0] == 0xFF && head[1] == 0xD8 && head[2] == 0xFF) imageType = "jpg";
            else if (read == 4 && head[0] == 0x89 && head[1] == 'P' && head[2] == 'N' && head[3] == 'G') imageType = "png";
            else if (read >= 3 && head[0] == 'G' && head[1] == 'I' && head[2] == 'F') imageType = "gif";
            else if (read >= 2 && head[0] == 'B' && head[1] == 'M') imageType = "bmp";
            return imageType != null;
        }
    }
}
