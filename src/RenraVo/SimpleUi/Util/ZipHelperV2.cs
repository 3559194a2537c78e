using System;
using System.IO;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

namespace RenraVo.SimpleUi.Util {
public class ZipHelperV2 {

    /// <summary>
    /// doesn't work for IL2CPP, use unzipV2
    /// </summary>
    [Obsolete("Use unzipV2 instead!")]
    public static void unzipAsync(FileX zipFile, FileX extractFolder, FutureCallback<FileX> callback) {
        Future<FileX> future = new Future<FileX>(); //during the task system.disk.open is called --> cannot call on main thread
        future.setTask(delegate {
            extractFolder.createDir();
            unzip(zipFile.path, extractFolder.path);
            return extractFolder;
        });
        future.OnSuccess(callback);
        // On failure the callback receives null.
        future.OnError(delegate(IFuture<FileX> f) {
            Log.e("Exception while unzipping " + zipFile);
            Log.e(future.error);
            callback(null);
        });
        future.startTask();
    }

    public static async Task<FileX> unzipV2(FileX zipFile, FileX extractFolder) {
        // Extraction runs on a thread-pool task. An exception thrown inside faults the task and is
        // rethrown at the await.
        FileX resultFolder = await Task.Factory.StartNew(delegate {
            if (!zipFile.exists) {
                throw new Exception("Unzip not successfull! Path to folder to unzip does not exist: "+zipFile.getFullPath());
            }
            extractFolder.createDir();
            unzip(zipFile.path, extractFolder.path);
            return extractFolder;
        });
      
        return resultFolder;
    }

    /// <summary>
    /// good performance on android
    /// </summary>
    /// <param name="compressMethod">0=store, 9=compress most</param>
    public static bool zipFolder(FileX sourceFolder, FileX targetZipFile, int compressMethod = 8, Action<float> zippingProgressCallback = null) {
        if (!sourceFolder.exists) {
            Log.e("zipFolder- sourceFolder=" + sourceFolder + " not found");
            return false;
        }
        if (sourceFolder.path == targetZipFile.path) {
            Log.e("zipFolder- sourceFolder=" + sourceFolder + " can't be equal to targetZipFile=" + targetZipFile);
            return false;
        }
        try {
            // File.Create truncates an existing target zip.
            using (ZipOutputStream OutputStream = new ZipOutputStream(File.Create(targetZipFile.path))) {
                // The level must be 0 to 9. The default of 8 favours size over speed.
                OutputStream.SetLevel(compressMethod); //0=store, 9=compress most
                OutputStream.UseZip64 = UseZip64.Dynamic; 

                //create a buffer to hold the file in (use larger buffers for faster reading/writing)
                byte[] buffer = new byte[4096];

                //loop through all the files in the directory
                foreach (var file in sourceFolder.getChildren()) {
                    //Start the zip entry off with this file name
                    ZipEntry ZipEntry = new ZipEntry(file.getFileName());

                    // Entries are stamped with the zipping time, not the file's modification time.
                    ZipEntry.DateTime = DateTime.Now;

                    // The entry is opened before the source file. A file that cannot be read still
                    // leaves an empty entry, and the loop moves on to the next file.
                    OutputStream.PutNextEntry(ZipEntry); //tell the file to go into the zip folder

                    //open the file so that it can go into the zip file
                    try {
                        using (FileStream fs = File.OpenRead(file.path)) {
                            int sourceBytes;
                            do {
                                //Read the next buffer from the file
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);

                                //write the buffer to the zip file
                                OutputStream.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }
                    catch(Exception e) {
                        Log.e("Failed zipping file=" + file + ",e=" + e);
                    }
                }

                //Close the stream
                OutputStream.Finish();
                OutputStream.Close();
            }
        }
        catch (Exception e) {
            // Failures are only logged. The result then depends on whether File.Create had already
            // made the target.
            Log.e("Failed zipping folder=" + e);          
        }

        return targetZipFile.exists;
    }

    public static async Task<bool> zipFolderAsync(FileX sourceFolder, FileX targetZipFile, int compressMethod = 8, Action<float> zippingProgressCallback = null) {
        if (!sourceFolder.exists) {
            Log.e("zipFolder- sourceFolder=" + sourceFolder + " not found");
            return false;
        }
        if (sourceFolder.path == targetZipFile.path) {
            Log.e("zipFolder- sourceFolder=" + sourceFolder + " can't be equal to targetZipFile=" + targetZipFile);
            return false;
        }
        try {
            using (ZipOutputStream OutputStream = new ZipOutputStream(File.Create(targetZipFile.path))) {
                OutputStream.SetLevel(compressMethod); //0=store, 9=compress most
                OutputStream.UseZip64 = UseZip64.Dynamic;
                
                //create a buffer to hold the file in (use larger buffers for faster reading/writing)
                byte[] buffer = new byte[4096];
                
                //loop through all the files in the directory
                foreach (var file in sourceFolder.getChildren()) {
                    //Start the zip entry off with this file name
                    ZipEntry ZipEntry = new ZipEntry(file.getFileName());
                    
                    ZipEntry.DateTime = DateTime.Now;
                    
                    OutputStream.PutNextEntry(ZipEntry); //tell the file to go into the zip folder
                    
                    //open the file so that it can go into the zip file
                    try {
                        using (FileStream fs = File.OpenRead(file.path)) {
                            int sourceBytes;
                            do {
                                //Read the next buffer from the file
                                sourceBytes = await fs.ReadAsync(buffer, 0, buffer.Length);
                                //write the buffer to the zip file
                                await OutputStream.WriteAsync(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }
                    catch(Exception e) {
                        Log.e("Failed zipping file=" + file + ",e=" + e);
                    }
                }
                
                //Close the stream
                OutputStream.Finish();
                OutputStream.Close();
            }
        }
        catch (Exception e) {
           Log.e("Failed zipping folder=" + e);          
        }
        
        return targetZipFile.exists;
    }

    /// <summary>
    /// Entries are written straight under targetFolderPath. Folder entries are created as folders;
    /// a file entry's parent folder must exist by then. File.Create overwrites existing files.
    /// </summary>
    public static void unzip(string zipPath, string targetFolderPath, int bufferSize = 1024*1024) {
        
        using (ZipFile zip = new ZipFile(zipPath)) {
            foreach (ZipEntry file in zip) {
                if (file.IsDirectory) {
                    Directory.CreateDirectory(resolveEntryPath(targetFolderPath, file.Name));
                    continue;
                }
                //since it's an iterator we need to respect those ugly usings!
                using (FileStream fs = File.Create(resolveEntryPath(targetFolderPath, file.Name))) {
                    // Zero-size entries still produce an empty file.
                    if (file.Size > 0) {
                        Stream s = zip.GetInputStream(file);
                        // A new buffer of bufferSize bytes (1 MiB by default) is allocated for
                        // every entry.
                        byte[] buffer = new byte[bufferSize];
                        int source;
                        while ((source = s.Read(buffer, 0, bufferSize)) > 0) {
                            fs.Write(buffer, 0, source);
                            fs.Flush();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike the V1 check, an entry resolving to the root itself is rejected, since it must start
    /// with root plus separator. With root "/data/out", entry "../x" resolves to "/data/x" and
    /// throws. A path in "/data/out2" is rejected too.
    /// </summary>
    private static string resolveEntryPath(string targetFolderPath, string entryName) {
        string root = Path.GetFullPath(string.IsNullOrEmpty(targetFolderPath) ? "." : targetFolderPath);
        string rootWithSeparator = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(Path.Combine(root, entryName));
        if (!fullPath.StartsWith(rootWithSeparator, StringComparison.Ordinal)) {
            throw new IOException("Zip entry is outside of the target folder: " + entryName);
        }
        return fullPath;
    }

}
}
