using System.IO;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// Size and free space of the drive (e.g. "C:\") that a path lies on, in bytes.
    /// </summary>
    public static class WindowsStorageHelper
    {
        public static void getDiskSpace(string driveName, out long totalSize, out long totalFreeSpace)
        {
            var drive = new DriveInfo(driveName);
            totalSize = drive.TotalSize;
            totalFreeSpace = drive.AvailableFreeSpace;
        }
    }
}
