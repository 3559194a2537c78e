/*
 * Copies a source project's slides into a target project, re-creating the child elements of each
 * slide as new Image2d records. StartCopy2DImages does the steps in order. First it downloads the
 * source project details, its slide container and each slide's node file. Next, for each slide
 * that has children, it copies every child's image and thumbnail files into the target project and
 * builds new Image2d objects. It then assigns new sIds to slide nodes and hotspots and creates a
 * root element in the target project. Finally it uploads the new Image2d records, points each
 * slide at them, and uploads the changed container to the target project. image2dDictionary
 * carries the per-slide results from the parallel slide tasks to the upload loop.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcHoloplayer;
using UcHoloplayer.Controller;
using UnityEngine;
using Object = UnityEngine.Object;

using com.zenterio.model;

using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using ZentaFen;
using static ZentaFen.IElementApiRoute;
using static RenraVo.SimpleUi.Util.IO;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using CaldaDor.DataModel;

namespace UcAdminApp
{
	public class Copy2DImagesBetweenProjectsModel
	{
		public FileX rootFolderPath;
		public string sourceProjectId { get; set; }
		public string targetProjectId { get; set; }
		/// <summary>
		/// Set only after the slide tasks finish. Image2d objects built in DownloadImage2ds take
		/// whatever value it held then, and the upload loop sets rootUuid again before each upload.
		/// </summary>
		private string targetProjectUuid;
		public IAnalyzeProjectModelDelegate modelDelegate;
		
		/// <summary>
		/// Filled by ProcessSlideTask and read by the upload loop. Dictionary.Add throws if the
		/// same slide is processed twice.
		/// </summary>
		private Dictionary<Slide, List<com.zenterio.model.Image2d>> image2dDictionary = new Dictionary<Slide, List<com.zenterio.model.Image2d>>();

		/// <summary>
		/// Returns false with no message when nobody is logged in or both IDs are empty, so a
		/// single set ID passes this check. Any exception from the copy is turned into an
		/// ErrorOccured call with its message.
		/// </summary>
		internal async Task<bool> InitializeCopy2DImages()
		{
			
			if ((await UserManager.InstanceV2Async(this)).loggedInUser == null)
			{
				return false;
			}

			if (sourceProjectId.isNullOrEmpty() && targetProjectId.isNullOrEmpty())
			{
				return false;
			}

			try
			{
				await StartCopy2DImages();
			}
			catch (Exception exception)
			{
				modelDelegate.ErrorOccured(exception.Message);
				return false;
			}

			return true;
		}

		private async Task<bool> StartCopy2DImages()
		{
			var uploadHelper = HoloUploadHelper.instance(true);
			await IElementApiRoute.addUploadJwtTokenWithRetryV2(sourceProjectId, 10);
			
			ProgressScreen.showProgress("downloading project",0,true,"Downloading project....");

			Project project;
			try
			{
				project = await HoloRestHelper.downloadProjectDetailsForIdV3AdminRoute(sourceProjectId);
				ProgressScreen.showProgress("downloading project",100,true,"Downloading project....");
			}
			catch (Exception e)
			{
				ProgressScreen.showProgress("downloading project",100,true,"Downloading project....");
				throw e;
			}
			var projectFolder = AdminAppHelper.GetRootFolder(sourceProjectId,rootFolderPath);
			projectFolder.openInExternalApp();
			var slideContainer = await AdminAppHelper.PrepareSlideContainer(project.fileUrl,projectFolder);
			if (slideContainer == null)
			{
				throw new Exception("SlideContainer is null!");
			}
			await DownloadSlideNodeUrls(slideContainer, project);
			var processingQueue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(3));
			var processingSlideTask = new List<Task<bool>>();
			// The callback queues a task only for slides that have at least one child element, and
			// it collects each task so they can all be awaited.
			VisitorSlideContainerWalker.visit(slideContainer, elem =>
			 {
				 var slide = elem as Slide;
				 if (slide != null && slide.childrenUUIDs != null && !slide.childrenUUIDs.elements.isNullOrEmpty())
				 {
					var task = processingQueue.addTask(ProcessSlideTask(slide, projectFolder, targetProjectId));
					processingSlideTask.Add(task);
				 }
				 return true;
			}, true);
			// Every slide must be in image2dDictionary before the upload loop below reads it.
			await Task.WhenAll(processingSlideTask);
			await GenerateAndApplyNewSidsForWaypointsAndHotspots(slideContainer);
			// The target upload token and the new root element are both needed before the Image2d
			// records can be uploaded. Failures are logged, then rethrown to
			// InitializeCopy2DImages.
			try
			{
				await IElementApiRoute.addUploadJwtTokenWithRetryV2(targetProjectId, 10);
			}
			catch (Exception e)
			{
				Log.e(e);
				throw;
			}
			try
			{
				var element = await IElementApiRoute.createNewDBRootIdFromServerWithRetry(targetProjectId, 10);
				targetProjectUuid = element.rootUuid;
			}
			catch (Exception e)
			{
				Log.e(e);
				throw;
			}
			
			// Uploads each slide's new Image2d records one at a time, in order. It then replaces
			// the slide's childrenUUIDs with the UUID and type returned by the backend, so the
			// slide refers to the target project's copies in the original child order.
			foreach (var slideImage2s in image2dDictionary)
			{
				List<ChildrenElement> childrenElements = new List<ChildrenElement>();
				for (int i = 0; i < slideImage2s.Value.Count; i++)
				{
					var element = slideImage2s.Value[i];
					element.rootUuid = targetProjectUuid;
					var backendImage2d = await uploadNewImage2dToBackendWithRetry(element,10);
					var childrenElement = new ChildrenElement(backendImage2d.uuid, backendImage2d.type);
					childrenElements.Add(childrenElement);
				}
				slideImage2s.Key.childrenUUIDs = new ChildrenElements()
				{
					elements = childrenElements,
				};
			}
			
			// Writes the modified container into the source project folder before it is uploaded.
			projectFolder.getChild("slideContainer-not-uploaded-after-copy.json")
				.saveToJsonFile(slideContainer);
			
			await UploadProjectWithAdminRoute(slideContainer, projectFolder.parentDir);
			projectFolder.openInExternalApp();
			modelDelegate.ModelDoneUpdate();
			return true;
		}

		/// <summary>
		/// Starts one background download for each slide that has a slideNodesUrl, through a
		/// TaskQueueV3, and then waits for all of them. It returns true whenever it completes, and
		/// a failed download surfaces as an exception from Task.WhenAll.
		/// </summary>
		private async Task<bool> DownloadSlideNodeUrls(SlideContainer sc, Project project)
		{
			var tasks = new List<Task<bool>>();
			var queue = new TaskQueueV3<bool>(5);
			foreach (var slide in sc.slides)
			{
				if (slide.slideNodesUrl != null)
				{
					var slideNodesFile = slide.getExtractedSlideNodesFile(project.getProjectFolder());
					tasks.Add(queue.addBackgroundTask(async () =>
					{
						await slideNodesFile.downloadFileAsyncV2(slide.slideNodesUrl, false, 60);
						return true;
					}));
				}
			}

			await Task.WhenAll(tasks);
			return true;
		}

		private async Task<bool> ProcessSlideTask(Slide slide, FileX projectFolder, string targetProjectId)
		{
			var result = await DownloadImage2ds(slide, projectFolder, targetProjectId);
			image2dDictionary.Add(slide, result);
			return true;
		}

		/// <summary>
		/// Handles the slide's children one at a time, in order. For each child it fetches the
		/// Image2d record, then downloads the image and the thumbnail into files named by the SHA-1
		/// hash of their URL. It uploads both files under the target project and builds a new
		/// Image2d with a fresh random UUID, the copied metadata and the two upload URLs. Two
		/// children with the same URL share one temporary file.
		/// </summary>
		private async Task<List<com.zenterio.model.Image2d>> DownloadImage2ds(Slide slide, FileX projectFolder, string targetProjectId)
		{
			var newImage2ds = new List<com.zenterio.model.Image2d>();
			// jpgFor receives a Project whose only set field is id, the target project ID.
			Project targetProject = new Project();
			targetProject.id = targetProjectId;
			for (int i = 0; i < slide.childrenUUIDs.elements.Count; i++)
			{
				var downloadedImage2d = await IElementApiRoute.getImage2DFromBackend(slide.childrenUUIDs.elements[i].uuid);

				var imageFileName= downloadedImage2d.url.aEx_GetSHA1Hash();
				var imageFileTemp = projectFolder.getChild(imageFileName);
				await imageFileTemp.downloadFileAsyncV2(downloadedImage2d.url, true, 60);
				var uploadFileResponse = await HoloRestHelper.uploadFileV3(imageFileTemp, HoloRestHelper.jpgFor(targetProject));
				var newImageUrl = uploadFileResponse.uploadUrl;
				
				var thumbFileName= downloadedImage2d.thumbnailUrl.aEx_GetSHA1Hash();
				var thumbnailFileTemp = projectFolder.getChild(thumbFileName);
				await thumbnailFileTemp.downloadFileAsyncV2(downloadedImage2d.thumbnailUrl, true, 60);
				var thumbnailResponse = await HoloRestHelper.uploadFileV3(thumbnailFileTemp,HoloRestHelper.jpgFor(targetProject));
				
				var thumbnailTargetUrl = thumbnailResponse.uploadUrl;


				var newImage2d = new com.zenterio.model.Image2d()
				{
					type = "Image2d",
					rootUuid = targetProjectUuid,
					uuid = Guid.NewGuid().ToString(),
					creatorId = downloadedImage2d.creatorId,
					modifiedAt = downloadedImage2d.modifiedAt,
					name = downloadedImage2d.name,
					thumbnailUrl = thumbnailTargetUrl,
					url = newImageUrl,
					capturedAt = downloadedImage2d.capturedAt
				};
				
				newImage2ds.Add(newImage2d);
			}

			return newImage2ds;
		}

		 /// <summary>
		 /// For each slide node that has children, draws a new sId and writes it to the node and to
		 /// the hotspot at the same index. hotspotsV2 must therefore have at least as many entries
		 /// as slideNodesV2. The HashSet catches a repeated sId within one run, and the method
		 /// throws on the first repeat.
		 /// </summary>
		 private static async Task<bool> GenerateAndApplyNewSidsForWaypointsAndHotspots(SlideContainer slideContainer)
		{
			var generatedIds = new HashSet<long>();
			try
			{
				foreach (var slide in slideContainer.slides)
				{
					var slideNodeV2 = slide.slideNodesV2;
					for (int i = 0; i < slideNodeV2.Count; i++)
					{
						if (slideNodeV2[i].childrenUUIDs != null && !slideNodeV2[i].childrenUUIDs.elements.isNullOrEmpty())
						{
							// UnityEngine.Random.Range with int arguments excludes the maximum, so
							// the added offset lies from 0 to int.MaxValue - 1.
							var newSid = Slide.generateNewSlideId() + UnityEngine.Random.Range(0, int.MaxValue);
							if (generatedIds.Add(newSid) == false)
							{
								throw new Exception("Duplicate sIds generated - should be unique");
							}

							slideNodeV2[i].sId = newSid;
							slide.floorplanDetails.hotspotsV2[i].sId = newSid;
						}
					}
				}
			}
			catch (Exception e)
			{
				Log.e(e);
				throw;
			}

			return true;
		}

		/// <summary>
		/// Fetches the target project's details, including version history, and converts them to a
		/// Project. It points that Project's path at a new subfolder named after targetProjectId,
		/// writes the container there as slides.json and attaches it. It then updates the container
		/// to the latest data model and uploads the project.
		/// </summary>
		private async Task<bool> UploadProjectWithAdminRoute(SlideContainer sc, FileX projectFolder)
		{
			Project p =ZenteRioAdminRestApi.ConvertAdminProjectDetailToProject((await ZenteRioAdminRestApi.GetProjectIncludingVersionHistoryAsync(targetProjectId)).data);
			var childFolder = projectFolder.getChild(targetProjectId);
			childFolder.createDir();
			p._projectPathV2 = childFolder;
			p.getProjectFolder().getChild("slides.json").saveToJsonFile(sc);
			p._jwSlideContainer = sc;
			HoloModelExtensions.updateSCToLatestDatamodel(
							TourManager.getSlideContainer(p));
			await AdminAppHelper.UploadProject(p);
			return true;
		}
	}
}
