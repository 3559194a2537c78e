/*
 * Admin tools that download projects from the server, change their slide containers, and upload
 * the result back. In the copy flow, TryCreateCopyProject shows a dialog.
 * DownloadCopyUploadProject then downloads both projects and updates the source. CopyProject moves
 * a date-filtered version of the source's slides into the target, and UploadProject sends the
 * target back. In the merge flow, the original project's slides.json serves as both the base and
 * the online side of a three-way merge, with the copy project as the local side; conflicts go to a
 * resolution screen whose callback finishes the upload. Each stage reports 0 on a progress key at
 * its start and 100 both on success and in its catch. The counting helpers walk a container with
 * VisitorSlideContainerWalker.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.Controller;
using UcHoloplayer.Controller.FixLogic;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.Util;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace UcAdminApp
{
    public static class AdminAppHelper
    {

        /// <summary>
        /// Fetches the project record through the admin route, then downloads, unpacks and loads
        /// its packed file into projectFolder via PrepareSlideContainer. A failed request is
        /// rethrown after its progress key is completed, and a null project raises "Project is
        /// empty".
        /// </summary>
        public static async Task<SlideContainer> GetSlideContainerFromProjectDetails(string projectId, FileX projectFolder)
        {
            ProgressScreen.showProgress("downloading project", 0, true, "Downloading project....");
            // The request reports no progress of its own, so the bar is set straight to half
            // before awaiting it.
            ProgressScreen.showProgress("downloading project", 50, true, "Downloading project....");
            Project project = null;
            try
            {
                project = await HoloRestHelper.downloadProjectDetailsForIdV3AdminRoute(projectId);
                ProgressScreen.showProgress("downloading project", 100, true, "Downloading project....");
            }
            catch (Exception)
            {
                // Completes the key before rethrowing, so the progress screen is not left at 50
                // when the request fails.
                ProgressScreen.showProgress("downloading project", 100, true, "Downloading project....");
                throw;
            }

            if (project == null)
            {
                throw new Exception("Project is empty");
            }
            return await PrepareSlideContainer(project.fileUrl, projectFolder);
        }

        /// <summary>
        /// Runs the merge only if the dialog's SetupUI returns true. Any exception from
        /// downloading, merging or uploading is shown in an error dialog and not passed to the
        /// caller.
        /// </summary>
        public static async Task TryMerge(string sourceProjectId, string targetProjectId)
        {
            MergeModel mergeModel = new MergeModel(sourceProjectId, targetProjectId);
            MergeDialogView mergeDialogView = new MergeDialogView(mergeModel);
            if (await mergeDialogView.SetupUI("merge UI"))
            {
                try
                {
                    // Awaited, so failures raised inside the download and merge reach the catch
                    // below.
                    await DownloadMergeUploadProjects(mergeModel);
                }
                catch (Exception e)
                {
                    DialogBoxOverlayV2.showError("Copying Project failed", e.Message, "Abort", () => { });
                }

            }
        }



        /// <summary>
        /// Both date bounds of the model start at the current time. The dialog receives the model,
        /// and CopyProject later keeps only children whose timestamps fall between dateAfter and
        /// dateBefore, inclusive.
        /// </summary>
        public static async Task TryCreateCopyProject(string sourceProjectId, string targetProjectId)
        {
            CopyModel copyModel = new CopyModel(sourceProjectId, targetProjectId, DateTime.Now, DateTime.Now);
            CopyDialogView copyDialogView = new CopyDialogView(copyModel);
            if (await copyDialogView.SetupUI("copy UI"))
            {
                try
                {
                    // Started without await, so this method returns once the copy has begun.
                    // Errors raised after the copy's first await go to LogTaskErrors, not to the
                    // catch below.
                    DownloadCopyUploadProject(copyModel).LogTaskErrors();
                }
                catch (Exception e)
                {
                    DialogBoxOverlayV2.showError("Copying Project failed", e.Message, "Abort", () => { });
                }
            }
        }


        /// <summary>
        /// The model's copyProjectId is the target and originalProjectId is the source; only the
        /// source is passed through FixProject. If the target already has slides, this method
        /// returns as soon as the warning dialog is shown. In that case the copy and upload run
        /// only from its "Continue" callback, and "Abort" does nothing.
        /// </summary>
        public static async Task DownloadCopyUploadProject(CopyModel model)
        {
            Project targetProject = await DownloadProject(model.copyProjectId);
            Project sourceProject = await DownloadProject(model.originalProjectId);

            await FixProject(sourceProject);

            // Reads the target's container to decide whether it may be overwritten without asking;
            // a null or empty slide list counts as empty.
            if (!(await TourManager.getSlideContainerAsyncV2(targetProject)).slides.isNullOrEmpty()) {
                    
                    
                DialogBoxOverlayV2.showWithTwoOptions("Copy Project is not empty", "Since the Copy Project will be overwritten it should be empty. Make sure to only continue if the Project with ProjectId " + model.copyProjectId + " can be overwritten.", "Abort", delegate { }, "Continue", async delegate {
                    // The target's container is reset before CopyProject assigns the filtered
                    // source container to it.
                    targetProject.setSlideContainer(null);
                    await CopyProject(model, sourceProject, targetProject);
                    await UploadProject(targetProject);
                    
                });
                    
            } else
            {
                await CopyProject(model, sourceProject, targetProject);
                await UploadProject(targetProject);
            }
            
            

        }
        /// <summary>
        /// Turns the callback-based downloadAndLoad25SlideContainer into an awaitable task. When
        /// the callback runs, the loaded container is written to slides_processed.json in
        /// rootFolder and the task completes with true. The returned task completes only if that
        /// callback is invoked.
        /// </summary>
        private static async Task<bool> LoadSlideContainer(SlideContainer slideContainer, FileX rootFolder)
        {

            TaskCompletionSource<bool> res = new TaskCompletionSource<bool>();
            SlideSplittingHelper.downloadAndLoad25SlideContainer(rootFolder, slideContainer, delegate
            {
                rootFolder.getChild("slides_processed.json", true).saveToJsonFile(slideContainer);
                res.SetResult(true);
            });
            return await res.Task;

        }


        /// <summary>
        /// The lambda captures the local counter, which goes up once for every visited Slide whose
        /// hasLocationMarkerSlide is true. For example, a walk that meets three slides, two of them
        /// with a location marker, returns 2. The callback returns true for every element, whether
        /// or not it matched.
        /// </summary>
        static internal int GetLocationMarkerCount(SlideContainer slideContainer)
        {
            int locationMarkerCounter = 0;
            VisitorSlideContainerWalker.visit(slideContainer, (Func<object, bool>)((elem) =>
            {
                if (elem is Slide slide && slide.hasLocationMarkerSlide())
                {
                    locationMarkerCounter = locationMarkerCounter + 1;
                }

                return true;
            }));

            return locationMarkerCounter;
        }

        /// <summary>
        /// Counts visited MarkerV3 elements for which allAssetsUploaded(false) reports false; other
        /// element types are ignored.
        /// </summary>
        static internal int GetNotUploadedSlideCount(SlideContainer slideContainer)
        {
            int counter = 0;
            VisitorSlideContainerWalker.visit(slideContainer, (Func<object, bool>)((elem) =>
            {
                if (elem is MarkerV3 slide && !slide.allAssetsUploaded(false))
                {
                    counter = counter + 1;
                }

                return true;
            }));

            return counter;
        }

        /// <summary>
        /// Counts visited MarkerV3 elements with a non-empty originImageUrl. This check is separate
        /// from GetNotUploadedSlideCount, so one marker can be counted by both.
        /// </summary>
        static internal int GetUploadedSlidesCount(SlideContainer slideContainer)
        {
            int counter = 0;
            VisitorSlideContainerWalker.visit(slideContainer, (Func<object, bool>)((elem) =>
            {
                if (elem is MarkerV3 slide && !slide.originImageUrl.isNullOrEmpty())
                {
                    counter = counter + 1;
                }

                return true;
            }));

            return counter;
        }

        /// <summary>
        /// The walk is not cut short at the first broken marker; every element is visited, and the
        /// result is whether the count ended above zero.
        /// </summary>
        static internal bool HasBrokenMarkerV3(SlideContainer slideContainer)
        {
            int counter = 0;
           VisitorSlideContainerWalker.visit(slideContainer, (Func<object, bool>)((elem) =>
            {
                if (elem is Slide slide && FixBrokenMarkerV3.hasBrokenMarkerV3(slide, false))
                {
                    counter = counter + 1;
                }

                return true;
            }));

            return counter > 0;
        }
        /// <summary>
        /// Returns a count, not a bool: the number of visited Slide elements for which
        /// hasImage2dExcludeNodes is true.
        /// </summary>
        static internal int HasSlideContainerImage2ds(SlideContainer slideContainer)
        {
            int counter = 0;
            VisitorSlideContainerWalker.visit(slideContainer, (Func<object, bool>)((elem) =>
            {
                if (elem is Slide slide && slide.hasImage2dExcludeNodes())
                {
                    counter = counter + 1;
                }

                return true;
            }));

            return counter;
        }

        /// <summary>
        /// Walks two levels of the source container: the top-level slides, then each one's
        /// slideNodesV2 ("waypoints"). A waypoint holding 2D images may lose them or be removed,
        /// depending on the user's one-time answer. Each remaining waypoint then has its own child
        /// list replaced by the children whose UTC timestamps lie in the model's range. The
        /// resulting container is set on the target project, and any failure is logged and rethrown
        /// after the progress key is completed.
        /// </summary>
        private static async Task CopyProject(CopyModel model, Project sourceProject, Project targetProject)
        {
            try
            {
                ProgressScreen.showProgress("copyProject", 0, true, "Copying Project...");
                

                ProjectStatusManager.getTours();

                sourceProject.registerSlideNodesLoaderProviderV2();

               
                SlideContainer filteredSC = await TourManager.getSlideContainerAsyncV2(sourceProject);
                bool image2dShouldBeRemoved = false;
                bool image2dWarningShown = false;
                // The null checks in the loop conditions make a container or slide with no slide
                // list simply yield no iterations.
                for (int i = 0; filteredSC.slides != null && i < filteredSC.slides.Count; i++)
                {
                    Slide floorplanSlide = filteredSC.slides[i];
                    for (int j = 0; floorplanSlide.slideNodesV2 != null && j < floorplanSlide.slideNodesV2.Count; j++)
                    {
                        Slide waypointSlide = floorplanSlide.slideNodesV2[j];
                        if (waypointSlide.hasImage2dExcludeNodes())
                        {
                            // The warning is asked at most once per copy, and the answer then
                            // applies to every later waypoint with 2D images. The progress key is
                            // completed while the user answers and restarted at 0 after the
                            // answer.
                            if (!image2dWarningShown)
                            {
                                ProgressScreen.showProgress("copyProject", 100, true, "Copying Project...");

                                image2dWarningShown = true;
                                image2dShouldBeRemoved = await Show2dImageWarning();
                                ProgressScreen.showProgress("copyProject", 0, true, "Copying Project...");

                            }
                            if (image2dShouldBeRemoved)
                            {
                                // With removal chosen, childrenUUIDs is cleared on every such
                                // waypoint. Non-360 waypoints are also removed and skip the date
                                // filter through the continue, while 360 waypoints stay and are
                                // filtered below.
                                waypointSlide.childrenUUIDs = null;
                                if (!waypointSlide.is360Slide())
                                {
                                    waypointSlide.removeSlideFromHoloIfAllowed();
                                    continue;
                                }
                            }

                        }

                        // Inclusive range: a child stamped exactly at dateAfter or at dateBefore
                        // is kept, and one a tick before dateAfter is dropped. A waypoint with no
                        // children ends up with an empty list rather than null.
                        List<Slide> newSlideNodes = new List<Slide>();
                        if (!waypointSlide.slideNodesV2.isNullOrEmpty())
                        {
                            for (int x = 0; x < waypointSlide.slideNodesV2.Count; x++)
                            {
                                Slide child = waypointSlide.slideNodesV2[x];
                                if (child.getTimeStampUtc() >= model.dateAfter && child.getTimeStampUtc() <= model.dateBefore)
                                {
                                    newSlideNodes.Add(child);
                                }
                            }

                        }
                        waypointSlide.slideNodesV2 = newSlideNodes;
                    }

                }
                

                // UploadProject later reads this container back from the target through
                // TourManager.
                targetProject.setSlideContainer(filteredSC);
                ProgressScreen.showProgress("copyProject", 100, true, "Copying Project...");

            }
            catch (Exception e)
            {
                ProgressScreen.showProgress("copyProject", 100, true, "Copying Project...");

                // Log.e logs the error, and what it returns is thrown to the caller.
                throw Log.e(e);
            }
        }

        /// <summary>
        /// The returned task completes when the user picks a button: true for "Copy without 2d
        /// Images", false for "Copy anyway". If the dialog is dismissed some other way, the task
        /// stays pending.
        /// </summary>
        private static Task<bool> Show2dImageWarning()
        {
            TaskCompletionSource<bool> image2dshouldberemoved = new TaskCompletionSource<bool>();
            DialogBoxOverlayV2.showWithTwoOptions("Image 2d found in original Project", "Copying 2D Images is not supported. If you try to copy the Project the 2D Images will not be visible in the copy.", "Copy without 2d Images", delegate
            {
                image2dshouldberemoved.SetResult(true);
            }, "Copy anyway", delegate
            {
                image2dshouldberemoved.SetResult(false);
            });
            
            
            return image2dshouldberemoved.Task;
        }



        /// <summary>
        /// Here the model's copyProjectId is the source (the local side) and originalProjectId is
        /// the target (base and online side); both are passed through FixProject. The source's
        /// waypoints are scanned for 2D images. On the first hit, a dialog is shown and this method
        /// returns; the merge then runs only if "Continue Anyway" is chosen. Without any hit, the
        /// merge runs directly.
        /// </summary>
        public static async Task DownloadMergeUploadProjects(MergeModel model)
        {
            Project sourceProject = await DownloadProject(model.copyProjectId);
            Project targetProject = await DownloadProject(model.originalProjectId);
            await FixProject(sourceProject);
            await FixProject(targetProject);

            try
            {
                ProgressScreen.showProgress("check2dImages", 0, true, "Checking for 2D Images...");


                ProjectStatusManager.getTours();

                sourceProject.registerSlideNodesLoaderProviderV2();

                SlideContainer filteredSC = await TourManager.getSlideContainerAsyncV2(sourceProject);
                for (int i = 0; filteredSC.slides != null && i < filteredSC.slides.Count; i++)
                {
                    Slide floorplanSlide = filteredSC.slides[i];
                    for (int j = 0; floorplanSlide.slideNodesV2 != null && j < floorplanSlide.slideNodesV2.Count; j++)
                    {
                        Slide waypointSlide = floorplanSlide.slideNodesV2[j];
                        if (waypointSlide.hasImage2dExcludeNodes())
                        {
                            ProgressScreen.showProgress("check2dImages", 100, true, "Checking for 2D Images...");

                            DialogBoxOverlayV2.showWithTwoOptions("Image 2d found in Copy Project", "Merging 2D Images is not supported. If you try to merge the projects the 2D Images will not be visible in the original.", "Abort", delegate { }, "Continue Anyway", async delegate
                            {
                                // Runs from the dialog callback after this method has returned,
                                // outside the try below, so its exceptions are not handled here.
                                await mergeAndUploadProjects(targetProject, sourceProject);
                            });

                            // Scanning stops at the first waypoint with 2D images; the rest of the
                            // container is not checked.
                            return;
                        }
                    }

                }

                ProgressScreen.showProgress("check2dImages", 100, true, "Checking for 2D Images...");

                await mergeAndUploadProjects(targetProject, sourceProject);
            }

            catch (Exception e)
            {
                ProgressScreen.showProgress("check2dImages", 100, true, "Checking for 2D Images...");

                throw Log.e(e);
            }
        }

        /// <summary>
        /// Base and online are both read from the original project's slides.json on disk, and local
        /// is the copy's loaded container, so the copy's changes are merged into the original. When
        /// the merge leaves conflicts, this method returns after opening the resolution screen.
        /// Finalizing, setting the container and uploading then happen in that screen's callback,
        /// and the progress key stays at 50 until then.
        /// </summary>
        static async Task mergeAndUploadProjects(Project originalProj, Project copyProj)
        {
            SlideContainerMergeable baseMergeable;
            SlideContainer finalSlideContainer;
            try
            {
                ProgressScreen.showProgress("mergeProjects", 0, true, "Merging Projects...");


                FileX slidesJsonFile = originalProj.getProjectFolder().getChild("slides.json");
                // The original project must already have slides.json in its folder, as written by
                // the download step; without it the merge aborts with an exception.
                if (!slidesJsonFile.isNotNullAndExists())
                {
                    throw new Exception("The slideContainer of the original Project could not be loaded.");
                }


                JObject jobjectOriginal = slidesJsonFile.loadJsonFile<JObject>();
                TourManager.fixSlideContainerJObjectBeforeParsing(jobjectOriginal);
                // Two ToObject calls on the same fixed JObject give two independent instances, so
                // changes the merge makes to base do not alter online.
                SlideContainer baseSlideContainer = jobjectOriginal.ToObject<SlideContainer>();
                SlideContainer onlineSlideContainer = jobjectOriginal.ToObject<SlideContainer>();
                SlideContainer localSlideContainer = await TourManager.getSlideContainerAsyncV2(copyProj);

                MergeManager mergeManager = new MergeManager();
                // Set before preprocessing because the same manager is passed to both
                // PreProcessContainersForMergeAsync and merge.
                mergeManager.locallyOrOnlineDeletedNoDeletionInMerge = true;
                await MergeExtensions.PreProcessContainersForMergeAsync(baseSlideContainer, localSlideContainer, onlineSlideContainer, mergeManager);

                ProgressScreen.showProgress("mergeProjects", 50, true, "Merging Projects...");

                baseMergeable = new SlideContainerMergeable(baseSlideContainer);
                SlideContainerMergeable onlineMergeable = new SlideContainerMergeable(onlineSlideContainer);
                SlideContainerMergeable localMergeable = new SlideContainerMergeable(localSlideContainer);

                // The delegate lets merge replace baseMergeable with its result. finalizeSCMerge
                // below, and the conflict callback, read that variable when they run.
                if (!MergeExtensions.merge(baseMergeable, localMergeable, onlineMergeable, delegate (SlideContainerMergeable x) { baseMergeable = x; }, mergeManager))
                {
                    // A false result is only logged; the flow still finalizes and uploads the base
                    // as it stands.
                    Debug.LogError("No merge was needed");
                }


                if (mergeManager.hasMergeConflicts())
                {

                    LastEditor lastEditor = new LastEditor();
                    lastEditor.name = "Test last editor";
                    // The resolution screen works on the copy project and the shared mergeManager.
                    // Its callback finalizes whatever baseMergeable holds at the time the callback
                    // runs.
                    SimpleUiScreen.getOrAddScreen("MergeUi").show(new MergeConflictUIV2(copyProj, mergeManager, lastEditor, async delegate
                    {
                        finalSlideContainer = MergeExtensions.finalizeSCMerge(baseMergeable);
                        originalProj.setSlideContainer(finalSlideContainer);
                        ProgressScreen.showProgress("mergeProjects", 100, true, "Merging Projects...");
                        await UploadProject(originalProj);
                    }));
                    return;
                }

                finalSlideContainer = MergeExtensions.finalizeSCMerge(baseMergeable);

                originalProj.setSlideContainer(finalSlideContainer);
                ProgressScreen.showProgress("mergeProjects", 100, true, "Merging Projects...");

                await UploadProject(originalProj);

            }
            catch (Exception e)
            {
                ProgressScreen.showProgress("mergeProjects", 100, true, "Merging Projects...");

                throw Log.e(e);
            }
        }

        /// <summary>
        /// Loads the project's container and makes sure an IElementManager exists for the project.
        /// It runs the pre-processing tasks, then the upload tasks, then packs the container into a
        /// .holo file and uploads that file. The returned URL is stored on the project and reported
        /// to the server through the admin update route, whose callback shows success or failure.
        /// Exceptions are caught here and shown in a dialog, so callers awaiting this method do not
        /// see them.
        /// </summary>
        static internal async Task UploadProject(Project project)
        {
            try
            {
                ProgressScreen.showProgress("uploadProject", 0, true, "Uploading Project...", 60000000);
                SlideContainer slideContainer = await TourManager.getSlideContainerAsyncV2(project);
                // Uploading and pre-processing each get their own queue with a default scheduler;
                // only holoUploadPreProcessingQueue is passed to the pre-processing step.
                TaskQueueV3<bool> uploadQueue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler());

                // Initializes a manager only when none is registered for this project, so an
                // existing one is reused.
                if (IElementManager.instance(project) == null)
                {
                    IElementManager.initIElementManager(project);
                }

                TaskQueueV3<bool> holoUploadPreProcessingQueue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler());
                await HoloUploadLogicV3.executeAllProcessingTasksV2(slideContainer, holoUploadPreProcessingQueue, project.getProjectFolder());
                ProgressScreen.showProgress("uploadProject", 50, true, "Uploading Project...", 60000000);
                await HoloUploadLogicV3.executeAllUploadingTasksForSlideContainer(project, project.getProjectFolder(), uploadQueue);




                FileX holoFile = slideContainer.createHoloFile(project.getProjectFolder());
                if (holoFile.isNotNullAndExists())
                {
                    HoloUpload.UploadFileResponseV2 response = await HoloRestHelper.uploadFileV3(holoFile, HoloRestHelper.zipFor(project));
                    project.fileUrl = response.uploadUrl;
                    // The base version is the timestamp of the first history entry, or 0 when
                    // there are none. For example, entries whose first timestamp is 5000 send
                    // 5000, and an empty list sends 0.
                    HoloRestHelper.updateProjectUsingAdminRoute(new ProjectUpdateAdminRouteRequest()
                    {
                        url = response.uploadUrl,
                        projectId = project.id,
                        baseVersionTimestamp = project.projectHistoryEntries.isNullOrEmpty() ? 0 : project.projectHistoryEntries[0].timestamp,
                    }, delegate (bool succ)
                    {
                        if (succ)
                        {
                            ProgressScreen.showProgress("uploadProject", 100, true, "Uploading Project...");
                            // On success, opens the viewer page for this project's id.
                            ShareHelper.openUrl("https://app.viewer.example/app/?p=" + project.id);
                        }
                        else
                        {
                            // This runs inside the update callback, outside the surrounding
                            // try, so the error is shown here rather than by the catch below.
                            ProgressScreen.showProgress("uploadProject", 100, true, "Uploading Project...");
                            DialogBoxOverlayV2.showError("Upload Failed", "Project " + project.name + " could not be uploaded.", "Close", delegate {} );
                        }
                    });
                }
            }
            catch (Exception e)
            {

                ProgressScreen.showProgress("uploadProject", 100, true, "Uploading Project...");
                // Not rethrown: the failure ends here with an error dialog.
                DialogBoxOverlayV2.showError("Upload Failed", e.Message, "Close", delegate {} );

            }
        }

        /// <summary>
        /// Removes any local folder named after the project id, then fetches the project record
        /// through the admin route and downloads its slide JSON into a fresh project folder. The
        /// container is set on the project, and the selected assets are downloaded only if
        /// updateStatusV2 returns true. Failures are logged and rethrown after the progress key is
        /// completed.
        /// </summary>
        private static async Task<Project> DownloadProject(string projectId)
        {
            try
            {
                ProgressScreen.showProgress("downloadProject", 0, true, "Downloading Project Layout...");
                foreach (FileX file in TourManager.GetSubfoldersInProjectsFolder())
                {
                    // Only the first subfolder whose name equals the id is deleted, so the
                    // download below starts from an empty local copy.
                    if (file.getFileName() == projectId)
                    {
                        file.delete();
                        break;
                    }
                }

                Project proj = await HoloRestHelper.downloadProjectDetailsForIdV3AdminRoute(projectId);
                // Both statuses are set in this order, so the project ends with
                // SLIDENDOES_DOWNLOADED.
                proj.setStatus(HoloStatus.ASSETS_DOWNLOADING);
                proj.setStatus(HoloStatus.SLIDENDOES_DOWNLOADED);

                TaskQueueV3<bool> downloadQueue = new TaskQueueV3<bool>(HoloUploadHelper.instance().getDownloadTaskScheduler());
                // The queue is added to the helper's download pool before the slide JSON and
                // assets are downloaded through it.
                HoloUploadHelper.instance().addToDownloadQueuePool(proj, downloadQueue);
                SlideContainer sc = await proj.downloadNeededSlideJsonV3(proj.getProjectFolder(), downloadQueue);
                proj.setSlideContainer(sc);
                if (await ProjectStatusExtensions.updateStatusV2(TourManager.getSlideContainer(proj), proj))
                {
                    await proj.downloadSelectedAssetsProjectV2(downloadQueue);
                }

                ProgressScreen.showProgress("downloadProject", 100, true, "Downloading Project Layout...");
                return proj;
            }
            catch (Exception e)
            {
                ProgressScreen.showProgress("downloadProject", 100, true, "Downloading Project Layout...");

                throw Log.e(e);
            }
        }
        /// <summary>
        /// Expects the project's container to be set already, as DownloadProject does. It loads
        /// that container's slides through LoadSlideContainer, which also writes
        /// slides_processed.json, and then calls updateToLatestDatamodel on it for the project.
        /// </summary>
        private static async Task FixProject(Project proj)
        {
            try
            {
                ProgressScreen.showProgress("fixProject", 0, true, "Fixing slides...");

                SlideContainer sc = TourManager.getSlideContainer(proj);

                await LoadSlideContainer(sc, proj.getProjectFolder());
                sc.updateToLatestDatamodel(proj);
                ProgressScreen.showProgress("fixProject", 100, true, "Fixing slides...");


            }
            catch (Exception e)
            {
                ProgressScreen.showProgress("fixProject", 100, true, "Fixing slides...");
                throw Log.e(e);
            }
        }

        /// <summary>
        /// Downloads the packed file at url into rootFolder, unpacks it there, parses the extracted
        /// slides.json and loads all of its slides. The download's file name is the SHA-1 hash of
        /// the URL plus ".holo", so two calls with the same URL write the same file name.
        /// </summary>
        static internal async Task<SlideContainer> PrepareSlideContainer(string url, FileX rootFolder)
        {

            ProgressScreen.showProgress("downloading slidecontainer", 0, true, "Downloading slideContainer....");
            ProgressScreen.showProgress("downloading slidecontainer", 10, true, "Downloading slideContainer....");
            FileX zipFileX = await rootFolder.getChild(url.aEx_GetSHA1Hash() + ".holo").downloadFileAsyncV2(url, false);
            ProgressScreen.showProgress("downloading slidecontainer", 100, true, "Downloading slideContainer....");
            await ZipHelperV2.unzipV2(zipFileX, rootFolder);

            FileX slideContainerFileX = rootFolder.getChild("slides.json");
            // A locked slides.json is logged and then waited on with executeWhenReadableV2, inside
            // Task.Run so the wait does not block the calling thread.
            if (slideContainerFileX.IsFileLocked())
            {
                Log.e("slideContainerFileX is locked!" + slideContainerFileX);
                await Task.Run(() => slideContainerFileX.executeWhenReadableV2(100));
            }
            ProgressScreen.showProgress("loading slidecontainer", 0, true, "Loading slideContainer....");

            ProgressScreen.showProgress("loading slidecontainer", 10, true, "Loading slideContainer....");

            SlideContainer slideContainer = slideContainerFileX.loadJsonFile<SlideContainer>();
            ProgressScreen.showProgress("loading slidecontainer", 100, true, "Loading slideContainer....");

            ProgressScreen.showProgress("Loading all slides", 0, true, "Loading all slides/content....");

            ProgressScreen.showProgress("Loading all slides", 10, true, "Loading all slides/content....");

            // This awaited overload of the loader is used here, while LoadSlideContainer uses the
            // callback form.
            await SlideSplittingHelper.downloadAndLoad25SlideContainer(rootFolder, slideContainer);

            ProgressScreen.showProgress("Loading all slides", 100, true, "Loading all slides/content....");

            return slideContainer;


        }

        /// <summary>
        /// Returns the child folder called name under rootFolderPath, after createDir is called on
        /// it.
        /// </summary>
        static internal FileX GetRootFolder(string name, FileX rootFolderPath)
        {
            FileX rootFolder = rootFolderPath.getChild(name);
            rootFolder.createDir();
            return rootFolder;
        }

        /// <summary>
        /// Completes the progress key and shows a toast before rethrowing, so a failed upload does
        /// not leave the screen open.
        /// </summary>
        static internal async Task UploadSlideContainerWrapper(FileX parentDir, SlideContainer slideContainer)
        {
            try
            {
                await UploadSlideContainer(parentDir, slideContainer);
            }
            catch (Exception e)
            {

                ProgressScreen.showProgress("upload slideContainer", 100, true, "Start uploading a slideContainer");
                Toast.show("Failed uploading slidecontainer", 16);

                throw e;
            }
        }

        /// <summary>
        /// Uploads a container that has no downloaded project behind it. A temporary Project wraps
        /// the container, with projectFileName "proj1". Pre-processing runs in that project's
        /// folder, while the upload tasks and the saved uploaded-SC.json use targetFolder. Progress
        /// goes 0, 10, 40, 80 and 100 through the stages.
        /// </summary>
        static private async Task UploadSlideContainer(FileX targetFolder, SlideContainer slideContainerToUpload)
        {
            ProgressScreen.showProgress("upload slideContainer", 0, true, "Start uploading a slideContainer");

            ProgressScreen.showProgress("upload slideContainer", 10, true, "Start uploading a slideContainer");


            // A default IElementManager built on an empty Project and targetFolder is registered
            // here. It stays registered after this method ends; only the instance created below is
            // disposed and unregistered.
            IoC.registerDefaultSingletonProvider(new IElementManager(new Project(), targetFolder, null));


            TaskQueueV3<bool> uploadQueue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(3));
            TaskQueueV3<bool> holoUploadPreProcessingQueue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler());


            Project p = new Project
            {
                _jwSlideContainer = slideContainerToUpload,
                projectFileName = "proj1"
            };

            IElementManager iElementManagerInstace = null;
            // A manager is created only if none exists for p. The reference is kept so the cleanup
            // below affects only an instance made by this call.
            if (IElementManager.instance(p) == null)
            {
                iElementManagerInstace = IElementManager.initIElementManager(p);
            }

            await HoloUploadLogicV3.executeAllProcessingTasksV2(TourManager.getSlideContainer(p), holoUploadPreProcessingQueue, p.getProjectFolder());
            ProgressScreen.showProgress("upload slideContainer", 40, true, "Start uploading a slideContainer");

            await HoloUploadLogicV3.executeAllUploadingTasksForSlideContainer(p, targetFolder, uploadQueue);
            ProgressScreen.showProgress("upload slideContainer", 80, true, "Start uploading a slideContainer");

            // Written after the upload tasks have run, so the file holds the container as it
            // stands after uploading.
            targetFolder.getChild("uploaded-SC.json").saveToJsonFile(slideContainerToUpload);

            if (iElementManagerInstace != null)
            {
                // The injector is read before Dispose, so it is still available to unregister the
                // provider.
                Object injector = iElementManagerInstace.iElementManagerInjector;
                iElementManagerInstace.Dispose();
                IoC.unregisterProvider<IElementManager>(injector);
            }


            Log.e("Done Uploading");

            ProgressScreen.showProgress("upload slideContainer", 100, true, "Start uploading a slideContainer");



        }
    }

    /// <summary>
    /// A serializable wrapper that holds a list of project id strings in one projectList field.
    /// </summary>
    [Serializable]
    public class ProjectList{

        public List<string> projectList;
    }

 
   




}
