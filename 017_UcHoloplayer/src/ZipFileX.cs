using System.IO;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// A FileX that stands for a zip archive (a zipped .holo project). Projects on this machine
    /// are stored as folders, so a ZipFileX only arises from getAsZipFileIfPossible on a file
    /// that starts with the zip signature; everything else keeps the plain FileX behaviour.
    /// </summary>
    public class ZipFileX : FileX
    {
        public ZipFileX() { }

        public ZipFileX(string path) : base(path) { }

        /// <summary>
        /// True when the file exists and starts with the zip local-file signature "PK\3\4".
        /// </summary>
        public static bool isZipArchive(FileX file)
        {
            if (file == null || !file.isFile())
            {
                return false;
            }
            try
            {
                using (var stream = File.OpenRead(file.path))
                {
                    var head = new byte[4];
                    return stream.Read(head, 0, 4) == 4 && head[0] == 0x50 && head[1] == 0x4B && head[2] == 3 && head[3] == 4;
                }
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// The file as a ZipFileX when it is a zip archive, otherwise the file itself (null stays
        /// null).
        /// </summary>
        public static FileX getAsZipFileIfPossible(FileX file)
        {
            if (file is ZipFileX)
            {
                return file;
            }
            return isZipArchive(file) ? new ZipFileX(file.path) : file;
        }
    }
}
