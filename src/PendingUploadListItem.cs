/*
 * Fills a reusable list row for a project whose upload was interrupted, showing its modified date
 * and a continue-or-discard message. Discard destroys the row and deletes the project from the
 * device. Continue destroys the row, resets the project to Idle, shows the uploading screen and
 * starts the upload in the background. After a successful upload the project's share URL is opened
 * and the uploader state machine returns to idle mode. On failure the progress display is closed
 * at 100 and the exception is rethrown.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using BraneVio;

public class PendingUploadListItem : ListUiItem<Project> {
    const string prefabName = "UploadPendingDialogItem";
    const string PREFIX = "Your upload to ";
    const string POSTFIX = " was interrupted. Would you like to continue it?";

    UiInjectionLinkMap uiLinks;
    GameObject uiLinksObj;

    /// <summary>
    /// When no object is passed in, a fresh prefab instance is loaded and returned.
    /// </summary>
    public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Project pendingProject) {
        if (reusableObj == null) {
            reusableObj = IO.loadPrefab(prefabName);
        }

        // The link map is built once for each object this item sets up, and is then reused.
        if (uiLinks == null || uiLinksObj != reusableObj) {
            uiLinks = UiInjectionsExtensions.createUiInjectionLinkMap(reusableObj);
            uiLinksObj = reusableObj;
        }

        uiLinks.setupText("DateTitle", pendingProject.modifiedAt.toReadableDateTimeString());
        uiLinks.setupText("DialogText", Tex.t(PREFIX) + pendingProject.name + Tex.t(POSTFIX));

        // Each handler captures this call's object and project, so the row acts on the project it
        // displays.
        uiLinks.setupButton("DiscardButton", go => {
            destroyAllGameObject(reusableObj);
            removeProject(pendingProject);
        });

        uiLinks.setupButton("ContinueButton", go => {
            destroyAllGameObject(reusableObj);
            // The status is reset before the uploading screen is shown and the upload starts.
            pendingProject.status = HoloStatus.Idle;

            //start automatic upload of project
            SimpleUiScreen.getOrAddScreen("MainScreen").show(new UploadingScreen(pendingProject));
            uploadProjectAndOpenInWebEditor(pendingProject).LogTaskErrors();
        });

        return reusableObj;
    }


    async Task uploadProjectAndOpenInWebEditor(Project pendingProject) {
        try {
            await UploadHoloV3.startUploadingJWProject(pendingProject);
        }
        catch (Exception) {
            // Progress is shown at 100 to close it, then the rethrow faults the task handed to
            // LogTaskErrors.
            ProgressScreen.showProgress(pendingProject.getProjectTaskName(), 100, false);
            throw;
        }

        // Reached only when the upload completed without throwing.
        var webEditorUrl = pendingProject.getShareUrlForHolo();
        ShareHelper.openUrl(webEditorUrl);

        IoC.injectComp<UploaderStateMachine>(this).switchToIdleMode();
    }

    void removeProject(Project projToBeRemoved) {
        // Deletes the folder and the project and takes it out of the local list, so the next
        // add-label screen does not list it again.
        ZentaFen.ProjectStatusManager.deleteHoloFromDevice(projToBeRemoved);
    }

    /// <summary>
    /// Children are destroyed first, then the object itself.
    /// </summary>
    static void destroyAllGameObject(GameObject reusableObj) {
        reusableObj.aEx_destroyAllChildren(false);
        reusableObj.aEx_destroy(false);
    }

    /// <summary>
    /// Nothing is reset here; the link map is rebuilt in setupUi only when the object changes.
    /// </summary>
    public void prepareForReuse(GameObject reusableObj) {
    }
}
