/*
 * Keeps spot maps on disk under a "SpotMaps" folder in the project, with one subfolder per map
 * named after the map id, and records each map in the slide container's dog-walk container.
 * Importing copies a source file into the map's subfolder and records the map only if the copy is
 * found afterwards. Uploading zips a map folder, uploads the zip and stores the returned URL on
 * the map. Downloading fetches maps that already have a URL, unzips them into the same subfolder
 * and deletes the zip. Upload and download both use the zip path "SpotMaps/<id>.zip", which sits
 * beside the map folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using ZentaFen;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
	public static class DogWalkDataModel
	{
		public const string DOG_MAP_FOLDER_NAME = "SpotMaps";

		public static FileX getSpotMapsFolder(FileX projectFolder)
		{
			return projectFolder.getChild(DOG_MAP_FOLDER_NAME);
		}


		public static FileX getDogWalkMapFolder(DogWalkMap map, FileX projectFolder)
		{
			return getSpotMapsFolder(projectFolder).getChild(map.id);
		}

		public static FileX getMapLocalFile(DogWalkMap map, FileX projectFolder)
		{
			// The id appears twice in this path: SpotMaps/<id>/<id>.
			return getDogWalkMapFolder(map, projectFolder).getChild(map.id);
		}

		public static DogWalkMap createDogWalkMap(string robotMapID)
		{
			return new DogWalkMap
			{
				id = robotMapID,
				createDate = DateTime.UtcNow.toUnixTimestamp()
			};
		}

		/// <summary>
		/// Importing the same robot map id twice adds a second map entry that points at the same
		/// folder.
		/// </summary>
		public static void importMaps(string robotMapID, Project holo, SlideContainer sc, FileX srcFile, FileX projectFolder)
		{
			if (sc == null) return;

			initDogWalkContainerIfNeeded(sc);
			var newMap = createDogWalkMap(robotMapID);
			var dstMap = getDogWalkMapFolder(newMap, projectFolder).getChild(srcFile.getFileName());

			srcFile.copyTo(dstMap, false);

			// The map is recorded only if the copied file exists. If the copy fails, the container
			// has been initialized but gains no map.
			if (dstMap.isNotNullAndExists())
			{
				sc.dogWalkContainer.maps.Add(newMap);
				sc.updateStatus(holo);
			}
			else
			{
				Log.e("Failed to copy spot map from=" + srcFile);
			}
		}

		private static void initDogWalkContainerIfNeeded(SlideContainer sc)
		{
			if (sc.dogWalkContainer == null)
				sc.dogWalkContainer = new DogWalkContainer();
			// An empty list is also replaced, so afterwards maps is always a non-null list that
			// Add can use.
			if (sc.dogWalkContainer.maps.isNullOrEmpty())
				sc.dogWalkContainer.maps = new List<DogWalkMap>();
		}

		public static void createSpotMapDownloadTasksIfNeeded(
            SlideContainer sc, FileX projectFolder, TaskQueueV3<bool> downloadQueue
        )
		{
			if (!projectHasSpotMaps(sc)) return;

			sc.dogWalkContainer.maps.ForEach(map =>
			{
				// Only maps with a URL are downloaded. Maps without one are the ones the upload
				// method picks up.
				if (!map.url.isNullOrEmpty())
					downloadQueue.addTask(createDownloadTaskForMap(map, projectFolder), null);
			});
		}

		private static Func<bool> createDownloadTaskForMap(DogWalkMap map, FileX projectFolder)
		{
			return () =>
			{
				// The queued function polls every 10 ms until the unzip callback sets done. The
				// queue therefore sees the task finish only after the zip has been extracted and
				// deleted.
				var done = false;
				getDogWalkZipFilename(map, projectFolder).downloadFileAsync(map.url, false,
					downloadedZipFile =>
					{
						ZipHelperV2.unzipAsync(downloadedZipFile, getDogWalkMapFolder(map, projectFolder), new FutureCallback<FileX>(unzipFolder =>
						{
							downloadedZipFile.aEx_delete();
							done = true;
						}));
					}, 60);
				while (!done) System.Threading.Thread.Sleep(10);
				return true;
			};
		}

		/// <summary>
		/// Queues one background upload for each map that has no URL yet and returns those tasks so
		/// callers can await them. Each map's url is set only when its own upload finishes.
		/// </summary>
		public static List<Task<bool>> createSpotMapUploadTasksIfNeeded(Project proj, FileX projecFolder, TaskQueueV3<bool> uploadQueue)
		{
			var sc = TourManager.getSlideContainer(proj);
			var spotMapUploadTasks = new List<Task<bool>>();

			if (projectHasSpotMaps(sc))
			{
				sc.dogWalkContainer.maps.ForEach(map =>
				{
					if (map.url.isNullOrEmpty())
					{
						spotMapUploadTasks.Add(uploadQueue.addBackgroundTask(async () =>
						{
							map.url = await uploadSpotMap(proj, map, projecFolder);
							return true;
						}));
					}
				});
			}
			
			return spotMapUploadTasks;
		}

		private static bool projectHasSpotMaps(SlideContainer sc)
		{
			return sc != null
				   && sc.dogWalkContainer != null
				   && !sc.dogWalkContainer.maps.isNullOrEmpty();
		}

		private static async Task<string> uploadSpotMap(Project proj, DogWalkMap map, FileX projectFolder)
		{
			var spotMapZipFile = zipDogWalkMap(map, projectFolder);
			var res = await HoloRestHelper.uploadFileV3(spotMapZipFile, HoloRestHelper.zipFor(proj));
			// The zip is only a temporary upload artifact, so it is deleted once the upload
			// returns.
			spotMapZipFile.aEx_delete();
			return res.uploadUrl;
		}

		private static FileX zipDogWalkMap(DogWalkMap dwMap, FileX projectFolder)
		{
			var sourceFolder = getDogWalkMapFolder(dwMap, projectFolder);

			var zipFile = getDogWalkZipFilename(dwMap, projectFolder);
			ZipHelperV2.zipFolder(sourceFolder, zipFile);
			return zipFile;
		}

		private static FileX getDogWalkZipFilename(DogWalkMap dwMap, FileX projectFolder)
		{
			return getSpotMapsFolder(projectFolder).getChild(dwMap.id + ".zip");
		}

		public static DogWalkMap createDogWalkMapFolder(string robotMapID, Project project, SlideContainer slideContainer, FileX projectFolder)
		{
			if (slideContainer == null) return null;

			initDogWalkContainerIfNeeded(slideContainer);
			var newMap = createDogWalkMap(robotMapID); 
			getDogWalkMapFolder(newMap, projectFolder).createDir();
			return newMap;
		}

		/// <summary>
		/// Keeps maps that share at least one QR code with codes and that list the current
		/// floorplan's sId. For example, with codes [3,7], a map with qrCode [7] and sheetSlideIds
		/// [12] is kept when the floorplan sId is 12.
		/// </summary>
		public static List<DogWalkMap> filterDogWalkMaps(List<int> codes, Project project, SlideContainer slideContainer, Slide currentFloorplan)
		{
			// A null container makes the left side null, and null != false is true. So a missing
			// container and an empty map list both return an empty list.
			if (slideContainer.dogWalkContainer?.maps.isNullOrEmpty() != false)
			{
				Log.e("Empty DogWalkContainer: " + slideContainer?.dogWalkContainer?.maps?.Map(m => m.qrCode));
				return new List<DogWalkMap>();
			}
			

			return slideContainer.dogWalkContainer?.maps?.FindAll(
				map => map.qrCode?.FindAll(x => codes.Contains(x)).Any() == true
				       && !map.sheetSlideIds.isNullOrEmpty()
				       && map.sheetSlideIds.Contains(currentFloorplan.sId));
		}
	}
}
