/*
 * Extracts and creates zip archives with the Ionic zip library. Both extraction methods run
 * checkEntriesInsideFolder over every entry first, so an archive with any entry that resolves
 * outside the target folder throws before anything is extracted. zipFolder builds an archive from
 * a folder, puts the library's work files in a temporary folder beside the target, and reports
 * progress counted by entries.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine.Scripting;

namespace RenraVo.SimpleUi.Util {
/// <summary>
/// Preserve keeps Unity's managed code stripping from removing this class.
/// </summary>
[Preserve]
public class ZipHelper {


    
    /// <summary>
    /// doesn't work for IL2CPP, use ZipHelperV2
    /// </summary>
    [Obsolete("use ZipHelperV2 instead. This doesnt work on il2cpp for Android")]
    public static void unzipAsync(FileX zipFile, FileX extractFolder, FutureCallback<FileX> callback) {
        Future<FileX> future = new Future<FileX>(); //during the task system.disk.open is called --> cannot call on main thread
        future.setTask(delegate {
            extractFolder.createDir();
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(zipFile.path)) {
                checkEntriesInsideFolder(zip, extractFolder.path);
                zip.ExtractAll(extractFolder.path, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                return extractFolder;
            }
        });
        // On success the callback gets the extract folder. On any task error the error is logged
        // and the callback gets null, so callers must check for null.
        future.OnSuccess(callback);
        future.OnError(delegate(IFuture<FileX> f) {
            Log.e("Exception while unzipping " +zipFile);
            Log.e(future.error);
            callback(null);
        });
        future.startTask();
    }

    [Obsolete("use unzipAsync instead to avoid unzipping on the main thread")]
    public static void unzip(FileX zipFile, FileX extractFolder) {
        if (!extractFolder.exists) {
            extractFolder.createDir();
        }
        using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(zipFile.path)) {
            checkEntriesInsideFolder(zip, extractFolder.path);
            zip.ExtractAll(extractFolder.path, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
        }
    }

    /// <summary>
    /// Normalises the root and appends a separator, so a sibling such as "out2" can't pass as
    /// inside "out". With root /data/out, "a/b.txt" resolves to /data/out/a/b.txt and passes, while
    /// "../x" resolves to /data/x and throws IOException. An entry that resolves to the root itself
    /// is allowed.
    /// </summary>
    private static void checkEntriesInsideFolder(Ionic.Zip.ZipFile zip, string targetFolderPath) {
        string root = Path.GetFullPath(string.IsNullOrEmpty(targetFolderPath) ? "." : targetFolderPath);
        string rootWithSeparator = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
        foreach (Ionic.Zip.ZipEntry entry in zip) {
            string fullPath = Path.GetFullPath(Path.Combine(root, entry.FileName));
            if (fullPath != root && !fullPath.StartsWith(rootWithSeparator, StringComparison.Ordinal)) {
                throw new IOException("Zip entry is outside of the target folder: " + entry.FileName);
            }
        }
    }

    /// <returns>true if zip file created</returns>
    public static bool zipFolder(FileX sourceFolder, FileX targetZipFile, Ionic.Zip.CompressionMethod compressMethod = Ionic.Zip.CompressionMethod.Deflate, Action<float> zippingProgressCallback=null) {
        if (!sourceFolder.exists) {
            Log.e("zipFolder- sourceFolder="+ sourceFolder + " not found");
            return false;
        }
        if (sourceFolder.path == targetZipFile.path) {
            Log.e("zipFolder- sourceFolder=" + sourceFolder + " can't be equal to targetZipFile=" + targetZipFile);
            return false;
        }
 
        //gets dir of targetZip and puts temp folder there
        FileX tempFolder = targetZipFile.parentDir.getChild("tempFolder_"+sourceFolder.getFileName(), true);
        if (!tempFolder.isNotNullAndExists()) {
            tempFolder.createDir();
        }

        using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile()) {
            zip.UseZip64WhenSaving = Ionic.Zip.Zip64Option.AsNecessary;
            zip.TempFileFolder = tempFolder.path;
            zip.CompressionMethod = compressMethod;
            zip.AddDirectory(sourceFolder.path); 
            if (zippingProgressCallback != null) {
                zip.SaveProgress += delegate(object e, Ionic.Zip.SaveProgressEventArgs args) {
                    if (args.TotalBytesToTransfer == args.TotalBytesToTransfer &&
                        args.EntriesTotal > 0) {
                        // Percentage of entries saved, rounded to two decimals: 3 of 8 entries
                        // gives 37.5. The EntriesTotal check keeps the division from running on
                        // zero.
                        float progress = (float)(Math.Round((double)args.EntriesSaved / (double)args.EntriesTotal * 100d,2));  
                        zippingProgressCallback.InvokeIfNotNull(progress);
                    }
                };
            }    
            zip.Save(targetZipFile.path);
            // Blocks the calling thread for one second before the temp folder is deleted.
            Thread.Sleep(1000);
            tempFolder.aEx_delete(true);            
        }    
        // Success means only that the target file exists after Save; exceptions thrown by Save
        // reach the caller.
        return targetZipFile.exists;
    }

}
}
