// Stand-in for the Reign plugin's StreamManager (native camera picker and gallery save), written
// from its callers in src/UcCamera. Saving copies the stream into the user's Pictures folder;
// the native camera picker has no device here and reports failure.
using System;
using System.IO;

namespace Reign
{
    public static class StreamManager
    {
        public static void SaveFile(string fileName, Stream stream, FolderLocations folderLocation, Action<bool> streamSavedCallback)
        {
            bool succeeded;
            try
            {
                var folder = getFolder(folderLocation);
                Directory.CreateDirectory(folder);
                using (var file = new FileStream(Path.Combine(folder, fileName), FileMode.Create, FileAccess.Write))
                    stream.CopyTo(file);
                succeeded = true;
            }
            catch (Exception)
            {
                succeeded = false;
            }
            finally
            {
                stream.Dispose();
            }
            if (streamSavedCallback != null) streamSavedCallback(succeeded);
        }

        public static void LoadCameraPicker(CameraQuality quality, int maxWidth, int maxHeight, Action<Stream, bool> streamLoadedCallback)
        {
            if (streamLoadedCallback != null) streamLoadedCallback(null, false);
        }

        static string getFolder(FolderLocations folderLocation)
        {
            var pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            if (string.IsNullOrEmpty(pictures))
                pictures = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Pictures");
            return pictures;
        }
    }
}
