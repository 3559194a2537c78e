using System;
using Sentry;
using System.Linq;
using RenraVo.SimpleUi.UI.Helper;

namespace RenraVo.SimpleUi.Util
{
    public static class MemoryWarningUI
    {
        /// <summary>
        /// Decimal megabytes: 1 MB is 1,000,000 bytes here, not 1,048,576, so 2,500,000,000 free
        /// bytes read as 2500 MB.
        /// </summary>
        private const long mbToByte = 1000L * 1000L;
        private const long mbToGb = 1000L;
        private const long MIN_FREE_MEMORY_MB_TO_SHOW_WARNING = 1000;
        private const long CRITICAL_FREE_MEMORY_MB = 300;

        /// <summary>
        /// Check if more than 1GB is available before opening a project
        ///
        /// Checks for critical low memory of less than 300MB and shows notification if memory full
        /// </summary>
        public static void showMemoryWarningIfNeeded()
        {
            // The low-space warning runs only when the critical check reported false, so the user
            // never gets both overlays from one call.
            showErrorIfStorageNearZero(errorMemory =>
            {
                if (!errorMemory)
                {
                    // Check for low memory warning
                    WarnIfNotEnoughStorageAvailable();
                }
            });
        }

        /// <summary>
        /// The callback can fire twice: false is sent straight after the main-thread work is
        /// queued, and true follows from inside it when storage is critical.
        /// </summary>
        private static void showErrorIfStorageNearZero(Action<bool> onMemoryCheckedCallback, long criticalFreeStorageInMB = CRITICAL_FREE_MEMORY_MB)
        {
            MainThread.Invoke(() =>
            {
                // As this method is called from the main thread, the delay on the other thread is not a
                // problem anymore
                long freeMemory = getFreeSpaceInMb();
                // Zero or negative readings are treated as unknown and never reported as full.
                if (freeMemory > 0 && freeMemory < criticalFreeStorageInMB)
                {
                    Log.e("SD card is out of memory: " + freeMemory);
                    TransparentOverlay.showOverlay((ui, f, go) =>
                    {
                        go.aEx_addChild(f.newTextCaption(
                            Tex.t("Error: The device storage is full. The last captured image was not saved correctly. Please clean up before capturing more images.")));
                    });
                    onMemoryCheckedCallback.InvokeIfNotNull(true);
                }
            });
            // Runs after the Invoke call has returned, so callers get false even when the critical
            // branch later reports true.
            onMemoryCheckedCallback.InvokeIfNotNull(false);
        }

        public static bool deviceHasCriticalStorageSpace()
        {
            long freeMemory = getFreeSpaceInMb();
            // Same bounds as the overlay check, but it runs on the calling thread with no UI.
            return freeMemory > 0 && freeMemory < CRITICAL_FREE_MEMORY_MB;
        }

        /// <summary>
        /// Free space between 1 and 999 MB shows the warning; 1000 MB or more, zero or negative
        /// shows nothing.
        /// </summary>
        private static void WarnIfNotEnoughStorageAvailable(long minimumNeededStorageInMB = MIN_FREE_MEMORY_MB_TO_SHOW_WARNING)
        {
            MainThread.Invoke(() =>
            {
                // As this method is called from the main thread, the delay on the other thread is not a
                // problem anymore
                long memoryLong = getFreeSpaceInMb();

                // Memory may be negative since it's a long. Only every worked for testing purpose but for
                // further adjustments
                if (memoryLong > 0 && memoryLong < minimumNeededStorageInMB)
                {
                    SentrySdk.AddBreadcrumb("SD card has low memory: " + memoryLong);
                    // The {0} placeholder takes the free megabytes, e.g. "Only 850MB of storage
                    // left".
                    string textToShow = Tex.t(
                        "Warning: Your storage is nearly full!" + "\n" +
                        "Only {0}MB of storage left" + "\n" +
                        "Please free up storage space of big projects or remove unused projects from the device"
                    , memoryLong);

                    TransparentOverlay.showOverlay((ui, f, go) =>
                    {
                        go.aEx_addChild(f.newTextCaption(textToShow));
                    });
                }
            });
        }

        /// <summary>
        /// Reads the last drive in the list; on Android that is external storage when it reports a
        /// different free size from internal, otherwise internal. An empty list makes Last() throw.
        /// </summary>
        public static long getFreeSpaceInMb()
        {
            FileStorageSpaceSizeChecker.DriveInfoV2[] drives = FileStorageSpaceSizeChecker.getDrives();

            long memory = drives.Last().TotalFreeSpace / mbToByte;
            return memory;
        }
        public static long getFreeSpaceInGB()
        {
            // Integer division truncates, so 1999 MB gives 1 GB.
            return (getFreeSpaceInMb() / mbToGb);
        }
    }
}
