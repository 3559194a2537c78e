using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// A file or folder path with the file operations the app uses (children, JSON load/save,
    /// copy, move, rename, delete).
    /// In JSON a FileX is its path only (its other members are read off the disk).
    [Serializable]
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.Fields)]
    public class FileX : IFileItem
    {
        public string path;

        public FileX() { }

        /// The path is taken as given (useExactFilePath is what every caller asks for).
        public FileX(string path, bool useExactFilePath = false)
        {
            this.path = path == null ? null : path.Replace('\\', '/');
        }

        public FileX(string parentFolder, string name) : this(Path.Combine(parentFolder, name)) { }

        public FileX(FileX parentFolder, string name, bool editable = false) : this(Path.Combine(parentFolder.path, name.TrimStart('/'))) { }

        public virtual bool exists { get { return File.Exists(path) || Directory.Exists(path); } }

        public virtual bool isFile() { return File.Exists(path); }

        public virtual bool isDirectory() { return Directory.Exists(path); }

        public string name { get { return getFileName(); } }

        /// Extension without the dot, e.g. "json".
        public string extension { get { return Path.GetExtension(path).TrimStart('.'); } }

        public virtual FileX parentDir { get { return new FileX(Path.GetDirectoryName(getFullPath())); } }

        public long sizeInBytes { get { return isFile() ? new FileInfo(path).Length : 0; } }

        public DateTime lastModifiedUtc { get { return File.GetLastWriteTimeUtc(path); } }

        public string getFullPath() { return Path.GetFullPath(path).Replace('\\', '/'); }

        public string getFileName() { return Path.GetFileName(path.TrimEnd('/')); }

        public string GetFileNameWithoutExtension() { return Path.GetFileNameWithoutExtension(path); }

        public bool hasFileExtension(string ext) { return string.Equals(extension, ext.TrimStart('.'), StringComparison.OrdinalIgnoreCase); }

        public virtual FileX getChild(string relativePath, bool mustPreExist_b = false) { return new FileX(this, relativePath, mustPreExist_b); }

        public virtual List<FileX> getChildren()
        {
            if (!isDirectory()) return new List<FileX>();
            return Directory.GetFileSystemEntries(path).OrderBy(p => p).Select(p => new FileX(p)).ToList();
        }

        public virtual FileX createDir()
        {
            Directory.CreateDirectory(path);
            return this;
        }

        /// Creates the folder (or, for a path with a file extension, its parent folder).
        public virtual FileX createDirIfNeeded()
        {
            if (Path.HasExtension(path)) {
                Directory.CreateDirectory(Path.GetDirectoryName(getFullPath()));
            } else {
                Directory.CreateDirectory(path);
            }
            return this;
        }

        /// Deletes the file, or the folder (with its content unless recursive is false).
        public bool delete(bool recursive = true)
        {
            if (File.Exists(path)) {
                File.Delete(path);
                return true;
            }
            if (Directory.Exists(path)) {
                Directory.Delete(path, recursive);
                return true;
            }
            return false;
        }

        public virtual byte[] readAllBytes() { return File.ReadAllBytes(path); }

        public virtual string readAllText() { return File.ReadAllText(path); }

        public virtual FileStream getFileStream(FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read, FileShare share = FileShare.Read)
        {
            return new FileStream(path, mode, access, share);
        }

        public T loadJsonFile<T>()
        {
            if (!isFile()) return default(T);
            return IO.newDefaultJsonReader().Read<T>(readAllText());
        }

        public FileX saveToJsonFile(object obj)
        {
            parentDir.createDir();
            File.WriteAllText(path, IO.newDefaultJsonWriter().Write(obj));
            return this;
        }

        /// Copies this file (or folder with its content) to target.
        public bool copyTo(FileX target, bool overwrite = false)
        {
            if (isDirectory()) {
                target.createDir();
                foreach (var child in getChildren()) {
                    child.copyTo(target.getChild(child.getFileName()), overwrite);
                }
                return true;
            }
            if (target.exists && !overwrite) return false;
            target.parentDir.createDir();
            File.Copy(path, target.path, overwrite);
            return true;
        }

        public bool moveTo(FileX target, bool overwrite = false)
        {
            if (target.exists) {
                if (!overwrite) return false;
                target.delete();
            }
            target.parentDir.createDir();
            if (isDirectory()) {
                Directory.Move(path, target.path);
            } else {
                File.Move(path, target.path);
            }
            path = target.path;
            return true;
        }

        /// Renames the file in its folder; returns the renamed file (null if a file of that
        /// name exists and overwrite is false).
        public FileX renameFile(string newName, bool overwrite = false)
        {
            var target = parentDir.getChild(newName);
            return moveTo(target, overwrite) ? this : null;
        }

        public DateTime getCreationTime(bool utc = false)
        {
            return utc ? File.GetCreationTimeUtc(path) : File.GetCreationTime(path);
        }

        public void setCreationTime(DateTime time)
        {
            File.SetCreationTimeUtc(path, time.ToUniversalTime());
        }

        /// When the photo was taken (its EXIF DateTimeOriginal, local camera time), else the file's creation time.
        public DateTime getPhotoTakenTimeUtc()
        {
            try {
                using (var img = System.Drawing.Image.FromFile(path)) {
                    var taken = System.Text.Encoding.ASCII.GetString(img.GetPropertyItem(0x9003).Value).TrimEnd('\0');
                    return DateTime.ParseExact(taken, "yyyy:MM:dd HH:mm:ss", null).ToUniversalTime();
                }
            } catch (Exception) {
                return getCreationTime(true);
            }
        }

        public bool IsFileLocked()
        {
            try {
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                return false;
            } catch (IOException) {
                return File.Exists(path);
            }
        }

        /// Waits until the file can be opened (polling every 50 ms, at most timeoutInMs) and
        /// tells whether it is readable now.
        public bool executeWhenReadableV2(int timeoutInMs)
        {
            var waited = 0;
            while (IsFileLocked() && waited < timeoutInMs) {
                Thread.Sleep(50);
                waited += 50;
            }
            return isFile() && !IsFileLocked();
        }

        public void executeWhenReadable(Action<bool> onReadable, int timeoutInMs = 10000)
        {
            onReadable(executeWhenReadableV2(timeoutInMs));
        }

        public override string ToString() { return path; }

        public override bool Equals(object obj)
        {
            var other = obj as FileX;
            return other != null && other.path != null && path != null && other.getFullPath() == getFullPath();
        }

        public override int GetHashCode() { return path == null ? 0 : getFullPath().GetHashCode(); }

        public FileInfo fileInfos { get { return new FileInfo(path); } }
    }

    public static class FileXExtensions
    {
        public static bool isNotNullAndExists(this FileX self)
        {
            return self != null && self.path != null && self.exists;
        }

        /// Deletes the file or folder; safeDeleteMode logs a failure instead of throwing.
        public static bool aEx_delete(this FileX self, bool safeDeleteMode = false)
        {
            if (self == null) return false;
            try {
                return self.delete();
            } catch (Exception e) {
                if (!safeDeleteMode) throw;
                Log.e("Could not delete " + self, e);
                return false;
            }
        }

        /// Copies all files below self to the same place below target, one queued task per file
        /// (each added to tasks).
        public static void CopyDirectory(this FileX self, FileX target, TaskQueueV3<bool> queue, List<System.Threading.Tasks.Task<bool>> tasks)
        {
            target.createDir();
            foreach (var child in self.getChildren()) {
                var targetChild = target.getChild(child.getFileName());
                if (child.isDirectory()) {
                    child.CopyDirectory(targetChild, queue, tasks);
                } else {
                    tasks.Add(queue.addTask(() => child.copyTo(targetChild, true)));
                }
            }
        }

        public static bool openInExternalApp(this FileX self)
        {
            ShareHelper.openFile(self.path);
            return self.exists;
        }

        public static bool saveTextToFile(this FileX self, string text)
        {
            return IO.saveTextToFile(text, self);
        }
    }
}
