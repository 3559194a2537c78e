/*
 * Brings slide containers up to the latest data model and uploads them again. The input file is
 * first read as a ProjectList, and each listed id is downloaded, updated, backed up locally and
 * uploaded through FixSlides, with toasts marking progress. When the list is null or empty, the
 * same file is read again as a SlideContainer, its slides are loaded into a folder named after the
 * current UTC time, and that container is updated and uploaded once. The fields are read but never
 * assigned here, so callers set them before calling FixedDistortedImages.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UnityEngine;

namespace UcAdminApp.UI
{
	class FixedDistortedImages575Model
	{
		internal FileX rootFolderPath;
		internal FileX listOfProjectFile;
		internal int needToBeFixedCounter;
		internal List<long> failedToFix;
		internal IAnalyzeProjectModelDelegate modelDelegate;
		internal async Task<bool> FixedDistortedImages()
		{
			if ((await UserManager.InstanceV2Async(this)).loggedInUser == null)
			{
				modelDelegate.ErrorOccured("Not logged in");
				return false;
			}
			if (listOfProjectFile.isNotNullAndExists() == false)
			{
				modelDelegate.ErrorOccured("Project id null or empty!");
				return false;
			}
			try
			{
				ProjectList jsonData = listOfProjectFile.loadJsonFile<ProjectList>();
				bool suc = true;
				if (jsonData.projectList.isNullOrEmpty() == false)
				{
					foreach (var projectId in jsonData.projectList)
					{

						Toast.show("Starting with project " + projectId, 10, 1.5f, false);
						try
						{
							// The non-short-circuit & always evaluates the await, so once suc is
							// false after a failed first project, the remaining projects still
							// run. suc ends true only if every project succeeded.
							suc = suc & await FixSlides(projectId);
						}
						catch (Exception)
						{
							// An exception from one project shows a toast and marks the run as
							// failed, then the loop moves on to the next id.
							Toast.show("Failed processing project " + projectId, 16, 1.5f, false);
							suc = false;
						}
						Toast.show("Done with project " + projectId, 16, 1.5f, false);
					}
				}
				else
				{
					string targetFolderName =  DateTime.UtcNow.aEx_toReadableString();
					FileX projectFolder = AdminAppHelper.GetRootFolder(targetFolderName, rootFolderPath);
					SlideContainer slideContainer = listOfProjectFile.loadJsonFile<SlideContainer>();
					ProgressScreen.showProgress("Loading all slides", 0, true, "Loading all slides/content....");
					await SlideSplittingHelper.downloadAndLoad25SlideContainer(projectFolder, slideContainer);
					ProgressScreen.showProgress("Loading all slides", 100, true, "Loading all slides/content....");
					if (slideContainer == null)
					{
						throw Log.e("Failed loading slidecontainer!");
					}
					slideContainer.updateSCToLatestDatamodel();

					// The backup is written after the update and before the upload, so the updated
					// container stays on disk even if the upload throws.
					projectFolder.getChild("backup-slideContainer_.json").saveToJsonFile(slideContainer);
					await AdminAppHelper.UploadSlideContainerWrapper(projectFolder, slideContainer);
					modelDelegate.ModelDoneUpdate();
				}
				
				return suc;
			}
			catch (Exception e)
			{
				modelDelegate.ErrorOccured("Failed processing! Please check your input Err=" + e);
				return false;
			}
		}
		private async Task<bool> FixSlides(string projectId)
		{
			string targetFolderName = projectId.isNullOrEmpty()? DateTime.UtcNow.aEx_toReadableString()  : projectId;
			FileX projectFolder = AdminAppHelper.GetRootFolder(targetFolderName, rootFolderPath);
			SlideContainer slideContainer;
			try
			{
				slideContainer = await AdminAppHelper.GetSlideContainerFromProjectDetails(projectId, projectFolder);
			}
			catch (Exception)
			{
				// A download failure is reported through the delegate and returned as false, which
				// turns suc false in the calling loop.
				modelDelegate.ErrorOccured("Failed downloading project. Please check if project accesible in admin panel!");
				return false;
			}
			if (slideContainer == null)
			{
				throw Log.e("Failed loading slidecontainer!");
			}
			slideContainer.updateSCToLatestDatamodel();
			projectFolder.getChild("backup-slideContainer_.json").saveToJsonFile(slideContainer);
			await AdminAppHelper.UploadSlideContainerWrapper(projectFolder, slideContainer);
			// The delegate is notified once per successful project, so a list of three ids can
			// lead to up to three ModelDoneUpdate calls.
			modelDelegate.ModelDoneUpdate();
			return true;
		}

		private async Task RedownloadOriginalImages(Slide brokenSlide, FileX projectFolder)
		{
			if (brokenSlide.markerV3 != null && brokenSlide.markerV3.originImageUrl.isNullOrEmpty() == false)
			{
				FileX downloadFolder = brokenSlide.markerV3.getDownloadFolderForSlices(projectFolder);
				FileX originalImageFile = downloadFolder.getChild(brokenSlide.sId + ".jpg");
				await originalImageFile.downloadFileAsyncV2(brokenSlide.markerV3.originImageUrl, false);
				brokenSlide.markerV3.slices.Clear();
				brokenSlide.markerV3.local360PhotosToUpload = new List<LocalMarkerV3Photo>();
				brokenSlide.markerV3.local360PhotosToUpload.Add(new LocalMarkerV3Photo(originalImageFile));
			}
		}
	}
}
