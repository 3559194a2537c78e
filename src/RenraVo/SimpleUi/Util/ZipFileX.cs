using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// A zip archive (a zipped .holo project) seen as a folder, or a file or folder inside it: its
    /// path is the archive's path followed by the entry's name. Children, reads and parents stay
    /// inside the archive; a folder inside it needs no entry of its own, so creating one is done.
    /// </summary>
    public class ZipFileX : FileX
    {
        /// <summary>The archive's path.</summary>
        public string zipPath;

        /// <summary>The entry's name inside the archive ("" for the archive itself).</summary>
        public string entryName = "";

        public ZipFileX() { }

        public ZipFileX(string path) : base(path) { zipPath = this.path; }

        public ZipFileX(string zipPath, string entryName) : this(zipPath)
        {
            this.entryName = entryName;
            this.path = entryName.Length == 0 ? this.zipPath : this.zipPath + "/" + entryName;
        }

        T readZip<T>(Func<Ionic.Zip.ZipFile, T> read)
        {
            using (var zip = Ionic.Zip.ZipFile.Read(zipPath))
            {
                return read(zip);
            }
        }

        public override bool exists { get { return isFile() || isDirectory(); } }

        public override bool isFile()
        {
            return entryName.Length > 0 && File.Exists(zipPath) && readZip(zip => zip.EntryFileNames.Contains(entryName));
        }

        public override bool isDirectory()
        {
            return File.Exists(zipPath) && (entryName.Length == 0 || readZip(zip => zip.EntryFileNames.Any(n => n.StartsWith(entryName + "/"))));
        }

        public override FileX parentDir
        {
            get
            {
                if (entryName.Length == 0)
                {
                    return base.parentDir;
                }
                var cut = entryName.LastIndexOf('/');
                return new ZipFileX(zipPath, cut < 0 ? "" : entryName.Substring(0, cut));
            }
        }

        public override FileX getChild(string relativePath, bool mustPreExist_b = false)
        {
            var name = relativePath.Replace('\\', '/').Trim('/');
            return new ZipFileX(zipPath, entryName.Length == 0 ? name : entryName + "/" + name);
        }

        public override List<FileX> getChildren()
        {
            if (!isDirectory())
            {
                return new List<FileX>();
            }
            var prefix = entryName.Length == 0 ? "" : entryName + "/";
            return readZip(zip => zip.EntryFileNames.Where(n => n.StartsWith(prefix) && n.Length > prefix.Length)
                .Select(n => n.Substring(prefix.Length).Split('/')[0]).Distinct().OrderBy(n => n)
                .Select(n => (FileX)new ZipFileX(zipPath, prefix + n)).ToList());
        }

        public override FileX createDir() { return this; }

        public override FileX createDirIfNeeded() { return this; }

        public override byte[] readAllBytes()
        {
            return readZip(zip =>
            {
                var bytes = new MemoryStream();
                var entry = zip[entryName];
                if (entry == null || entry.IsDirectory)
                {
                    throw new FileNotFoundException("No file " + entryName + " in " + zipPath, path);
                }
                entry.Extract(bytes);
                return bytes.ToArray();
            });
        }

        public override string readAllText()
        {
            using (var reader = new StreamReader(new MemoryStream(readAllBytes())))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A stream of the entry's bytes: a copy in a temporary file, deleted when the stream is
        /// closed (the archive itself stays as it is).
        /// </summary>
        public override FileStream getFileStream(FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read, FileShare share = FileShare.Read)
        {
            var copy = Path.GetTempFileName();
            File.WriteAllBytes(copy, readAllBytes());
            return new FileStream(copy, mode, access, share, 4096, FileOptions.DeleteOnClose);
        }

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
