/*
 * Holds the state behind the photo-sphere screen: a project, the slide currently shown, a display
 * mode and a delegate that receives results. UI calls edit the shown slide's categories (labels),
 * nodes (markups, slide links, 2D images), location marker and 360/2D photo captures. Most edits
 * are persisted by calling the slide container's updateStatusV2 without awaiting; errors are only
 * logged through LogTaskErrors. Asynchronous outcomes reach the UI through modelDelegate
 * callbacks. The delegate must be assigned before capture, slide switching, node showing or
 * content download, since those paths call it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using ZentaFen;
using UcJobWalk.Osc;
using UcJobWalk.Osc.OscModel;
using UcModelLoader;
using UcCamera.TakePhoto;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using CaldaDor.DataModel;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.UI {
    /// <summary>
    /// Every operation acts on currentShownSlide and persists changes through the project's slide
    /// container.
    /// </summary>
    public class PhotoSphereModel : IPhotoSphereModel {
        Project project;
        /// <summary>
        /// Only SetNewCurrentShownSlide replaces it after construction.
        /// </summary>
        Slide currentShownSlide;
        PhotoSphereMode.Modes mode;
        /// <summary>
        /// Capture, SetNewCurrentShownSlide, showNode and the download error path call it without a
        /// null check; the node-adding paths use ?. instead.
        /// </summary>
        public IPhotoSphereModelDelegate modelDelegate;
        /// <summary>
        /// Taken from the constructor's slide and not refreshed by SetNewCurrentShownSlide.
        /// SaveNewCaptured360Sphere uses it to restore the location-marker label when a capture
        /// leaves no valid slide.
        /// </summary>
        bool wasLocationMarkerBeforeCapturing;

        /// <summary>
        /// Values are cast to int for ErrorWithCode: capture360PhotoFailed is 0,
        /// downloadSphereContentFailed is 1 and noSphereInDownloadedSphereContent is 2.
        /// </summary>
        public enum Errors {
            capture360PhotoFailed,
            downloadSphereContentFailed,
            noSphereInDownloadedSphereContent
        }

        public PhotoSphereModel(Project project, Slide slideToShow, PhotoSphereMode.Modes mode) {
            this.project = project;
            this.currentShownSlide = slideToShow;
            this.mode = mode;
            this.wasLocationMarkerBeforeCapturing = slideToShow.hasLocationMarkerLabel();
        }

        /// <summary>
        /// Creates any missing labels container first, so Contains and Add never hit null. The
        /// Contains check keeps a label from appearing twice.
        /// </summary>
        public void AddCategoryToCurrentSlideIfNotExistsAndCopyToTemplate(Label labelToAdd) {
            InitializeLabelFieldsForCurrentSlide();
            if (!currentShownSlide.labels.used.Contains(labelToAdd)) {
                currentShownSlide.labels.used.Add(labelToAdd);
            }
        }

        public void Capture360PhotoOnCurrentSlide(bool blockingProgress, ref Action cancelRequestCmd, GameObject UIGameObject) {
            // The success callback goes straight to the delegate. All three failure callbacks
            // report the same ErrorWithCode, with an empty message and code 0. cancelRequestCmd is
            // passed by ref so the helper can assign it in the caller's variable.
            OscApiHelper.takePhotoOscV3(project, currentShownSlide, false, modelDelegate.ModelDidSuccessfullyCapture360Photo, ref cancelRequestCmd, () => {
                modelDelegate.ModelDidFinishWithError(new ErrorWithCode("", 0));
            }, () => {
                modelDelegate.ModelDidFinishWithError(new ErrorWithCode("", 0));
            }, UIGameObject, (err) => {
                modelDelegate.ModelDidFinishWithError(new ErrorWithCode("", 0));
            });
        }

        public void DeleteNodeFromCurrentSlide(Node nodeToDelete) {
            // A slide with no nodes has nothing to remove, so nothing is persisted either.
            if (currentShownSlide.nodes.isNullOrEmpty()) {
                return;
            }
            nodeToDelete.removeFromContainer(project.getSlideContainer(), currentShownSlide);
            project.getSlideContainer().updateStatusV2(project).LogTaskErrors();
        }

        public void OnConfirmMarkupChanges(Node confirmedMarkup) {

        }

        public void FixMarkupTitleIfNeeded(Node nodeToFix) {
            if (nodeToFix == null || nodeToFix.isMarkupObj() == false) {
                return;
            }
            // The title moves into displayName only when displayName is empty. Example:
            // displayName "" and title "Crack" give displayName "Crack" and a null title. When
            // both are set, nothing changes.
            if (nodeToFix.displayName.isNullOrEmpty() && !nodeToFix.markupData.title.isNullOrEmpty()) {
                nodeToFix.displayName = nodeToFix.markupData.title;
                nodeToFix.markupData.title = null;
            }
        }

        public Slide GetCurrentShownSlide() {
            return currentShownSlide;
        }

        public List<Pair<Label, bool>> GetDeepCopyListOfCategoriesToShowForCurrentSlide() {
            List<Pair<Label, bool>> categoriesLabels = new List<Pair<Label, bool>>();
            // "Location Marker" is left out here and in
            // ProjectHasCategoriesExcludingLocationMarker, so both strings must stay the same.
            project.getSlideContainer().labels.allowedToUse.Where(x => x.name != "Location Marker").ForEach(label => {
                Label deepCopyLabel = new Label("", null);
                // The deep copies let the UI edit the pair's labels without touching the project's
                // allowed labels. The bool is still tested against the original label.
                deepCopyLabel.deepCopyFrom(label);
                // The ?. chain makes a slide with no labels or no used list count as "not used"
                // (false) rather than throw.
                categoriesLabels.Add(new Pair<Label, bool>(deepCopyLabel, currentShownSlide.labels?.used?.Contains(label) == true));
            });
            return categoriesLabels;
        }

        public List<Slide> GetListOfLinkableSlidesForCurrentSlide() {
            // A time-travel parent returns its own slideNodesV2 list object. Other slides get a
            // new list of their parent's children, minus the slide with the same sId.
            if (currentShownSlide.isTimetravelParent()) {
                return currentShownSlide.slideNodesV2;
            } else {
                return currentShownSlide.getParentSlide().slideNodesV2.Where(s => !(s.sId == currentShownSlide.sId)).ToList();
            }
        }

        public Task<FileX> GetLocalFileForNodeCommandOrDownload(Node node, bool downloadIfNotExists) {
            // The file is resolved through the node's command against the project folder, with
            // true passed as the download flag.
            return this.DownloadNodeAsyc(node.command, project.getProjectFolder());

        }
        private async Task<FileX> DownloadNodeAsyc(HoloCommand command, FileX fileX) {
            return await command.getLocalFileForNodeCommand(project.getProjectFolder(), true);
        }
        public List<Slide> GetSortedTimeTravelDropDownList() {
            // A time-travel child and its parent give the same list, because both resolve to the
            // parent.
            Slide dropDownParent = currentShownSlide.isTimetravelChild() ? currentShownSlide.getParentSlide() : currentShownSlide;
            List<Slide> dropDownList = new List<Slide>();
            // The parent itself is left out when isArWithoutMarkerSlideWithTT is true.
            if (!dropDownParent.isArWithoutMarkerSlideWithTT()) {
                dropDownList.Add(dropDownParent);
            }
            if (!dropDownParent.slideNodesV2.isNullOrEmpty()) { 
                dropDownList.AddRange(dropDownParent.slideNodesV2);
            }
            // Sorted in ascending timeStamp order. Example: parent 5 with children 9 and 2 gives
            // [2, 5, 9].
            dropDownList.Sort((a, b) => a.timeStamp.CompareTo(b.timeStamp));
            return dropDownList;
        }

        public bool HasProjectWritePermissions() {
            return project.hasWritePermission();
        }

        /// <summary>
        /// Throws when no slide is shown. Otherwise it creates any missing labels object and used
        /// list, and is idempotent.
        /// </summary>
        public void InitializeLabelFieldsForCurrentSlide() {
            if (this.currentShownSlide == null) {
                throw new System.Exception("current slide doesn't exist!");
            }
            if (this.currentShownSlide.labels == null) {
                this.currentShownSlide.labels = new Labels();
            }
            if (this.currentShownSlide.labels.used == null) {
                this.currentShownSlide.labels.used = new List<Label>();
            }
        }
        public bool IsCameraConnected() {
            return Cam360Manager.getConnection().isConnectedToCamera();
        }
        public bool IsGyroModeEnabledInSettings() {
            return JobWalkSettings.getGyroModeEnabled();
        }

        public Task<bool> IsSDCardMissingAndRequired() {
            return Cam360Manager.getConnection().IsSDCardMissingAndRequired();
        }

        /// <summary>
        /// Only time-travel parents are protected from deletion.
        /// </summary>
        public bool IsSlideAllowedToBeDeletedFromUser() {
            if (currentShownSlide.isTimetravelParent()) {
                return false;
            }
            return true;
        }

        public bool ProjectHasCategoriesExcludingLocationMarker() {
            // Null labels or an empty allowed list both mean no categories.
            if (project.getSlideContainer().labels == null || project.getSlideContainer().labels.allowedToUse.isNullOrEmpty()) {
                return false;
            }
            return (project.getSlideContainer().labels.allowedToUse.Where(label => label.name != "Location Marker").Count() > 0);
        }

        public void RemoveCategoryFromCurrentSlideAndCopyToTemplate(Label labelToRemove) {
            // Skips when there is nothing to remove. Remove drops only the first equal entry.
            if (!(this.currentShownSlide.labels == null || this.currentShownSlide.labels.used.isNullOrEmpty())) {
                this.currentShownSlide.labels.used.Remove(labelToRemove);
            }
        }

        public void RemoveLatestLocal360Photo() {
            // Persists with updateStatus, not with updateStatusV2 like the other edits.
            currentShownSlide.removeLatestLocal360Photo();
            project.getSlideContainer().updateStatus(project);
        }

        public void SetNewCurrentShownSlide(Slide newCurrentShownSlide) {
            // The delegate is told the new slide right after the swap.
            currentShownSlide = newCurrentShownSlide;
            modelDelegate.ModelDidSetNewCurrentShownSlide(currentShownSlide);
        }

        public void ShowNodeInSphere(Camera topCamera, Node nodeToShow, Func<Node, FileX, GameObject, UnityEngine.Events.UnityAction> onCreateCommandForNode) {
            // The caller's camera and per-node command factory go into a display config for
            // mobile.
            HoloConfig holoConfig = new HoloConfig(new ModelLoader()) {
                show = true,
                onMobile = true,
                cam = topCamera,
                onCreateCommandForNode = onCreateCommandForNode
            };
            // Nodes attach under the "SlideContent" child of the slide's created GameObject, which
            // must already exist.
            GameObject slideContentGO = currentShownSlide.createdSlideObject.aEx_GetChild("SlideContent");
            // Runs without awaiting, so attach failures are logged, not thrown to the caller.
            showNode(nodeToShow, holoConfig, slideContentGO).LogTaskErrors();
        }

        async Task showNode(Node nodeToShow, HoloConfig holoConfig, GameObject slideContentGO) {
            await currentShownSlide.attachNodeToScene(nodeToShow, holoConfig, slideContentGO, this.project.getProjectFolder());
            // The delegate is notified only after the node is attached to the scene.
            modelDelegate.ModelDidSetupSphereView(currentShownSlide.createdSlideObject, mode);
        }

        public void UpdateNode(Node nodeToUpdate, string newDisplayName, string newMarkupInfo = null) {
            // displayName is always replaced. Markup nodes also get their markup data rewritten
            // with the logged-in user.
            nodeToUpdate.displayName = newDisplayName;
            if (nodeToUpdate.isMarkupObj()) {
                nodeToUpdate.setMarkupData(newDisplayName, newMarkupInfo, UcHoloplayer.UI.UserManager.InstanceV2(this).loggedInUser);
            }
        }

        public void UpdatePositionOfNodeInSlideContainer(Node nodeToUpdate, Vector3 newPosition) {
            nodeToUpdate.SetUnityPosition(newPosition);
        }

        public async Task DownloadSphereContentAndSaveInGameObject(Camera topCamera, GameObject goSingleton, Func<Node, FileX, GameObject, UnityEngine.Events.UnityAction> onCreateCommandForNode) {
            HoloConfig holoConfig = new HoloConfig(new ModelLoader());
            holoConfig.show = true;
            holoConfig.onMobile = true;
            holoConfig.cam = topCamera;
            // 3D models are not shown in the scene while sphere content downloads.
            holoConfig.show3dModelInScene = false;
            // Every pass stores the same callback, so after the loop it holds
            // onCreateCommandForNode whenever the slide has at least one node.
            for (int i = 0; i < currentShownSlide.nodes.Count; i++) {
                Node node = currentShownSlide.nodes[i];
                if (node.type.Equals("ModelGroup")) {
                    foreach (Node childNode in node.nodes) {
                        holoConfig.onCreateCommandForNode = onCreateCommandForNode;
                    }
                }
                else {
                    holoConfig.onCreateCommandForNode = onCreateCommandForNode;
                }
            }
            try {
                await currentShownSlide.downloadSphereContentForEachSlideType(holoConfig, project.getProjectFolder(), goSingleton);
            } catch (Exception e) {
                // Any download exception goes to the delegate with code 2
                // (noSphereInDownloadedSphereContent) instead of propagating.
                modelDelegate.ModelDidFinishWithError(new ErrorWithCode(e.Message, (int)Errors.noSphereInDownloadedSphereContent));
            }
        }

        public void SaveNewCaptured360Sphere() {
            // Order matters: a slide that now has local photos first loses its location marker.
            if (currentShownSlide.hasLocationMarkerLabel() && currentShownSlide.hasOneOrMoreLocalPhotos()) {
                currentShownSlide.removeLocationMarker();
            }
            // If the slide was a location marker before capture and is still not a valid captured
            // slide, the marker is reset to "NONE" and the label is added back.
            if (wasLocationMarkerBeforeCapturing && !currentShownSlide.isValidCapturedSlide()) {
                currentShownSlide.markerV3 = null;
                currentShownSlide.markerType = "NONE";
                currentShownSlide.addLocationMarkerLabel(project.getSlideContainer());
            }
            // Saving runs without awaiting; failures surface through saveSlideContainerJson's
            // toast and log.
            saveSlideContainerJson().LogTaskErrors();
        }

        async Task saveSlideContainerJson() {
            try {
                await project.getSlideContainer().updateStatusV2(project);
            }
            catch (Exception e) {
                // The failure is shown to the user and logged but not rethrown.
                Toast.show(Tex.t("Saving the image failed."), 16, addTop: false);
                Log.e("saving image failed: " + e);
            }
        }

        public void OnPhotoSphereUIDisabled() {
            // A destroyed slide is skipped entirely.
            if (!currentShownSlide.isDestroyed()) {
                // If the slide can be removed, it is removed and the container saved. Otherwise,
                // with background processing on, missing slices and local photos present, slicing
                // tasks are queued.
                if (currentShownSlide.removeSlideFromHoloIfAllowed()) {
                    project.getSlideContainer().updateStatusV2(project).LogTaskErrors();
                }
                else if (JobWalkSettings.getProcessingOnBgEnabled()
                    && !currentShownSlide.hasAllSlicesCreated() && currentShownSlide.hasOneOrMoreLocalPhotos()) {
                    // The queue saves the container status each time one of its tasks starts.
                    TaskQueueV3<bool> queue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler()) {
                        newTaskStarted = () => project.getSlideContainer().updateStatusV2(project).LogTaskErrors()
                    };
                    currentShownSlide.markerV3.addSlicingTasksIfNeededV2(queue).LogTaskErrors();
                }
            }
        }

        public void UpdateSlideNameWhenNecessary(string newSlideName) {
            currentShownSlide.slideName = newSlideName;
        }

        public PhotoSphereMode.Modes GetMode() {
            return mode;
        }

        public void ChangeMode(PhotoSphereMode.Modes newMode) {
            this.mode = newMode;
        }

        public string GetMarkupTitle(Node markup) {
            // Returns "" for a null node or a non-markup node.
            var markupTitle = "";
            if (markup == null || !markup.isMarkupObj()) {
                return markupTitle;
            }
            // Fallback order: displayName, then markupData.title, then command.value.info, then
            // "". Example: empty displayName with title "Leak" returns "Leak".
            if (!markup.displayName.isNullOrEmpty()) {
                return markup.displayName;
            }
            if (!markup.markupData.title.isNullOrEmpty()) {
                return markup.markupData.title;
            }
            if (!markup.command.value.info.isNullOrEmpty()) {
                return markup.command.value.info;
            }
            return markupTitle;
        }

        public void UpdateUserSettingsForProject() {
            // Without a logged-in user, no project settings are updated.
            if (UcHoloplayer.UI.UserManager.Instance.loggedInUser != null) {
                FilterManager.instance(true).updateUserSettingsForProject(project, UcHoloplayer.UI.UserManager.Instance.loggedInUser.userId);
            }
        }

        public bool SphereIsAllowedToBeRetakenByUser() {
            bool isForbiddenToRetake = true;
            // Returns false for time-travel parents and true for every other slide.
            if (currentShownSlide.isTimetravelParent()) {
                return false;
            }
            return isForbiddenToRetake;
        }

        public void AddLinkToNodeToCurrentSlide(Vector3 positionOfNewNode, Slide slideToLinkTo) {
            // The new node goes to the delegate, if one is set, before the container is saved.
            var node = currentShownSlide.addGotoSlideActionObject(positionOfNewNode, slideToLinkTo, project.getProjectFolder(true));
            modelDelegate?.ModelDidAddNodeToSlide(node);
            project.getSlideContainer().updateStatusV2(project).LogTaskErrors();
        }

        public void Add2DImageNodeToCurrentSlide(Vector3 positionOfNewNode, FileX attachFilePath) {
            // Same sequence as link nodes: add, notify an optional delegate, then persist.
            var node = currentShownSlide.addShowImageActionObject(positionOfNewNode, attachFilePath, project.getProjectFolder(true));
            modelDelegate?.ModelDidAddNodeToSlide(node);
            project.getSlideContainer().updateStatusV2(project).LogTaskErrors();
        }

        /// <summary>
        /// A new markup (markup null) is placed at the given position on the current slide.
        /// </summary>
        public MarkupModel CreateMarkupModel(Node markup, Vector3 positionOfMarkupInSphere) {
            // A null markup means create: the node is added with empty strings for its two text
            // arguments and the logged-in user. An existing markup is wrapped unchanged.
            bool newMarkup = markup == null;
            if (newMarkup) {
                markup = currentShownSlide.addMarkupNode(positionOfMarkupInSphere, "", "",
                    UcHoloplayer.UI.UserManager.InstanceV2(this).loggedInUser, project.getProjectFolder(true));
                modelDelegate?.ModelDidAddNodeToSlide(markup);
            }
            // The newMarkup flag tells MarkupModel whether the node was just created.
            return new MarkupModel(markup, project, currentShownSlide.sId, newMarkup);
        }

        /// <summary>
        /// Takes a photo (or picks one) into the project folder, where the scene loads a show-image
        /// node's file from, saves it to the gallery when the setting says so, and hands it to the delegate.
        /// </summary>
        public void Capture2DPhotoAndSaveInGallery(SimpleUiScreen ui) {
            capture2DPhoto(ui).LogTaskErrors();
        }

        async Task capture2DPhoto(SimpleUiScreen ui) {
            // The file name comes from the local time in the format yyyy-MM-dd-HH-mm-ss, inside
            // the project folder.
            FileX destFile = project.getProjectFolder(true).getChild(DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg", false);
            FileX takenImage = await TakePhoto.startCapturePhotoProcessV2(ui, destFile, false, 8192, 8192);
            // Only an existing image is reported. A cancelled capture yields nothing for the
            // delegate.
            if (takenImage.isNotNullAndExists()) {
                if (JobWalkSettings.getSave2dEnabled()) {
                    // The gallery save result is ignored by the empty callback.
                    SaveImageToGallery.saveImageToGallery(takenImage, success => { });
                }
                modelDelegate?.ModelDidCapture2DPhoto(takenImage);
            }
        }

        /// <summary>
        /// true: the current slide's categories become the user's default ones; false: the
        /// defaults are copied onto the current slide (when the project has categories).
        /// </summary>
        public void DeepCopyLabelsToOrFromDefaultLabels(bool toDefaultLabels) {
            // instance(false) can return null here, and that is checked only in the to-defaults
            // branch, the only branch that uses it.
            var filters = FilterManager.instance(false);
            if (toDefaultLabels) {
                if (filters == null || currentShownSlide.labels?.used == null) return;
                // A fresh list replaces the defaults, so deepCopyLabels fills an empty list with
                // copies of the slide's used labels.
                filters.listOfDefaultLabels = new List<Label>();
                FilteringExtensions.deepCopyLabels(filters.listOfDefaultLabels, currentShownSlide.labels.used);
            } else {
                FilteringExtensions.copyDefaultLabelIfNeeded(project.getSlideContainer(), currentShownSlide);
            }
        }

        public void DeleteSlide() {
            // Removal is forced, unlike OnPhotoSphereUIDisabled, which removes only when allowed.
            // The container is then saved and the delegate, if set, notified.
            currentShownSlide.enforceRemoveSlideFromHolo();
            project.getSlideContainer().updateStatusV2(project).LogTaskErrors();
            modelDelegate?.ModelDidDeleteSlide();
        }
    }
}
