/*
 * Builds the screen where the user enters a label for the views being uploaded into the model's
 * project, and chooses whether to add them next to existing uploads or to replace uploads that
 * have a given label. createUi loads a build-specific prefab and lists other projects with pending
 * uploads. It binds the label input and the two radio toggles to the shared model, whose fields
 * the save callbacks fill in. The upload starts only when ui.saveScreen() returns true. Switching
 * to a different project replaces the model and rebinds the title and label input on the next
 * update.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZentaFen;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace BraneVio
{
    public class AddLabelToProjectUI : UiScreen
    {
        private const string uploadPendingPopupWrapper = "UploadPendingListParent";
        private const string uploadPendingProjectWrapper = "UploadPendingListWrapper";
        private const string uploadpendingnumber = "uploadpendingnumber";
        private const string bellIcon = "icon-bell";
        private const string uploadpendingHeading = "uploadingPendingHeading";
        private const string bellButton = "button-bell";

        private UiInjectionLinkMap uiLinks;
        private UploadProjectPluginModel model;
        private readonly string prefabName_Revit = "AddToProjectUI_Revit";
        private readonly string prefabName_Navisworks = "AddToProjectUI_Navisworks";
        /// <summary>
        /// Starts empty and is replaced by the cached pending list in setupPendingUploads.
        /// </summary>
        private FilterableList<Project> pendingProjectList = new FilterableList<Project>(new List<Project>());
        private int amountTestProjects = 5;

        public AddLabelToProjectUI(UploadProjectPluginModel model)
        {
            this.model = model;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // The Revit build gets the Revit prefab; every other build gets the Navisworks one,
            // attached as a child of target.
            GameObject uiWrapper =
                CoreUnityExtensions.aEx_addChild(target.gameObject,
                    IO.loadPrefab(RevitPluginHelper.isRevitBuild() ? prefabName_Revit : prefabName_Navisworks),
                    false);
            // The link map must exist before setupPendingUploads runs, because that method finds
            // the list wrapper through uiLinks.
            uiLinks = uiWrapper.createUiInjectionLinkMap();

            setupPendingUploads(ui, f);

            uiLinks.setupTextLocalized("text-title",
                Tex.t("The views will be added to ") + model.project.name);

            // The bell button gets a handler that does nothing and is then hidden.
            uiLinks.setupButton(bellButton, delegate { return; }).gameObject
                .aEx_SetActive(false);

            UIHelperClass.initSignOutButton(uiLinks, ui, target);

            uiLinks.setupButton("button-diff-proj", delegate(GameObject a)
            {
                // The OK action opens the project chooser; CANCEL only closes the warning.
                DialogBoxOverlayV2.showWithTwoOptions(
                    Tex.t("Are you sure you want to upload to a different project?"),
                    Tex.t("The 360 image views have been linked to a sheet from \n" +
                          "the selected project. If you choose a different one, they \n" +
                          "can no longer be added to the corresponding sheet."), Tex.t("OK"),
                    async () =>
                    {
                        ChooseProjectToUploadUI selectUi = new ChooseProjectToUploadUI();
                        ui.show(selectUi);
                        // The chooser's task completes with either an existing project that was
                        // clicked and downloaded, or a newly created one.
                        Project selectedProject = await selectUi.selectProject;
                        ui.cancelAndCloseScreen();
                        // Make new UploadModel because of the new project.
                        model = new UploadProjectPluginModel(selectedProject,
                            model.slideContainerFromPluginFile, model.pathToMetadataFile);

                        // The title and the label input are rebound on the next update. The input
                        // is reset to empty, so a label typed for the old project is not carried
                        // over.
                        target.execOnNextUpdate(() =>
                        {
                            uiLinks.setupText("text-title",
                                Tex.t("The views will be added to {0}", model.project.name));
                            uiLinks.setupInputField("label-inputField", "", onSaveLabelCallback);
                        });
                    }, Tex.t("CANCEL"), () => { return; }, "WarningDialog");
            });

            uiLinks.setupButton("button-QuestionMarkIcon", delegate(GameObject a)
            {
                // Flips the info panel between shown and hidden, based on whether it is active in
                // the hierarchy.
                uiLinks.getGameObject("AddLabelInfoItemParent").aEx_SetActive(
                    !uiLinks.getGameObject("AddLabelInfoItemParent").activeInHierarchy);
            });

            uiLinks.setupInputField("label-inputField", "", onSaveLabelCallback);

            uiLinks.setupButton("button-upload", delegate(GameObject a)
            {
                // The upload runs without being awaited, and LogTaskErrors handles its errors. The
                // uploading screen shows the current model's project, which may be the one picked
                // through the chooser.
                if (ui.saveScreen())
                {
                    ui.show(new UploadingScreen(model.project));
                    uploadProjectAsync().LogTaskErrors();
                }
            });
            GameObject RadioVerticalPanel = uiLinks.getTargetComp<GameObject>("RadioVerticalPanel");
            f.setupAsToggleRadioGroup(RadioVerticalPanel);
            uiLinks.setupToggleCheckbox("radio-add-to-proj", currentValue: true,
                onSaveCallback: delegate(bool value)
                {
                    // The two toggles write opposite values into addAsTimetravel, so they agree
                    // when exactly one of them is on.
                    model.addAsTimetravel = value;
                    return true;
                });
            uiLinks.setupToggleCheckbox("radio-replace", currentValue: false,
                onSaveCallback: delegate(bool value)
                {
                    model.addAsTimetravel = !value;
                    return true;
                },
                onValueChanged: delegate(bool value)
                {
                    // Selecting replace switches to replace mode. If a last-used label exists, it
                    // is put into the input so that the replace check in onSaveLabelCallback (the
                    // label must already exist) passes by default.
                    model.addAsTimetravel = !value;
                    if (model.addAsTimetravel == false && model.lastUsedAutodeskLabelInProject != null)
                    {
                        uiLinks.getTargetComp<InputField>("label-inputField").text =
                            model.lastUsedAutodeskLabelInProject.name;
                    }

                    return true;
                });

            // Only visible if a TT and props exists.
            RadioVerticalPanel.aEx_SetActive(isProjectNotNewAndAligned());

            // With a last-used label "Level 1", the text reads: Replace uploads that have the
            // label (label: [Level 1]).
            string secondBulletPointLable = Tex.t("Replace uploads that have the label");
            if (model.lastUsedAutodeskLabelInProject != null)
            {
                secondBulletPointLable +=
                    $" ({Tex.t("label")}: [{model.lastUsedAutodeskLabelInProject.name}])";
            }

            uiLinks.setupText("secondBulletPoint", secondBulletPointLable);

            OnCancelListener cancel = target.gameObject.AddComponent<OnCancelListener>();
            cancel.onCancel = () =>
            {
                return false;
            };
        }

        /// <summary>
        /// Any exception from the upload is caught here and shown as an upload error status on the
        /// project. It therefore never reaches the caller's LogTaskErrors.
        /// </summary>
        private async Task uploadProjectAsync()
        {
            try
            {
                await model.uploadProjectWithLabel();
            }
            catch (Exception)
            {
                model.project.setStatusToUploadError("Upload Failed. An error has occurred. Please try again, and if the problem persists, contact ZenteRio's support.");
            }
        }

        /// <summary>
        /// True only when the project's existing slide container has at least one slide and reports
        /// alignment with the plugin's container.
        /// </summary>
        private bool isProjectNotNewAndAligned()
        {
            bool isEmptyProject = ZentaFen.TourManager.getSlideContainer(model.project)
                .slides.isNullOrEmpty();
            return ZentaFen.TourManager.getSlideContainer(model.project)
                       .WasAlignmentDone(model.slideContainerFromPlugin) &&
                   !isEmptyProject;
        }

        /// <summary>
        /// Takes the cached pending-upload list and drops the project that is being uploaded to.
        /// The list UI is built only when other projects remain. A null or empty cache returns
        /// before any UI is made.
        /// </summary>
        private void setupPendingUploads(SimpleUiScreen ui, SimpleUiFactory factory)
        {
            pendingProjectList = ProjectsListCached.InstanceV2(this).getPendingProjectList();
            if (pendingProjectList.isNullOrEmpty()) return;
            pendingProjectList.RemoveAll(p => p.hasEqualIdentifier(model.project));
            if (!pendingProjectList.isNullOrEmpty())
            {
                NonPooledFilterableListUi.createNonPooledListUi<Project, PendingUploadListItem>(
                    pendingProjectList, ui, factory, uiLinks.getGameObject(uploadPendingProjectWrapper));

                // Ensure that the list is always sortet by modify time
                pendingProjectList.Sort((x, y) => y.modifiedAt.CompareTo(x.modifiedAt));
            }
        }

        /// <summary>
        /// Add mode requires a label that does not exist yet. Replace mode requires one that does.
        /// In replace mode, the first check is skipped when the label equals the last-used one.
        /// Example: last-used label "A" in replace mode, entering "A" skips the first check and
        /// passes the second if "A" exists. In add mode, the same "A" is rejected.
        /// </summary>
        private bool onSaveLabelCallback(string newLabel)
        {
            if (isNotEqualOldLabel(newLabel) || model.addAsTimetravel)
            {
                if (ZentaFen.TourManager.getSlideContainer(model.project)
                    .isCategoryAlreadyExist(newLabel))
                {
                    DialogBoxOverlayV2.show(Tex.t("Label already exists"),
                        Tex.t("The label <b>{0}</b> already exists in the current project.\n" +
                              "Please create a new label.", newLabel),
                        Tex.t("CLOSE"), () => { return; }, dialogBoxName: "ErrorDialog",
                        isTopMost: true);
                    return false;
                }
            }

            // User chosen "Keep old uploads"
            if (!model.addAsTimetravel && !ZentaFen.TourManager
                .getSlideContainer(model.project).isCategoryAlreadyExist(newLabel))
            {
                DialogBoxOverlayV2.show(Tex.t("Label doesn't exists"),
                    Tex.t("The label <b>{0}</b> does not exists in the current project.\n" +
                          "Please choose <b>Keep older uploads</b> instead.", newLabel),
                    Tex.t("CLOSE"), () => { return; }, dialogBoxName: "ErrorDialog", isTopMost: true);
                return false;
            }

            // An empty or null label is stored and then replaced by a default name that depends on
            // the build.
            model.autodeskPluginLabel = newLabel;
            if (model.autodeskPluginLabel.isNullOrEmpty())
            {
                model.autodeskPluginLabel =
                    RevitPluginHelper.isRevitBuild() ? "Revit Model" : "Architectural Model";
            }

            return true;
        }

        /// <summary>
        /// True when no last-used label is known or its name differs from newLabel.
        /// </summary>
        private bool isNotEqualOldLabel(string newLabel)
        {
            return model.lastUsedAutodeskLabelInProject == null ||
                   (model.lastUsedAutodeskLabelInProject != null &&
                    model.lastUsedAutodeskLabelInProject.name != newLabel);
        }
    }
}
