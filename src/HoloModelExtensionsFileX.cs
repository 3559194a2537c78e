using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using RenraVo.SimpleUi.Util;

public static partial class HoloModelExtensions
{
    /// <summary>
    /// The first file with that extension in the folder or below it, or null.
    /// </summary>
    public static FileX findFirstChildOfType(this FileX folder, string extension)
    {
        if (!folder.isDirectory())
        {
            return null;
        }
        var found = Directory.EnumerateFiles(folder.path, "*." + extension.TrimStart('.'), SearchOption.AllDirectories).FirstOrDefault();
        return found == null ? null : new FileX(found);
    }

    /// <summary>
    /// MD5 of the file's content as lowercase hex; with maxBytes &gt; 0 only of its first maxBytes
    /// bytes.
    /// </summary>
    public static string getMd5HashString(this FileX file, long maxBytes = -1)
    {
        using (var md5 = MD5.Create())
        using (var stream = file.getFileStream())
        {
            byte[] hash;
            if (maxBytes > 0 && stream.Length > maxBytes)
            {
                var buffer = new byte[maxBytes];
                var read = stream.Read(buffer, 0, buffer.Length);
                hash = md5.ComputeHash(buffer, 0, read);
            }
            else
            {
                hash = md5.ComputeHash(stream);
            }
            var sb = new StringBuilder(hash.Length * 2);
            foreach (var b in hash) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
