/*
 * Uploads a project to the server and acts on the server's reply. The upload sends the slide
 * container first and then the project properties, and the reply is dispatched in one place:
 * success moves and updates the local files, an ambiguous target group becomes an exception that
 * callers turn into a group chooser, and a rejected merge starts a three-way merge of the base,
 * local and online versions or lets the user pick a version. Dialogs pass their results back
 * through a TaskCompletionSource, so async callers can await button presses. After a merge or a
 * version choice the whole upload runs again, and then the needed offline assets are downloaded.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcHoloplayer.UI;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;
using UcGoogleAnalytics;
using CaldaDor.DataModel;

/// <summary>
/// Extension methods on Project plus private helpers. Many of them call each other again: the retry
/// paths re-enter startUploadingJWProject.
/// </summary>
public static class UploadHoloV3
{
    #region Project Upload

    /// <summary>
    /// Runs the full upload for a project whose status should already be uploading; any other
    /// status is only logged, and the upload goes ahead. Videos are offered only when the project
    /// has any. A group ambiguity is resolved through the chooser. A video failure shows the failed
    /// names and is not rethrown. Any other failure marks the project as an upload error and is
    /// rethrown, so the last progress update is skipped.
    /// </summary>
    public static async Task startUploadingJWProject(this Project proj)
    {
        if (!proj.isStatusUploading())
        {
            Log.e("proj.status=" + proj.status);
        }

        // The status and id in the task's name change during the upload: it is closed under the name it was opened with.
        var taskName = proj.getProjectTaskName();
        ProgressScreen.showProgress(taskName, 0, deviceStartup: false);

        bool includeVideoUpload = false;
        if (proj.GetVideoListSum() > 0)
        {
            // True means upload everything including the videos; false means upload photos only.
            includeVideoUpload = await ShowUploadVideosScreen();
        }

        try
        {
            await proj.uploadToServer(includeVideoUpload);
        }
        catch (UploadExceptions.MoreThanOneGroupException mtoge)
        {
            // Closes the progress screen before the chooser is awaited, so the progress bar does
            // not stay open while the user picks a group.
            ProgressScreen.showProgress(taskName, 100, deviceStartup: true);
            // The chooser uploads the properties again with the group the user selected. If that
            // upload fails, the exception comes out of this catch block and reaches the caller.
            await showUIForChoosingGroupAndUploadProjectProperties(proj, mtoge.resp);
        }
        catch (UploadExceptions.VideosUploadException vue)
        {
            ProgressScreen.showProgress(taskName, 100, deviceStartup: true);
            proj.setStatusToUploadError("Upload failed. Please try again and contact support for help.".t());
            Log.e(vue);
            // No rethrow here, so execution goes on to the quota refresh and the final progress
            // update below.
            await UploadHoloV3.ShowUploadVideosErrorScreen(vue.videoNames);
        }
        catch (Exception e)
        {
            ProgressScreen.showProgress(taskName, 100, deviceStartup: true);
            proj.setStatusToUploadError("Upload failed. Please try again and contact support for help.".t());
            Log.e(e);
            throw;
        }

        // Quotas are fetched only after a successful upload. A failure here is only logged, so the
        // upload is not reported as failed.
        try
        {
            await proj.GetProjectContextAndSaveQuotasToJson();
        }
        catch (Exception e)
        {
            Log.e(e);
        }

        ProgressScreen.showProgress(taskName, 100, deviceStartup: false);
    }

    /// <summary>
    /// Shows the two-button dialog. The returned task completes only when one of the buttons is
    /// pressed, and the screen is destroyed after the result is set.
    /// </summary>
    static async Task<bool> ShowUploadVideosScreen()
    {
        var uploadVideosScreen = SimpleUiScreen.getOrAddScreen("UploadVideosScreen");
        var tcs = new TaskCompletionSource<bool> ();
        uploadVideosScreen.show("UploadVideosScreen", (ui, f, target) =>
        {
            var controls = target.aEx_addChild(IO.loadPrefab("UploadVideosDialog")).createUiInjectionLinkMap();

            controls.setupButton("UploadAllButton", a =>
            {
                tcs.SetResult(true);
                uploadVideosScreen.aEx_destroyGameObject();
            });

            controls.setupButton("UploadOnlyPhotosButton", a =>
            {
                tcs.SetResult(false);
                uploadVideosScreen.aEx_destroyGameObject();
            });
        });

        return await tcs.Task;
    }

    /// <summary>
    /// Lists the failed videos, one tab-indented bullet per line. For example, ["a.mp4", "b.mp4"]
    /// gives "\t• a.mp4\n\t• b.mp4\n".
    /// </summary>
    static async Task ShowUploadVideosErrorScreen(List<string> videoNames)
    {
        var UploadVideosErrorScreen = SimpleUiScreen.getOrAddScreen("UploadVideosErrorScreen");
        var tcs = new TaskCompletionSource<bool>();
        UploadVideosErrorScreen.show("UploadVideosErrorScreen", (ui, f, target) =>
        {
            var controls = target.aEx_addChild(IO.loadPrefab("UploadVideosError")).createUiInjectionLinkMap();

            controls.setupButton("OkButton", a =>
            {
                UploadVideosErrorScreen.aEx_destroyGameObject();
            });

            Text VideosFailedToUploadText = controls.getTargetComp<Text>("VideoList");
            VideosFailedToUploadText.text = "";
            foreach (var videoName in videoNames)
            {
                VideosFailedToUploadText.text += "\t• " + videoName + "\n";
            }
        });
    }

    /// <summary>
    /// Returns whether the initial upload went well. Sets the project status accordingly. Will never throw any exceptions since everything is handled with the upload screen showing if it works or not.
    /// </summary>
    /// <returns></returns>
    public static async Task<bool> doInitialProjectUploadWithEmptySlideContainer(this Project proj, SimpleUiScreen ui)
    {
        // The same id opens, reopens and closes this progress task, so all calls must use this
        // exact string.
        var initialUploadId = "initialProjectUpload";
        ProgressScreen.showProgress(initialUploadId, 0, deviceStartup: true, label: "Creating project..".t());
        try
        {
            // With no logged-in user, the progress screen is closed so the login screen is not
            // covered. It is reopened at the same id once login finishes.
            if (UserManager.InstanceV2(proj).loggedInUser == null)
            {
                ProgressScreen.showProgress(initialUploadId, 100, deviceStartup: true);
            }

            //wait for login first
            await UserManager.InstanceV2(proj).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);
            ProgressScreen.showProgress(initialUploadId, 0, deviceStartup: true, label: "Creating project..".t());
            // Newly created projects start as unlisted.
            proj.accessLevel = "unlisted";

            // The status passes through PENDING_UPLOAD before it is set to uploading.
            proj.setStatus(HoloStatus.PENDING_UPLOAD);
            proj.setStatus(HoloStatus.TOUR_STATUS_UPLOADING);
            // The upload needs an empty slides list. If slides already exist,
            // initEmptySlideContainer throws, which lands in the generic catch below and deletes
            // the project from the device.
            initEmptySlideContainer(TourManager.getSlideContainer(proj));
            await proj.uploadToServer();
        }
        catch (UploadExceptions.MoreThanOneGroupException mtoge)
        {
            ProgressScreen.showProgress(initialUploadId, 100, deviceStartup: true);
            // The result is whatever the group chooser's re-upload produces.
            return await showUIForChoosingGroupAndUploadProjectProperties(proj, mtoge.resp);
        }
        catch (UploadExceptions.UploadProjectPropertiesException e)
        {
            ProgressScreen.showProgress(initialUploadId, 100, deviceStartup: true);
            // A project that could not be created on the server is removed from the device before
            // the server's error message is shown.
            ProjectStatusManager.deleteHoloFromDevice(proj);
            DialogBoxOverlayV2.showError("Project Creation Failed".t(), e.message, "Close".t(), () => { });
            return false;
        }
        catch (Exception e)
        {
            Log.e(e);
            ProgressScreen.showProgress(initialUploadId, 100, deviceStartup: true);
            ProjectStatusManager.deleteHoloFromDevice(proj);
            DialogBoxOverlayV2.showError("Project Creation Failed".t(), "Failed creating a new project. Please try again.".t(), "Close".t(), () => { });
            return false;
        }

        // The element manager is initialised only on the success path, after the upload has
        // finished.
        IElementManager.initIElementManager(proj, false);
        
        ProgressScreen.showProgress(initialUploadId, 100, deviceStartup: true);
        return true;
    }

    /// <summary>
    /// Precondition: slides must still be null. Otherwise it throws whatever Log.e returns, and the
    /// existing slides are left untouched.
    /// </summary>
    static void initEmptySlideContainer(SlideContainer slideContainer)
    {
        if (slideContainer.slides != null)
        {
            throw Log.e("Slides were already initialized");
        }

        slideContainer.slides = new List<Slide>();
    }

    #endregion

    #region Upload

    /// <summary>
    /// The order matters: the slide container goes first, then the JSON is refreshed and the
    /// properties are sent, then the reply is handled (which may throw, show dialogs or run a
    /// merge), and only after that come the notification and the videos. The status becomes synced
    /// only if nothing before it threw.
    /// </summary>
    public static async Task uploadToServer(this Project proj, bool uploadVideos = false)
    {
        await HoloUploadLogicV3.uploadProjectSC(proj);
        
        proj.updateJson();

        var projUploadResp = await HoloUploadLogicV3.uploadProjectProperties(proj);

        await handleUploadResponseV2(proj, projUploadResp);
        
        // send notification AFTER uploading the files to the server because else geofence would get set before
        // uploading the files which leads to the app not having anything after download
        if (LoadProjectExtension.GetMarkupDataDictJsonFile(proj).isNotNullAndExists())
        {
            try
            {
                await LoadProjectExtension.SendNotification(proj);
            }
            catch (Exception e)
            {
                Log.e("Error sending notification, reason=" + e);
            }

            LoadProjectExtension.GetMarkupDataDictJsonFile(proj).aEx_delete();
        }

        if (uploadVideos)
        {
            // 360 videos go up last, only after the server has accepted the properties.
            await HoloUploadLogicV3.UploadAll360Videos(proj);
        }

        proj.setStatusToSynced();
        MemoryWarningUI.showMemoryWarningIfNeeded();
    }

    /// <summary>
    /// The branches are checked in a fixed order: a missing reply or status, then the
    /// merge-rejected code, then error_v2, then success. Every error branch ends in a throw, either
    /// through showErrorMessageForResponse or directly. A status other than "success" with no error
    /// is only logged, so the caller goes on and marks the project as synced.
    /// </summary>
    static async Task handleUploadResponseV2(Project uploadedProject, HoloResponse resp)
    {
        if (resp == null || resp.status == null)
        {
            showErrorMessageForResponse(uploadedProject, resp);
        }
        else if (resp.code == "projectMergeRejected")
        {
            // A missing data object in the reply counts as "not a collab project".
            var isOnlineCollabProject = resp.data != null ? resp.data.isCollabProject() : false;
            // A merge runs when either the local or the online copy is a collab project. Otherwise
            // the user is offered an upgrade or a choice of version.
            bool showProjectMergeUi = uploadedProject.isCollabProject() || isOnlineCollabProject;
            if (showProjectMergeUi)
            {
                // The boolean result is ignored; merge failures arrive here only as exceptions.
                await startMergeLogic(uploadedProject, resp);

            }
            else if (!await showUpgradeToCollabProjectDialogV2(uploadedProject, resp))
            {
                uploadedProject.setStatusToUploadError("Upload failed. Upgrade subscription needed.".t());
                throw new UploadExceptions.UploadProjectPropertiesException(uploadedProject, "Upgrade subscription needed.".t());
            }
        }
        else if (!resp.error_v2.isNullOrEmpty())
        {
            // This special exception lets callers show the group chooser and upload again with the
            // chosen group id.
            if (resp.error_v2 == "ambiguous_target_group")
            {
                // throw this exception so the caller can handle showing the UI
                throw new UploadExceptions.MoreThanOneGroupException(resp);
            }
            showErrorMessageForResponse(uploadedProject, resp);
        }
        else if (resp.status.Equals("success"))
        {
            await saveUploadedProjectOnDevice(uploadedProject, resp.data);
        }
        else Log.e("Unhandled upload response: Status = " + resp.status + "; Error = " + resp.error + "; ErrorV2 = " + resp.error_v2 + "; Message = " + resp.message + "; Code = " + resp.code);
    }

    /// <summary>
    /// A project that is new to the server (in the wrong folder, or with a different id) takes the
    /// server id, has its files moved and its global dimensions added, and is tracked as created. A
    /// known project only has its slice local paths reset. In both cases the slide container status
    /// is updated, the container is unloaded, the element manager is disposed, and the server's
    /// values are merged in except for device-only ones.
    /// </summary>
    static async Task saveUploadedProjectOnDevice(Project localUploadedProject, Project uploadedProjectProperties)
    {
        if (!localUploadedProject.isInTheCorrectFolder() || uploadedProjectProperties.id != localUploadedProject.id)
        {
            // The server id is assigned before the files are moved.
            localUploadedProject.id = uploadedProjectProperties.id;
            localUploadedProject.moveHoloFilesToCorrectFolderV2();
            localUploadedProject.addProjectGlobalDimensions();
            AnalyticsHelper.TrackEventV2("project", "create", null, false, null);
        }
        else
        {
            TourManager.getSlideContainer(localUploadedProject).resetAllLocalPathesOfSlicesToNull();
        }

        //to ensure that when assets that weren't there before were uploaded, that e.g. holoslices without synParent are not uploaded because of wrong constructed order of ui elements
        await TourManager.getSlideContainer(localUploadedProject).updateStatusV2(project: localUploadedProject);
        
        //free memory to prevent OOM because of both pc and phone version getting loaded and they both contain textures + videos
        localUploadedProject.setSlideContainer(null);
        
        if (IElementManager.instance(localUploadedProject) != null)
        {
            // The injector is read before Dispose, because it is still needed afterwards to
            // unregister the provider.
            object injector = IElementManager.instance(localUploadedProject).iElementManagerInjector;
            IElementManager.instance(localUploadedProject).Dispose();
            IoC.unregisterProvider<IElementManager>(injector);
        }
        
        // Keeps the local status, so the server reply does not overwrite the status of an upload
        // that is still in progress.
        uploadedProjectProperties.status = localUploadedProject.status;
        // we dont want these to be overwritten by what the server returns, they only get calculated on the device
        uploadedProjectProperties.totalSize = localUploadedProject.totalSize;
        uploadedProjectProperties.quotas = localUploadedProject.quotas;
        // The local company id is used only when the server returns none.
        if (uploadedProjectProperties.companyId.isNullOrEmpty())
        {
            uploadedProjectProperties.companyId = localUploadedProject.companyId;
        }

        localUploadedProject.updateProjectValues(uploadedProjectProperties);
    }

    /// <summary>
    /// Always throws, so callers never continue past it. The status text becomes "Upload failed. "
    /// followed by the extracted server message.
    /// </summary>
    static void showErrorMessageForResponse(Project projFailedToUpload, HoloResponse resp)
    {
        var errMsg = HoloRestErrorHandling.getErrMessageFromResp(resp);
        projFailedToUpload.setStatusToUploadError("Upload failed. {0}".t(errMsg));
        throw new UploadExceptions.UploadProjectPropertiesException(projFailedToUpload, errMsg);
    }

    #endregion

    #region Merging

    /// <summary>
    /// A wrong status is only logged; the merge still runs.
    /// </summary>
    static async Task<bool> startMergeLogic(Project localProject, HoloResponse projectUploadResponse)
    {
        if (!localProject.isStatusUploading())
        {
            Log.e("Project status must be uploading before doing merge, but instead: " + localProject.status);
        }

        return await doMergeLogicAndUpload(localProject, projectUploadResponse);
    }


    #region Project merging steps

    /// <summary>
    /// Three-way merge. The base version is loaded from local JSON, or downloaded from fileUrl if
    /// that JSON is missing. The project properties are merged into the base, then the slide
    /// containers are merged. Any failure in the slide container stage is rethrown as a
    /// MergeException that carries only the original message.
    /// </summary>
    public static async Task<bool> doMergeLogicAndUpload(Project localProject, HoloResponse projectUploadResponse)
    {
        LastEditor lastEditorOnlineProject = projectUploadResponse.mergeData.lastEditor;

        localProject.setStatus(HoloStatus.Merging);
        Project onlineProject = projectUploadResponse.data;
        Project baseProject = localProject.loadBaseVersionOfProjectFromJsonFile();
        if (baseProject == null)
        {
            // The download is tried only once. If the base JSON is still missing afterwards, the
            // project is marked failed and a MergeException is thrown.
            await localProject.downloadBaseVersionOfProjectFromFileUrl();
            baseProject = localProject.loadBaseVersionOfProjectFromJsonFile();
            if (baseProject == null)
            {
                localProject.setStatusToUploadError("Upload failed: Merging process failed".t());
                throw new UploadExceptions.MergeException(localProject, "Base project is null: "+ localProject +",baseVersionURL=" + localProject.fileUrl);
            }
        }

        MergeManager mergeManager = new MergeManager();
        //clone the update values of the base project
        if (!baseProject.merge(localVersion: localProject, onlineVersion: onlineProject, x => baseProject = x, mergeManager))
        {
            Log.e("The server reported a merge confl. but the project merge said that no merge was needed");
        }

        //download slideContainer of cloned project
        var destFolder = localProject.getProjectFolder(true).getChild("/mergeFolder", true).createDirIfNeeded();
        try
        {
            var onlineSlideContainer = await onlineProject.downloadSlideJsonOrShowWrongProjectVersionDialogV2(destFolder);
            var baseSlideContainer = localProject.loadBaseVersionOfSlideContainerFromJsonFile();
            SlideContainer localSlideContainer = await TourManager.getSlideContainerAsyncV2(localProject);

            // The two calls differ only in where the base container comes from. Without a local
            // base JSON, it is downloaded into the base version folder.
            if (baseSlideContainer == null)
            {
                var baseSlideContainerOnline = await baseProject.downloadSlideJsonOrShowWrongProjectVersionDialogV2(baseProject.getBaseVersionFolder());
                await mergeSlideContainerV2(
                    baseProject: baseProject,
                    localProject: localProject,
                    onlineProject: onlineProject,
                    localSlideContainer: mergeManager.cloneViaJson(localSlideContainer), //<- use clone otherwise, they would get modified
                    onlineSlideContainer: mergeManager.cloneViaJson(onlineSlideContainer), //<- use clone otherwise, they would get modified
                    baseSlideContainer: mergeManager.cloneViaJson(baseSlideContainerOnline), //<- use clone otherwise, they would get modified
                    lastEditor: lastEditorOnlineProject,
                    mergeManager: mergeManager);

            }
            else
            {
                await mergeSlideContainerV2(
                    baseProject: baseProject,
                    localProject: localProject,
                    onlineProject: onlineProject,
                    localSlideContainer: mergeManager.cloneViaJson(localSlideContainer), //<- use clone otherwise, they would get modified
                    onlineSlideContainer: mergeManager.cloneViaJson(onlineSlideContainer), //<- use clone otherwise, they would get modified
                    baseSlideContainer: mergeManager.cloneViaJson(baseSlideContainer), //<- use clone otherwise, they would get modified
                    lastEditor: lastEditorOnlineProject,
                    mergeManager: mergeManager);
            }
        }
        catch (Exception e)
        {
            throw new UploadExceptions.MergeException(localProject, e.Message);
        }
        return true;
    }

    /// <summary>
    /// Runs the slide container merge. With no conflicts, the result is applied and uploaded right
    /// away. With conflicts, the conflict UI is shown and the returned task completes only once the
    /// UI's callback has run, so callers wait for the user. Failures set the exception on tcs and
    /// are also rethrown.
    /// </summary>
    static async Task<bool> mergeSlideContainerV2(
        Project baseProject,
        Project localProject,
        Project onlineProject,
        SlideContainer localSlideContainer,
        SlideContainer onlineSlideContainer,
        SlideContainer baseSlideContainer,
        LastEditor lastEditor,
        MergeManager mergeManager)
    {
        TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

        // preprocessing containers by deserializing ColorByHexBackport and ImageParseable
        await baseSlideContainer.PreProcessContainersForMergeAsync(localSlideContainer, onlineSlideContainer, mergeManager);
        
        try
        {
            
            // The server reported a conflict, so matching node counts are suspicious. They are
            // only logged, and the merge continues.
            var slideNodesCountOnline = onlineSlideContainer.slideNodesCount();
            var slideNodesCountBase = baseSlideContainer.slideNodesCount();
            var slideNodesCountLocal = localSlideContainer.slideNodesCount();
            if (slideNodesCountOnline == slideNodesCountBase)
            {
                Log.e("SUSPICIOUS: online and base have the same slidesnodes count during merge!");
            }
            if (slideNodesCountOnline == slideNodesCountLocal)
            {
                Log.e("SUSPICIOUS: online and local have the same slidesnodes count during merge!");
            }  
            
            var localSlideContainerMergeable = new SlideContainerMergeable(localSlideContainer);
            var baseSlideContainerMergeable = new SlideContainerMergeable(baseSlideContainer);
            var onlineSlideContainerMergeable = new SlideContainerMergeable(onlineSlideContainer);
            
            if (onlineSlideContainerMergeable.areSlideContainersEqual(baseSlideContainerMergeable))
            {
                Log.e("Identical online and base slidecontainer were used for merging! Then local version will be used.");
            }
            if (onlineSlideContainerMergeable.areSlideContainersEqual(localSlideContainerMergeable))
            {
                Log.e("Identical online and local slidecontainer were used for merging! Then local version will be used.");
            }

            // The merge may replace baseSlideContainerMergeable through the callback. The conflict
            // UI lambda captures the variable itself, not its current value, so it sees the
            // replacement when it runs.
            if (!baseSlideContainerMergeable.merge(
                    self: localSlideContainerMergeable,
                    onlineVersion: onlineSlideContainerMergeable,
                    x => baseSlideContainerMergeable = x,
                    mergeManager))
            {
                Log.e("The server reported a merge confl. but the slideContainer merge said that no merge was needed");
            }
            
            // Conflicts from both the project merge and this container merge collect in the same
            // MergeManager created for doMergeLogicAndUpload.
            if (mergeManager.hasMergeConflicts())
            { 
                //if there are conflicts, let the user chose
                SimpleUiScreen.getOrAddScreen("MergeUi").show(new MergeConflictUIV2(localProject, mergeManager, lastEditor,
                    async () =>
                    {
                        try
                        {
                            await updateAndUploadLocalProject(baseProject, localProject, onlineProject, baseSlideContainerMergeable);
                            tcs.SetResult(true);
                        }
                        catch (Exception e)
                        {
                            tcs.SetException(e);
                            // Rethrows after SetException, so the UI callback's own task also
                            // faults.
                            throw;
                        }
                    }));
            }
            else
            {
                await updateAndUploadLocalProject(baseProject, localProject, onlineProject, baseSlideContainerMergeable);
                tcs.SetResult(true);
            }
        }
        catch (Exception e)
        {
            tcs.SetException(e);
            // The exception is set on tcs and also rethrown. Callers of this method therefore get
            // it directly.
            throw;
        }
        
        return await tcs.Task;
    }

    /// <summary>
    /// Applies the merged project values and the finalized merged container to the local project,
    /// then retries the whole upload.
    /// </summary>
    static async Task<bool> updateAndUploadLocalProject(Project baseProject, Project localProject, Project onlineProject, SlideContainerMergeable baseMergeable)
    {
        localProject.updateProjectValues(baseProject);
        SlideContainer baseSlideContainer = baseMergeable.finalizeSCMerge();

        localProject.setSlideContainer(baseSlideContainer);
        localProject.modifiedAt = onlineProject.modifiedAt; //needed to not get conflicts in a loop
        // The retry goes back through startUploadingJWProject, so another merge rejection would
        // start the same flow again.
        return await localProject.retryWholeProjectUpload();
    }

    #endregion

    #endregion

    #region Dialogs

    /// <summary>
    /// On selection the chooser is destroyed, the status is set back to uploading, and the
    /// properties are uploaded with the chosen group. A fault marks the project as an upload error
    /// and passes task.Exception (an AggregateException wrapping the cause) to tcs.
    /// </summary>
    static Task<bool> showUIForChoosingGroupAndUploadProjectProperties(Project projToUpload, HoloResponse resp)
    {
        var tcs = new TaskCompletionSource<bool>();
        var ui = SimpleUiScreen.getOrAddScreen("Choose Groups");
        ui.show(new ChooseGroupUi(resp.errorData, delegate (GroupDetail selectedGroup)
        {
            ui.aEx_destroyGameObject();
            projToUpload.setStatus(HoloStatus.TOUR_STATUS_UPLOADING);
            projToUpload.uploadProjectPropertiesAndHandleUpload(resp, selectedGroup).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    projToUpload.setStatusToUploadError("Upload failed. Please try again and contact support for help.".t());
                    tcs.SetException(task.Exception);
                }
                else
                {
                    tcs.SetResult(true);
                }
            });
        }));
        return tcs.Task;
    }

    /// <summary>
    /// Sends the logged-in user id, the selected group id and the company id from the error
    /// details. The reply goes through the same handler, so it can still start a merge or throw;
    /// the status becomes synced only after the handler returns.
    /// </summary>
    async static Task uploadProjectPropertiesAndHandleUpload(this Project projToUpload, HoloResponse resp, GroupDetail selectedGroup)
    {
        var projUploadResp = await HoloUploadLogicV3.uploadProjectPropertiesWithGroupV2(projToUpload,
            UserManager.Instance.loggedInUser.userId, selectedGroup.id, resp.errorData.details.companyId);

        await handleUploadResponseV2(projToUpload, projUploadResp);
        projToUpload.setStatusToSynced();
    }

    /// <summary>
    /// Shown when the server rejects a merge for a project that is not a collab project. Upgrade
    /// opens the pricing page and resolves false, which makes the caller set an upgrade-needed
    /// error and throw. The keep buttons forward the result of their confirmation dialog. The
    /// question buttons only show info and never complete the task.
    /// </summary>
    internal static Task<bool> showUpgradeToCollabProjectDialogV2(Project projToUpload, HoloResponse resp)
    {
        var tcs = new TaskCompletionSource<bool>();
        var uiScreen = SimpleUiScreen.getOrAddScreen("UpgradeToCollabScreen");
        uiScreen.show("UpgradeToCollabProjectDialogV2", delegate (SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var controls = target.gameObject.aEx_addChild(IO.loadPrefab("UpgradeCollabProjectUI"))
                .createUiInjectionLinkMap();
            controls.setupButton("UpgradeProjectToCollaboration", a =>
            {
                ShareHelper.openUrl(Constants.pricingPageUrl);
                tcs.SetResult(false);
                uiScreen.saveAndCloseScreen();
                uiScreen.aEx_destroyGameObject();
            });
            controls.setupButton("KeepOnlineVersion", a =>
            {
                showOnlineVersionDialogBox(projToUpload, resp).ContinueWith(task =>
                {
                    if (task.IsFaulted || task.IsCanceled)
                    {
                        tcs.SetException(task.Exception);
                    }
                    else
                    {
                        tcs.SetResult(task.Result);
                    }
                });
            });
            controls.setupButton("OnlineVersionQuestion", a =>
            {
                DialogBoxOverlayV2.showInfo("Online version".t(), "Your current changes will be undone and the online saved version will be kept.".t(),
                    "OK".t(), () => { });
            });
            controls.setupButton("KeepMyVersion", a =>
            {
                showMyVersionDialogBox(projToUpload, resp).ContinueWith(task =>
                {
                    if (task.IsFaulted || task.IsCanceled)
                    {
                        tcs.SetException(task.Exception);
                    }
                    else
                    {
                        tcs.SetResult(task.Result);
                    }
                });
            });
            controls.setupButton("MyVersionQuestion", a =>
            {
                DialogBoxOverlayV2.showInfo("Keep My Version".t(), "Any changes in the online version will be lost and your version is saved instead.".t(),
                    "OK".t(), () => { });
            });
        });
        return tcs.Task;
    }

    /// <summary>
    /// Confirming keeps the local version. Cancel marks the upload as failed and resolves false.
    /// </summary>
    static Task<bool> showMyVersionDialogBox(Project projToUpload, HoloResponse resp)
    {
        string description = "Are you sure you want to <b>overwrite the online version</b>?\n\n When keeping your version all your changes saved in the online version will be deleted and <b>your version will be uploaded instead</b>.".t();

        var tcs = new TaskCompletionSource<bool>();
        DialogBoxOverlayV2.showWithTwoOptions("Keep my version".t(), description, "DELETE ONLINE CHANGES".t(),
            async () => //option one,  keep mine
            {
                try
                {
                    bool result = await OnKeepMyVersionClicked(projToUpload, resp);
                    tcs.SetResult(result);
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                    throw e;
                }
            },
            "CANCEL".t(),
            () => //cancel button
            {
                projToUpload.setStatusToUploadError("Upload failed. Please try again".t());
                tcs.SetResult(false);
            });
        return tcs.Task;
    }

    /// <summary>
    /// Confirming replaces the local version with the online one. Cancel marks the upload as failed
    /// and resolves false.
    /// </summary>
    static Task<bool> showOnlineVersionDialogBox(Project projToUpload, HoloResponse resp)
    {
        string description = "Are you sure you want to <b>lose all your changes</b> made in JobWalk App?\n\n When <b>keeping the online version</b> all your changes will be deleted and the online version will be kept.".t();


        var tcs = new TaskCompletionSource<bool>();
        DialogBoxOverlayV2.showWithTwoOptions("Keep online version".t(), description, "DELETE MY CHANGES".t(), async () =>
        {
            try
            {
                bool result = await OnKeepOnlineVersionClicked(projToUpload, resp);
                tcs.SetResult(result);
            }
            catch (Exception e)
            {
                tcs.SetException(e);
                throw e;
            }
        }, "CANCEL".t(), () =>
        {
            projToUpload.setStatusToUploadError("Upload failed. Please try again".t());
            tcs.SetResult(false);
        });
        return tcs.Task;
    }

    static async Task<bool> OnKeepMyVersionClicked(Project projToUpload, HoloResponse resp)
    {
        // Taking the online modifiedAt lets the retried upload replace the online version instead
        // of being rejected again as a conflict.
        projToUpload.modifiedAt = resp.data.modifiedAt;
        return await projToUpload.retryWholeProjectUpload();
    }

    /// <summary>
    /// Replaces the local values with the online ones, keeping the local status and zip size. It
    /// then downloads the online slide container into the project folder and fetches the needed
    /// assets. A wrong project version shows an overlay and resolves false.
    /// </summary>
    static async Task<bool> OnKeepOnlineVersionClicked(Project projToUpload, HoloResponse resp)
    {
        //create backup if there is code that messes with the versioning
        Log.e("OnKeepOnlineVersionClicked, for the sake of backup for proj: " + projToUpload + ", fileUrl: " + projToUpload.fileUrl);
        
        // The current slide container is unloaded first, so the downloaded one is what gets set
        // below.
        projToUpload.setSlideContainer(null);
        
        Project onlineProject = resp.data;
        onlineProject.status = projToUpload.status;
        onlineProject.projectZipSize = projToUpload.projectZipSize;
        projToUpload.updateProjectValues(onlineProject);

        var tcs = new TaskCompletionSource<bool>();
        
        // make sure the project version matches the one that was uploaded online
        projToUpload.downloadSlideContainer(projToUpload.getProjectFolder(true), async sc =>
        {
            try
            {
                projToUpload.setSlideContainer(sc);
                bool result = await projToUpload.downloadNeededAssetsAfterMerge();
                tcs.SetResult(result);
            }
            catch (Exception e)
            {
                tcs.SetException(e);
            }
        },
        projectVersion =>
        {
            TransparentOverlay.showOverlay(TourManager.OnWrongProjectVersion);
            tcs.SetResult(false);
        });

        return await tcs.Task;
    }

    #endregion

    #region Retry Uploads

    /// <summary>
    /// Sets the status to uploading, runs the full upload again, then downloads the assets. On
    /// failure, the progress task under the project's task name is closed and the exception is
    /// rethrown.
    /// </summary>
    static async Task<bool> retryWholeProjectUpload(this Project localProject)
    {
        localProject.setStatus(HoloStatus.TOUR_STATUS_UPLOADING);

        // wait for everything to upload and the finish-screen to show
        // similar to initial project upload
        try
        {
            await localProject.startUploadingJWProject();

            //the problem would be: if we would finish earlier, then the user could directly download the offline assets
            //which can lead to problems since in the download the server gets queried if file changes are there or not
            //and if not, then the marked downloaded slice gets be kicked out later after the upload, which didn't want that
            return await localProject.downloadNeededAssetsAfterMerge();
        }
        catch (Exception)
        {
            ProgressScreen.showProgress(localProject.getProjectTaskName(), 100, deviceStartup: false);
            throw;
        }
    }

    #endregion

    #region Project Sync

    /// <summary>
    /// Downloads the selected assets through a queue that is registered in the helper's download
    /// pool. If the connection switches to mobile data, the listener removes the project's queue
    /// and marks the download as canceled. Returns true only when the download completes.
    /// </summary>
    static async Task<bool> downloadNeededAssetsAfterMerge(this Project localProject)
    {
        localProject.setStatus(HoloStatus.Downloading, "Updating offline assets...".t());

        var downloadQueue = new TaskQueueV3<bool>(HoloUploadHelper.instance(false).getDownloadTaskScheduler());
        HoloUploadHelper.addEventListenerOnInetChangedOnDataMode(localProject, (() =>
        {
            new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(1)).AbortAndCancelAllTasks(); //just for init
            HoloUploadHelper.instance(false).removeQueueFromUploadQueuePool(localProject);
            localProject.setStatusToDownloadError(
                "Download canceled.\nJWA is using mobile carrier network.\nPlease connect to internet via WiFi or disable \"Upload/Download via WiFi only\" in JWA's settings.".t());
        }));
        HoloUploadHelper.instance(false).addToDownloadQueuePool(localProject, downloadQueue);

        try
        {
            await localProject.downloadSelectedAssetsProjectV2(downloadQueue);
        }
        catch (Exception)
        {
            // On failure, the queued downloads are aborted before the error status is set and the
            // exception is rethrown.
            downloadQueue.AbortAndCancelAllTasks();
            localProject.setStatusToDownloadError("Project was not fully downloaded".t());
            throw;
        }

        return true;
    }

    /// <summary>
    /// Uploads the unzipped slide container file and logs the resulting URL, or the error message
    /// if the upload fails.
    /// </summary>
    static void sendDebugCodeToRollbar(Project projToUpload)
    {
        HoloRestHelper.uploadFileV2(projToUpload.getSlideContainerFileUnzipped(), HoloRestHelper.jsonFor(projToUpload),
            delegate (string uploadUrl, string md5hash)
            {
                Log.e("Project " + projToUpload + " Debug Code URL: " + uploadUrl);
            },
            delegate (string errorMessage)
            {
                Log.e("Failed getting debug code for project " + projToUpload + "; Message: " + errorMessage);
            }, uploadRetry: -1);
    }
    #endregion
}
