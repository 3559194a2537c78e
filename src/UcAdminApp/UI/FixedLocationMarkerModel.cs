/*
 * Runs FixMarkerSelectionCanceledSlides.fixLocationMarkerSlides over slide containers and uploads
 * the results. Each project named in a ProjectList file is downloaded, fixed, backed up and
 * uploaded through FixLocationMarkerSlides. If the list is null or empty, the file itself is read
 * as a SlideContainer, loaded into a folder named after the current UTC time, fixed and uploaded
 * once. Callers set the three fields before calling FixedLocationMarkerSlides.
 */
using System;
using System.Threading.Tasks;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using UcHoloplayer;
using CaldaDor.Controller.FixLogic;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UnityEngine;

namespace UcAdminApp.UI
{
	class FixedLocationMarkerModel
	{
		internal FileX rootFolderPath;
		internal FileX listOfProjectFile;
		internal IAnalyzeProjectModelDelegate modelDelegate;
		internal async Task<bool> FixedLocationMarkerSlides()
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
							// The & operator evaluates the await even after an earlier failure, so
							// every listed project is attempted.
							suc = suc & await FixLocationMarkerSlides(projectId);
						}
						catch (Exception)
						{
							Toast.show("Failed processing project " + projectId, 16, 1.5f, false);
						}
						Toast.show("Done with project " + projectId, 16, 1.5f, false);
					}
				}
				else if (listOfProjectFile.isNotNullAndExists())
				{
					SlideContainer slideContainer = listOfProjectFile.loadJsonFile<SlideContainer>();
					string targetFolderName = DateTime.UtcNow.aEx_toReadableString();
					FileX projectFolder = AdminAppHelper.GetRootFolder(targetFolderName, rootFolderPath);
					ProgressScreen.showProgress("Loading all slides", 0, true, "Loading all slides/content....");
					ProgressScreen.showProgress("Loading all slides", 10, true, "Loading all slides/content....");
					await SlideSplittingHelper.downloadAndLoad25SlideContainer(projectFolder, slideContainer);
					ProgressScreen.showProgress("Loading all slides", 100, true, "Loading all slides/content....");
					// In this branch suc takes the fix's own result, and no ModelDoneUpdate call
					// is made.
					suc = FixMarkerSelectionCanceledSlides.fixLocationMarkerSlides(slideContainer);
					projectFolder.getChild("backup-slideContainer_.json").saveToJsonFile(slideContainer);
					await AdminAppHelper.UploadSlideContainerWrapper(projectFolder, slideContainer);
				}
				
				return suc;
			}
			catch (Exception e)
			{
				modelDelegate.ErrorOccured("Failed processing! Please check your input Err=" + e);
				return false;
			}
		}
		private async Task<bool> FixLocationMarkerSlides(string projectId)
		{
			string targetFolderName = projectId.isNullOrEmpty()? DateTime.UtcNow.aEx_toReadableString() : projectId;
			FileX projectFolder = AdminAppHelper.GetRootFolder(targetFolderName, rootFolderPath);
			SlideContainer slideContainer = null;
			// With an empty id no download happens, so slideContainer stays null and the throw
			// below ends this project in the caller's catch.
			if (projectId.isNullOrEmpty() == false)
			{
				try
				{
					slideContainer = await AdminAppHelper.GetSlideContainerFromProjectDetails(projectId, projectFolder);
				}
				catch (Exception)
				{
					// The failure is reported through the delegate and returned as false, which
					// turns suc false in the loop.
					modelDelegate.ErrorOccured("Failed downloading project. Please check if project is accessible in admin panel!");
					return false;
				}

			}
			if (slideContainer == null)
			{
				throw Log.e("Failed loading slidecontainer!");
			}
			// The fix's return value is not used here; the method returns true once the upload
			// completes.
			FixMarkerSelectionCanceledSlides.fixLocationMarkerSlides(slideContainer);
			projectFolder.getChild("backup-slideContainer_.json").saveToJsonFile(slideContainer);
			await AdminAppHelper.UploadSlideContainerWrapper(projectFolder, slideContainer);
			modelDelegate.ModelDoneUpdate();
			return true;
		}
	}
}
