// Part of the Unity engine stand-in: writes the response body to a file.
using System.IO;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Writes the body to the path in one go and creates its folder first; removeFileOnAbort is
    /// stored but never acted on, unlike Unity.
    /// </summary>
    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string path;
        public DownloadHandlerFile(string path) { this.path = path; }
        public DownloadHandlerFile(string path, bool append) { this.path = path; this.append = append; }
        public bool removeFileOnAbort { get; set; }
        readonly bool append;

        internal override void receive(byte[] body)
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            using (var f = new FileStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write)) f.Write(body, 0, body.Length);
        }

        protected override byte[] GetData() { return null; }
        protected override string GetText() { return null; }
    }
}
