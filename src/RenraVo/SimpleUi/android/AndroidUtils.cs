/*
 * Android storage and permission helpers. Several methods return fixed values (false or an empty
 * string) or throw NotOnAndroidException, while the free-space queries call android.os.StatFs
 * through JNI. Storage paths come from a probe list of legacy mount points, from IO's caching
 * folder, or from android.os.Environment. MigrateFilesIfNeeded finds a folder under the legacy
 * root and copies it into Application.persistentDataPath through a TaskQueueV3. It waits for all
 * the copies and then deletes the source.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

namespace RenraVo.SimpleUi.android
{
	public static class AndroidUtils
	{
		public static bool disableMediaTrackingForDirectory(FileX targetDirectory)
		{
			return false;
		}

		public static void saveImageToGalleryAndroidNative(FileX pathToImg, Action<bool> onFinished)
		{
			throw new AndroidExceptions.NotOnAndroidException();
		}

		public static void resizePngFile(FileX pathToImg, FileX resizedPngFile, Action<FileX> onFinished)
		{
			throw new AndroidExceptions.NotOnAndroidException();
		}

		public static void copyFileFromUri(string oldPath, string newPath)
		{
			throw new AndroidExceptions.NotOnAndroidException();
		}

		/// <summary>
		///   If the parameter var is null or empty, returns the "get public external storage" on android.
		/// </summary>
		/// <param name="persistenDataPath">just Application.persistentDataPaht</param>
		/// <returns></returns>
		internal static string getExternalStoragePathOnAndroidV2(string persistenDataPath)
		{
			// A null or empty argument falls back to the IO caching folder path; any other value
			// is returned unchanged.
			if (persistenDataPath.isNullOrEmpty())
				return getExternalStoragePathOnAndroid();
			return persistenDataPath;
		}

		/// <summary>
		///   Searchs all files or childrens in the specified folderName in the old directory, root/folderName
		/// </summary>
		/// <param name="folderName"></param>
		/// <returns></returns>
		public static int GetTotalFilesInOldZenterioFolder(string folderName)
		{
			// The root and folderName are joined directly, e.g. "/storage/emulated/0/" + "MyApp"
			// gives "/storage/emulated/0/MyApp". The result is 0 with no legacy root and -1 when
			// that folder does not exist.
			var rootDir = getExternalStoragePathOnAndroidDeprecate();
			if (rootDir.isNullOrEmpty())
				return 0;
			FileX zenterioFolderInRoot = new FileX(rootDir + folderName, true);
			return GetChildrenCount(zenterioFolderInRoot);
		}

		/// <summary>
		/// A file counts as 1 and a directory sums its children recursively, so an empty directory
		/// counts as 0.
		/// </summary>
		private static int GetChildrenCount(FileX fileX)
		{
			if (!fileX.isNotNullAndExists()) return -1;
			if (fileX.isFile())
				return 1;
			var children = fileX.getChildren();
			int count = 0;
			for (int i = 0; i < children.Count; i++)
			{
				count += GetChildrenCount(children[i]);
			}
			return count;
		}
		
		/// <summary>
		/// Migrates folder, e.g. "MyApp/" in root folder, to the new folder "root/Android/data/MyApp"
		/// </summary>
		/// <param name="folderName"></param>
		/// <returns></returns>
		public static async Task<bool> MigrateFilesIfNeeded(string folderName)
		{
			
			// res is always completed before any return, so res.Task.Result never blocks; every
			// path that returns normally yields true.
			TaskCompletionSource<bool> res = new TaskCompletionSource<bool>();
			
			// find folder in old root
			var rootDir = getExternalStoragePathOnAndroidDeprecate();
			// No legacy root, or no legacy folder beneath it, means there is nothing to migrate,
			// and the method reports true.
			if (rootDir.isNullOrEmpty())
			{
				res.SetResult(true);
				return res.Task.Result;
			}

			FileX zenterioFolderInRoot = new FileX(rootDir + folderName, true);
			if (!zenterioFolderInRoot.isNotNullAndExists())
			{
				res.SetResult(true);
				return res.Task.Result;
			}

			var targetFolder = new FileX(Application.persistentDataPath + "/" + folderName, true);

			
			try
			{
				// CopyDirectory fills copyTasks using the queue, built with a scheduler argument
				// of 1. WhenAll rethrows a failed copy before delete runs, so the source is
				// deleted only after all copies complete.
				var queue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(1));
				var copyTasks = new List<Task<bool>>();
				zenterioFolderInRoot.CopyDirectory(targetFolder, queue, copyTasks);
				await Task.WhenAll(copyTasks);
					zenterioFolderInRoot.delete(true);

				res.SetResult(true);
			}
			catch(Exception e)
			{
				Log.e(e);
				res.SetException(e);
				throw;
			}

			return res.Task.Result;
		}

		public static long getFreeSpaceOnExternalStorage()
		{
			return getFreeSpaceOnStoragePath(getExternalStoragePathOnAndroid());
		}

		public static long getFreeSpaceOnInternalStorage()
		{
			return getFreeSpaceOnStoragePath(getInternalStoragePathOnAndroid());
		}

		/// <summary>
		/// Free bytes equal available blocks times block size, e.g. 1000 blocks of 4096 bytes gives
		/// 4,096,000; a new StatFs is created on each call.
		/// </summary>
		private static long getFreeSpaceOnStoragePath(string path)
		{
			AndroidJavaObject statFs = new AndroidJavaObject("android.os.StatFs", path);
			long availableBlocks = statFs.Call<long>("getAvailableBlocksLong");
			long blockSize = statFs.Call<long>("getBlockSizeLong");
			return availableBlocks * blockSize;
		}

		public static bool isStorageAccessBlocked(bool writeAccessNeeded)
		{
			return false;
		}

		public static bool hasCameraPermission()
		{
			return false;
		}

		public static string getSSID()
		{
			var wifi = "";

			return wifi;
		}

		[Obsolete("Please use getExternalStoragePathOnAndroid instead")]
		public static string getExternalStoragePathOnAndroidDeprecate()
		{
			try
			{
				// isStorageAccessBlocked returns false in this file, so the toast is not shown.
				if (MainThread.isMainThread && isStorageAccessBlocked(true))
				{
					global::RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast.show(Tex.t("ERROR: Please enable the storage permission"));
				}
			}
			catch (Exception e)
			{
				Log.e(e);
			}

			try
			{
				// Probes fixed mount points in order and returns the first that exists as a
				// directory, so the emulated path wins when present. If none match or probing
				// throws, the method returns "".
				List<FileX> androidStoragePathList = new List<FileX>();

				androidStoragePathList.Add(new FileX("/storage/emulated/0/", false));
				androidStoragePathList.Add(new FileX("/storage/sdcard0/", false));
				androidStoragePathList.Add(new FileX("/sdcard/", false));
				androidStoragePathList.Add(new FileX("/sdcard/external_sd/", false));
				androidStoragePathList.Add(new FileX("/storage/extSdCard/", false));
				androidStoragePathList.Add(new FileX("/storage/extSdCard/Card/", false));
				androidStoragePathList.Add(new FileX("/storage/sdcard1/", false));
				androidStoragePathList.Add(new FileX("/storage/usbcard1/", false));
				androidStoragePathList.Add(new FileX("/mnt/sdcard-ext/", false));
				androidStoragePathList.Add(new FileX("/mnt/sdcard/ext_sd/", false));
				androidStoragePathList.Add(new FileX("/mnt/external_sd/", false));
				androidStoragePathList.Add(new FileX("/mnt/extSdCard/", false));

				foreach (FileX androidStoragePath in androidStoragePathList)
				{
					if (androidStoragePath.exists && androidStoragePath.isDirectory())
					{
						return androidStoragePath.path;
					}
				}
			}
			catch (Exception e)
			{
				Log.e(e);
			}

			return "";
		}

		/// <summary>
		/// Returns IO's caching folder path rather than a path from an Android API.
		/// </summary>
		public static string getExternalStoragePathOnAndroid()
		{
			return IO.getFolderForCaching().path;
		}

		private static string getInternalStoragePathOnAndroid()
		{
			return getEnvironmentAbsolutePathFor("getDataDirectory");
		}

		private static string getExternalStoragePathFallback()
		{
			return getEnvironmentAbsolutePathFor("getExternalStorageDirectory");
		}

		private static string getExternalStoragePathFallbackAndroid10()
		{
			return Application.persistentDataPath;
		}

		/// <summary>
		/// methodName must name a static Environment method that returns a java.io.File, because
		/// the result is asked for getAbsolutePath.
		/// </summary>
		private static string getEnvironmentAbsolutePathFor(string methodName)
		{
			return new AndroidJavaClass("android.os.Environment").CallStatic<AndroidJavaObject>(methodName)
			                                                     .Call<string>("getAbsolutePath");
		}


		/// <summary>
		///   1. checks if android requestPermissionBlocked
		/// </summary>
		/// <param name="locationPermissionNeeded"></param>
		/// <returns></returns>
		public static bool isLocationPermissionBlocked(bool locationPermissionNeeded)
		{
			return false;
		}

		public static void OpenAppSettings()
		{
		}
	}
}
