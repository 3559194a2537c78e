using UnityEngine;
using BraneVio.Utils;
using BraneVio;
using ZentaFen;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi.Util;
using System;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using System.Collections.Generic;
using RenraVo.SimpleUi.Util.Images;
using RenraVo.SimpleUi.UI;

/// <summary>
/// Helper class to hide complexity uploading a project coming from one of the plugins.
/// </summary>
public class UploadProjectPluginModel
{
    //plugin slide container produced in zenterio revit container format
    //the first slide can be a floorplan or a 360 panorama container
    public Project project;

    //we store it to cleanup after upload
    public FileX slideContainerFromPluginFile;

    //label we set inside autodesk plugins, formatted as a full path
    //our intern label is in the end after the last space: Target\Revit\.
    internal string autodeskPluginLabel;

    internal string pathToMetadataFile;

    private AutodeskSlideContainer autodeskData;

    //the label we currently have in the holo project
    //we might use this label on the new uploaded slide containers to replace them at same locations again
    internal Label lastUsedAutodeskLabelInProject;

    internal SlideContainer slideContainerFromPlugin;

    //we use this per default to switch between time travelling and replacing by timestamp
    internal bool addAsTimetravel;


    //constructor
    public UploadProjectPluginModel(Project project, FileX slideContainerFromPluginFile, string pathToMetadataFile)
    {
        this.project = project;
        this.slideContainerFromPluginFile = slideContainerFromPluginFile;

        this.pathToMetadataFile = pathToMetadataFile;
        autodeskData = slideContainerFromPluginFile.loadJsonFile<AutodeskSlideContainer>();
        // The plugin export is parsed once here; the waypoint calculation,
        // slideContainerFromPlugin and the last-used label all come from this one object.
        if (autodeskData.autodeskLocalToWorld != null && autodeskData.zenterioWorldToLocal != null)
        {
            // Waypoint matching needs both transforms, so if either is missing the export is
            // merged as it stands.
            RevitProjectExtension.CalculateZenterioWaypointIfNeeded(autodeskData, project.getSlideContainer());
        }

        slideContainerFromPlugin = autodeskData.slideContainer;
        lastUsedAutodeskLabelInProject = RevitPluginHelper.getTheLastUsedLabel(project.getSlideContainer(), slideContainerFromPlugin,
            RevitPluginHelper.isRevitBuild() ? "revit" : "navisworks");

        // Appending is the default. Replacing by label happens only in uploadProjectWithLabel,
        // when this is false and the project already has a label from this plugin.
        addAsTimetravel = true;
    }

    public async Task<bool> logout()
    {
        // This wraps the callback-based logout in a task. SetResult throws if the callback fires a
        // second time.
        var tcs = new TaskCompletionSource<bool>();
        UserManager.InstanceV2(this).logoutV2((success) =>
        {
            tcs.SetResult(success);
        });
        return await tcs.Task;
    }


    internal async Task updateStatusAndUploadProject()
    {
        //update the status of the project on server 
        await project.getSlideContainer().updateStatusV2(project);

        //start the uploader
        ZentaFen.IElementManager iElementManagerInstance = null;
        // A manager is created only when none is registered for this project. Only that
        // self-created one is disposed and unregistered below, so a manager owned elsewhere
        // outlives the upload.
        if (IElementManager.instance(project) == null)
        {
            iElementManagerInstance = IElementManager.initIElementManager(project, false);
        }
        try
        {
            await UploadHoloV3.startUploadingJWProject(project);
        }
        finally
        {
            if (iElementManagerInstance != null)
            {
                // The injector is read before Dispose so it can still serve as the key to unregister
                // the provider.
                object obj = iElementManagerInstance.iElementManagerInjector;
                iElementManagerInstance.Dispose();
                IoC.unregisterProvider<IElementManager>(obj);
            }
        }

        // The metadata file is removed after every upload, whether or not the status ended up
        // synced.
        removeMetadataFileIfNeeded();

        //after status synced, show recent ones
        if (project.isStatusSynced())
        {
            RenraVo.SimpleUi.Util.ShareHelper.openUrl(project.getShareUrlForHolo(), false);
        }
    }

    private void removeMetadataFileIfNeeded()
    {
        if (pathToMetadataFile.isNullOrEmpty())
        {
            return;
        }
        // A null or empty path means there is no metadata file to delete.
        new FileX(pathToMetadataFile, true).aEx_delete(true);
    }

    internal async Task uploadProjectWithLabel()
    {
        //init holotour container
        if (project.getSlideContainer().slides == null)
        {
            // A fresh project can have a null slide list, and the merge and replace steps below
            // write into it.
            project.getSlideContainer().slides = new List<Slide>();
        }

        if (slideContainerFromPlugin != null &&
            !slideContainerFromPlugin.slides.isNullOrEmpty())
        {
            //create low res slices for optimization
            if (project.slideNodesLoaderProvider == null)
            {
                // The loader provider must be registered before low-res copies are made. It is
                // unregistered after the upload.
                project.registerSlideNodesLoaderProviderV2();
            }

            // Low-res copies and real sheet sizes are written into the plugin slides before
            // prepare and merge, so the merged slides carry them.
            await createLowResSlices(slideContainerFromPlugin);
            await fixLocalSheetsSize(slideContainerFromPlugin);
            //we know this data is produced inside of this plugins, so we fix this ourself now
            RevitProjectExtension.prepareSlideContainer(project.getSlideContainer(), slideContainerFromPlugin, autodeskPluginLabel, RevitPluginHelper.getPluginLabel(), project.creatorId);

            if (lastUsedAutodeskLabelInProject != null && !addAsTimetravel)
            {
                //replace the parents with same labels
                RevitPluginHelper.ReplaceSlideWithLabel(project.getSlideContainer(), slideContainerFromPlugin, new Label(autodeskPluginLabel, RevitPluginHelper.getPluginLabel()));
            }
            else
            {
                AutodeskSlideContainerMerger.MergeAutodeskPluginSlideContainerIntoProjectSlideContainer(project.getSlideContainer(), slideContainerFromPlugin);
            }

            //connect "parent" and "children" now after replacing
            RevitProjectExtension.setParentSlideContainer(project.getSlideContainer(), slideContainerFromPlugin.slides);
        }
        else //plugin export put nothing, we actually just switched between modes but nothing new was uploaded
        {
            //so we just refresh the old data now to upload it again and that switch happens on holo backend
            RevitProjectExtension.prepareSlideContainer(project.getSlideContainer(), null, autodeskPluginLabel, RevitPluginHelper.getPluginLabel(), project.creatorId);
        }

        // The status is saved to disk before uploading, so the local file shows SYNCING while the
        // upload runs.
        project.status = HoloStatus.SYNCING;
        project.saveToJson();

        try
        {
            await updateStatusAndUploadProject();
        }
        finally
        {
            project.unregisterSlideNodesLoaderProvider();

            IoC.injectComp<UploaderStateMachine>(this, true).switchToIdleMode();
        }
    }

    private async Task createLowResSlices(SlideContainer slideContainerFromPlugin)
    {
        if (slideContainerFromPlugin.slides.isNullOrEmpty())
        {
            return;
        }
        // This must count exactly like the loop below: a floorplan parent counts its nodes, any
        // other slide counts one.
        var maxNumberOfSlides = GetNumberOfSlides(slideContainerFromPlugin);
        if (maxNumberOfSlides == 0)
        {
            return;
        }
        // Integer division: with 3 slides each step is 100 / 3 = 33, so the last update reports
        // 99. The completion flag, not the percentage, marks the end.
        var sliderPercentageOfOneSlide = 100 / maxNumberOfSlides;
        var counter = 0;
        for (var i = 0; i < slideContainerFromPlugin.slides.Count; i++)
        {
            Slide parentSlide = slideContainerFromPlugin.slides[i];
            // A floorplan parent gets no low-res copy itself; only its nodes do. Every other slide
            // gets one directly.
            if (parentSlide.floorplanDetails != null)
            {
                if (parentSlide.hasSlideNodes())
                {
                    for (int j = 0; j < parentSlide.slideNodesV2.Count; j++)
                    {
                        ++counter;
                        MainThread.InvokeAsync(() => EventBus.Broadcast("Processing slices", Tex.t("Processing... {0} slides", counter), sliderPercentageOfOneSlide * counter, counter == maxNumberOfSlides),false);
                        await createLowResSlices(parentSlide.slideNodesV2[j]);
                    }
                   
                }
            }
            else
            {
                ++counter;
                MainThread.InvokeAsync(() => EventBus.Broadcast("Processing slices", Tex.t("Processing... {0} slides", counter), sliderPercentageOfOneSlide * counter, counter == maxNumberOfSlides), false);
                await createLowResSlices(parentSlide);
            }
        }
    }
    private int GetNumberOfSlides(SlideContainer slideContainerFromPlugin)
    {
        var number = 0;
        for (var i = 0; i < slideContainerFromPlugin.slides.Count; i++)
        {
            Slide parentSlide = slideContainerFromPlugin.slides[i];
            if (parentSlide.floorplanDetails != null)
            {
                if (parentSlide.hasSlideNodes())
                {
                    number += parentSlide.slideNodesV2.Count;
                }
            }
            else
            {
                ++number;
            }
        }
        return number;
    }

    private async Task createLowResSlices(Slide parentSlide)
    {
        // This throws instead of skipping, so one slide without markerV3 stops the whole upload.
        if (parentSlide == null || parentSlide.markerV3 == null)
        {
            throw new UploadExceptions.UploadSCException(project, "Either slide or markerV3 is null, can't create low res slices!");
        }
        // Only the pack at index 0 is the source. The low-res pack is appended, so index 0 keeps
        // the original.
        SlicePack highRes0 = parentSlide.markerV3.slices[0];

        Task<SlicePack> lowResPack2 = createLowResSlices(highRes0);

        SlicePack lowResSlicePack2 = await lowResPack2;

        //add low res slice
        parentSlide.markerV3.slices.Add(lowResSlicePack2);
    }

    private async Task<SlicePack> createLowResSlices(SlicePack slicePackHighRes)
    {
        SlicePack lowResSlicePack = new SlicePack();
        // The grid dimensions are copied so each low-res tile keeps the position of its source
        // tile.
        lowResSlicePack.dimX = slicePackHighRes.dimX;
        lowResSlicePack.dimY = slicePackHighRes.dimY;

        lowResSlicePack.localSources = new List<FileX>();
        for (int i = 0; i < slicePackHighRes.localSources.Count; i++)
        {
            FileX originalLocalSource = slicePackHighRes.localSources[i];
            FileX resizedLowResFile = await resizeHighRes(originalLocalSource, i);
            // Inserting at i into a list that holds i items appends, so tile order matches the
            // source.
            lowResSlicePack.localSources.Insert(i, resizedLowResFile);
        }

        return lowResSlicePack;
    }

    private async Task<FileX> resizeHighRes(FileX highRes, int i)
    {
        // The copy sits next to the source and is always a jpg, e.g. "tile.png" at index 2 becomes
        // "tile_low_2.jpg".
        FileX lowResFile = highRes.parentDir.getChild(
            highRes.GetFileNameWithoutExtension() + "_low_" + i + ".jpg");
        await ImageUtils.resizeImageAsync(highRes, lowResFile, LOW_RES_WIDTH);
        return lowResFile;
    }

    private async Task fixLocalSheetsSize(SlideContainer slideContainer)
    {
        if (slideContainer == null)
            return;
        for (int i = 0; i < slideContainer.slides.Count; i++)
        {
            Slide floorplanSlide = slideContainer.slides[i];
            if (floorplanSlide.floorplanDetails != null && floorplanSlide.floorplanDetails.localPathToFloorplanImg != null)
            {
                Texture2D localTextureFloorplan = await ImageLoader.loadImage(floorplanSlide.floorplanDetails.localPathToFloorplanImg.path);
                floorplanSlide.floorplanDetails.size.x = localTextureFloorplan.width;
                floorplanSlide.floorplanDetails.size.y = localTextureFloorplan.height;
            }
        }
    }

    private const int LOW_RES_WIDTH = 1024;
    #region // Location and Vectors

    internal async Task uploadProjectWithLocationMarker()
    {
        //init holotour container
        if (project.getSlideContainer().slides == null)
        {
            project.getSlideContainer().slides = new List<Slide>();
        }

        if (slideContainerFromPlugin == null ||
            slideContainerFromPlugin.slides.isNullOrEmpty())
        {
            project.setStatusToUploadError("Failed to upload");
            IoC.injectComp<UploaderStateMachine>(this, true).switchToIdleMode();
            return;
        }

        if (project.slideNodesLoaderProvider == null)
        {
            project.registerSlideNodesLoaderProviderV2();
        }
        await fixLocalSheetsSize(slideContainerFromPlugin);
        RevitProjectExtension.prepareSlideContainer(project.getSlideContainer(), slideContainerFromPlugin, autodeskPluginLabel, RevitPluginHelper.getPluginLabel(), project.creatorId);
        //here we append the new imported slide containers from the revit plugin
        //we do NOT replace any imported floorplans etc by using labels from the plugins
        AutodeskSlideContainerMerger.MergeAutodeskPluginSlideContainerIntoProjectSlideContainer(project.getSlideContainer(), slideContainerFromPlugin);

        project.status = HoloStatus.SYNCING;
        project.saveToJson();

        //calculate the correct world position status
        try
        {
            await project.getSlideContainer().updateStatusV2(project);
            await updateStatusAndUploadProject();
        }
        finally
        {
            project.unregisterSlideNodesLoaderProvider();

            IoC.injectComp<UploaderStateMachine>(this, true).switchToIdleMode();
        }
    }

    internal void setProject(Project newProject)
    {
        // The old project is torn down first: its loader is unregistered, its container is
        // detached and it is destroyed before the swap.
        project.unregisterSlideNodesLoaderProvider();
        
        
        project.setSlideContainer(null);
        project.Destroy();
        project = null;
        project = newProject;
        project.getSlideContainer();

    }
    #endregion
}


//we need this as autodesk transmits some additional data for finding out how to automatically match and connect the locations between these two!
[Serializable]
public class AutodeskSlideContainer
{
    /// <summary>
    /// Filled from the plugin JSON. The two transforms may be null, and then no waypoint matching
    /// is done.
    /// </summary>
    public SlideContainer slideContainer = null;
    public MatrixTRS autodeskLocalToWorld = null;
    public MatrixTRS zenterioWorldToLocal = null;

    public int pluginSheetWidthInPixel;
    public int pluginSheetHeightInPixel;
}
