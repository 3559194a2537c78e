using System.IO;
using System.Threading.Tasks;

namespace RenraVo.SimpleUi.Util
{
    public static class AsyncFileHandler
    {
        /// <summary>
        /// Writes the bytes to the file without blocking the caller, replacing what was there.
        /// </summary>
        public static async Task WriteFileAsync(byte[] data, string path)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 4096, true))
            {
                await stream.WriteAsync(data, 0, data.Length);
            }
        }
    }
}
