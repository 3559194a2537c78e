/*
 * Removes a label from every loaded slide that carries it, in a slide container fetched by project
 * id or read from a local JSON file. The edited container is written to
 * updated-slideContainer.json in a working folder and is not uploaded. Callers set the fields
 * first, then call DeleteSlideWithLabel, which checks login and input before running DeleteSlides.
 * Slides under a floorplan slide are kept and converted, others go through
 * enforceRemoveSlideFromHolo, and the two counters record the outcomes; neither counter is reset
 * in this class.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UnityEngine;

namespace UcAdminApp.UI
{
	class DeleteLabelsModel
	{
		internal List<long> failedToRemoved = new List<long>();

		internal FileX rootFolderPath;

		public IAnalyzeProjectModelDelegate modelDelegate;
		internal string projectId;
		internal string labelName;
		internal int successfullyRemoved;
		internal FileX projectFolder;
		internal FileX slideContainerFile;

		internal async Task<bool> DeleteSlideWithLabel()
		{
			if ((await UserManager.InstanceV2Async(this)).loggedInUser == null)
			{
				modelDelegate.ErrorOccured("Not logged in");
				return false;
			}
			// The error fires only when the label is also empty. For example, a label given with
			// no project id and no file passes here, then fails when DeleteSlides finds no
			// container, and the catch below reports that.
			if (projectId.isNullOrEmpty()|| slideContainerFile.isNotNullAndExists() == false)
			{
				if (labelName.isNullOrEmpty())
				{
					modelDelegate.ErrorOccured("Project id Or Label is null or empty!");
					return false;
				}
			}
			try
			{
				await DeleteSlides();
			}
			catch (Exception e)
			{
				modelDelegate.ErrorOccured("Failed deleting slides! Err=" + e);
				return false;
			}
			return true;
		}

		private async Task<bool> DeleteSlides()
		{
			// The working folder is named after the project id, or after the current UTC time when
			// no id is given.
			string targetFolderName = projectId.isNullOrEmpty() ? DateTime.UtcNow.aEx_toReadableString() : projectId;
			projectFolder = AdminAppHelper.GetRootFolder(targetFolderName, rootFolderPath);
			SlideContainer slideContainer = null;
			if (projectId.isNullOrEmpty() == false)
			{
				try
				{
					slideContainer = await AdminAppHelper.GetSlideContainerFromProjectDetails(projectId, projectFolder);
				}
				catch (Exception)
				{
					modelDelegate.ErrorOccured("Failed downloading project. Please check if project accesible in admin panel!");
					return false;
				}
			}
			else if (slideContainerFile.isNotNullAndExists())
			{
				slideContainer = slideContainerFile.loadJsonFile<SlideContainer>();
				ProgressScreen.showProgress("Loading all slides", 0, true, "Loading all slides/content....");
				ProgressScreen.showProgress("Loading all slides", 10, true, "Loading all slides/content....");
				await SlideSplittingHelper.downloadAndLoad25SlideContainer(projectFolder, slideContainer);
				ProgressScreen.showProgress("Loading all slides", 100, true, "Loading all slides/content....");
			}
			if (slideContainer == null)
			{
				throw Log.e("Failed loading slidecontainer!");
			}
			var allSlidesRecursively = slideContainer.collectAllLoadedSlidesRecursively();
			allSlidesRecursively.Filter((x) => x.HasLabel(labelName)).ForEach((x) =>
			{
				Slide parentSlide = x.getParentSlide();
				// A slide with no slideNodesV2 is turned into a location marker slide. A slide
				// with nodes keeps them but loses its marker, which is set to null with type
				// "NONE"; only this branch counts toward successfullyRemoved.
				if (parentSlide != null && parentSlide.isFloorplanSlide())
				{
					if (x.slideNodesV2.isNullOrEmpty())
					{
						x.RemoveLabel(labelName);
						x.ConvertToLocationMarkerSlide(slideContainer);
					}
					else
					{
						x.markerV3 = null;
						x.markerType = "NONE";
						x.RemoveLabel(labelName);
					}
					successfullyRemoved++;
				}
				else
				{
					if (x.enforceRemoveSlideFromHolo() == false)
					{
						failedToRemoved.Add(x.sId);
					}
				}
			});
			projectFolder.getChild("updated-slideContainer.json").saveToJsonFile(slideContainer);
			modelDelegate.ModelDoneUpdate();
			return true;
		}
	}
}
