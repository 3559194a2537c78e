using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using RenraVo.SimpleUi.android;

namespace RenraVo.SimpleUi.Util
{
    public class FileStorageSpaceSizeChecker : UnityEngine.MonoBehaviour
    {
        private void Start()
        {
            foreach (var driveInfo in getDrives())
            {
                Log.e(driveInfo.Name + ".TotalFreeSpace=" + driveInfo.TotalFreeSpace);
            }
        }

        public static DriveInfoV2[] getDrives()
        {
            if (SystemHelper.isAndroid() && !SystemHelper.isRunningInUnityEditor()) 
            {
#if UNITY_ANDROID
                UnityEngine.AndroidJNI.AttachCurrentThread();
#endif

                var externalStorageSpace = AndroidUtils.getFreeSpaceOnExternalStorage();
                var internalStorageSpace = AndroidUtils.getFreeSpaceOnInternalStorage();

                List<DriveInfoV2> drives = new List<DriveInfoV2>();

                DriveInfoV2 internalStorage = new DriveInfoV2(DriveInfoV2.ANDROID_INTERNAL_STORAGE);
                internalStorage.TotalFreeSpace = internalStorageSpace;
                drives.Add(internalStorage);

                // Android >10 devices don't have external storage anymore
                if (externalStorageSpace != internalStorageSpace)
                {
                    DriveInfoV2 externalDrive = new DriveInfoV2(DriveInfoV2.ANDROID_EXTERNAL_STORAGE);
                    externalDrive.TotalFreeSpace = externalStorageSpace;
                    drives.Add(externalDrive);    
                }

                return drives.ToArray();
            }

            return Directory.GetLogicalDrives().Map(x => { return new DriveInfoV2(x); }).ToArray();
        }

        public class DriveInfoV2
        {
            public const string ANDROID_INTERNAL_STORAGE = "Internal Storage";
            public const string ANDROID_EXTERNAL_STORAGE = "External Storage";


            public string Name;
            public long TotalFreeSpace;
            public long TotalSize;

            public override string ToString()
            {
                return $"[DriveInfoV2] Name:{Name}; TotalFreeSpace:{TotalFreeSpace}";
            }

            public DriveInfoV2(string driveName)
            {
                this.Name = driveName;
                readFreeSpaceFromSystem();
            }

            bool readFreeSpaceFromSystem()
            {
                if (SystemHelper.isAndroid())
                {
                    return true;
                }
                else if (SystemHelper.isWindows())
                {
                    WindowsStorageHelper.getDiskSpace(Name, out TotalSize, out TotalFreeSpace);
                    return true;
                }
                else
                {
                    throw new NotImplementedException("readFreeSpaceFromSystem() not implemented for this platform");
                }
            }
             
        }
    }
}
