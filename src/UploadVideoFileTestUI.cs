/*
 * Test screen for logging in as admin, picking a local video and uploading it through signed-URL
 * chunked uploads. Other buttons test signed-URL creation, run a large upload, or retry an upload
 * from a saved JSON response. The selected file and the cancellation source live in fields shared
 * by the button handlers and the async upload methods. Each file choice goes through
 * FileBrowserUiV2, whose selection callback either stores the file or completes a task. The Cancel
 * button acts on whichever upload currently holds the cancel field.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UploadVideoFileTestUI : UiScreen
{
	FileX rootFolder;
	public UploadVideoFileTestUI(FileX rootFolder)
	{
		HoloUploadHelper.instance(true);
		this.rootFolder = rootFolder;
	}

	FileX selectedVideoFile;
	/// <summary>
	/// Set only while UploadSelectedFile's transfer runs, then disposed and nulled, so Cancel does
	/// nothing outside that window.
	/// </summary>
	CancellationTokenSource cancel;

	public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
	{
		var panel = f.newDefaultVerticalContainer(target);
		var user = UserManager.InstanceV2(this).loggedInUser;
		var root = (UserManager.InstanceV2(this).isUserLoggedIn() ? "Logged in as " + user.mailAddress : "Not logged in") + " on zenterio.com";
		var text = f.newText(root);
		// The action bar's title is rewritten later by the selection callback, which reaches its
		// Text through the first child of the first child.
		var actionbar = panel.aEx_addChild( f.newActionbar(ui, "No file selected", TextAnchor.MiddleLeft));
		var vertical = panel.aEx_addChild (f.newVerticalPanel(3f, 24));
		vertical.aEx_addChild(text);


		vertical.aEx_addChild(f.newButton("1. LOGIN as ADMIN", e =>
		{
			// Logging out first means the next call should find no user and show the login screen,
			// letting another account sign in.
			UserManager.InstanceV2(this).logoutV2(_ => { });
			UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui).ContinueWithV2( taskWithUser =>
			{
				if (taskWithUser.IsFaulted)
				{
					Log.e(taskWithUser.Exception, null);
					return;
				}
				var user2=taskWithUser.Result;
				Toast.show("Logged in as " + user2.mailAddress, 16, 1.5f);
			});
		}));

		vertical.aEx_addChild(f.newButton ("Select Video File", delegate(GameObject e)
		{
				var config = new CrudListFactory.CrudListConfig(false, false, false);
				var allowedExtensions = new System.Collections.Generic.HashSet<string> ();
				allowedExtensions.Add ("mp4");
				allowedExtensions.Add ("m4v");
				ui.show (new FileBrowserUiV2<FileXitem> (new FileXitem (rootFolder), config, allowedExtensions, (sui, selectedItems) => {
						// Only the first selected item is used; the rest are ignored.
						var first = selectedItems.First ();
						var file = (FileX)first.first;
						selectedVideoFile = file;
						actionbar.aEx_GetChild (0).aEx_GetChild (0).aEx_GetOrAddComponent<Text> ().text = "Selected video file: "+ selectedVideoFile.getFileName ();
						// Pops history back to the first screen that is not a file browser, which
						// returns to this screen.
						sui.clearHistoryUntilScreenFound (true, x => !(x is FileBrowserUiV2<FileXitem>));
						return true;
				}));
		}));

		vertical.aEx_addChild(f.newButton ("Upload Selected File", e =>
		{
			// Guards against a null field as well as a file deleted since selection.
			if (!selectedVideoFile.isNotNullAndExists ())
			{
				Toast.show ("Please select a valid video file first", 16, 1.5f);
				return;
			}
			// The task is not awaited; LogTaskErrors deals with its failures.
			UploadSelectedFile (ui).LogTaskErrors();
		}));

		vertical.aEx_addChild(f.newButton ("Test GetSignedUrlV3", e =>
		{
				var config = new CrudListFactory.CrudListConfig(false, false, false);
				var allowedExtensions = new System.Collections.Generic.HashSet<string> ();
				allowedExtensions.Add ("mp4");
				ui.show (new FileBrowserUiV2<FileXitem> (new FileXitem (rootFolder), config, allowedExtensions, (sui, selectedItems) => {
						var first = selectedItems.First ();
						var file = (FileX)first.first;
						HoloUploadLogicV3.GetSignedUrlForChunks(new Project {
							id = "1716edc2-deec-4c68-a791-db919236ff63"
						}, file).LogTaskErrors();
						sui.saveAndCloseScreen ();
						return true;
				}));
		}));

		vertical.aEx_addChild(f.newButton ("Test Upload Big", e =>
		{
				var config = new CrudListFactory.CrudListConfig(false, false, false);
				var allowedExtensions = new System.Collections.Generic.HashSet<string> ();
				allowedExtensions.Add ("mp4");
				ui.show (new FileBrowserUiV2<FileXitem> (new FileXitem (rootFolder), config, allowedExtensions, (sui, selectedItems) => {
						var first = selectedItems.First ();
						var file = (FileX)first.first;
						var proj = new Project();
						proj.id = "1716edc2-deec-4c68-a791-db919236ff63";
						var cancelToken = new CancellationTokenSource();
						Action<float> onProgress = progress =>
						{
							Log.e("progress => "+progress);	
						};
						UploadSingleVideoFileV2(proj, file, cancelToken, onProgress).LogTaskErrors();
						sui.saveAndCloseScreen ();
						return true;
				}));
		}));

		vertical.aEx_addChild(f.newButton ("Retry upload chunks", e =>
		{			
			DoRetryUploadChunks (ui).LogTaskErrors();
		}));

		vertical.aEx_addChild(f.newButton ("Cancel", e =>
		{			
			cancel?.Cancel();
		}));
	}




	/// <summary>
	/// Gets the signed chunk URLs for the project first, because the chunked upload needs that
	/// response.
	/// </summary>
	async Task UploadSingleVideoFileV2(Project project, FileX localVideo, CancellationTokenSource cancelToken, Action<float> onProgress)
	{
		var url = await HoloUploadLogicV3.GetSignedUrlForChunks(project, localVideo);
		await UploadBigFileViaSignedUrl.UploadBigFileToSignedUrlWithChunks (localVideo, url, onProgress, cancel);
	}

	async Task DoRetryUploadChunks(SimpleUiScreen ui)
	{
		// Opens the file browser twice in a row: first the video, then the saved JSON response.
		var selectedVideo = await GetselectedFile (ui);
		await Task.Delay(100);
		var selectedJson = await GetselectedFile (ui);
		Log.e("selectedFile="+selectedJson);
		await Task.Delay(100);
		var proj = new Project();
		proj.id = "1716edc2-deec-4c68-a791-db919236ff63";
		await UploadVideoFileRetry(selectedVideo, selectedJson);
	}

	async Task UploadVideoFileRetry(FileX selectedVideo, FileX selectedJson)
	{
		// The JSON file must hold a saved SignedURLResponseV2, whose chunk URLs are reused for the
		// retry.
		var responseObject = selectedJson.loadJsonFile<HoloUpload.SignedURLResponseV2> ();
		CancellationTokenSource cancelToken = new CancellationTokenSource();
		Action<float> onProgress = progress =>
		{
			Log.e("progress => "+progress);	
		};
		await UploadBigFileViaSignedUrl.UploadBigFileToSignedUrlWithChunks(selectedVideo, responseObject, onProgress, cancelToken);
	}

	Task<FileX> GetselectedFile(SimpleUiScreen ui)
	{
		// Turns the browser callback into an awaitable task that completes when a file is picked;
		// TrySetResult ignores a second pick and logs suc=false.
		var res = new TaskCompletionSource<FileX> ();
		var config = new CrudListFactory.CrudListConfig(false, false, false);
		var allowedExtensions = new System.Collections.Generic.HashSet<string> ();
		allowedExtensions.Add("mp4");
		allowedExtensions.Add("json");
		ui.show (new FileBrowserUiV2<FileXitem> (new FileXitem (rootFolder), config, allowedExtensions, (sui, selectedItems) => {
			var first = selectedItems.First ();
			var file = (FileX)first.first;
			var suc= res.TrySetResult(file);
			Log.e("suc="+suc);
			sui.saveAndCloseScreen ();
			return true;
		}));
		return res.Task;
	}



	async Task UploadSelectedFile(SimpleUiScreen ui)
	{
		// The upload runs from the project form's callback after the project is created with an
		// empty slide container; a false result stops before any video transfer.
		ui.show (new UploadProjectUIV2 (async proj =>{
				var startResult = await UploadHoloV3.doInitialProjectUploadWithEmptySlideContainer(proj, ui);
				if (!startResult)
				{
					return;
				}
				// A fresh source per upload lets the Cancel button stop this transfer.
				cancel = new CancellationTokenSource();
				ProgressScreen.showProgress("uploadVideo", 0, false, "Uploading Video...");
				try
				{
					// Progress percentages go to the shared progress screen; on success the
					// returned upload URL is opened.
					var response = await UploadBigFileViaSignedUrl.UploadV3(selectedVideoFile, onUploadProgress, cancel, HoloRestHelper.Mp4For(proj), -1); //the upload url of the mp4 file 
					ShareHelper.openUrl(response.uploadUrl);
				}
				catch (Exception e)
				{
					// On failure the progress is set to 100 before the error message is shown.
					ProgressScreen.showProgress("uploadVideo", 100, false, "Uploading Video...");
					Toast.show(e.Message, 16, 1.5f);
				}
				finally
				{
					// Nulling after disposal keeps Cancel from reaching a disposed source.
					cancel.Dispose();
					cancel = null;
				}
				
			}));
	}

	internal static void onUploadProgress(float percentage)
	{
		// The cast truncates, so 42.9 is shown as 42.
		ProgressScreen.showProgress("uploadVideo", (int)percentage, false, "Uploading Video...");
	}
}
