/*
 * Downloads a URL into a local file on the Unity main thread and skips the transfer when a local
 * copy already matches the server. There are two parallel APIs: callback methods marked obsolete
 * and Task-returning V2 methods. The 'if needed' methods usually first send a HEAD request through
 * checkIfDownloadNeeded or its V2 form, which picks the target file name and compares size and
 * last-modified time. They then run downloadAndStoreFileAsyncV2Coroutine, which performs the GET,
 * updates a progress screen and saves the body. Failed downloads are retried recursively by
 * counting downloadRetry down to zero, and work that touches FileX or starts coroutines is queued
 * through MainThread.InvokeAsync.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcHttp;
using UcRest;
using RenraVo;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

namespace UcHttp
{
	public class Downloader
	{

		static double download1kbTimeInMs = -1;
		public Downloader()
		{

		}

		/// <summary>
		/// Retries by calling itself from the completion callback with downloadRetry lowered by
		/// one, so the default of 10 allows up to 11 attempts. Only a failure at count zero passes
		/// null to the callback, so the caller is called back once. The returned bool comes from
		/// downloadAndStoreFileAsyncStartCoroutine, which always returns true.
		/// </summary>
		[Obsolete("Use one of the 'download if needed' methods instead. Use async method in V2.")]
		public bool downloadAndStoreFileAsync(string url, FileX fileX, Action<FileX> callback, int timeoutInSec, int downloadRetry = 10)
		{
			return downloadAndStoreFileAsyncStartCoroutine(url, fileX, (downloadedFile, e) =>
			 {
				 if (downloadedFile != null)
				 {
					 callback?.InvokeIfNotNull(downloadedFile);
				 }
				 else
				 {
					 if (downloadRetry <= 0)
					 {
						 //final failure..
						 callback?.InvokeIfNotNull((FileX)null);
						 return;
					 }

					 int downloadRetryNext = downloadRetry - 1;
					 downloadAndStoreFileAsync(url, fileX, callback, timeoutInSec, downloadRetryNext);
				 }
			 }, timeoutInSec);
		}

		/// <summary>
		/// Any exception from an attempt, whether timeout, network error, HTTP error, empty body or
		/// save failure, starts another attempt with downloadRetry minus one. At zero the bare
		/// throw rethrows the last exception with its stack. Example: downloadRetry 2 runs attempts
		/// at 2, 1 and 0, which is three tries.
		/// </summary>
		public async Task<FileX> downloadAndStoreFileAsyncV2(string url, FileX fileX, int timeoutInSec, int downloadRetry = 10)
		{
			try
			{
				return await downloadAndStoreFileAsyncStartCoroutineV2(url, fileX, timeoutInSec);
			}
			catch (Exception e)
			{
				if (downloadRetry > 0)
				{
					int downloadRetryNext = downloadRetry - 1;
					return await downloadAndStoreFileAsyncV2(url, fileX, timeoutInSec, downloadRetryNext);
				}
				throw;
			}
		}

		/// <summary>
		/// With neverDownloadIfFileExists set and the file present, no network request is made and
		/// the callback runs once the file is readable. Otherwise a fresh Downloader runs the
		/// header check and the download with 10 retries and a 60 second timeout.
		/// </summary>
		public static void downloadFileAsync(string downloadUrl, FileX targetFile, bool neverDownloadIfFileExists, Action<FileX> callback)
		{
			if (neverDownloadIfFileExists && targetFile.exists)
			{
				targetFile.executeWhenReadable(readable =>
				{
					callback(targetFile);
				});
				return;
			}

			Downloader downloader = new Downloader();
			downloader.downloadToFileIfNeededAsync(downloadUrl, targetFile, callback, maxRetry: 10, timeoutInSec: 60);
		}

		/// <summary>
		/// Returns false and never calls back when the URL is null. forceFallbackName is false, so
		/// the name reported by the server wins. fallbackFileName is used only when the server
		/// gives no usable name, when the device is offline, or when the header request fails.
		/// </summary>
		[Obsolete("use async method in V2")]
		public bool downloadToFolderIfNeededAsync(string completeUrl, FileX targetFolder, string fallbackFileName, Action<FileX> callback)
		{
			if (completeUrl == null)
			{
				return false;
			}

			targetFolder.createDir();

			return checkIfDownloadNeeded(completeUrl, targetFolder, fallbackFileName, false,
				(fileNeedsToBeDownloaded, targetFile) =>
			 {
				if (fileNeedsToBeDownloaded)
				 	downloadAndStoreFileAsync(completeUrl, targetFile, callback, /*timeout*/60, /*retry*/10);	
				else
					callback(targetFile);
			 });
		}

		/// <summary>
		/// Follows the callback version, with two differences. A null URL throws. A failed header
		/// request surfaces as an exception from checkIfDownloadNeededV2 instead of falling back to
		/// the local file.
		/// </summary>
		public async Task<FileX> downloadToFolderIfNeededAsyncV2(string completeUrl, FileX targetFolder, string fallbackFileName)
		{
			if (completeUrl == null)
			{
				throw new Exception("Download to folder not possible. URL is null.");
			}

			targetFolder.createDir();

			var fileDownloadNeeded = await checkIfDownloadNeededV2(completeUrl, targetFolder, fallbackFileName, false);

			if (fileDownloadNeeded.Key)
			{
				return await downloadAndStoreFileAsyncV2(completeUrl, fileDownloadNeeded.Value, /*timeout*/60, /*retry*/10);
			}
			else
			{
				return fileDownloadNeeded.Value;
			}
		}

		/// <summary>
		/// Takes a fixed target file. A missing file is downloaded directly without any header
		/// request. An existing one is checked with forceFallbackName true, so the comparison uses
		/// the target's own name rather than the server's. It is fetched again only if size or date
		/// differ.
		/// </summary>
		[Obsolete("use async method in V2")]
		public bool downloadToFileIfNeededAsync(string completeUrl, FileX targetFile, Action<FileX> callback, int maxRetry = 10, int timeoutInSec = 60)
		{
			if (completeUrl.isNullOrEmpty())
			{
				throw new ArgumentNullException(nameof(completeUrl));
			}

			if (targetFile == null)
			{
				throw new ArgumentNullException(nameof(targetFile));
			}

			targetFile.parentDir.createDirIfNeeded();

			if (!targetFile.exists) //not yet existent? 
			{
				return downloadAndStoreFileAsync(completeUrl, targetFile, callback, timeoutInSec, maxRetry);
			}

			//file exists already
			//check if downloadneeded, if needed then async, if not then directly callback
			return checkIfDownloadNeeded(completeUrl, targetFile.parentDir, targetFile.name, true,
				(fileNeedsToBeDownloaded, fileOnServer) =>
			{
				if (fileNeedsToBeDownloaded)
				{
					downloadAndStoreFileAsync(completeUrl, targetFile, callback, timeoutInSec, maxRetry);
				}
				else
				{
					callback?.Invoke(targetFile);
				}
			});
		}

		/// <summary>
		/// Only a null URL is rejected here. The local name comes from getFileName(), and header
		/// errors propagate as exceptions from the awaited check.
		/// </summary>
		public async Task<FileX> downloadToFileIfNeededAsyncV2(string completeUrl, FileX targetFile, int maxRetry = 10, int timeoutInSec = 60)
		{
			if (completeUrl == null)
			{
				throw new ArgumentNullException(nameof(completeUrl));
			}

			if (targetFile == null)
			{
				throw new ArgumentNullException(nameof(targetFile));
			}

			targetFile.parentDir.createDir();

			if (!targetFile.exists) //not yet existent? 
			{
				return await downloadAndStoreFileAsyncV2(completeUrl, targetFile, timeoutInSec, maxRetry);
			}

			//file exists already
			//check if downloadneeded, if needed then async, if not then directly callback
			var fileDownloadNeeded = await checkIfDownloadNeededV2(completeUrl, targetFile.parentDir, targetFile.getFileName(), true);
			bool downLoadNeeded = fileDownloadNeeded.Key;

			if (downLoadNeeded)
			{
				return await downloadAndStoreFileAsyncV2(completeUrl, targetFile, timeoutInSec, maxRetry);
			}
			else
			{
				return targetFile;
			}
		}

		/// <summary>
		/// Always returns true; the answer arrives through the callback, which runs on the main
		/// thread. Offline, it reports that no download is needed and passes the fallback file,
		/// even if that file does not exist. A failed header request is logged and reported the
		/// same way.
		/// </summary>
		[Obsolete("use async method in V2")]
		private bool checkIfDownloadNeeded(string completeUrl, FileX targetFolder, string fallbackFileName, bool forceFallbackName, Action<bool, FileX> fileNeedsToBeDownloadedCallback)
		{

			MainThread.InvokeAsync(() =>
			{
				if (getInternetConnectivity() == NetworkReachability.NotReachable)
				{
					//OFFLINE MODE
					fileNeedsToBeDownloadedCallback(false, targetFolder.getChild(fallbackFileName, true));
					return;
				}
				else
				{
					//own FileX in MainThread / UnityThread!!! IMPORTANT

					getHeaders(completeUrl,
					response =>
					{
						// The server name is cut down to its last path segment. An empty, '.' or
						// '..' result, or forceFallbackName, selects fallbackFileName instead.
						string fileNameOnServer = getPlainFileName(response.getFileNameOnServer());
						if (fileNameOnServer == null || forceFallbackName)
						{
							fileNameOnServer = fallbackFileName;
						}
						long fileSizeOnServer = response.getFileSizeInBytesOnServer();

						FileX targetFile = targetFolder.getChild(fileNameOnServer);

						bool downloadNeeded = false;

						if (targetFile.exists)
						{
							// A server size of zero or less is treated as unknown and never counts
							// as a mismatch. Example: server 2048 bytes against a local 1024
							// triggers a download, while a server size of 0 never does by size
							// alone.
							bool lengthDifference = fileSizeOnServer > 0 && targetFile.sizeInBytes != fileSizeOnServer;
							downloadNeeded |= lengthDifference;

							DateTime lastModifiedUtc = targetFile.lastModifiedUtc;
							// The server date is read with DateTime.MinValue as its default. A
							// MinValue result is never later than the local time, so the date
							// alone then cannot force a download.
							bool serverUpdatedTooMuchAfterLocalChange = DateTime.Compare(response.getLastModified(DateTime.MinValue), lastModifiedUtc) > 0; //server updated after creation
							downloadNeeded |= serverUpdatedTooMuchAfterLocalChange;
						}
						else
						{
							downloadNeeded = true;
						}
						fileNeedsToBeDownloadedCallback(downloadNeeded, targetFile);

					}).setOnError(e =>
					{
						//DEFAULT CASE when error
						Debug.LogException(e);
						fileNeedsToBeDownloadedCallback(false, targetFolder.getChild(fallbackFileName));
					});


				}
			});

			return true;
		}

		/// <summary>
		/// Mirrors checkIfDownloadNeeded but completes a TaskCompletionSource with the pair
		/// (downloadNeeded, targetFile). The task finishes only after the main thread runs the
		/// lambda and the HEAD request returns or fails.
		/// </summary>
		private Task<KeyValuePair<bool, FileX>> checkIfDownloadNeededV2(string completeUrl, FileX targetFolder, string fallbackFileName, bool forceFallbackName)
		{
			var task = new TaskCompletionSource<KeyValuePair<bool, FileX>>();

			MainThread.InvokeAsync(() =>
			{
				if (getInternetConnectivity() == NetworkReachability.NotReachable)
				{
					task.SetResult(new KeyValuePair<bool, FileX>(false, targetFolder.getChild(fallbackFileName, true)));
				}
				else
				{
					//own FileX in MainThread / UnityThread!!! IMPORTANT

					getHeaders(completeUrl,
					response =>
					{
						string fileNameOnServer = getPlainFileName(response.getFileNameOnServer());
						if (fileNameOnServer == null || forceFallbackName)
						{
							fileNameOnServer = fallbackFileName;
						}
						long fileSizeOnServer = response.getFileSizeInBytesOnServer();

						FileX targetFile = targetFolder.getChild(fileNameOnServer);

						bool downloadNeeded = false;

						if (targetFile.exists)
						{
							bool lengthDifference = fileSizeOnServer > 0 && targetFile.sizeInBytes != fileSizeOnServer;
							downloadNeeded |= lengthDifference;

							DateTime lastModifiedUtc = targetFile.lastModifiedUtc;
							bool serverUpdatedTooMuchAfterLocalChange = DateTime.Compare(response.getLastModified(DateTime.MinValue), lastModifiedUtc) > 0; //server updated after creation
							downloadNeeded |= serverUpdatedTooMuchAfterLocalChange;
						}
						else
						{
							downloadNeeded = true;
						}
						
						task.SetResult(new KeyValuePair<bool, FileX>(downloadNeeded, targetFile));
					}).setOnError(e =>
					{
						//DEFAULT CASE when error
						task.SetException(e);
					});
				}
			});


			return task.Task;
		}


		//################## COROUTINE ##########################


		#region CoroutineForDownloadAndStore

		[Obsolete("Use async method in V2")]
		private bool downloadAndStoreFileAsyncStartCoroutine(string url, FileX file, Action<FileX, Exception> callback, int timeoutInSec)
		{
			// The coroutine has to be started on the main thread, so starting it is queued there.
			// The method returns true before the download even begins.
			MainThread.InvokeAsync(() =>
			{
				MainThread.getInstance().StartCoroutine(downloadAndStoreFileAsyncV2Coroutine(url, file, callback, new WaitForSeconds(0.1f), timeoutInSec));
			});

			return true;
		}

		private Task<FileX> downloadAndStoreFileAsyncStartCoroutineV2(string url, FileX file, int timeoutInSec)
		{
			var completionSource = new TaskCompletionSource<FileX>();

			MainThread.InvokeAsync(() =>
			{
				// Success requires a file that is non-null and exists on disk. Otherwise the
				// coroutine's exception faults the task, which the V2 retry loop catches.
				MainThread.getInstance().StartCoroutine(downloadAndStoreFileAsyncV2Coroutine(url, file, (downloadedFile, exception) =>
				{
					if (FileXExtensions.isNotNullAndExists(downloadedFile))
					{
						completionSource.SetResult(downloadedFile);
					}
					else
					{
						completionSource.SetException(exception);
					}
				}, new WaitForSeconds(0.1f), timeoutInSec));
			}, true);

			return completionSource.Task;			
		}

		/// <summary>
		/// On success the callback receives (file, null); on every failure branch it receives
		/// (null, exception). Each run makes exactly one callback.
		/// </summary>
		private IEnumerator downloadAndStoreFileAsyncV2Coroutine(string url, FileX file, Action<FileX, Exception> callback, WaitForSeconds updateInterval, int timeoutInSec = 60)
		{
			if (file.exists)
			{
				Debug.LogWarning("Will download and override existing file " + file);
			}

			// Keying the progress entry by URL gives each URL being downloaded its own progress
			// entry.
			string progressUiId = "download_" + url;
			ProgressScreen.showProgress(progressUiId, 0);

			using (UnityWebRequest www = UnityWebRequest.Get(url))
			{
				// Elapsed time is measured in wall-clock milliseconds from DateTime.Now ticks.
				// With timeoutInSec 60, polling stops after 60000 ms even if the request is still
				// running.
				long startTimestampMs2 = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

				www.Send();
				while (!www.isDone && DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - startTimestampMs2 <= timeoutInSec * 1000L)
				{
					// downloadProgress runs from 0 to 1, so 0.37 becomes 37 percent.
					int progressPrecentage = (int)(www.downloadProgress * (float)100);
					ProgressScreen.showProgress(progressUiId, progressPrecentage);
					yield return updateInterval;
				}
				ProgressScreen.showProgress(progressUiId, 100);
				// The timeout is checked before the error flags. The request is aborted and
				// reported with Rest.REQUEST_TIMEOUT_ERROR as the message, which is also the text
				// of the network-timeout branch below.
				if (!www.isDone)
				{
					www.Abort();
					Log.e("timeout downloading file: " + file + ",timeout: " + timeoutInSec);
					callback?.InvokeIfNotNull((FileX)null, new Exception(Rest.REQUEST_TIMEOUT_ERROR));
				}
				else if (www.isNetworkError)
				{
					if (www.error == Rest.REQUEST_TIMEOUT_ERROR)
					{
						Log.e("timeout downloading file: " + file + ",timeout: " + timeoutInSec);
						ProgressScreen.showProgress(progressUiId, 100);
						callback?.InvokeIfNotNull((FileX)null, new Exception(www.error));
					}
					else
					{
						Log.e("URL: " + url + ". Error: " + www.error);
						callback?.InvokeIfNotNull((FileX)null, new Exception(www.error));
					}
				}
				else if (www.isHttpError)
				{
					Log.e("URL: " + url + ". HTTP error code: " + www.responseCode);
					callback?.InvokeIfNotNull((FileX)null, new Exception("HTTP error for code = " + www.responseCode));
				}
				else if (www.downloadHandler.data.isNullOrEmpty())
				{
					// A successful response with no body is treated as a failure, so an empty file
					// is never written.
					callback?.InvokeIfNotNull((FileX)null, new Exception("Empty data for code = " + www.responseCode));
				}
				else
				{
					try
					{
						// The data is written only after the request has finished without a
						// network or HTTP error and with a non-empty body.
						IO.saveToFile(file, www.downloadHandler.data);

						callback?.InvokeIfNotNull(file, null);
					}
					catch (Exception e)
					{
						// Write errors from saveToFile are logged and reported as a failure, which
						// lets the calling methods retry.
						Log.e(e);
						callback?.InvokeIfNotNull((FileX)null, e);
					}
				}
				// Yields once more before leaving the using block, which then disposes the
				// request.
				yield return null;
			}
		}

		#endregion //################## COROUTINE ##########################

		private UcRest.RestResultFactory<Headers> getHeaders(string url, Action<Headers> callback)
		{
			// Each header check uses a new Rest instance. The callback receives the parsed
			// Headers, and the caller attaches error handling through setOnError on the returned
			// factory.
			return new Rest(timeoutInSec: 61000).head(url, callback);
		}

		public static NetworkReachability getInternetConnectivity()
		{
			// Only NotReachable switches the checks into offline mode; any other value leads to a
			// header request, which can still fail.
			return Application.internetReachability;
		}

		/// <summary>
		/// Returns the text after the last '/', ignoring one trailing slash: 'a/b/c.zip/' gives
		/// 'c.zip'. Without a slash LastIndexOf gives -1, so the whole string is returned.
		/// </summary>
		private string getFilename(string url)
		{
			if (url.EndsWith("/")) { url = url.Substring(0, url.Length - 1); }
			string result = url.Substring(url.LastIndexOf('/') + 1, (url.Length - url.LastIndexOf('/')) - 1);
			return result;
		}

		/// <summary>
		/// Cuts after the last '/', '\' or ':' and trims spaces, so 'x\y/report.pdf ' gives
		/// 'report.pdf'. Null input, an empty result, '.' and '..' return null, so callers
		/// substitute the fallback name.
		/// </summary>
		private static string getPlainFileName(string name)
		{
			if (name == null) { return null; }
			string result = name.Substring(name.LastIndexOfAny(new[] { '/', '\\', ':' }) + 1).Trim();
			if (result.Length == 0 || result == "." || result == "..") { return null; }
			return result;
		}
	}
}
