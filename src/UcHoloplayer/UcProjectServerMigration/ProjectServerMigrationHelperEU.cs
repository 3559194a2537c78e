/*
 * Migrates projects between servers by fetching each one as a zipped slide container, unpacking it
 * into a per-project working folder, and then rewriting its assets. For each asset URL that is not
 * already on the EU host, the file is downloaded to a hashed temp file, uploaded to the target
 * project, and the slide field is overwritten with the returned URL. The three DoMigration entry
 * points differ only in their login and download step; all then run ExportAssetsToServer followed
 * by UploadProjectToServer. The steps share state only through the folder under
 * getWorkingFolderParent (slides.json, then eu/euSlideContainer.json), so for each project they
 * must run in that order. Login opens a browser and waits on a local HTTP listener for a redirect
 * that carries a session id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using static HoloUpload;
using ZentaFen;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using UcRest;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

namespace UcHoloplayer.UcProjectServerMigration {
public static class ProjectServerMigrationHelperEU {
	/// <summary>
	/// Response body that startServer sends to the browser tab hitting the local listener; its
	/// inline script closes that tab.
	/// </summary>
	private const string responseToServerFilePath = "<!doctype html><html lang=\"en\"><head><meta charset=\"utf-8\"><title>ZenteRio Login Successful</title><meta name=\"description\" content=\"ZenteRio Login Successful\"><meta name=\"author\" content=\"ZenteRio\"></head><body>ZenteRio Login Successful, please return to the application.<script> window.close(); </script></body></html>";

	/// <summary>
	/// Handles parent slides one at a time, each awaited before the next. Slides without
	/// slideNodesUrl are rewritten directly. The others first pull their external node list inline.
	/// Slides are mutated in place, so the caller's container object ends up holding the new URLs.
	/// </summary>
	public static async Task downloadAndReplaceAssetsUsingQueue(List<Slide> notLoadedParentSlides, FileX slideContainerFile, FileX targetFolder, Project euTargetProject = null) {
		var slideNodesUrlDownloadedFolder = targetFolder.getChild("slideNodesUrl");
		slideNodesUrlDownloadedFolder.createDir();
		// Only listOfSlides.json is written here; the per-slide files go to the slideNodesUrl
		// folder.
		var loadedSlideNodesUrlFolder = targetFolder.getChild("slideNodesUrl_loaded");
		loadedSlideNodesUrlFolder.createDir();

		var totalSlides = notLoadedParentSlides.Count;
		for (int i = 0; i < totalSlides; i++) {
			var notLoadedSlide = notLoadedParentSlides[i];
			Log.e("(" + (i + 1) + "/" + totalSlides + ") START slide=" + notLoadedSlide.slideName);

			if (notLoadedSlide.slideNodesUrl.isNullOrEmpty()) {
				await addDownloadTasksForParentSlide(targetFolder, euTargetProject, notLoadedSlide);
			} else {
				await addTaskForParentSlideWithSlideNodesUrl(slideNodesUrlDownloadedFolder, euTargetProject, targetFolder, notLoadedSlide);
			}

			// Saved after each slide, so every finished slide is on disk before the next one
			// starts.
			notLoadedSlide.getExtractedSlideNodesFile(slideNodesUrlDownloadedFolder).saveToJsonFile(notLoadedSlide);
			Log.e("(" + (i + 1) + "/" + totalSlides + ") DONE SAVING slide=" + notLoadedSlide.slideName);
		}

		// Written once, after every slide has completed; an exception in any slide skips it.
		loadedSlideNodesUrlFolder.getChild("listOfSlides.json").saveToJsonFile(notLoadedParentSlides);
	}

	/// <summary>
	/// Downloads the external node list, moves it into slideNodesV2, deletes the download and saves
	/// the slide, then rewrites its assets. The result is saved again beside it as name_final.json,
	/// so both the pre-upload and post-upload states are kept.
	/// </summary>
	private static async Task addTaskForParentSlideWithSlideNodesUrl(FileX slideNodesUrlDownloadedFolder, Project euTargetProject, FileX targetFolder, Slide notLoadedSlide) {
		Log.e("sum of slides in this floorplan=" + notLoadedSlide.slideNodesCount());

		//take a note of the file path for disposal
		var savedSlideNodesV2Path = await notLoadedSlide.getExtractedSlideNodesFile(slideNodesUrlDownloadedFolder).downloadFileAsyncV2(notLoadedSlide.slideNodesUrl, false);
		notLoadedSlide.slideNodesV2 = savedSlideNodesV2Path.loadJsonFile<SlideNodesLoader.ExternalSlidesWrapper>().slideNodes;
		// Cleared so the saved slide no longer points at the external node list, and a later run
		// on this slide takes the inline branch in downloadAndReplaceAssetsUsingQueue.
		notLoadedSlide.slideNodesUrl = null;

		notLoadedSlide.clearSlideNodesSummary();

		//clean these files out
		savedSlideNodesV2Path.aEx_delete();

		//save the parent slide
		notLoadedSlide.getExtractedSlideNodesFile(slideNodesUrlDownloadedFolder).saveToJsonFile(notLoadedSlide);

		await addDownloadTasksForParentSlide(targetFolder, euTargetProject, notLoadedSlide);
		notLoadedSlide.getExtractedSlideNodesFile(slideNodesUrlDownloadedFolder).parentDir.getChild(notLoadedSlide.slideName + "_final.json").saveToJsonFile(notLoadedSlide);
	}

	/// <summary>
	/// Runs in three stages. First the floorplan (for floorplan slides whose URL is not on the EU
	/// host), then the parent slide's own assets, both awaited inline. Then every Slide reached by
	/// the walker is queued on a queue created fresh for this parent. Always returns true once all
	/// queued tasks finish.
	/// </summary>
	private static async Task<bool> addDownloadTasksForParentSlide(FileX targetFolder, Project euTargetProject, Slide parentSlide) {
		var res = new TaskCompletionSource<bool>();

		var queue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(10));

		if (parentSlide.isFloorplanSlide() && parentSlide.floorplanDetails != null && !isEuUrl(parentSlide.floorplanDetails.url)) {
			await backgroundTaskForFloorplan(targetFolder, euTargetProject, parentSlide.floorplanDetails);
		}

		var allTasks = new List<Task<bool>>();
		var waitingList = new List<Task<bool>>();

		await backgroundTaskForSlide(euTargetProject, targetFolder, parentSlide);

		// Logs remaining/total each time the queue starts a task, e.g. "progress left: 7/20".
		queue.newTaskStarted = delegate(){
			Log.e("progress left: " + queue.getNotCompletedTasksCount() + "/" + queue.getAllTasksCount());
		};



		// The callback returns true for every element; non-Slide elements are ignored inside
		// downloadSlideTasksAsync. Its task is handed to LogTaskErrors rather than awaited.
		// allTasks.Add runs before that method's first await, so every queued slide task is
		// already in allTasks when visit returns.
		VisitorSlideContainerWalker.visit(parentSlide, (elem) => {
			RenraVo.SimpleUi.TaskExtensions.LogTaskErrors(downloadSlideTasksAsync(allTasks, waitingList, targetFolder, euTargetProject, queue, elem));
			return true;
		}, true);

		// Completes when every queued slide finishes; a fault in any of them surfaces here and
		// propagates to the caller.
		await Task.WhenAll(allTasks);

		Log.e("DONE with slide= " + parentSlide?.ToString());
		res.SetResult(true);
		return await res.Task;
	}

	/// <summary>
	/// Queues one background task per Slide element. The list arguments are the shared lists owned
	/// by addDownloadTasksForParentSlide.
	/// </summary>
	private static async Task downloadSlideTasksAsync(List<Task<bool>> allTasks, List<Task<bool>> waitingList, FileX targetFolder, Project euTargetProject, TaskQueueV3<bool> queue, object elem) {
		var slide = elem as Slide;
		if (slide != null) {
			var newTask = queue.addBackgroundTask(() => {
				return backgroundTaskForSlide(euTargetProject, targetFolder, slide);
			});

			allTasks.Add(newTask);

			waitingList.Add(newTask);
			// Throttles enqueueing. With 101 pending entries, for example, it waits for the oldest
			// 101/2 = 50, then keeps only the tasks still running.
			if (waitingList.Count > 100) {
				await Task.WhenAll(waitingList.Take(waitingList.Count / 2));
				waitingList = waitingList.Filter(x => {
					return !x.IsCompleted;
				}).ToList();
			}
		}
	}

	/// <summary>
	/// Rewrites one slide's assets sequentially, awaiting each download and upload in turn. The
	/// thumbnail and node fileUrl are re-uploaded whenever they are non-empty, with no EU-host
	/// check. The three command URLs are skipped when already on the EU host. A failed upload still
	/// overwrites the field with the empty or null URL that downloadAndUploadFileV2 returns.
	/// </summary>
	private static async Task<bool> backgroundTaskForSlide(Project euTargetProject, FileX targetFolder, Slide slide) {
		if (!slide.thumbnailUrl.isNullOrEmpty()) {
			var newUploadUrl = await downloadAndUploadFileV2(euTargetProject, targetFolder, slide.thumbnailUrl);
			slide.thumbnailUrl = newUploadUrl;
		}

		if (slide.markerV3 != null) {
			await uploadMarkerV3Task(euTargetProject, targetFolder, slide.markerV3);
		}

		if (!slide.nodes.isNullOrEmpty()) {
			for (int i = 0; i < slide.nodes.Count; i++) {
				var node = slide.nodes[i];
				if (!node.fileUrl.isNullOrEmpty()) {
					var newUploadUrl = await downloadAndUploadFileV2(euTargetProject, targetFolder, node.fileUrl);
					node.fileUrl = newUploadUrl;
				}

				// isEuUrl returns false for null or empty input, so the separate emptiness check
				// is what keeps blank fields from being downloaded.
				if (node.command != null && node.command.value != null && !isEuUrl(node.command.value.urlToFile) && !node.command.value.urlToFile.isNullOrEmpty()) {
					var newUploadUrl = await downloadAndUploadFileV2(euTargetProject, targetFolder, node.command.value.urlToFile);
					node.command.value.urlToFile = newUploadUrl;
				}

				if (node.command != null && node.command.value != null && !isEuUrl(node.command.value.urlToAudio) && !node.command.value.urlToAudio.isNullOrEmpty()) {
					var newUploadUrl = await downloadAndUploadFileV2(euTargetProject, targetFolder, node.command.value.urlToAudio);
					node.command.value.urlToAudio = newUploadUrl;
				}

				if (node.command != null && node.command.value != null && !isEuUrl(node.command.value.snapshotUrl) && !node.command.value.snapshotUrl.isNullOrEmpty()) {
					var newUploadUrl = await downloadAndUploadFileV2(euTargetProject, targetFolder, node.command.value.snapshotUrl);
					node.command.value.snapshotUrl = newUploadUrl;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Replaces the marker thumbnail and origin image when they are off the EU host. Then it walks
	/// every slice source in order, replacing entries in place by index; null slice packs and empty
	/// source lists are skipped.
	/// </summary>
	private static async Task uploadMarkerV3Task(Project euTargetProject, FileX targetFolder, MarkerV3 markerV3) {
		if (!isEuUrl(markerV3.thumbnail) && !markerV3.thumbnail.isNullOrEmpty()) {
			var newUploadUrl = await downloadAndUploadFileV2(euTargetProject, targetFolder, markerV3.thumbnail);
			markerV3.thumbnail = newUploadUrl;
		}

		if (!isEuUrl(markerV3.originImageUrl) && !markerV3.originImageUrl.isNullOrEmpty()) {
			var newUploadUrl = await downloadAndUploadFileV2(euTargetProject, targetFolder, markerV3.originImageUrl);
			markerV3.originImageUrl = newUploadUrl;
		}

		if (!markerV3.slices.isNullOrEmpty()) {
			for (int i = 0; i < markerV3.slices.Count; i++) {
				var slicePack = markerV3.slices[i];
				if (slicePack != null && !slicePack.sources.isNullOrEmpty()) {
					for (int j = 0; j < slicePack.sources.Count; j++) {
						await addDownloadAndUploadSliceTaskV2(euTargetProject, slicePack, j, targetFolder);
					}
				}
			}
		}
	}
	/// <summary>
	/// Downloads the floorplan, passing 60 to downloadFloorplan, uploads it to the target project
	/// and stores the returned URL.
	/// </summary>
	private static async Task backgroundTaskForFloorplan(FileX targetFolder, Project euTargetProject, Floorplan f) {
		var downloadedFile = await f.downloadFloorplan(targetFolder, 60);
		var newFileJson = await uploadWrapperV2(euTargetProject, downloadedFile);
		f.url = newFileJson.uploadUrl;
	}

	/// <summary>
	/// Plain substring test: any URL containing the EU host string anywhere, including its path or
	/// query, counts as already migrated. Null or empty yields false.
	/// </summary>
	private static bool isEuUrl(string url) {
		if (url.isNullOrEmpty()) {
			return false;
		}

		return url.Contains("zenterio.eu");
	}

	/// <summary>
	/// Rewrites slicePack.sources[i] in place; entries already on the EU host are left untouched.
	/// </summary>
	private static async Task addDownloadAndUploadSliceTaskV2(Project euTargetProject, SlicePack slicePack, int i, FileX targetFolder) {
		if (isEuUrl(slicePack.sources[i])) {
			return;
		}

		var tempName = getTempName(slicePack.sources[i], targetFolder);
		var downloadedFile = await tempName.downloadFileAsyncV2(slicePack.sources[i], false);
		var uploadResponseMD5 = await uploadWrapperV2(euTargetProject, downloadedFile);
		slicePack.sources[i] = uploadResponseMD5.uploadUrl;
	}

	/// <summary>
	/// Downloads to a temp file in targetFolder named by the SHA-1 hash of the URL, so the same URL
	/// always maps to the same file name. It then uploads that file and returns the new URL. An
	/// empty upload URL is logged and still returned.
	/// </summary>
	private static async Task<string> downloadAndUploadFileV2(Project euTargetProject, FileX targetFolder, string downloadUrl) {
		var tempName = getTempName(downloadUrl, targetFolder);

		var downloadedFile = await tempName.downloadFileAsyncV2(downloadUrl, false);

		var uploadResponseMD5 = await uploadWrapperV2(euTargetProject, downloadedFile);
		if (uploadResponseMD5.uploadUrl.isNullOrEmpty()) {
			Log.e("failed uploading " + downloadedFile);
		}

		return uploadResponseMD5.uploadUrl;
	}

	/// <summary>
	/// Every asset, whatever its type, is uploaded with the settings from HoloRestHelper.jpgFor for
	/// the target project.
	/// </summary>
	private static async Task<UploadFileResponseV2> uploadWrapperV2(Project euTargetProject, FileX fileToUpload) {
		var uploadFileResponseV2 = await HoloRestHelper.uploadFileV3(fileToUpload, HoloRestHelper.jpgFor(euTargetProject));
		return uploadFileResponseV2;
	}

	/// <summary>
	/// Returns null for a null or empty URL; otherwise returns a child of targetFolder named by the
	/// URL's SHA-1 hash.
	/// </summary>
	private static FileX getTempName(string url, FileX targetFolder) {
		if (url.isNullOrEmpty()) {
			return null;
		}

		return targetFolder.getChild(url.aEx_GetSHA1Hash());
	}
	/// <summary>
	/// One folder per mapping, keyed by the EU id; for example, eu = "42" gives a child folder
	/// "_to_42".
	/// </summary>
	public static FileX getWorkingFolderParent(FileX rootFolder, COMEU mapComToEuProjectId) {
		return rootFolder.getChild("_to_" + mapComToEuProjectId.eu);
	}
	public static string GetServerBuild() {
		return "Zenterio COM";
	}
	/// <summary>
	/// Downloads every source project before logging in, then exports and uploads each one. Only
	/// the export/upload stage is wrapped per project, so one failure there is logged and the loop
	/// moves on.
	/// </summary>
	public static async Task doMigrationComtoEU(FileX rootFolder, MapProjectList projList) {
		var queueDownloadSlideNodesUrl = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(5));

		for (int i = 0; i < projList.projectsComEU.Count; i++) {
			// Outside any try, so an exception while downloading one project ends the whole run
			// before login.
			await downloadCOMProjectsonly(rootFolder, projList.projectsComEU[i]);
		}

		// Completes only after the browser login redirect reaches the local listener.
		await loginEU();

		for (int i = 0; i < projList.projectsComEU.Count; i++) {
			try {
				await ExportAssetsToServer(rootFolder, projList.projectsComEU[i]);
				await UploadProjectToServer(rootFolder, projList.projectsComEU[i]);
			} catch (Exception e) {
				Log.e("Failed migrating => " + projList.projectsComEU[i].com + " will continue with the next project. Err=" + e);
			}
		}

		Log.e("################### DONE!!!! #################");
	}

	/// <summary>
	/// Logs in once, then runs download, export and upload for each project. Any exception is
	/// logged and the loop continues with the next project. Here the mapping's com field is passed
	/// to DownloadEUProjectsonly as the download URL. The progress log uses the zero-based index,
	/// so the first project logs 0/N.
	/// </summary>
	public static async Task DoMigrationEuToEu(FileX rootFolder, MapProjectList projList) {
		await loginEU();

		for (int i = 0; i < projList.projectsComEU.Count; i++) {
			try {
				await DownloadEUProjectsonly(rootFolder, projList.projectsComEU[i]);
				await ExportAssetsToServer(rootFolder, projList.projectsComEU[i]);
				await UploadProjectToServer(rootFolder, projList.projectsComEU[i]);
				Log.e($"{i}/{projList.projectsComEU.Count} Done migrating project = " + projList.projectsComEU[i].com);
			} catch (Exception e) {
				Log.e("Failed migrating => " + projList.projectsComEU[i].com + " will continue with the next project. Err=" + e);
			}
		}

		Log.e("################### DONE!!!! #################");
	}

	/// <summary>
	/// Same flow as DoMigrationEuToEu, but with the COM login, so the listener sets COM session
	/// cookies and the user comes from the REST call.
	/// </summary>
	public static async Task DoMigrationComtoCom(FileX rootFolder, MapProjectList projList) {
		await LoginCom();

		for (int i = 0; i < projList.projectsComEU.Count; i++) {
			try {
				await DownloadCOMProjectsonlyV2(rootFolder, projList.projectsComEU[i]);
				await ExportAssetsToServer(rootFolder, projList.projectsComEU[i]);
				await UploadProjectToServer(rootFolder, projList.projectsComEU[i]);
				Log.e($"{i}/{projList.projectsComEU.Count} Done migrating project = " + projList.projectsComEU[i].com);
			} catch (Exception e) {
				Log.e("Failed migrating => " + projList.projectsComEU[i].com + " will continue with the next project. Err=" + e);
			}
		}

		Log.e("################### DONE!!!! #################");
	}

	/// <summary>
	/// Clears the current user and starts the listener coroutine before opening the browser, so the
	/// redirect has something to reach. The callback given to
	/// triggerDefaultLoginProcedureViaBrowser is empty; onLoggedInDone is called only from the
	/// listener.
	/// </summary>
	public static void login(string loginURL, Action<bool, HoloUser> onLoggedInDone, bool com, string provider = null) {
		UserManager.Instance.setLoggedInUser(null);
		MainThread.startCoroutine(startServer(onLoggedInDone, com));

		if (loginURL.isNullOrEmpty()) {
			loginURL = "https://core.api.zenterio.com/user-module/#login";
		}

		// Query parameters are appended before provider and code, so those two are added with '&'.
		loginURL += UserManager.generateAllQueryParamsForLoginPageUrl(UserManager.Instance.redirectUrlSchemeAfterLogin);

		// The provider parameter is appended only when one is given and the platform is not iOS.
		if (!provider.isNullOrEmpty() && !SystemHelper.isIos()) {
			loginURL += "&provider=" + provider;
		}

		loginURL += "&code=true";

		Log.e("Login URL: " + loginURL);

		UserManager.Instance.triggerDefaultLoginProcedureViaBrowser(loginURL, user => {
		});
	}

	/// <summary>
	/// Starts a listener on the redirect scheme prefix. Requests without a jsession query value are
	/// ignored and the listener keeps running. The first request that carries one triggers the user
	/// lookup on the main thread, gets the HTML reply, and then the listener stops. The coroutine
	/// yields once for 0.1 s and ends; the listener runs on independently.
	/// </summary>
	private static System.Collections.IEnumerator startServer(Action<bool, HoloUser> onLoggedInDone, bool com) {
		Log.e("server started");

		var serverUrlPrefix = UserManager.Instance.redirectUrlSchemeAfterLogin + "/";
		System.Net.HttpListener runningServer = null;
		// runningServer is captured by the handler and assigned only once StartServer returns,
		// hence the null check before stopping.
		runningServer = WebServer.StartServer(new string[] { serverUrlPrefix }, (c, request, resp) => {
			var jsession = request.GetQueryParam("jsession");
			if (jsession.isNullOrEmpty()) {
				return;
			}

			MainThread.InvokeAsync(async() => {
				// com selects between setting COM cookies and calling the REST user endpoint, or
				// letting UserManager set the cookie and resolve the user. On both paths an
				// exception reports false with a null user.
				if (com) {
					try {
						addJsessionCOMCookie(jsession);

						var res = await HoloRestHelper.getLoggedInUserV2();
						var user = res.Value.data;

						UserManager.Instance.setLoggedInUser(user);
						// Success is reported as user != null, so a response without user data
						// counts as a failed login.
						onLoggedInDone.Invoke(user != null, user);
					} catch (Exception e) {
						Log.e(e);
						onLoggedInDone.Invoke(false, null);
					}
				} else {
					try {
						var user = await UserManager.Instance.addJsessionCookieAndReturnLoggedInUser(jsession);
						UserManager.Instance.setLoggedInUser(user);
						onLoggedInDone.Invoke(user != null, user);
					} catch (Exception e) {
						Log.e(e);
						onLoggedInDone.Invoke(false, null);
					}
				}
			});

			// Set synchronously, so the browser gets the page while the user lookup and the stop
			// are still queued on the main thread.
			resp.SetResponseString(ProjectServerMigrationHelperEU.responseToServerFilePath);

			MainThread.InvokeAsync(() => {
				if (runningServer != null) {
					WebServer.StopServer(runningServer);
				}
				Log.e("server stopped");
			});
			WindowsWindowHelper.BringProcessToFront(System.Diagnostics.Process.GetCurrentProcess());
		});

		yield return new WaitForSeconds(0.1f);
	}
	/// <summary>
	/// Sets the same JSESSIONID for two cookie domains, so requests to either host send the
	/// session.
	/// </summary>
	public static void addJsessionCOMCookie(string jsessionString) {
		HTTP.CookieJar.Instance.SetCookie(new HTTP.Cookie("JSESSIONID=" + jsessionString + "; path=/; domain=zenterio.com"), true);
		HTTP.CookieJar.Instance.SetCookie(new HTTP.Cookie("JSESSIONID=" + jsessionString + "; path=/; domain=core.api.zenterio.com"), true);
	}
	/// <summary>
	/// Wraps the callback-based login in a task that completes with the success flag. If no
	/// redirect with a session id ever arrives, the task never completes.
	/// </summary>
	private static Task LoginCom() {
		TaskCompletionSource<bool> result = new TaskCompletionSource<bool>();

		login("https://login.zenterio.com/user-module/#login", (succ, user) => {
			result.SetResult(succ);
		}, true);
		return result.Task;
	}

	/// <summary>
	/// Same as LoginCom, but the user is resolved through UserManager.
	/// </summary>
	private static Task loginEU() {
		// Passing false to login selects the UserManager path in startServer.
		TaskCompletionSource<bool> result = new TaskCompletionSource<bool>();

		login("https://login.zenterio.eu/user-module/#login", (successLogin, user2) => {
			result.SetResult(successLogin);
		}, false);
		return result.Task;
	}

	/// <summary>
	/// Resolves the project by id through the COM API to get its file URL. If the project is null
	/// it logs and returns without writing slides.json, and ExportAssetsToServer then returns early
	/// for that mapping. Unlike the V2 variant, it always downloads again.
	/// </summary>
	private static async Task downloadCOMProjectsonly(FileX rootFolder, COMEU mapComToEuProjectId) {
		var workingFolderParentFolder = getWorkingFolderParent(rootFolder, mapComToEuProjectId);
		workingFolderParentFolder.createDir();

		var comTempFolder = workingFolderParentFolder.getChild("com_temp_folder");
		comTempFolder.createDir();

		var holoProject = await HoloRestHelper.downloadProjectDetailsForIdV4("https://core.api.zenterio.com/v2/projects/" + mapComToEuProjectId.com);
		if (holoProject == null) {
			Log.e("COM online project is null id=" + mapComToEuProjectId.com);
			return;
		}

		var comZipFile = await comTempFolder.getChild("zippedComSlideContainer.holo").downloadFileAsyncV2(holoProject.fileUrl, false);
		// Unzips into com_temp_folder; only slides.json is then copied up to the working folder,
		// where the later steps read it.
		await ZipHelperV2.unzipV2(comZipFile, comTempFolder);
		var containerFile = workingFolderParentFolder.getChild("slides.json");

		var slidesFileExported = comTempFolder.getChild("slides.json");
		slidesFileExported.copyTo(containerFile, false);
	}

	#pragma warning disable 1998
	/// <summary>
	/// Downloads directly from the URL held in the mapping's com field. Returns false without
	/// downloading when slides.json already exists, which lets an interrupted run resume; returns
	/// true after a fresh download.
	/// </summary>
	public static async Task<bool> DownloadEUProjectsonly(FileX rootFolder, COMEU mapComToEuProjectId) {
		var workingFolderParentFolder = getWorkingFolderParent(rootFolder, mapComToEuProjectId);
		workingFolderParentFolder.createDir();

		//check if its already downloaded
		var containerFile = workingFolderParentFolder.getChild("slides.json");
		if (containerFile.isNotNullAndExists()) {
			Log.e("skip downloading container");
			return false;
		}

		var comTempFolder = workingFolderParentFolder.getChild("com_temp_folder");
		comTempFolder.createDir();

		var comZipFile = await comTempFolder.getChild("zippedComSlideContainer.holo").downloadFileAsyncV2(mapComToEuProjectId.com, false);
		await ZipHelperV2.unzipV2(comZipFile, comTempFolder);

		var slidesFileExported = comTempFolder.getChild("slides.json");
		slidesFileExported.copyTo(containerFile, false);

		return true;
	}
	#pragma warning restore 1998

	/// <summary>
	/// Same as DownloadEUProjectsonly, including the skip when slides.json exists, but returns no
	/// flag.
	/// </summary>
	public static async Task DownloadCOMProjectsonlyV2(FileX rootFolder, COMEU mapComToEuProjectId) {
		var workingFolderParentFolder = getWorkingFolderParent(rootFolder, mapComToEuProjectId);
		workingFolderParentFolder.createDir();

		//check if its already downloaded
		var containerFile = workingFolderParentFolder.getChild("slides.json");
		if (containerFile.isNotNullAndExists()) {
			Log.e("skip downloading container");
			return;
		}

		var comTempFolder = workingFolderParentFolder.getChild("com_temp_folder");
		comTempFolder.createDir();

		var comZipFile = await comTempFolder.getChild("zippedComSlideContainer.holo").downloadFileAsyncV2(mapComToEuProjectId.com, false);
		await ZipHelperV2.unzipV2(comZipFile, comTempFolder);

		var slidesFileExported = comTempFolder.getChild("slides.json");
		slidesFileExported.copyTo(containerFile, false);
	}

	/// <summary>
	/// Runs only the upload step, one project after another. Nothing is caught here, so the first
	/// failure stops the loop.
	/// </summary>
	public static async Task UploadProjects(FileX rootFolder, MapProjectList projList) {
		for (int i = 0; i < projList.projectsComEU.Count; i++) {
			await UploadProjectToServer(rootFolder, projList.projectsComEU[i]);
		}
	}

	/// <summary>
	/// Loads eu/euSlideContainer.json written by ExportAssetsToServer and fetches the target
	/// project through the admin route. It runs the container's upload tasks, saves a copy as
	/// uploaded-SC-EU.json, packs and uploads a file, then points the project at it. Returns
	/// silently if the working folder is missing. Exceptions are logged and rethrown for the
	/// caller's per-project catch.
	/// </summary>
	public static async Task UploadProjectToServer(FileX rootFolder, COMEU mapComEuProjectId) {
		TaskCompletionSource<bool> result = new TaskCompletionSource<bool>();

		var workingFolderParentFolder = getWorkingFolderParent(rootFolder, mapComEuProjectId);
		if (!workingFolderParentFolder.isNotNullAndExists()) {
			result.SetResult(false);
			return;
		}

		var euSlidesJson = workingFolderParentFolder.getChild("eu").getChild("euSlideContainer.json");
		var slidecontainer = euSlidesJson.loadJsonFile<SlideContainer>();
		var euProj = await HoloRestHelper.downloadProjectDetailsForIdV3AdminRoute(mapComEuProjectId.eu);

		try {
			euProj._jwSlideContainer = slidecontainer;
			IoC.registerDefaultSingletonProvider(new IElementManager(new Project(), euSlidesJson.parentDir, null));

			var queue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(1));

			//if its not init
			if (IElementManager.instance(euProj) == null) {
				// Initialised only when no manager instance exists yet for this project.
				IElementManager.initIElementManager(euProj);
			}

			// The queue passed here is built with a default scheduler of 1.
			await HoloUploadLogicV3.executeAllUploadingTasksForSlideContainer(euProj, euSlidesJson.parentDir, queue);
			euProj.status = HoloStatus.active;

			euSlidesJson.parentDir.getChild("uploaded-SC-EU.json").saveToJsonFile(slidecontainer);

			var savedHoloFile = slidecontainer.createHoloFile(workingFolderParentFolder);

			if (savedHoloFile.isNotNullAndExists()) {
				var uploadResponse = await HoloRestHelper.uploadFileV3(savedHoloFile, HoloRestHelper.zipFor(euProj));
				euProj.fileUrl = uploadResponse.uploadUrl;
				// Callback-based and not awaited, so this method returns before succ is known. The
				// packed file is deleted only in the success callback.
				HoloRestHelper.updateProjectUsingAdminRoute(new ProjectUpdateAdminRouteRequest() {
					url = uploadResponse.uploadUrl,
					projectId = euProj.id,
					baseVersionTimestamp = euProj.projectHistoryEntries[0].timestamp
				}, succ => {
					if (succ) {
						Log.e("Done Uploading project=" + euProj);
						savedHoloFile.aEx_delete();
					}

					result.SetResult(succ);
				});
			} else {
				Log.e("Failed to save");
			}
		} catch (Exception e) {
			Log.e(e);
			throw;
		}
	}

	/// <summary>
	/// Creates the eu folder first, then returns silently if slides.json is missing or does not
	/// parse. Otherwise it rewrites assets into a Project that carries only the EU id, and saves
	/// the container. The container holds the new URLs because its slides were mutated in place.
	/// </summary>
	public static async Task ExportAssetsToServer(FileX rootFolder, COMEU mapComToEuProjectId) {
		var workingFolderParentFolder = getWorkingFolderParent(rootFolder, mapComToEuProjectId);
		var targetEUFolder = workingFolderParentFolder.getChild("eu");
		targetEUFolder.createDir();

		var proj = new Project();
		proj.id = mapComToEuProjectId.eu;
		var slideManagerFile = workingFolderParentFolder.getChild("slides.json");
		if (!slideManagerFile.isNotNullAndExists()) {
			return;
		}

		var loadedSlideContainer = slideManagerFile.loadJsonFile<SlideContainer>();
		if (loadedSlideContainer == null) {
			return;
		}

		var slideCOMContainerJson = workingFolderParentFolder.getChild("slides.json");

		proj.id = mapComToEuProjectId.eu;

		await downloadAndReplaceAssetsUsingQueue(loadedSlideContainer.slides, slideCOMContainerJson, targetEUFolder, proj);
		targetEUFolder.getChild("euSlideContainer.json").saveToJsonFile(loadedSlideContainer);
	}

	/// <summary>
	/// Marked obsolete with error set, so a call from non-obsolete code fails to compile. It blocks
	/// its worker by polling a flag every 10 ms until the upload callback sets it.
	/// </summary>
	[Obsolete("please use V2", true)]
	private static Func<bool> addDownloadAndUploadSliceTask(Project euTargetProject, FileX slidecontainerFile, SlicePack slicePack, int i, FileX targetFolder) {
		return () => {
			bool uploadDone = false;

			if (isEuUrl(slicePack.sources[i])) {
				return true;
			}

			getTempName(slicePack.sources[i], targetFolder).downloadFileAsync(slicePack.sources[i], false, downloadedFile => {
					uploadWrapper(euTargetProject, downloadedFile, (uploadedUrl, err) => {
						slicePack.sources[i] = uploadedUrl;
						uploadDone = true;
					}, err => {
						Log.e(err);
					});
				}
			);

			while (!uploadDone) {
				Thread.Sleep(10);
			}

			return true;
		};
	}

	/// <summary>
	/// Callback-based walker that queues one blocking task per asset field of each Floorplan,
	/// Slide, MarkerV3, SlicePack and Node. Each task sleeps in a 10 ms loop until its upload
	/// callback fires.
	/// </summary>
	[Obsolete("please use addDownloadTasksForParentSlide", true)]
	private static void addDownloadTasksForSlide(FileX slideContainerFile, FileX targetFolder, Project euTargetProject, Slide notLoadedSlide, TaskQueueV3<bool> queue) {
		VisitorSlideContainerWalker.visit(notLoadedSlide, (elem) => {
			//floorplan
			var f = elem as Floorplan;
			if (f != null) {
				if (isEuUrl(f.url)) {
					return true;
				}

				queue.addBackgroundTask(async () => {
					var i = await f.downloadFloorplan(targetFolder, 60);

					var downloadedFloorplan = i;
					await queue.addTask(() => {
						bool uploadDone = false;
						uploadWrapper(euTargetProject, downloadedFloorplan, (uploadUrl, md5hash) => {
							f.url = uploadUrl;
							uploadDone = true;
						}, err => {
							Log.e(err);
						});

						while (!uploadDone) {
							Thread.Sleep(10);
						}

						return true;
					});
					return true;
				});

				return true;
			}

			//slide
			var s = elem as Slide;
			if (s != null) {
				if (isEuUrl(s.thumbnailUrl)) {
					return true;
				}

				if (!s.thumbnailUrl.isNullOrEmpty()) {
					queue.addTask(() => {
						var done = false;
						downloadAndUploadFile(euTargetProject, targetFolder, s.thumbnailUrl, uploadUrl => {
							s.thumbnailUrl = uploadUrl;
							done = true;
						});

						while (!done) {
							Thread.Sleep(10);
						}

						return true;
					});
				}

				return true;
			}

			//v2?
			var m = elem as MarkerV3;
			if (m != null) {
				if (!isEuUrl(m.thumbnail) && !m.thumbnail.isNullOrEmpty()) {
					queue.addTask(() => {
						var done = false;
						downloadAndUploadFile(euTargetProject, targetFolder, m.thumbnail, uploadUrl => {
							m.thumbnail = uploadUrl;
							done = true;
						});

						while (!done) {
							Thread.Sleep(10);
						}

						return true;
					});
				}

				if (!isEuUrl(m.originImageUrl) && !m.originImageUrl.isNullOrEmpty()) {
					queue.addTask(() => {
						var done = false;
						downloadAndUploadFile(euTargetProject, targetFolder, m.originImageUrl, uploadUrl => {
							m.originImageUrl = uploadUrl;
							done = true;
						});

						while (!done) {
							Thread.Sleep(10);
						}

						return true;
					});
				}

				return true;
			}

			//v3
			var slicePack = elem as SlicePack;
			if (slicePack != null) {
				if (!slicePack.sources.isNullOrEmpty()) {
					for (int i = 0; i < slicePack.sources.Count; i++) {
						queue.addTask(addDownloadAndUploadSliceTask(euTargetProject, slideContainerFile, slicePack, i, targetFolder));
					}
				}

				return true;
			}

			var node = elem as Node;
			if (node != null) {
				if (!node.fileUrl.isNullOrEmpty()) {
					queue.addTask(() => {
						var done = false;
						downloadAndUploadFile(euTargetProject, targetFolder, node.fileUrl, uploadUrl => {
							node.fileUrl = uploadUrl;
							done = true;
						});

						while (!done) {
							Thread.Sleep(10);
						}

						return true;
					});
				}

				if (node.command != null && node.command.value != null && !isEuUrl(node.command.value.urlToFile) && !node.command.value.urlToFile.isNullOrEmpty()) {
					queue.addTask(() => {
						var done = false;
						downloadAndUploadFile(euTargetProject, targetFolder, node.command.value.urlToFile, uploadUrl => {
							node.command.value.urlToFile = uploadUrl;
							done = true;
						});

						while (!done) {
							Thread.Sleep(10);
						}

						return true;
					});
				}

				if (node.command != null && node.command.value != null && !isEuUrl(node.command.value.urlToAudio) && !node.command.value.urlToAudio.isNullOrEmpty()) {
					queue.addTask(() => {
						var done = false;
						downloadAndUploadFile(euTargetProject, targetFolder, node.command.value.urlToAudio, uploadUrl => {
							node.command.value.urlToAudio = uploadUrl;
							done = true;
						});

						while (!done) {
							Thread.Sleep(10);
						}

						return true;
					});
				}

				if (node.command != null && node.command.value != null && !isEuUrl(node.command.value.snapshotUrl) && !node.command.value.snapshotUrl.isNullOrEmpty()) {
					queue.addTask(() => {
						var done = false;
						downloadAndUploadFile(euTargetProject, targetFolder, node.command.value.snapshotUrl, uploadUrl => {
							node.command.value.snapshotUrl = uploadUrl;
							done = true;
						});

						while (!done) {
							Thread.Sleep(10);
						}

						return true;
					});
				}

				return true;
			}

			return true;
		}, true);
	}

	/// <summary>
	/// URLs containing the EU files host are handed back unchanged through onUploaded, with nothing
	/// downloaded.
	/// </summary>
	[Obsolete("please use V2", true)]
	private static void downloadAndUploadFile(Project euTargetProject, FileX targetFolder, string downloadUrl, Action<string> onUploaded) {
		if (downloadUrl.Contains("files.zenterio.eu")) {
			Log.e("skipping download eu url");
			onUploaded?.InvokeIfNotNull(downloadUrl);
			return;
		}

		getTempName(downloadUrl, targetFolder).downloadFileAsync(downloadUrl, true, downloadedFile => {
			uploadWrapper(euTargetProject, downloadedFile, (uploadUrl, md5hash) => {
				if (uploadUrl.isNullOrEmpty()) {
					Log.e("failed uploading " + downloadedFile);
				}

				onUploaded?.InvokeIfNotNull(uploadUrl);
			}, err => {
				Log.e(err);
			});
		});
	}

	/// <summary>
	/// Adapts uploadFileV2's callbacks. Errors are logged inside this wrapper, and callbackErr is
	/// not called from here.
	/// </summary>
	[Obsolete("use V2", true)]
	private static void uploadWrapper(Project euTargetProject, FileX fileToUpload, UnityAction<string, string> callback, UnityAction<string> callbackErr) {
		HoloRestHelper.uploadFileV2(fileToUpload, HoloRestHelper.jpgFor(euTargetProject), (uploadUrl, md5hash) => {
			callback.Invoke(uploadUrl, md5hash);
		}, err => {
			Log.e(err);
		});
	}
}
}
