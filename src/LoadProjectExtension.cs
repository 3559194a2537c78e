/*
 * Resolves where a project's files live on the device, downloads project archives, floorplans,
 * markers, node assets and command files from the REST API, and builds the Unity GameObject tree
 * that shows a slide. getProjectFolder derives every local path, and
 * downloadSphereContentForEachSlideType is the entry point for slides. It hands the marker to
 * downloadSphereContentAndShowInScene and the nodes to attachAllNodesToScene, which recurses
 * through attachNodeToScene into createNodeObjectInScene. Almost every download goes through
 * downloadFileAsyncV2, which resolves relative urls with getCompleteUrl and reuses files that
 * already exist. HoloConfig.show chooses between building scene objects and only prefetching
 * files, and TaskCompletionSource turns the callback APIs (web requests, unzip, model loader) into
 * tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcGoogleAnalytics;
using ZentaFen;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.Photosphere;
using UcHttp;
using UcInput;
using UcModelLoader;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Commands;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;
using CaldaDor.DataModel;
using UcHoloplayer;
using UcHoloplayer.Util;
using RenraVo.SimpleUi.UI.Helper;

/// <summary>
/// contains all the extension methods for projects, these methods consist entirely of the async methods towards the core api.
/// </summary>
public static class LoadProjectExtension
{
	public const float flipAxisFixForScaleValues = -1f;
	/// <summary>
	/// Name of the child under each slide object that holds the sphere, the marker and all nodes;
	/// getSlideContentGO and getSphereGO find that child by this exact name.
	/// </summary>
	public const string slideContentGOName = "SlideContent";
	/// <summary>
	/// Prefix for the photosphere child name, joined directly with the marker name in
	/// getPhotoSphereGOName. Renaming it changes the names that getSphereGO and
	/// setOnClickCommandOnSphere look up.
	/// </summary>
	private const string sphereGOPrefixName = "SphereV3 ";

	private const string HB_PROJECTS_FOLDER = "Projects";

	private const string HB_TEMP_FILE_CACHE_FOLDER = "Cache";

	private const string FLOORPLAN_FOLDERNAME = "floorplans";

	private const string VIDEO_FOLDERNAME = "video360s";

	/// <summary>
	/// Subfolder under a project cache folder where getThumbnailFilename places the "thumb_" files.
	/// </summary>
	private const string cachedThumbsFolder = "cachedThumbs";

	#region FileSystem
	/// <summary>
	/// Root folder for all persisted data; every other folder getter builds on it, so it runs on
	/// each getProjectFolder call that has no stored path. On iOS a root outside
	/// IO.persistentDataPath is only logged; the folder is still returned and used.
	/// </summary>
	public static FileX getOuterZenterioFolder()
	{
		MainThread.getInstance(); // IMPORTANT: this line forces Unity to load MainThread.cs so that the static constructor is invoked
		StopwatchV2 sw = new StopwatchV2("getOuterZenterioFolder");
		FileX zenterioFolder = IO.getFolderForUserFriendlyInteraction("TourViewerData", false, true);
		if (SystemHelper.is_iOS() && !zenterioFolder.getFullPath().StartsWith(IO.persistentDataPath))
		{
			Debug.LogError("All persistent files have to be in a subfolder of IO.persistentDataPath, otherwise on iOS this will not work");
			Debug.LogError("   > zenterioFolder.getFullPath()=" + zenterioFolder.getFullPath());
			Debug.LogError("   > IO.persistentDataPath     =" + IO.persistentDataPath);
		}
		return zenterioFolder;
	}

	/// <summary>
	/// Parent of every project folder, created on demand; getProjectFolder names the children by
	/// project id or by projectFileName.
	/// </summary>
	public static FileX getHoloProjectsFolder()
	{
		return getOuterZenterioFolder().getChild(HB_PROJECTS_FOLDER, false).createDirIfNeeded();
	}

	public static FileX getTempFileCacheFolder()
	{
		return getOuterZenterioFolder().getChild(HB_TEMP_FILE_CACHE_FOLDER, false).createDirIfNeeded();
	}

	/// <summary>
	/// Resolution order: an existing _projectPathV2 wins; a project without a valid id uses
	/// projectFileName as its folder name; otherwise the id is the folder name. For example, a
	/// project with id "abc" and no stored path maps to Projects/abc, which is created unless
	/// createIfNeeded is false. Null is returned only when there is neither a valid id nor a file
	/// name, and the single-file getters below dereference the result without checking.
	/// </summary>
	public static FileX getProjectFolder(this Project proj, bool createIfNeeded = true)
	{
		StopwatchV2 sw = new StopwatchV2("getProjectFolder");
		if (proj._projectPathV2.isNotNullAndExists())
		{
			return proj._projectPathV2;
		}

		if (!proj.hasValidId())
		{
			if (proj.projectFileName == null)
			{
				Debug.LogError("both id and projectFileName are null for " + proj);
				return null;
			}

			if (!createIfNeeded)
			{
				return getHoloProjectsFolder().getChild(proj.projectFileName, false);
			}

			return getHoloProjectsFolder().getChild(proj.projectFileName, false).createDirIfNeeded();
		}

		if (!createIfNeeded)
		{
			return getHoloProjectsFolder().getChild(proj.id ?? "", false);
		}

		return getHoloProjectsFolder().getChild(proj.id ?? "", false).createDirIfNeeded();
	}

	/// <summary>
	/// The unzipped slides.json sits directly inside the project folder, where
	/// downloadSlideJsonOrShowWrongProjectVersionDialogV2 unzips the archive when that folder is
	/// passed as the cache folder.
	/// </summary>
	public static FileX getSlideContainerFileUnzipped(this Project self)
	{
		return self.getProjectFolder().getChild("slides.json", true);
	}

	/// <summary>
	/// True only when the folder resolves, the id is valid and slides.json already exists. The
	/// getProjectFolder call uses its default createIfNeeded, so checking also creates the folder
	/// as a side effect.
	/// </summary>
	public static bool isInTheCorrectFolder(this Project proj)
	{
		if (proj.getProjectFolder() == null)
		{
			return false;
		}

		FileX jsonFile = proj.getSlideContainerFileUnzipped();
		return proj.hasValidId() && jsonFile.exists;
	}

	public static FileX getProjectDescrJsonFile(this Project self)
	{
		return self.getProjectFolder().getChild("projectDescr.json", false);
	}

	public static FileX GetProjectUserListJsonFile(this Project self)
	{
		return self.getProjectFolder().getChild("userList.json", false);
	}

	public static FileX GetMarkupDataDictJsonFile(this Project self)
	{
		return self.getProjectFolder().getChild("markupDataDictionary.json", false);
	}

	/// <summary>
	/// Creates the cachedThumbs folder as a side effect and returns "thumb_" plus the project id,
	/// with no file extension.
	/// </summary>
	public static FileX getThumbnailFilename(this Project p, FileX projectCacheFolder)
	{
		FileX thumbCacheFolder = projectCacheFolder.getChild(cachedThumbsFolder, false);
		thumbCacheFolder.createDirIfNeeded();

		return thumbCacheFolder.getChild("thumb_" + p.id, false);
	}
	#endregion

	#region SlideContainer

	/// <summary>
	/// Callback chain: download the archive, unzip it into projectCacheFolder, read slides.json,
	/// check the format version, upgrade the data model, then call onSlideContainerLoaded. An
	/// unsupported version goes to onWrongProjectVersion instead. The return value only says
	/// whether the download could start.
	/// </summary>
	[Obsolete("use project.downloadSlideJsonOrShowWrongProjectVersionDialogV2 instead")]
	public static bool downloadSlideContainer(this Project self,
		FileX projectCacheFolder,
		Action<SlideContainer> onSlideContainerLoaded,
		Action<string> onWrongProjectVersion)
	{
		return self.downloadZippedSlideContainerFile(projectCacheFolder, delegate (FileX holoZipFIle)
		{
			ZipHelperV2.unzipAsync(holoZipFIle, projectCacheFolder, new FutureCallback<FileX>(delegate(IFuture<FileX> future)
			{
				SlideContainer holoSlides = projectCacheFolder.getChild("slides.json", true).loadJsonFile<SlideContainer>();
				if (holoSlides != null && holoSlides.settings != null && !holoSlides.settings.hasSupportedVersionNumber())
				{
					onWrongProjectVersion(holoSlides.settings.projectFormatVersion);
					return;
				}
				holoSlides.updateSCToLatestDatamodel();
				onSlideContainerLoaded(holoSlides);
			}));
		});
	}

	/// <summary>
	/// Starts the thumbnail download without waiting for it and saves the archive as
	/// &lt;id&gt;.holo. Passing false for neverDownloadIfFileExists means an archive already on
	/// disk does not skip the request.
	/// </summary>
	[Obsolete("Use downloadZippedSlideContainerFileAsHoloV2 instead!")]
	public static bool downloadZippedSlideContainerFile(this Project self, 
		FileX projectCacheFolder, 
		Action<FileX> onSlideContainerZipLoaded)
	{
		if (!self.hasValidId())
		{
			Debug.LogError("loadHoloProjectFromWeb: Invalid project " + self);
			return false;
		}

		if (!self.thumbnailUrl.isNullOrEmpty())
		{
			HoloRestHelper.downloadThumbnailForProject(new Downloader(), self, projectCacheFolder);
		}

		string holoUrl = self.fileUrl;
		downloadFileAsync(new FileX(projectCacheFolder, self.id + ".holo", false), holoUrl, false, onSlideContainerZipLoaded);
		return true;
	}

	/// <summary>
	/// Unlike the callback variant, an invalid id throws, and the thumbnail download is awaited
	/// before the archive download starts. The file name carries a Unix timestamp of the current
	/// local time, so id "abc" gives "abc_&lt;timestamp&gt;.holo" and every call writes a new
	/// archive instead of overwriting an earlier one.
	/// </summary>
	public static async Task<FileX> downloadZippedSlideContainerFileAsHoloV2(this Project self, 
		FileX projectCacheFolder)
	{
		if (!self.hasValidId())
		{
			throw new Exception("downloadZippedSlideContainerFileAsHoloV2: Download for invalid project not possible");
		}

		if (!self.thumbnailUrl.isNullOrEmpty())
		{
			await HoloRestHelper.downloadThumbnailForProject(new Downloader(), self, projectCacheFolder);
		}

		string holoUrl = self.fileUrl;
		return await downloadFileAsyncV2(projectCacheFolder.getChild(self.id + "_" + DateTimeExtention.toUnixTimestamp(DateTime.Now) + ".holo", false), holoUrl, false);
	}

	/// <summary>
	/// Downloads the project's zipped slide container into projectCacheFolder, unzips it there
	/// and returns the slide container brought to the current data model. A container of an
	/// unsupported project format version shows the wrong-version dialog and the task fails.
	/// </summary>
	public static async Task<SlideContainer> downloadSlideJsonOrShowWrongProjectVersionDialogV2(this Project self,
		FileX projectCacheFolder)
	{
		FileX holoZipFile = await self.downloadZippedSlideContainerFileAsHoloV2(projectCacheFolder);
		await ZipHelperV2.unzipV2(holoZipFile, projectCacheFolder);
		SlideContainer holoSlides = projectCacheFolder.getChild("slides.json", true).loadJsonFile<SlideContainer>();
		if (holoSlides == null)
		{
			throw new Exception("No slides.json in the downloaded project " + self);
		}
		// A container with null settings skips the version check and is treated as supported.
		if (holoSlides.settings != null && !holoSlides.settings.hasSupportedVersionNumber())
		{
			// The overlay is shown before the throw, so the user sees the wrong-version dialog
			// while the caller still receives a faulted task.
			TransparentOverlay.showOverlay(TourManager.OnWrongProjectVersion);
			throw new Exception("Unsupported project format version " + holoSlides.settings.projectFormatVersion);
		}
		// The container is upgraded in place, so callers always get the latest data model whatever
		// the format on disk.
		holoSlides.updateSCToLatestDatamodel();
		return holoSlides;
	}

	/// <summary>
	/// Writes projectDescr.json into whichever folder is passed, not necessarily getProjectFolder.
	/// A serialization error is logged and rethrown through Log.e, so the method either returns
	/// true or throws.
	/// </summary>
	public static bool saveProjectToJson(this Project p, FileX parentFolder)
	{
		try
		{
			IO.saveToJsonFile(p, parentFolder.getChild("projectDescr.json", false));
		}
		catch (Exception e)
		{
			throw Log.e(e);
		}
		return true;

	}

	public static string getShareUrlForHolo(this Project self)
	{
		if (!self.hasValidId())
		{
			return null;
		}

		// it doesn't matter which url. We can open projects with two different urls or with a code. All get redirected to AppStore if app is not installed
		return Constants.shareUrl + self.id;
	}
	#endregion

	#region Floorplans
	/// <summary>
	/// The floorplans folder inside projectFolder, created on demand; every floorplan of a project
	/// shares this one folder.
	/// </summary>
	public static FileX getFloorplanFolder(this Floorplan floorplan, FileX projectFolder)
	{
		return projectFolder.getChild(FLOORPLAN_FOLDERNAME, false).createDirIfNeeded();
	}

	public static FileX getVideoFolder(this Project project)
	{
		return project.getProjectFolder().getChild(VIDEO_FOLDERNAME, false).createDirIfNeeded();
	}

	/// <summary>
	/// Get filename that should be downloaded online for this floorplan
	/// </summary>
	public static FileX getUploadedFloorplanFilename(this Floorplan floorplan, FileX floorplanFolder)
	{
		if (floorplan == null)
		{
			return null;
		}
		if (floorplan.url.isNullOrEmpty())
		{
			return null;
		}
		return floorplanFolder.getChild("f_" + floorplan.url.aEx_GetSHA1Hash(), false);
	}

	/// <summary>
	/// Prefers the downloaded file in the floorplans folder and falls back to
	/// localPathToFloorplanImg. When neither exists the miss is logged and localPathToFloorplanImg
	/// is still returned, so the result may be null or a missing file.
	/// </summary>
	public static FileX getFloorplanToShow(this Floorplan floorplan, FileX projectFolder)
	{
		if (floorplan == null)
		{
			return null;

		}

		FileX uploadedFloorplan = floorplan.getUploadedFloorplanFilename(floorplan.getFloorplanFolder(projectFolder));

		if (!uploadedFloorplan.isNotNullAndExists() && !floorplan.localPathToFloorplanImg.isNotNullAndExists())
		{
			Log.e("no floorplan image found, uploadedFloorplan=" + uploadedFloorplan + " and floorplan.localPathToFloorplanImg=" + floorplan.localPathToFloorplanImg);
		}

		if (uploadedFloorplan.isNotNullAndExists())
		{
			return uploadedFloorplan;
		}

		return floorplan.localPathToFloorplanImg;
	}

	/// <summary>
	/// Rename an floorplanImageFullPath to its url hashvalue.
	/// This is needed when a new Project was saved locally and the user just created a new floorplan 
	/// so that the local floorplan needs to have the same path as the downloaded floorplan
	/// </summary>
	public static void renameWithUrl(this Floorplan floorplan, FileX targetProjectFolder)
	{
		// Nothing happens without an existing local image; the folder is created before the url
		// check, so it may exist even when no copy is made.
		if (floorplan.localPathToFloorplanImg == null || !floorplan.localPathToFloorplanImg.exists)
		{
			return;
		}

		FileX floorplanFolder = targetProjectFolder.getChild(FLOORPLAN_FOLDERNAME, false).createDirIfNeeded();

		if (floorplan.url.isNullOrEmpty())
		{
			Debug.LogError("Can't move floorplan to the correct folder, the url doesn't exist");
			return;
		}

		FileX newName = floorplanFolder.getChild("f_" + floorplan.url.aEx_GetSHA1Hash(), false);
		// The image is copied, not moved, so localPathToFloorplanImg keeps pointing at the
		// original file.
		floorplan.localPathToFloorplanImg.copyTo(newName, false);
	}

	/// <summary>
	/// Targets the same f_&lt;hash&gt; file that getFloorplanToShow reads.
	/// neverDownloadIfFileExists is true, so a cached floorplan is returned without a request, and
	/// timeout is passed through to the downloader.
	/// </summary>
	public static async Task<FileX> downloadFloorplan(this Floorplan floorplan, FileX targetProjectFolder, int timeout)
	{
		FileX targetLocalFile = getUploadedFloorplanFilename(floorplan, floorplan.getFloorplanFolder(targetProjectFolder));
		return await downloadFileAsyncV2(targetLocalFile, floorplan.url, true, timeout);
	}
	#endregion

    #region SlideNodes
    /// <summary>
    /// Downloads all content for nodes with photosphere/objects
    /// </summary>
    public static async Task<bool> downloadSphereContentForEachSlideType(this Slide slide, HoloConfig config, FileX targetExtractFolder, GameObject slideParentGo = null)
    {
        // Because of the null-conditional call, a null slide does not throw here and reaches the
        // check below, which returns false.
        slide?.throwExceptionWhenDestroyed();
        if (slide == null)
        {
            return false;
        }

        switch (slide.slideType)
        {
            case "ar":
                break;
            case "html":
                FileX htmlfile = targetExtractFolder.getChild(slide.htmlPath, true);
                if (htmlfile.exists)
                {
                    Application.OpenURL(htmlfile.path);
                }
                else
                {
                    Application.OpenURL(slide.htmlPath);
                }

                AnalyticsHelper.TrackEvent("LoadSlide", "Type HTML", "", -1, null);
                return true;
            case "floorplan":
                await slide.floorplanDetails.downloadFloorplan(targetExtractFolder, 30);
                AnalyticsHelper.TrackEvent("LoadSlide", "Type Floorplan", "", -1, null);
                return true;
            default:
                {
                    Log.e("Slide not shown, unsupported slideType=" + slide.slideType);
                    AnalyticsHelper.TrackEvent("LoadSlide", "Unsupported", slide.slideType, -1, null);
                    return false;
                }
        }
        
        if (config.show)
        {
            var slideObj = new GameObject(slide.slideName);
            if (slideParentGo != null)
            {
                slideParentGo.aEx_addChild(slideObj);
            }
            GameObject slideContentGo = slideObj.aEx_addChild(new GameObject(slideContentGOName));
            // createdSlideObject is set before the awaits so that the sphere and content lookups
            // already work while loading is still in progress.
            slide.createdSlideObject = slideObj;

            try
            {
                await downloadSphereContentAndShowInScene(slide, config, slideObj, slideContentGo, targetExtractFolder);

                await attachAllNodesToScene(slide, config, slideContentGo, targetExtractFolder);

                slide.showAllMeasurementLines(slideContentGo);
                slide.showAllMeasurementWalls(slideContentGo);
            }
            catch (Exception e)
            {
                // On failure the partly built tree is destroyed and createdSlideObject is cleared,
                // so later lookups return null instead of reaching destroyed objects; the
                // exception is then passed on to the caller.
                slideContentGo.aEx_destroyAllChildren();
                slideObj.aEx_destroyAllChildren();
                slideObj.aEx_destroy();
                slide.createdSlideObject = null;
                throw e;
            }

            AnalyticsHelper.TrackEvent("LoadSlide", "Type 3D", "", -1, null);
        }

        else
        {
            // Download-only mode: null GameObjects are passed and the helpers fetch files without
            // building anything.
            await downloadSphereContentAndShowInScene(slide, config, null, null, targetExtractFolder);
            await attachAllNodesToScene(slide, config, null, targetExtractFolder);
        }

        return true;
    }

    /// <summary>
    /// A remote marker is cached under the SHA1 hash of markerUrl, with "markerForSlide" plus the
    /// slide name as the fallback when the hash is empty. An existing file is reused, with no
    /// request. Without a markerUrl, the callback gets slide.marker resolved inside extractTo.
    /// </summary>
    public static void downloadMarkerImage(this Slide slide, FileX extractTo, Action<FileX> callback)
	{
		slide?.throwExceptionWhenDestroyed();
		if (slide.markerUrl != null)
		{
			string filename = slide.markerUrl.aEx_GetSHA1Hash();
			if (string.IsNullOrEmpty(filename))
			{
				filename = "markerForSlide" + slide.slideName;
			}
			downloadFileAsync(extractTo.getChild(filename, false), slide.markerUrl, true, callback);
		}
		else
		{
			callback(extractTo.getChild(slide.marker, true));
		}
	}

	internal static string getPhotoSphereGOName(this MarkerV3 markerV3)
	{
		return sphereGOPrefixName + markerV3.name;
	}

    /// <summary>
    /// The handler is added with Delegate.Combine, so each call adds another copy to any
    /// OnClickCommand handlers already present. Every child of the sphere object gets it, and the
    /// object is looked up, or added, directly under createdSlideObject.
    /// </summary>
    internal static void setOnClickCommandOnSphere(this Slide slide, UnityAction<PointerEventData> onSphereClicked)
    {
        if (slide.createdSlideObject == null)
        {
            return;
        }
        slide.createdSlideObject.aEx_GetOrAddChild(getPhotoSphereGOName(slide.markerV3)).ForEachChild(delegate(GameObject child)
        {
            OnClickCommand onClickCommand = child.aEx_GetOrAddComponent<OnClickCommand>();
            onClickCommand.onClick = (UnityAction<PointerEventData>)Delegate.Combine(onClickCommand.onClick, onSphereClicked);
        });
    }

    private static GameObject getSlideContentGO(this Slide slide)
	{
		if (slide.createdSlideObject == null)
		{
			return null;
		}

		return slide.createdSlideObject.aEx_GetChild(slideContentGOName);
	}

	/// <summary>
	/// Returns null when there is no slide object, no markerV3 or no SlideContent child; otherwise
	/// the child named by getPhotoSphereGOName.
	/// </summary>
	private static GameObject getSphereGO(this Slide slide)
	{
		if (slide.createdSlideObject == null || slide.markerV3 == null)
		{
			return null;
		}
		GameObject slideContentGo = slide.getSlideContentGO();
		if (slideContentGo == null)
		{
			return null;
		}

		return slideContentGo.aEx_GetChild(slide.markerV3.getPhotoSphereGOName());
	}

	/// <summary>
	/// Used when no named sphere exists: a first SlideContent child with exactly six children, one
	/// per cube face, counts as a cube map. Any other shape returns false.
	/// </summary>
	private static bool isCubeMap(this Slide slide)
	{
		if (slide.getSphereGO() == null)
		{
			GameObject slideContentGo = slide.getSlideContentGO();
			if (slideContentGo != null)
			{
				GameObject sphereWrapper = slideContentGo.aEx_GetChild(0);
				if (sphereWrapper != null && sphereWrapper.aEx_GetChildCount() == 6)
				{
					return true;
				}
			}
		}

		return false;
	}

    /// <summary>
    /// A cube map always counts as sliced. Otherwise the HD slice wrapper is counted first and the
    /// low-quality wrapper only when the HD one has no children, so one non-empty wrapper is enough
    /// for true.
    /// </summary>
    public static bool hasSlicesGO(this Slide slide)
    {
        if (slide.isCubeMap())
        {
            return true;
        }
        int highSlices = slide.getSphereGO().aEx_GetChild(PhotosphereFactory.HDSliceWrapperGOName).aEx_GetChildCount();
        if(highSlices == 0)
        {
           highSlices = slide.getSphereGO().aEx_GetChild(PhotosphereFactory.LowSliceWrapperGOName).aEx_GetChildCount();           
        }
        return highSlices > 0;        
    }

    /// <summary>
    /// Handles the slide's marker by markerType and returns true on every branch; failures reach
    /// the caller only as exceptions. Sphere and cube markers go to PhotosphereFactory, 2D markers
    /// load an image sprite, 3D markers download and unzip a point cloud, and "NONE", "-1" and
    /// unknown types only log or do nothing.
    /// </summary>
    private static async Task<bool> downloadSphereContentAndShowInScene(this Slide slide, HoloConfig config, GameObject slideObj, GameObject slideContent, FileX targetExtractFolder)
	{
		if (slide.markerType == "TYPE_CUBE" || slide.markerType == "TYPE_SPHERE")
		{
			if (config.show)
			{
				// The 0 and 100 progress reports use the same task id, so they update one progress
				// entry rather than adding a second one.
				ProgressScreen.showProgress("createSphereObject_" + slide.slideName, 0, false, null, 30000);
				
				GameObject sphereGo = await PhotosphereFactory.downloadOrShowSphereIfNeeded(slide, config, targetExtractFolder);
				ProgressScreen.showProgress("createSphereObject_" + slide.slideName, 100, false, null, 30000);

                if (sphereGo != null)
				{
					// The marker rotation is applied to the sphere before it is parented under
					// SlideContent.
					sphereGo.transform.localRotation = slide.markerV3.getUnityRotation();
					slideContent.aEx_addChild(sphereGo);
				}
				AnalyticsHelper.TrackEvent("setupMarker", "Showing Sphere Marker", "", -1, null);
            }
			else
			{
				await PhotosphereFactory.downloadOrShowSphereIfNeeded(slide, config, targetExtractFolder);
			}
			return true;
		}

		else if (slide.markerType == "TYPE_2D")
		{
			// downloadMarkerImage reports through a callback, so the TaskCompletionSource turns it
			// into an awaitable result. The try/catch routes exceptions from marker creation into
			// the task, so the awaiting caller sees them and the callback does not swallow them.
			TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
			slide.downloadMarkerImage(targetExtractFolder, delegate (FileX pathToImg)
			{
                try
                {
                    if (config.show)
                    {
                        slide.markerPathAbsolute = pathToImg;
                        slide.new2DMarkerImage(config, out GameObject markerGO, out Action markerFoundFirstTimeCallback);
                        slideContent.aEx_addChild(markerGO);
                        // For 2D markers the whole slide object is lowered by 0.5 and the content
                        // is turned 180 degrees around Y.
                        slideObj.transform.localPosition = new Vector3(.0f, -.5f, .0f);
                        slideContent.transform.localRotation = Quaternion.Euler(0, 180, 0);
                    }
                    tcs.SetResult(true);
                }
                catch(Exception e)
                {
                    tcs.SetException(e);
                }
            });
			return await tcs.Task;

        }

		else if (slide.markerType == "TYPE_3D")
        {
            // The point cloud zip is reused when already downloaded and extracts into a sibling
            // folder named by pointcloudUuid. An existing folder is treated as already unzipped
            // and loaded directly.
            FileX zip = await downloadFileAsyncV2(targetExtractFolder.getChild(slide.pointcloudName, false), slide.pointcloudUrl, true);
			FileX cloudUnzipFolder = zip.parentDir.getChild(slide.pointcloudUuid, false);
			if (!cloudUnzipFolder.exists)
			{
				TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
				ZipHelperV2.unzipAsync(zip, cloudUnzipFolder, new FutureCallback<FileX>(
					delegate (IFuture<FileX> future)
					{
                        try
                        {
                            // unzipping done
                            loadCloudMarker(slide, config, slideObj, slideContent, cloudUnzipFolder);
                            tcs.SetResult(true);
                        }
                        catch(Exception e)
                        {
                            tcs.SetException(e);
                        }
						
					}));
				return await tcs.Task;
			}
			// already unzipped
			loadCloudMarker(slide, config, slideObj, slideContent, cloudUnzipFolder);
			return true;
		}

		else if (slide.markerType == "NONE")
		{
			// nothing to do, we don't show it
			return true;
		}

		else if (slide.markerType == "-1")
		{
			// Only logged; returning true lets the rest of the slide keep loading.
			Debug.LogError("slide json corrupted, markertype -1 should be converted to NONE by web frontend");
			return true;
		}

		else
		{
			Debug.LogError("Marker ignored! unsupported slide.markerType=" + slide.markerType);
			if (config.show)
			{
				AnalyticsHelper.TrackEvent("setupMarker", "Unsupported", slide.markerType, -1, null);
			}

		}
		return true;
	}

	/// <summary>
	/// In show mode the first yaml file in the unzipped folder becomes markerPathAbsolute, and
	/// new3DMarkerModel loads the first obj file from that same folder. The content is then rotated
	/// to (270, 180, 0).
	/// </summary>
	private static void loadCloudMarker(this Slide slide, HoloConfig config, GameObject slideObj, GameObject slideContent, FileX cloudUnzipFolder)
	{
		if (!cloudUnzipFolder.exists)
		{
			Debug.LogError("marker file for " + slide.slideName + " missing!");
			return;
		}
		if (config.show)
		{
			FileX yamlfile = cloudUnzipFolder.getYamlFileIn();
			slide.markerPathAbsolute = yamlfile;
			slide.new3DMarkerModel(config, out GameObject markerGO, out Action markerFoundFirstTimeCallback);
			slideContent.aEx_addChild(markerGO);
			slideContent.transform.localRotation = Quaternion.Euler(270, 180, 0);
		}
	}

	/// <summary>
	/// Nodes are awaited one after another in list order, so each node finishes loading before the
	/// next one starts. slideObj here is the SlideContent object, or null in download-only mode.
	/// </summary>
	private static async Task attachAllNodesToScene(this Slide slide, HoloConfig config, GameObject slideObj, FileX extractTo)
	{
		if (slide.nodes.isNullOrEmpty())
		{
			return;
		}
		int nodeCount = slide.nodes.Count;
		for (int i = 0; i < nodeCount; i++)
		{
			Node n = slide.nodes[i];
			if (ShowNodeInScene(config, n))
            {
                await slide.attachNodeToScene(n, config, slideObj, extractTo);
            }
		}
	}

	/// <summary>
	/// If the: node has a 3d object, but config.show3dModelInScene==false, we 
	/// just download the object and don't show it in the scene.
	/// </summary>
	private static bool ShowNodeInScene(HoloConfig config, Node node)
	{
		if (!node.is3dObject())
		{
			return true;
		}

		if (node.isMarkupObj())
		{
			return true;
		}

		if (config.show3dModelInScene)
		{
			return true;
		}

		return false;
	}

    /// <summary>
    /// Model group nodes recurse through attachGroupForGroupNodeToScene, and other nodes are built
    /// directly. setOnClickNodeRenderer reaches only the leaf call here; children of a group always
    /// get the default true.
    /// </summary>
    public static async Task attachNodeToScene(this Slide slide, Node slideNode, HoloConfig config, GameObject slideObj, FileX extractTo, bool setOnClickNodeRenderer = true)
    {
        if (slideNode.isModelGroupNode())
        {
            await slide.attachGroupForGroupNodeToScene(slideNode, config, slideObj, extractTo);
        }
        else
        {
            await slide.createNodeObjectInScene(slideObj, slideNode, config, extractTo, setOnClickNodeRenderer);
        }
    }

    /// <summary>
    /// In show mode each group gets a "Layer &lt;name&gt;" object that is linked to the node and
    /// holds its children, and getGroupVisibility is called on the node before the children load.
    /// Nested groups therefore produce one layer object per level. In download-only mode layerObj
    /// stays null and the children only download.
    /// </summary>
    private static async Task attachGroupForGroupNodeToScene(this Slide slide, Node layerNode, HoloConfig config, GameObject parentObj, FileX extractTo)
    {
        List<Node> childs = layerNode.nodes;
        GameObject layerObj = null;
        if (config.show)
        {
            layerObj = parentObj.aEx_addChild(new GameObject("Layer " + layerNode.displayName));
            layerNode.linkedGameObjectRef = layerObj;
            layerNode.getGroupVisibility();
        }
        foreach (var node in childs)
        {
            await slide.attachNodeToScene(node, config, layerObj, extractTo);
        }
    }

    /// <summary>
    /// Name of the wrapper object that createNodeObjectInScene places each node's content under.
    /// </summary>
    internal static string getNodeGOName(this Node n)
	{
		return "Node " + n.displayName;
	}

	/// <summary>
	/// Finds the correct <see cref="NodeFactory"/> for a given node.
	/// Creates the object for a given node and adds it to the scene.
	/// </summary>
	private static async Task createNodeObjectInScene(this Slide slide, GameObject slideObj, Node n, HoloConfig config, FileX extractTo, bool setOnClickNodeRenderer = true)
	{
		if (config.show)
		{
			try
			{
                // showing
                GameObject nodeObjInScene = await newSlideObjectForNode(n, config, extractTo, slide);
				// The thrown exception only leaves this node out, because the catch around this
				// block swallows it.
				if (nodeObjInScene == null)
				{
					throw new Exception("GameObject for node " + n + " could not be created!");
				}
				if (n.isShowImageElement())
				{
					// When the image presenter raises its view-in-scene event for this node's
					// modelGUID, the camera turns to face the node. RotationFuser is given the new
					// angles so that its stored direction values match the turned camera.
					EventBus.AddEventListener(nodeObjInScene, ThumbnailView2DImagePresenter.EVENT_VIEW_IN_SCENE_CLICKED, delegate(string iElementUUID, Camera camera)
					{
						if (n.modelGUID == iElementUUID)
						{
							Transform transform = camera.transform;
							transform.LookAt(nodeObjInScene.transform);
							camera.gameObject.GetComponent<RotationFuser>().setDirectionValuesTo(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y);
						}
					});
				}
				GameObject nodeGo = null;
				nodeGo = slideObj.aEx_addChild(new GameObject(n.getNodeGOName()));
				nodeGo.transform.localPosition = n.GetUnityPosition();
				nodeGo.transform.localRotation = n.GetUnityRotation();

				// important, we need to add/destory the placeholder before adding the real/loaded nodeObjInScene
				// because otherwise we may destroy nodes which are fading in with our nodeObjInScene
				nodeGo.aEx_addChild(n.newLoadingAnimation(config));

				if (n.is2dObject())
				{
					// 2D nodes get LookAtCam on the wrapper so they keep facing config.cam.
					nodeGo.aEx_GetOrAddComponent<LookAtCam>().cam = config.cam;
				}
				// Clears the placeholder added just before, so only the loaded object remains
				// under the wrapper.
				nodeGo.aEx_destroyAllChildren();
				nodeGo.aEx_addChild(nodeObjInScene);

				try
				{
					// culling should be on _before_ shader is set
					// Shader doesn't have custom cullmode info.
					if (n.texSide >= 0)
					{
						n.setCullingModeForGO(nodeObjInScene);
					}

					if (!string.IsNullOrEmpty(n.color))
					{
						nodeObjInScene.aEx_setColor(n.getColor());
					}
				}
				catch (Exception e)
				{
					Log.e(e);
				}
                
				// Every descendant takes the slide content's layer, so the node renders and
				// raycasts like the rest of the slide.
				nodeGo.aEx_setLayerInChildren(slideObj.layer);
				
				// Click handling is set up only for nodes with a command or markup objects, and
				// only when config supplies onCreateCommandForNode; its result is the action bound
				// to the renderers.
				if (n.command != null || n.isMarkupObj())
                {
                    if (config.onCreateCommandForNode != null)
					{
                        // On click
                        var result = config.onCreateCommandForNode(n, extractTo, nodeObjInScene);
						// To prevent a effect where clicking points also opens URLs on custom models.
						if (setOnClickNodeRenderer && result != null)
						{
							// Iterate over all children in the model and set OnClickCommand
							// But only if it has a MeshRenderer
							setOnClickActionForFoundNodeRenderer(n, nodeObjInScene, result);
						}
					}
				}

			}
			catch (Exception)
			{
                // we want to ignore this and continue as we want the other nodes
            }
    
        }
		else
		{
			// Download only 2D objects
			if (n.is2dObject())
			{
				await downloadFileURLOf2DNode(n, extractTo);
			}
			// Download only 3D objects
			else if (n.is3dObject())
			{
				await downloadFileURLOf3DNodeAndUnzip(n, extractTo);
			}
		}

		// This runs in both modes and after the show block, so command files are cached even for
		// nodes whose scene object failed.
		if (n.command != null)
		{
			await downloadCommandAssetsIfNeeded(n.command, extractTo, n.isShowImageElement());
		}
	}

	/// <summary>
	/// Only "attachFile" and "addSound" commands carry a file. The name comes from
	/// getFileNameForCommandFileV2, and an existing file is reused. For show-image elements a
	/// thumbnail of size 320 is also built on the main thread, and the method does not finish until
	/// its completion callback fires.
	/// </summary>
	private static async Task downloadCommandAssetsIfNeeded(HoloCommand command, FileX extractTo, bool isShowImageElement = false)
	{
		// Commands that require a file and need to be downloaded.
		if (command.name.Equals("attachFile") || command.name.Equals("addSound"))
		{
			// Try for downloading or retrieving from the cache
			// This function will download the file from URL. And place it into the project folder.
			string fileNameOnServer = await command.getFileNameForCommandFileV2();
			var imageFile = await downloadFileAsyncV2(extractTo.getChild(fileNameOnServer, true), command.getUrl(), true);
			if (isShowImageElement)
            {
				var tcs = new TaskCompletionSource<bool>();

				MainThread.InvokeAsync(() => {
					IoC.injectComp<ImageLoader>(imageFile, true).createThumbnailFor(imageFile, () => { tcs.SetResult(true); }, 320);
				}, false);

				await tcs.Task;
            }
		}
	}

	/// <summary>
	/// Every MeshRenderer and SpriteRenderer under nodeObj gets an OnClickCommand whose onClick is
	/// replaced (not combined) with a call to clickCommand. Integrated models get a bigger hitbox,
	/// the stereo-mode flag comes from the node's command, and a HoverOverController pointing at
	/// the node is added only when a command exists. A node with no renderers only logs the
	/// problem.
	/// </summary>
	private static void setOnClickActionForFoundNodeRenderer(Node n, GameObject nodeObj, UnityAction clickCommand)
	{
		// Get all MeshRenderers. And add an OnClickCommand
		var meshRenderer = nodeObj.GetComponentsInChildren<MeshRenderer>();

		foreach (var meshRend in meshRenderer)
		{
			var onClickCommand = meshRend.gameObject.aEx_GetOrAddComponent<OnClickCommand>();
			if (n.isIntegratedModel())
			{
				onClickCommand.forceBiggerHitbox = true;
			}

			onClickCommand.onClick = delegate
			{
				clickCommand();
			};

			onClickCommand.triggerInStereoMode = StereoModeController.shouldEnableOnClickInStereoMode(n.command);

			if (n.command != null)
			{
				// This component is used to connect the UcInput.GazeConfirmation to it for when the user is hovering over a model
				HoverOverController hoverOverController = meshRend.gameObject.aEx_GetOrAddComponent<HoverOverController>();
				hoverOverController.n = n;
				hoverOverController.targetGoOfNode = nodeObj;
			}
		}

		// Same thing with sprites. For custom uploaded images.
		var spriteRenderer = nodeObj.GetComponentsInChildren<SpriteRenderer>();

		foreach (var spriteRend in spriteRenderer)
		{
			var onClickCommand = spriteRend.gameObject.aEx_GetOrAddComponent<OnClickCommand>();
			onClickCommand.onClick = delegate
			{
				clickCommand();
			};

			onClickCommand.triggerInStereoMode = StereoModeController.shouldEnableOnClickInStereoMode(n.command);
			if (n.command != null)
			{
				// This component is used to connect the UcInput.GazeConfirmation to it for when the user is hovering over a model
				HoverOverController hoverOverController = spriteRend.gameObject.aEx_GetOrAddComponent<HoverOverController>();
				hoverOverController.n = n;
				hoverOverController.targetGoOfNode = nodeObj;
			}

		}

		// Just output the error if no renderer found.
		if (meshRenderer.Length == 0 && spriteRenderer.Length == 0)
		{
			Debug.LogError("Can't find any renderer in gameobject " + nodeObj + ", not possible to add command " + n.command + " from node " + n);
		}
	}

	/// <summary>
	/// texSide 1 culls front faces, 2 turns culling off, and 0 keeps the default back-face culling;
	/// any other value is only logged.
	/// </summary>
	private static void setCullingModeForGO(this Node n, GameObject result)
	{
		switch (n.texSide)
		{
			case 1:
				result.aEx_setShader("Custom/CullFront");
				break;
			case 2:
				result.aEx_setShader("Custom/CullOff");
				break;
			case 0:
				// Default shader does backculling, so nothing to do here
				break;
			default:
				// This should never happen!
				Debug.LogError("Invalid value in n.texSide=" + n.texSide);
				break;
		}
	}

	/// <summary>
	/// The model loads asynchronously from the first obj file beside markerPathAbsolute and is
	/// parented when the loader calls back, so the returned marker object may still be empty. Its Z
	/// scale is -1. The first-found callback makes the marker translucent at alpha 0.3.
	/// </summary>
	private static void new3DMarkerModel(this Slide slide, HoloConfig config, out GameObject markerGO, out Action markerFoundFirstTimeCallback)
	{
		GameObject markerGo = new GameObject("3D Marker for " + slide.slideName);
        markerGo.aEx_setTagSmart("MarkerUiTag");
		markerGo.transform.localScale = new Vector3(1, 1, -1); // THIS IS FOR SOME MAGICAL AXIS FLIPPING

		config.modelLoader.load(slide.markerPathAbsolute.parentDir.findFirstChildOfType("obj"), delegate (GameObject model)
		{
			markerGo.aEx_addChild(model);
		}, newProgressListener("marker3d"), removeModelIfAlreadyExists: false, skipUseLowQualityMainThread: true);

		markerFoundFirstTimeCallback = delegate
		{
			markerGo.aEx_setColor(new Color(1, 1, 1, 0.3f));
		};
		markerGO = markerGo;

	}

	/// <summary>
	/// The sprite is drawn at half alpha and normalized so that its longer side becomes 1 unit,
	/// then stretched by the marker size with X mirrored. For example, sprite bounds 2 by 1 give a
	/// scaleFactor of 0.5, so markerWidth 0.3 and markerHeight 0.2 give a localScale of (-0.15,
	/// 0.1, 1). The first-found callback hides the marker.
	/// </summary>
	private static void new2DMarkerImage(this Slide slide, HoloConfig config, out GameObject markerGO, out Action markerFoundFirstTimeCallback)
	{
		markerGO = new GameObject("MarkerImage for " + slide.slideName);
        markerGO.aEx_setTagSmart("MarkerUiTag");
		Sprite image = IO.loadAsset<Sprite>(slide.markerPathAbsolute);

		SpriteRenderer spriteRenderer = markerGO.aEx_GetOrAddComponent<SpriteRenderer>();
		spriteRenderer.sprite = image;

		Color color = spriteRenderer.color;
		color.a = .5f;
		spriteRenderer.color = color;

		var scaleFactor = (1 / Math.Max(spriteRenderer.bounds.size.x, spriteRenderer.bounds.size.y));
		markerGO.transform.localScale = new Vector3(-1f * slide.markerWidth * scaleFactor, slide.markerHeight * scaleFactor, 1);
		markerGO.transform.localRotation = Quaternion.Euler(new Vector3(-90, -180, 0));

		// Hide the marker or show the marker after it's first found
		markerFoundFirstTimeCallback = createHideMarkerListener(markerGO);
	}
	#endregion

	#region Helper
	/// <summary>
	/// A null or empty slide list counts as not having more than one slide.
	/// </summary>
	public static bool holoHasMoreThenOneSlide(this SlideContainer holoSlides)
	{
		if (holoSlides.slides.isNullOrEmpty())
		{
			return false;
		}
		return holoSlides.slides.Count > 1;
	}

	/// <summary>
	/// Used to find slides inside a floorplan.
	/// </summary>
	public static SlideSummary getSlideSummaryForId(this SlideContainer holo, long slideID)
	{
        foreach(Slide slide in holo.slides)
        {
			if (slide.isFloorplanSlide())
			{
				if (!slide.slideNodesSummary.isNullOrEmpty())
				{
					SlideSummary summary = slide.slideNodesSummary.GetSlideSummary(slideID);

					if (summary != null)
					{
						return summary;
					}
				}
			}
        }
		return null;
    }

    /// <summary>
    /// Finds a slide at top level
    /// </summary>
	public static Slide getSlideForId(this SlideContainer holo, long slideId)
	{
		for (int i = 0; i < holo.slides.Count; i++)
		{
			Slide s = holo.slides[i];
			if (s.sId.Equals(slideId))
			{
				return holo.slides[i];
			}

			if (s.hasSlideNodes())
			{
				Slide nestedSlide = holo.slides[i].getSlideForId(slideId);
				if (nestedSlide != null)
				{
					return nestedSlide;
				}
			}

		}

		return null;
	}

	/// <summary>
	/// Same depth-first search for the mergeable model; nested slides are searched only when
	/// slideNodes is non-empty, which the private overload below relies on.
	/// </summary>
	public static SlideMergeable getSlideForId(this SlideContainerMergeable holo, long slideId)
	{
		for (int i = 0; i < holo.slides.Count; i++)
		{
			SlideMergeable s = holo.slides[i];
			
			long sId = s.sId;

			if (sId.Equals(slideId))
			{
				return holo.slides[i];
			}

			if (!s.slideNodes.isNullOrEmpty())
			{
				SlideMergeable nestedSlide = holo.slides[i].getSlideForId(slideId);
				if (nestedSlide != null)
				{
					return nestedSlide;
				}
			}

		}

		return null;
	}

    /// <summary>
    /// Collects self and its slideNodesV2, sorts them newest first and walks adjacent pairs. It
    /// returns the first slide that is closer in time to similarTimestampSlide than the next one;
    /// when no such slide is found it returns the oldest. Example with times 10, 8 and 5 and a
    /// target of 7: at 10 the distance 3 is not below 1, then at 8 the distance 1 is below 2, so
    /// the slide at 8 is returned. Ties move on to the next slide, and self can be the result.
    /// </summary>
    public static Slide getSlideWithSimilarTimestamp(this Slide self, Slide similarTimestampSlide)
    {
	    if (self == null)
	    {
		    return null;
	    }

		List<Slide> all = new List<Slide>();
		all.Add(self);
		if (!self.slideNodesV2.isNullOrEmpty())
		{
			all.AddRange(self.slideNodesV2);
		}
		
		all.sortByTimestamp();

		for (int i = 0; i < all.Count - 1; i++)
		{
			Slide current = all[i];
			TimeSpan currentChanged = similarTimestampSlide.getTimeStampUtc().Subtract(current.getTimeStampUtc());

			Slide next = all[i + 1];
			TimeSpan nextChanged = similarTimestampSlide.getTimeStampUtc().Subtract(next.getTimeStampUtc());

			if (currentChanged.Duration() < nextChanged.Duration())
			{
				return current;
			}
		}

		return all.Last();
    }

	/// <summary>
	/// Compares y to x, so the list is sorted in place with the newest timestamp first.
	/// </summary>
	public static void sortByTimestamp(this List<Slide> all)
    {
	    all.Sort(delegate(Slide x, Slide y)
	    {
		    return y.getTimeStampUtc().CompareTo(x.getTimeStampUtc());
	    });
    }

    /// <summary>
    /// Finds a slide nested within the slideNodes.
    /// </summary>
    public static Slide getSlideForId(this Slide slide, long slideId)
	{
		slide?.throwExceptionWhenDestroyed();

		if (!slide.slideNodesSummary.isNullOrEmpty() && !slide.slideNodesSummary.ContainsSlideWithId(slideId))
		{
			return null;
		}
		if (!slide.slideNodesV2.isNullOrEmpty())
		{
			for (int i = 0; i < slide.slideNodesV2.Count; i++)
			{
				// Found the slide.
				if (slide.slideNodesV2[i].sId.Equals(slideId))
				{
					return slide.slideNodesV2[i];
				}

				// Found nested slideNodes nested into this slide -> recursion
				if (!slide.slideNodesV2[i].slideNodesV2.isNullOrEmpty())
				{
					Slide nestedSlide = slide.slideNodesV2[i].getSlideForId(slideId);
					if (nestedSlide != null)
					{
						return nestedSlide;
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// No summary pruning here; slideNodes is read without a null check, so callers invoke this
	/// only when it is non-empty.
	/// </summary>
	private static SlideMergeable getSlideForId(this SlideMergeable slide, long slideId)
	{
		for (int i = 0; i < slide.slideNodes.Count; i++)
		{
			// Found the slide.
			long sId = slide.slideNodes[i].sId;
			if (sId.Equals(slideId))
			{
				return slide.slideNodes[i];
			}

			// Found nested slideNodes nested into this slide -> recursion
			if (!slide.slideNodes[i].slideNodes.isNullOrEmpty())
			{
				SlideMergeable nestedSlide = slide.slideNodes[i].getSlideForId(slideId);
				if (nestedSlide != null)
				{
					return nestedSlide;
				}
			}
		}

		return null;
	}

	[Obsolete]
	public static Slide getNextSlide(this List<Slide> slides, Slide activeSlide)
	{
		for (int i = 0; i < slides.Count - 1; i++)
		{
			if (slides[i].Equals(activeSlide))
			{
				return slides[i + 1];
			}
		}
		return null;
	}

	[Obsolete]
	public static Slide getPreviousSlide(this List<Slide> slides, Slide activeSlide)
	{
		for (int i = 1; i < slides.Count; i++)
		{
			if (slides[i].Equals(activeSlide))
			{
				return slides[i - 1];
			}
		}
		return null;
	}
	#endregion

	/// <summary>
	/// Finds the correct <see cref="NodeFactory"/> for a given node.
	/// </summary>
	private static async Task<GameObject> newSlideObjectForNode(this Node n, HoloConfig config, FileX extractTo, Slide slide)
	{
		if (!config.show)
		{
			throw new Exception("newSlideObjectForNode was used with config.show = false!");
		}

	    if (n.is2dObject())
	    {
			GameObject result = await downloadFileURLAndLoadIntoGameObject(n, config, extractTo);

			return createAnimationWhenExists(n, slide, result);
	    }

		if (n.is3dObject())
		{
			GameObject result = await create3DModelInScene(n, config, extractTo);

			if (result == null)
			{
				throw Log.e("Can't create object in scene for 3d model");
			}

			// The X axis is negated for loaded 3D models, matching the mirrored scale of the
			// loading placeholder.
			result.transform.localScale = new Vector3(-1 * n.scale.x, n.scale.y, n.scale.z);

			return createAnimationWhenExists(n, slide, result);
		}

		GameObject animationResult = newModelFromAssets(n.ressource ?? n.type);
		if (animationResult == null)
		{
			throw Log.e("Node '" + n + "' could not be created in the scene!");
		}
		animationResult.transform.localScale = new Vector3(n.scale.x, n.scale.y, n.scale.z);

		return createAnimationWhenExists(n, slide, animationResult);

	}

	/// <summary>
	/// With key frames the result sits two levels deep: container, then animation node, then
	/// result. The animation length converts cinematicDuration from milliseconds to seconds, so
	/// 5000 becomes 5. Without key frames the result is returned unchanged.
	/// </summary>
	private static GameObject createAnimationWhenExists(Node n, Slide slide, GameObject result)
	{
		if (n.animationKeyFrames != null)
		{
			GameObject animationNode = new GameObject("Animation Wrapper for " + n.displayName);
			AnimationController.createAnimation(animationNode, n, slide.cinematicDuration / 1000f);
			animationNode.aEx_addChild(result);

			GameObject animationContainer = new GameObject("3D-Obj Wrapper for " + n.displayName);
			animationContainer.aEx_addChild(animationNode);

			return animationContainer;
		}

		return result;
	}

	/// <summary>
	/// With no thumbnailUrl the file stays null and the method returns without calling onLoaded. A
	/// cached file is delivered at once; otherwise the download target from getThumbnailFile is
	/// filled and onLoaded is called by the downloader.
	/// </summary>
	public static void loadThumnailForSlide(this Slide s, FileX thumbCacheFolder, Action<FileX> onLoaded)
	{
		FileX file = null;
		if (!s.thumbnailUrl.isNullOrEmpty())
		{
			file = getThumbnailFile(s, thumbCacheFolder, s.sId, s.thumbnailUrl);
		}

		if (file.isNotNullAndExists())
		{
			onLoaded(file);
			return;
		}

		if (file == null)
		{
			return;
		}

		Downloader.downloadFileAsync(getCompleteUrl(s.thumbnailUrl), file, true, onLoaded);
	}

	/// <summary>
	/// From the given slide creates the file to download a remote thumbnail for it.
	/// </summary>
	public static FileX getThumbnailFile(this Slide slide, FileX thumbCacheFolder, long sId, string thumbnailUrl)
	{
		FileX file = null;
		file = thumbCacheFolder.getChild(sId + ".png", false);
		if (!file.isNotNullAndExists())
		{
			file = thumbCacheFolder.getChild(thumbnailUrl.aEx_GetSHA1Hash(), false);
		}

		return file;
	}

	/// <summary>
	/// Downloads the zenterio json file from the given url.
	/// This url is typically the url that is given as supplementary information by any launch url.
	/// </summary>
	[Obsolete("Use V2")]
	public static bool downloadRemoteHoloProject(this Project holo, Action<HoloResponse> remoteHolo, Action<Exception, string> onError)
	{
		if (holo == null || !holo.hasValidId())
		{
			Log.e("downloadRemoteHoloProject: invalid holo id? holo=" + holo);
			onError.InvokeIfNotNull(new Exception("holo is null!"), null);
			return false;
		}

		string url = getCompleteUrl(Constants.secureURL + "/v2/projects/" + holo.id);

		UnityWebRequest www = UnityWebRequest.Get(url);
		www.SendV2(61000).onSuccess(delegate (HoloResponse resp)
		{
			if (resp == null || !string.IsNullOrEmpty(resp.error_v2) || resp.data == null)
			{
				onError.InvokeIfNotNull(new Exception("holoUrl response is null! Error= " + resp?.error), resp?.error_v2);
				return;
			}

			// Download context to this project object
			getProjectContext(resp.data.id, delegate (Context contextResp)
			{
				if (contextResp.company != null)
				{
					resp.data.companyId = contextResp.company.id;
				}

				if (!contextResp.quotas.isNullOrEmpty())
				{
					resp.data.quotas = contextResp.quotas;
				}
				remoteHolo.Invoke(resp);
			}, delegate (Exception ext, string err)
			{
				onError.InvokeIfNotNull(ext, err);
			});
		}).onError = delegate (Exception e)
		{
			onError.InvokeIfNotNull(e, null);
		};

		return true;
	}

	/// <summary>
	/// The task form of the call above: onError is still called, and the task is faulted as well.
	/// An invalid project calls onError and then throws synchronously instead of returning a
	/// faulted task.
	/// </summary>
	public static Task<HoloResponse> downloadRemoteHoloProjectV2(this Project holo, Action<Exception, string> onError)
	{
		if (holo == null || !holo.hasValidId())
		{
			onError.InvokeIfNotNull(new Exception("holo is null!"), null);
			throw new Exception("downloadRemoteHoloProject: invalid holo id? holo=" + holo);
		}

		string url = Constants.secureURL + "/v2/projects/" + holo.id;
		TaskCompletionSource<HoloResponse> tcs = new TaskCompletionSource<HoloResponse>();
		UnityWebRequest www = UnityWebRequest.Get(getCompleteUrl(url));
		www.SendV2(61000).onSuccess(delegate (HoloResponse resp)
		{
			if (resp == null || !string.IsNullOrEmpty(resp.error_v2) || resp.data == null)
			{
				onError.InvokeIfNotNull(new Exception("holoUrl response is null! Error= " + resp?.error), resp?.error_v2);
				tcs.SetException(new Exception("holoUrl response is null! Error= " + resp?.error + ", ErrorV2= " + resp?.error_v2));
			}
			else
			{
				// Download context to this project object
				getProjectContext(resp.data.id, delegate (Context contextResp)
				{
					if (contextResp.company != null)
					{
						resp.data.companyId = contextResp.company.id;
					}

					if (!contextResp.quotas.isNullOrEmpty())
					{
						resp.data.quotas = contextResp.quotas;
					}
					tcs.SetResult(resp);
				}, delegate (Exception ext, string err)
				{
					onError.InvokeIfNotNull(ext, err);
					tcs.SetException(new Exception("Exception " + ext + " with error message: " + err));
				});
			}
		}).onError = delegate (Exception e)
		{
			onError.InvokeIfNotNull(e, null);
			tcs.SetException(e);
		};

		return tcs.Task;
	}

	/// <summary>
	/// A response with an error_v2 or no data faults the task with a DownloadException carrying
	/// error_v2; a transport error faults it with the original exception.
	/// </summary>
	public static Task<PermissionResponse> GetPermissionResponse(this Project holo)
	{
		if (holo == null || !holo.hasValidId())
		{
			throw new Exception("downloadPermissionList: invalid holo id? holo=" + holo);
		}

		string url = Constants.secureURL + "/v2/projects/" + holo.id + "/permission";

		TaskCompletionSource<PermissionResponse> tcs = new TaskCompletionSource<PermissionResponse>();

		UnityWebRequest www = UnityWebRequest.Get(getCompleteUrl(url));
		www.SendV2(61000).onSuccess(delegate (PermissionResponse resp)
		{
			if (resp == null || !string.IsNullOrEmpty(resp.error_v2) || resp.data == null)
			{
				tcs.SetException(new DownloadExceptions.DownloadException(resp?.error_v2));
				return;
			}

			tcs.SetResult(resp);
		}).onError = delegate (Exception e)
		{
			tcs.SetException(e);
		};
		return tcs.Task;
	}

	/// <summary>
	/// An empty payload completes with true without sending anything. Otherwise the payload is
	/// posted as JSON; the response body is ignored, and failures fault the task with the error
	/// text and response code.
	/// </summary>
	public static Task<bool> SendNotification(this Project holo)
	{
		if (holo == null || !holo.hasValidId())
		{
			throw new Exception("SendNotification: invalid holo id? holo=" + holo);
		}

		string url = Constants.secureURL + "/v3/projects/" + holo.id + "/notifications/send";
		TaskCompletionSource<bool> src = new TaskCompletionSource<bool>();
		
		NotificationPayload payload = NotificationUtils.GetNotificationPayload(holo);
		if (payload.data.isNullOrEmpty())
		{
			src.SetResult(true);
			return src.Task;
		}

		string json = JsonHelper.newDefaultWriter().Write(payload);

		UnityWebRequest www = UnityWebRequest.Post(url, json);
		www.SetRequestHeader("content-type", "application/json");
		www.setJsonBody(json);

		www.SendV2(61000).onSuccess(delegate (string resp)
		{
			src.SetResult(true);
		}).onErrorV2 = delegate (UnityWebRequest req)
		{
			src.SetException(new Exception("Failed sending a notification => " + req.error + ",respCode=" + req.responseCode));
		};

		return src.Task;
	}
	
	/// <summary>
	/// Callback-only context request. Invalid responses report error_v2, and transport failures
	/// report an exception whose message is just the HTTP response code.
	/// </summary>
	private static void getProjectContext(string id, Action<Context> remoteContext, Action<Exception, string> onError)
	{
		UnityWebRequest www = UnityWebRequest.Get(getCompleteUrl(Constants.secureURL + "/v3/projects/" + id + "/context"));
		www.SetRequestHeader("Accept", "application/json");

		UnityWebResponse resp = www.SendV2(61000);
		resp.onSuccess(delegate (ContextResponse res)
		{
			var isValidResponse = res != null && string.IsNullOrEmpty(res.error_v2) && res.data != null;
			if (!isValidResponse)
			{
				onError.InvokeIfNotNull(new Exception("contextUrl response is null! Error= " + res?.error), res?.error_v2);
				return;
			}

			remoteContext.InvokeIfNotNull(res.data);
		});
		resp.onErrorV2 = delegate (UnityWebRequest request)
		{
			onError.InvokeIfNotNull(new Exception(request.responseCode + ""), null);
		};
	}

	/// <summary>
	/// Unlike the merge in downloadRemoteHoloProject, quotas are overwritten unconditionally before
	/// being saved, and the task completes only after SaveProjectQuotasToFile has run.
	/// </summary>
	public static Task GetProjectContextAndSaveQuotasToJson(this Project project)
	{
		TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();

		getProjectContext(project.id, delegate (Context context)
		{
			project.quotas = context.quotas;
			project.SaveProjectQuotasToFile();
			taskCompletionSource.SetResult(true);
			return;
		}, delegate (Exception e, string err)
		{
			Log.e(e);
			taskCompletionSource.SetException(e);
		});

		return taskCompletionSource.Task;
	}

	/// <summary>
	/// Checks error, not error_v2, for the not-found code; a null response is not treated as
	/// deleted.
	/// </summary>
	public static bool isHoloDeleted(this HoloResponse self)
	{
		return self != null && "not_found_error".Equals(self.error);
	}

	/// <summary>
	/// An absolute http or https url is kept as it is. Any other input gets legacyURL as a prefix
	/// when it contains "blob-key", and secureURL otherwise. For example "/v2/projects/x" becomes
	/// secureURL + "/v2/projects/x". The result is validated again, and null is returned when it is
	/// still not an absolute http or https url.
	/// </summary>
	public static string getCompleteUrl(this string url)
	{
		Uri uriResult;
		string resultUrl = null;
		if (Uri.TryCreate(url, UriKind.Absolute, out uriResult)
			&& (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps))
		{
			resultUrl = url;
		}
		else if (url.Contains("blob-key"))
		{
			resultUrl = Constants.legacyURL + url;
		}
		else
		{
			resultUrl = Constants.secureURL + url;
		}

		if (!Uri.TryCreate(resultUrl, UriKind.Absolute, out uriResult)
			|| (uriResult.Scheme != Uri.UriSchemeHttp && uriResult.Scheme != Uri.UriSchemeHttps))
		{
			Log.e("LoadProjectExtension.getCompleteUrl: URL not valid. Input: " + url + ", Output: " + resultUrl);
			return null;
		}
		return resultUrl;
	}

	#region Branding
	/// <summary>
	/// The loader may report progress from other threads, so each percentage is marshaled to the
	/// main thread before it updates the progress entry for taskId.
	/// </summary>
	private static Action<int> newProgressListener(string taskId)
	{
		return delegate (int percent)
		{
			MainThread.InvokeAsync(delegate
			{
				ProgressScreen.showProgress(taskId, percent, true, null, 30000);
			}, false);
		};
	}

	/// <summary>
	/// A cached logo is delivered at once, and without a brandingLogoUrl the method returns
	/// silently. Otherwise the download target is resolved against the zip form of the cache folder
	/// when getAsZipFileIfPossible provides one.
	/// </summary>
	public static void loadBrandingLogo(this Branding b, int slideId, FileX brandingLogoCacheFolder, Action<FileX> onLoaded)
	{
		FileX file = null;
		if (!b.brandingLogoUrl.isNullOrEmpty())
		{
			file = b.getBrandingFile(slideId, brandingLogoCacheFolder);
		}

		if (file != null && file.exists)
		{
			onLoaded(file);
			return;
		}

		if (b.brandingLogoUrl.isNullOrEmpty())
		{
			return;
		}

		FileX brandingCacheAsZipFile = ZipFileX.getAsZipFileIfPossible(brandingLogoCacheFolder);
		FileX brandingFileForDownload = b.getBrandingFile(slideId, brandingCacheAsZipFile);
		Downloader.downloadFileAsync(getCompleteUrl(b.brandingLogoUrl), brandingFileForDownload, true, onLoaded);
	}

	/// <summary>
	/// Lookup order: "branding_&lt;slideId&gt;", then "branding_&lt;slideId&gt;.png", then the SHA1
	/// hash of the logo url. The last candidate is returned even when it does not exist, so it can
	/// serve as the download target.
	/// </summary>
	public static FileX getBrandingFile(this Branding branding, int slideId, FileX brandingLogoCacheFolder)
	{
		FileX brandingFile = brandingLogoCacheFolder.getChild("branding_" + slideId, false);
		if (!brandingFile.isNotNullAndExists())
		{
			brandingFile = brandingLogoCacheFolder.getChild("branding_" + slideId + ".png", false);
		}
		if (!brandingFile.isNotNullAndExists() && branding != null && !branding.brandingLogoUrl.isNullOrEmpty())
		{
			brandingFile = brandingLogoCacheFolder.getChild(branding.brandingLogoUrl.aEx_GetSHA1Hash(), false);
		}

		return brandingFile;
	}
	#endregion

	/// <summary>
	/// Loads a built-in .dae asset by type name and measures it with a temporary BoxCollider, which
	/// Unity sizes to the renderer bounds. Any side of 1 or more shrinks the model uniformly to
	/// 0.025, which is 1/40. The model is returned inside a wrapper, so the scale that callers
	/// later set on the wrapper does not replace this factor.
	/// </summary>
	private static GameObject newModelFromAssets(string type)
	{
		///Models are in pixel size. Scaled down by 40 - might not be the best scale for all

		GameObject model = IO.loadAsset<GameObject>(new FileX("UcHoloplayer/3dModels/" + type + ".dae", false));

		if (model == null)
		{
			Debug.LogError("Could not load built-in-model for type='" + type + "'");
			return null;
		}

		GameObject result = UnityEngine.Object.Instantiate(model);
		BoxCollider collider = result.aEx_GetOrAddComponent<BoxCollider>();
		float width = collider.size.x;
		float height = collider.size.y;
		float depth = collider.size.z;
		UnityEngine.Object.Destroy(collider);

		//1 is to big
		if (width >= 1 || height >= 1 || depth >= 1)
		{
			float scaleFactor = 0.025f;
			result.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
		}

		GameObject wrapper = new GameObject(result.name + "Wrapper");
		wrapper.aEx_addChild(result);

		return wrapper;
	}

	/// <summary>
	/// extractTo is replaced by the folder the archive was actually extracted into, which can be
	/// the temporary cache path. The model folder under it is named by modelGUID. When no obj file
	/// is found the loader callback delivers null, and newSlideObjectForNode turns that into an
	/// exception.
	/// </summary>
	private static async Task<GameObject> create3DModelInScene(this Node n, HoloConfig config, FileX extractTo)
	{
		extractTo = await n.downloadFileURLOf3DNodeAndUnzip(extractTo);
		FileX extractedModelFolder = extractTo.getChild(n.modelGUID, false);

		// We need to return this, because loadExtractedObj is ok with making the caller wait with the GameObject being added to the scene.
		TaskCompletionSource<GameObject> tcs = new TaskCompletionSource<GameObject>();
		n.loadExtractedObj(config, extractedModelFolder, delegate(GameObject go)
		{
			tcs.SetResult(go);
		});

		return await tcs.Task;
	}

	/// <summary>
	/// Files with a url are stored under the SHA1 hash of fileUrl; otherwise the path falls back to
	/// the modelGUID.
	/// </summary>
	private static FileX getFileNameForFileURL(this Node n, FileX projectFolder, bool warnIfNotExists = true)
	{
		if (!n.fileUrl.isNullOrEmpty())
		{
			return projectFolder.getChild(n.fileUrl.aEx_GetSHA1Hash(), warnIfNotExists);
		}

		//For models that are directly from the BuiltIn library - there is no Holo - no url --> We need to point the fileUrl to the modelGuid so we can load the model (mainly for 3D-Texts)
		return projectFolder.getChild(n.modelGUID, true);
	}

	/// <summary>
	/// An existing file is returned as it is. Otherwise the file is downloaded when allowed, and
	/// download failures are logged and yield null instead of throwing.
	/// </summary>
	public static async Task<FileX> getLocalFileForNodeCommand(this HoloCommand command, FileX projectFolder, bool downloadIfNotExists = true)
	{
		string fileNameOnServer =  await command.getFileNameForCommandFileV2();

		FileX file = projectFolder.getChild(fileNameOnServer, true);
		if (file.isNotNullAndExists())
		{

			return file;
		}

		if (downloadIfNotExists)
		{
			try
			{
				return await downloadFileAsyncV2(file, command.getUrl(), true);
			}
			catch (Exception e)
			{
				Log.e(e);
				return null;
			}
		}

		return null;
	}

	/// <summary>
	/// Wraps the callback form in a task. A null name, including the HEAD-request error path, is
	/// turned into an empty string, so the task does not fault.
	/// </summary>
	public static async Task<string> getFileNameForCommandFileV2(this HoloCommand self)
	{
		TaskCompletionSource<string> completionSrc = new TaskCompletionSource<string>();

		self.getFileNameForCommandFile(delegate(string filename)
		{
			if (filename == null)
			{
				filename = "";
			}
			completionSrc.SetResult(filename);
		});

		return await completionSrc.Task;
	}
	
	[Obsolete("use async method in V2")]
	public static void getFileNameForCommandFile(this HoloCommand self, Action<string> onResult)
	{
		HoloCommandValue cmdValue = self.value;
		if (cmdValue == null)
		{
			onResult(null);
			return;
		}

		// Some nodes don't have a filename, because the server didn't generate one
		// Sometimes we have a filename (e.g node), but are missing the params type (e.g add Java node)
		// In that case we will download the file from the server in order to determine its type.
		if (cmdValue.fileName.isNullOrEmpty() && cmdValue.fileType.isNullOrEmpty())
		{
			Log.e("Filename and type not specified, will try to receive it from the server. command=" + self);
			
			// HEAD REQUEST
			string url = self.getUrl();
			if (url.isNullOrEmpty())
			{
				onResult(null);
				Log.e("url is null for "+self.name);
				return;
			}
			
			Rest rest = new Rest(61000, false);

			rest.head(url, delegate(Headers h)
			{
				// Get original filename on server
				if (cmdValue.fileName.isNullOrEmpty())
				{
					cmdValue.fileName = h.getFileNameOnServer();
				}

				//Retry
				string fileNameOnServer = self.getFileNameForCommandFile();

				onResult(fileNameOnServer);
			}).setOnErrorV2(delegate(UnityWebRequest req)
			{
				onResult(null);
			});
		}
		else
		{
			onResult(self.getFileNameForCommandFile());
		}
	}

	[Obsolete("Use getFileNameForCommandFile method with result callback")]
	private static string getFileNameForCommandFile(this HoloCommand self)
	{
		HoloCommandValue cmdValue = self.value;
		if (cmdValue != null)
		{
			string result = toLocalFileName(cmdValue.fileName);
			if (result == null && self.getUrl() != null)
			{
				result = self.getUrl().aEx_GetSHA1Hash();

				if (cmdValue.fileType != null)
				{
					if (cmdValue.fileType == "audio/mp3")
					{
						result += ".mp3";
					}
					else
					{
						result += "." + cmdValue.fileType;
					}
				}
				else
				{
					Log.e("fileType missing in command="+self);
				}
			}

			return result;
		}

		return null;
	}

	/// <summary>
	/// Reduces a file name given by the project or the server to its last path segment,
	/// so that the file is placed directly inside the project folder.
	/// </summary>
	private static string toLocalFileName(string fileName)
	{
		if (fileName == null)
		{
			return null;
		}

		// LastIndexOfAny returns -1 when there is no separator, so the whole name is kept;
		// "a/b\\c.mp3" becomes "c.mp3".
		string name = fileName.Substring(fileName.LastIndexOfAny(new[] { '/', '\\' }) + 1);
		// A trailing separator leaves nothing, and "." or ".." would point outside the file
		// itself; all three give null so that the url hash is used instead.
		if (name.Length == 0 || name == "." || name == "..")
		{
			return null;
		}

		return name;
	}

	/// <summary>
	/// Precedence: urlToFile, urlToAudio, url, snapshotUrl. The missing url is logged only when
	/// there is no existing localSrc either.
	/// </summary>
	public static string getUrl(this HoloCommand self)
	{
		HoloCommandValue cmdValue = self.value;
		if (!cmdValue.urlToFile.isNullOrEmpty())
		{
			return cmdValue.urlToFile;
		}
		if (!cmdValue.urlToAudio.isNullOrEmpty())
		{
			return cmdValue.urlToAudio;
		}
		if (!cmdValue.url.isNullOrEmpty())
		{
			return cmdValue.url;
		}
		if (!cmdValue.snapshotUrl.isNullOrEmpty())
		{
			return cmdValue.snapshotUrl;
		}
		if (!cmdValue.localSrc.isNotNullAndExists())
		{
			Log.e("No url specified for command="+self);
		}
		return null;
	}

	/// <summary>
	/// Downloads the fileURL and creates the GameOject for the given node
	/// </summary>
	private static async Task<GameObject> downloadFileURLAndLoadIntoGameObject(this Node n, HoloConfig config, FileX extractFolder)
	{
		if (n.fileUrl.isNullOrEmpty())
		{
			if (n.localSrc.isNotNullAndExists())
			{
				return loadNodeImageFileIntoGameObject(n, n.localSrc, config);
			}
			throw Log.e("skip downloading node: " + n + ", because file url is empty");
		}

		FileX image = await downloadFileURLOf2DNode(n, extractFolder);

		if (config.show)
		{
			return loadNodeImageFileIntoGameObject(n, image, config);
		}

		throw new Exception("downloadFileURLAndLoadIntoGameObject was used with config.show = false!");
	}

	/// <summary>
	/// To be used in <see cref="downloadSphereContentAndShowInScene"/> for node type="image|text|text_3d|iframe"
	/// Downloads the image and creates the GameObject
	/// </summary>
	private static async Task<FileX> downloadFileURLOf2DNode(this Node n, FileX extractFolder)
	{
		// warnIfNotExists is false because the file is usually missing until this download creates
		// it; an existing file is reused.
		return await downloadFileAsyncV2(n.getFileNameForFileURL(extractFolder, false), n.fileUrl, true);
	}

	/// <summary>
	/// To be used in <see cref="downloadSphereContentAndShowInScene"/> for node type="image|text|text_3d|iframe"
	/// Downloads and unzips the 3D object like a 3d-model or a pointcloud
	/// </summary>
	private static async Task<FileX> downloadFileURLOf3DNodeAndUnzip(this Node n, FileX extractTo)
	{
		// When the target folder is a ZipFileX, the model is extracted under
		// Application.temporaryCachePath instead, and the returned folder tells the caller where.
		if (extractTo is ZipFileX)
		{
			extractTo = new FileX(Application.temporaryCachePath, true);
		}

		if (n.modelGUID == null)
		{
			throw Log.e("node doesn't have modelGUID");
		}
		FileX zipFile = await downloadFileAsyncV2(extractTo.getChild(n.modelGUID + ".zip", false), n.fileUrl, true);

		FileX unzipFolder = extractTo.getChild(n.modelGUID, false);
		// An existing unzip folder counts as already extracted. The method returns the parent
		// folder, not the model folder, and create3DModelInScene adds the modelGUID itself.
		if (!unzipFolder.exists)
		{
			TaskCompletionSource<FileX> tcs = new TaskCompletionSource<FileX>();

			ZipHelperV2.unzipAsync(zipFile, unzipFolder, new FutureCallback<FileX>(delegate (IFuture<FileX> unzipedFile)
			{
				try
				{
					if (unzipedFile == null)
					{
						throw new Exception("Unzipping was not successfull!");
					}

					tcs.SetResult(extractTo);
				}
				catch (Exception e)
				{
					tcs.SetException(e);
				}
			}));

			return await tcs.Task;
		}

		return extractTo;
	}

	/// <summary>
	/// Creates an Image from a sprite and sets the given scale
	/// </summary>
	private static GameObject loadNodeImageFileIntoGameObject(this Node n, FileX imageFile, HoloConfig config)
	{
		if (config.show)
		{
			if (!imageFile.isNotNullAndExists() || imageFile.IsFileLocked())
			{
				throw Log.e("createNewImage: Image file is locked or does not exist");
			}
			Sprite sprite = IO.loadAsset<Sprite>(imageFile);

			GameObject wrapper = new GameObject("wrapper for " + n.displayName);
	
			GameObject result = IO.newImage(n.displayName, sprite, n.scale.toVector3(), true);

			wrapper.aEx_addChild(result);
			if (config.onMobile)
			{
				wrapper.SetActive(n.showOnMobile());
			}
			return wrapper;
		}

		throw new Exception("loadNodeImageFileIntoGameObject was used with config.show = false!");
	}

	/// <summary>
	/// Four spheres sit at plus and minus 1 on X and Z under a parent that RotateAnimation spins at
	/// speed 100. The parent takes the node's scale with X mirrored, like loaded 3D models.
	/// </summary>
	private static GameObject newLoadingAnimation(this Node n, HoloConfig config)
	{
		GameObject rotateGO = new GameObject("Loading Placeholder");
		rotateGO.transform.localScale = new Vector3(-1 * n.scale.x, n.scale.y, n.scale.z);
		rotateGO.aEx_GetOrAddComponent<RotateAnimation>().speed = 100;
		GameObject gao1 = rotateGO.aEx_addChild(GameObject.CreatePrimitive(PrimitiveType.Sphere));
		gao1.transform.localPosition = new Vector3(1, 0, 0);
		gao1.aEx_setColor(ColorUtil.HexToColor("00C176"));

		GameObject gao2 = rotateGO.aEx_addChild(GameObject.CreatePrimitive(PrimitiveType.Sphere));
		gao2.transform.localPosition = new Vector3(-1, 0, 0);
		gao2.aEx_setColor(ColorUtil.HexToColor("FABE28"));

		GameObject gao3 = rotateGO.aEx_addChild(GameObject.CreatePrimitive(PrimitiveType.Sphere));
		gao3.transform.localPosition = new Vector3(0, 0, 1);
		gao3.aEx_setColor(ColorUtil.HexToColor("FF003C"));

		GameObject gao4 = rotateGO.aEx_addChild(GameObject.CreatePrimitive(PrimitiveType.Sphere));
		gao4.transform.localPosition = new Vector3(0, 0, -1);
		gao4.aEx_setColor(ColorUtil.HexToColor("88C100"));

		return rotateGO;
	}
	/// <summary>
	/// Loads the .obj into the given nv
	/// </summary>
	private static bool loadExtractedObj(this Node n, HoloConfig config, FileX targetFolder, Action<GameObject> modelCreatedListener)
	{
		if (config.show)
		{
			FileX modelObjFile = targetFolder.getChild(n.objFileName, false);
			FileX fileByModelGuid = targetFolder.getChild(n.modelGUID + ".obj", false);
			if (!modelObjFile.exists && fileByModelGuid.exists)
			{
				modelObjFile = fileByModelGuid;
			}
			if (!modelObjFile.exists)
			{
				// For some Nodes the name of the Folder differs.
				// To work around this, just search the (now) complete Folder and take the first available *.ObjFile. (which is typically always the only one)
				modelObjFile = targetFolder.findFirstChildOfType("obj");
			}

			if (modelObjFile == null)
			{
				modelCreatedListener(null);
				return false;
			}
			ModelLoader modelLoader = config.modelLoader;
			return modelLoader.load(modelObjFile, modelCreatedListener, newProgressListener("loadModel_" + modelObjFile), true, true);
		}

		throw Log.e("loadExtractedObj was called with config.show = false!");
	}

	[Obsolete("use async method in V2")]
	public static void downloadFileAsync(this FileX targetFile, string relativeRemoteUrl, bool neverDownloadIfFileExists, Action<FileX> callback, int timeout=60)
    {
		if (neverDownloadIfFileExists && targetFile.isNotNullAndExists())
		{
			targetFile.executeWhenReadable(delegate (bool readable)
			{
				MainThread.InvokeAsync(delegate
				{
					callback.InvokeIfNotNull(targetFile);
				}, false);
			}, 100);
			return;
		}

		Downloader dl = new Downloader();
		string completeUrl = getCompleteUrl(relativeRemoteUrl);
		
		if (completeUrl.isNullOrEmpty())
		{
			callback.InvokeIfNotNull(null);
		}
		dl.downloadToFileIfNeededAsync(completeUrl, targetFile, callback, 5, timeout);
    }

	/// <summary>
	/// An existing file is returned after a readability wait that runs on the thread pool. An empty
	/// url throws, while a url that getCompleteUrl rejects returns null, so callers can receive
	/// null without an exception.
	/// </summary>
	public static async Task<FileX> downloadFileAsyncV2(this FileX targetFile, string relativeRemoteUrl, bool neverDownloadIfFileExists, int timeout=60)
	{
		if (neverDownloadIfFileExists && targetFile.isNotNullAndExists())
		{
			await Task.Run(() => targetFile.executeWhenReadableV2(100));
			
			return targetFile;
		}

		Downloader dl = new Downloader();
		if (relativeRemoteUrl.isNullOrEmpty())
		{
			throw new Exception("downloadFileAsyncV2 - relativeRemoteURL is null or empty");
		}

		string completeUrl = getCompleteUrl(relativeRemoteUrl);
		if (completeUrl.isNullOrEmpty())
		{
			return null;
		}
		return await dl.downloadToFileIfNeededAsyncV2(completeUrl, targetFile, 5, timeout);

	}
	#region PointCloud

	/// <summary>
	/// Returns the first child whose extension is exactly "yaml", or null when there is none.
	/// </summary>
	private static FileX getYamlFileIn(this FileX cloudUnzipFolder)
	{
		foreach (var child in cloudUnzipFolder.getChildren())
		{
			if (child.extension == "yaml")
			{
				return child;
			}
		}

		return null;
	}
	#endregion

	#region Marker
	/// <summary>
	/// Used as the first-found callback of 2D markers; it simply deactivates the marker object.
	/// </summary>
	private static Action createHideMarkerListener(GameObject markerGO)
	{
		return delegate
		{
			markerGO.SetActive(false);
		};
	}

	/// <summary>
	/// x, y and z are converted from radians to degrees and t is printed unchanged; x = π prints as
	/// 180.
	/// </summary>
	public static string ToDegreeString(Float4 self)
	{
		return "(" + (self.x * Mathf.Rad2Deg) + ", " + (self.y * Mathf.Rad2Deg) + ", " + (self.z * Mathf.Rad2Deg) + ", " + self.t + ")";
	}
	#endregion
}
